using UnityEngine;

/// <summary>
/// A cabinet close-up panel; its "return" child closes it and the room below shows again.
/// </summary>
public class guiziContl : MonoBehaviour
{
    void Start()
    {
        NewEventInterface.AddOnEvent(transform.Find("return"), Click);
    }

    public void Click(Transform tr)
    {
        if (tr == transform.Find("return"))
        {
            gameObject.SetActive(false);
        }
    }
}
