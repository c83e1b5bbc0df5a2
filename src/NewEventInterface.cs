/*
 * Lets any script attach click callbacks to a transform that has no listener yet: AddOnEvent adds
 * this component on first use and chains callbacks per event name, and a pointer click runs the
 * "onClick" chain.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// Click listener of a UI object: callbacks kept by event name, called with the listener's
/// transform.
/// </summary>
public class NewEventInterface : MonoBehaviour, IPointerClickHandler
{
    public delegate void callBC(Transform tr);

    private Dictionary<string, callBC> events = new Dictionary<string, callBC>();

    public static void AddOnEvent(Transform tr, callBC cb, string eventName = "onClick")
    {
        NewEventInterface ei = tr.GetComponent<NewEventInterface>();
        if (ei == null)
        {
            ei = tr.gameObject.AddComponent<NewEventInterface>();
        }
        callBC old;
        ei.events.TryGetValue(eventName, out old);
        // old is null when the name is new, and null + cb is cb. Adding the same callback twice
        // makes it run twice.
        ei.events[eventName] = old + cb;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        callBC cb;
        // Only "onClick" is ever raised; callbacks stored under other names are not called here.
        if (events.TryGetValue("onClick", out cb))
        {
            cb(transform);
        }
    }
}
