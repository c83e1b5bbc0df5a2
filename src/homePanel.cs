using UnityEngine;

public class homePanel : MonoBehaviour
{
    /// <summary>
    /// True while the home screen is shown.
    /// </summary>
    public static bool isOpen;

    void OnEnable()
    {
        isOpen = true;
    }

    void OnDisable()
    {
        isOpen = false;
    }
}
