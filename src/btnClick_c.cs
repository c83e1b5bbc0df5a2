using UnityEngine;

public class btnClick_c : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }
    /// <summary>
    /// Same forwarding, but from a collider mouse release instead of the UI event.
    /// </summary>
    void OnMouseUp()
    {
        transform.parent.parent.SendMessage("Click1", gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
