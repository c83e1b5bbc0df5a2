using UnityEngine;

/// <summary>
/// A room panel: the caller of its cabinets' steps. Step N is done once the int saved under
/// "L" + level + "_OverGuiZi" + Cur_scene + N is non-zero, the key that baseGuizi reads and writes.
/// </summary>
public class scenePanel_common : MonoBehaviour
{
    public int Cur_scene;
    /// <summary>
    /// The steps whose OverEvent GetOverEvent1 to GetOverEvent5 report, in that order.
    /// </summary>
    public baseGuizi[] overEventGuizi = new baseGuizi[0];
    private bool[] eventOver = new bool[5];

    /// <summary>
    /// Restores the room from saved progress: hidden and shown names, and opened cabinets.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < overEventGuizi.Length && i < eventOver.Length; i++)
        {
            int index = i;
            overEventGuizi[i].OverEvent += delegate () { eventOver[index] = true; };
        }
        GameInfoDataManager data = GameInfoDataManager.GetInstance();
        foreach (string name in data.GetDontCanOpenNames(Cur_scene, GameManager.cur_level))
        {
            changeDontOpenGuizi(name);
        }
        foreach (string name in data.GetCanOpenNames(Cur_scene, GameManager.cur_level))
        {
            changeOpenGuizi(name);
        }
        Transform root = transform.Find("openGuiziRoot");
        for (int i = 0; root != null && i < root.childCount; i++)
        {
            GameObject guizi = root.GetChild(i).gameObject;
            bool shared = data.GetGuiZiState(guizi.name, Cur_scene, guizi.activeSelf, 10000);
            guizi.SetActive(data.GetGuiZiState(guizi.name, Cur_scene, shared, GameManager.cur_level));
        }
    }

    string overKey(int index)
    {
        return "L" + GameManager.cur_level + "_OverGuiZi" + Cur_scene + index;
    }

    bool GetOver(int index)
    {
        object value = GameInfoDataManager.GetInstance().GetDataByKey(overKey(index), "int");
        return value != null && (int)value != 0;
    }

    public bool GetOver1() { return GetOver(1); }
    public bool GetOver2() { return GetOver(2); }
    public bool GetOver3() { return GetOver(3); }
    public bool GetOver4() { return GetOver(4); }
    public bool GetOver5() { return GetOver(5); }
    public bool GetOver6() { return GetOver(6); }
    public bool GetOver10() { return GetOver(10); }
    public bool GetOver11() { return GetOver(11); }
    public bool GetOver12() { return GetOver(12); }
    public bool GetOver13() { return GetOver(13); }
    public bool GetOver14() { return GetOver(14); }
    public bool GetOver15() { return GetOver(15); }
    public bool GetOver16() { return GetOver(16); }
    public bool GetOver17() { return GetOver(17); }
    public bool GetOver18() { return GetOver(18); }
    public bool GetOver19() { return GetOver(19); }
    public bool GetOver20() { return GetOver(20); }
    public bool GetOver21() { return GetOver(21); }

    public bool GetOverEvent1() { return eventOver[0]; }
    public bool GetOverEvent2() { return eventOver[1]; }
    public bool GetOverEvent3() { return eventOver[2]; }
    public bool GetOverEvent4() { return eventOver[3]; }
    public bool GetOverEvent5() { return eventOver[4]; }

    /// <summary>
    /// Sent by a step with CallOverChange_flase_value_index: step index is no longer done.
    /// </summary>
    void ChangeValueToFlase(int index)
    {
        GameInfoDataManager.GetInstance().SaveDataByKey(overKey(index), 0, "int");
    }

    public void changeDontOpenGuizi(string name)
    {
        setChildActive(name, false);
    }

    public void changeOpenGuizi(string name)
    {
        setChildActive(name, true);
    }

    void setChildActive(string name, bool active)
    {
        Transform tr = transform.Find(name);
        if (tr != null)
        {
            tr.gameObject.SetActive(active);
        }
        else
        {
            print("请添加柜子物体--" + name);
        }
    }

    /// <summary>
    /// A hotspot of the room opens the cabinet panel named as the button.
    /// </summary>
    void Click1(GameObject btn)
    {
        Transform panel = PanelManager.GetInstance().transform.Find(btn.name);
        if (panel != null)
        {
            panel.gameObject.SetActive(true);
        }
    }
}
