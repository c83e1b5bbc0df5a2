using UnityEngine;
using System.Collections;

public class GameTIshi : MonoBehaviour
{
    /// <summary>
    /// The tip text of the id in the device language, or empty when there is none.
    /// </summary>
    public static string getInfo(int id)
    {
        ArrayList texts = talkInfos.getTalkList(id);
        if (texts == null || texts.Count == 0)
        {
            return string.Empty;
        }
        return (string)texts[0];
    }
}
