using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The item bar; each item in the bag is a child entry named as the item.
/// </summary>
public class uiManager : MonoBehaviour
{
    public static uiManager instance;

    void Awake()
    {
        instance = this;
    }

    public void initAddItem(string itemName)
    {
        GameObject item = new GameObject(itemName);
        item.transform.SetParent(transform);
        item.AddComponent<Image>();
    }
}
