using UnityEngine;

/// <summary>
/// Forwards a click to the grandparent's Click1, passing this button.
/// </summary>
public class btnClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
        NewEventInterface.AddOnEvent(this.transform, click, "onClick");
	}

    void click( Transform tr)
    {
        transform.parent.parent.SendMessage("Click1",gameObject);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
