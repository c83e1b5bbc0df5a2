using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's saved progress, kept in PlayerPrefs under "L" + level + "_..." keys.
/// </summary>
public class GameInfoDataManager
{
    private static GameInfoDataManager instance;

    public static GameInfoDataManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameInfoDataManager();
        }
        return instance;
    }

    /// <summary>
    /// Whether a step is open; defaultValue while nothing is saved.
    /// </summary>
    public bool GetOPState(string key, bool defaultValue, int level)
    {
        return GetBool("L" + level + "_OP_" + key, defaultValue);
    }

    public void ChangeOPState(string key, bool state, int level)
    {
        PlayerPrefs.SetInt("L" + level + "_OP_" + key, state ? 1 : 0);
    }

    /// <summary>
    /// Whether the cabinet is open in that room; defaultValue while nothing is saved.
    /// </summary>
    public bool GetGuiZiState(string name, int scene, bool defaultValue, int level)
    {
        return GetBool("L" + level + "_GuiZi" + scene + "_" + name, defaultValue);
    }

    public void ChangeGuiZiState(string name, int scene, bool state, int level)
    {
        PlayerPrefs.SetInt("L" + level + "_GuiZi" + scene + "_" + name, state ? 1 : 0);
    }

    /// <summary>
    /// The int saved under exactly that key, or null when there is none; "int" is the one kind
    /// the game saves this way.
    /// </summary>
    public object GetDataByKey(string key, string type)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return null;
        }
        return PlayerPrefs.GetInt(key);
    }

    public void SaveDataByKey(string key, object value, string type)
    {
        PlayerPrefs.SetInt(key, (int)value);
    }

    public void addDontCanOpenName(string name, int scene, int level)
    {
        moveName(name, "L" + level + "_CanOpen" + scene, "L" + level + "_DontCanOpen" + scene);
    }

    public void addCanOpenName(string name, int scene, int level)
    {
        moveName(name, "L" + level + "_DontCanOpen" + scene, "L" + level + "_CanOpen" + scene);
    }

    public List<string> GetDontCanOpenNames(int scene, int level)
    {
        return GetNames("L" + level + "_DontCanOpen" + scene);
    }

    public List<string> GetCanOpenNames(int scene, int level)
    {
        return GetNames("L" + level + "_CanOpen" + scene);
    }

    public bool GetGetItemState(string itemName, int level)
    {
        return GetBool("L" + level + "_GetItem_" + itemName, false);
    }

    public void ChangeGetItemState(string itemName, bool state, int level)
    {
        PlayerPrefs.SetInt("L" + level + "_GetItem_" + itemName, state ? 1 : 0);
    }

    private bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }

    /// <summary>
    /// Names are kept joined by '|', which the scripts' own lists use as their separator too.
    /// </summary>
    private List<string> GetNames(string key)
    {
        return new List<string>(PlayerPrefs.GetString(key, string.Empty).Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries));
    }

    private void moveName(string name, string fromKey, string toKey)
    {
        List<string> from = GetNames(fromKey);
        from.Remove(name);
        PlayerPrefs.SetString(fromKey, string.Join("|", from));
        List<string> to = GetNames(toKey);
        if (!to.Contains(name))
        {
            to.Add(name);
        }
        PlayerPrefs.SetString(toKey, string.Join("|", to));
    }
}
