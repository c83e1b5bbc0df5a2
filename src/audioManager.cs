/*
 * Plays sound effects through the AudioSource on one lazily created object, loading the clip from
 * Resources on each call.
 */
using UnityEngine;

public class audioManager : MonoBehaviour
{
    private static audioManager instance;

    public static audioManager GetInstance()
    {
        if (!instance)
        {
            GameObject go = new GameObject("audioManager");
            go.AddComponent<AudioSource>();
            instance = go.AddComponent<audioManager>();
        }
        return instance;
    }

    /// <summary>
    /// Plays the clip at that Resources path once.
    /// </summary>
    public void PlaySoundEffect(string path)
    {
        AudioClip clip = Resources.Load<AudioClip>(path);
        // A missing clip prints its path and plays nothing.
        if (clip == null)
        {
            print("没有找到声音--" + path);
            return;
        }
        GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
