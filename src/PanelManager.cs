using UnityEngine;

/// <summary>
/// Holds the game's panels, rooms and cabinet close-ups, as its children.
/// </summary>
public class PanelManager : MonoBehaviour
{
    private static PanelManager instance;

    void Awake()
    {
        instance = this;
    }

    public static PanelManager GetInstance()
    {
        if (!instance)
        {
            new GameObject("PanelManager").AddComponent<PanelManager>();
        }
        return instance;
    }

    /// <summary>
    /// Null while the panel is not open.
    /// </summary>
    public Transform GetPanel(string name)
    {
        Transform panel = transform.Find(name);
        if (panel != null && panel.gameObject.activeSelf)
        {
            return panel;
        }
        return null;
    }
}
