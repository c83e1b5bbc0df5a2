using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's bag: items taken go to the item bar and leave it when used up.
/// </summary>
public class gameSceneManager : MonoBehaviour
{
    public static gameSceneManager instance;
    private List<string> dontDestroyItems = new List<string>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// showItem, when given, is the taken item seen in the panel.
    /// </summary>
    public void getItem(Transform showItem, string itemName, bool dontDestroy)
    {
        if (showItem != null)
        {
            showItem.gameObject.SetActive(true);
        }
        if (dontDestroy && !dontDestroyItems.Contains(itemName))
        {
            dontDestroyItems.Add(itemName);
        }
        uiManager.instance.initAddItem(itemName);
    }

    /// <summary>
    /// An item taken with dontDestroy stays in the bag.
    /// </summary>
    public void useItem(string itemName, bool destroy)
    {
        if (!destroy || dontDestroyItems.Contains(itemName))
        {
            return;
        }
        Transform item = uiManager.instance.transform.Find(itemName);
        if (item != null)
        {
            Destroy(item.gameObject);
        }
    }
}
