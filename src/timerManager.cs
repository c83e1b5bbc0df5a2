using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Counts timers down on the frames and calls each back once, with its id and payload, when it
/// runs out.
/// </summary>
public class timerManager : MonoBehaviour
{
    public delegate void timerCallBack(int id, object obj);

    class timer
    {
        public int id;
        public float time;
        public timerCallBack callBack;
        public object obj;
    }

    private static timerManager instance;
    private List<timer> timers = new List<timer>();
    private int lastId;

    public static timerManager GetInstance()
    {
        if (!instance)
        {
            instance = new GameObject("timerManager").AddComponent<timerManager>();
        }
        return instance;
    }

    /// <summary>
    /// Ids start at 1, so 0 can stand for "no timer".
    /// </summary>
    public int addTimer(float time, timerCallBack callBack, object obj = null)
    {
        lastId++;
        timers.Add(new timer { id = lastId, time = time, callBack = callBack, obj = obj });
        return lastId;
    }

    public void cancelTimer(int id)
    {
        timers.RemoveAll(t => t.id == id);
    }

    void Update()
    {
        foreach (timer t in timers.ToArray())
        {
            t.time -= Time.deltaTime;
            // A timer cancelled by an earlier callback in this frame is no longer in the list.
            if (t.time <= 0 && timers.Remove(t))
            {
                t.callBack(t.id, t.obj);
            }
        }
    }
}
