using UnityEngine;

public class addItemByLoad : MonoBehaviour
{
    public string st1;

    // Use this for initialization
    void Start()
    {
        // Comma-separated item names; empty entries, as from ",," or a trailing comma, are
        // skipped.
        var itemNames = st1.Split(',');
        for (int i = 0; i < itemNames.Length; i++)
        {
            if (itemNames[i] != string.Empty)
                uiManager.instance.initAddItem(itemNames[i]);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
