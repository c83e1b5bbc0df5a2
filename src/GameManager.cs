/*
 * Holds the current level number and a lazily created singleton that adds to the saved gold total
 * and shows one timed message at a time through timerManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// The level being played.
    /// </summary>
    public static int cur_level = 1;
    private static GameManager instance;
    private Text message;
    private int messageTimer;

    public static GameManager GetInstance()
    {
        if (!instance)
        {
            instance = new GameObject("GameManager").AddComponent<GameManager>();
        }
        return instance;
    }

    public void setGoldCount(int count)
    {
        // Adds to the saved total: 30 saved plus a count of 20 leaves 50, and a negative count
        // subtracts.
        PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold", 0) + count);
    }

    /// <summary>
    /// Shows the message for 2 seconds; a new one replaces it.
    /// </summary>
    public void showMessage(string title, string msg)
    {
        if (message == null)
        {
            GameObject go = new GameObject("message");
            go.transform.SetParent(transform);
            message = go.AddComponent<Text>();
        }
        message.text = (title + "\n" + msg).Trim();
        message.gameObject.SetActive(true);
        // Cancelling first keeps an older message's timer from hiding this one early. On the first
        // call messageTimer is 0, which no timer id matches.
        timerManager.GetInstance().cancelTimer(messageTimer);
        messageTimer = timerManager.GetInstance().addTimer(2, hideMessage);
    }

    void hideMessage(int id, object obj)
    {
        message.gameObject.SetActive(false);
    }
}
