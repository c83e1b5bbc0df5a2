/*
 * On each enable, openItem is shown only when PlayerPrefs "valueKey"+theKey is non-zero; theKey 3
 * reads "valueKey3", and a missing key counts as 0.
 */
using UnityEngine;

public class OpenHeidOBJ : baseGuizi
{
    public int theKey;
    public Transform openItem;
    private void OnEnable()
    {
        var savedValue = PlayerPrefs.GetInt("valueKey" + theKey, 0);
        if (savedValue == 0)
        {
            openItem.gameObject.SetActive(false);

        }
        else
            openItem.gameObject.SetActive(true);
    }
}
