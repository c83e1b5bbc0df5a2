/*
 * Toggles a group of baseGuizi children under root between shown and hidden with a pair of open
 * and close buttons, keeping the choice in saved data. Start restores the root from saveRootInfo,
 * opening it by default, and each child from its own saveOpenInfoKey. Click flips the buttons,
 * saves the new state and mirrors it onto the child of CallObj at openGuiziRoot/The_GuiZiName.
 * Every state read and write here passes level 10000 rather than LevelInGame.
 */
using UnityEngine;

public class canOpen_closeGuiziRoot : baseGuizi {

    //打开/关闭柜子--打开
    Transform close_btn;
    //打开/关闭柜子--关闭
    Transform open_btn;
    //对应操作的root
    Transform root;

    public string The_GuiZiName;
    /// <summary>
    /// Key for the root's open state; when empty, Click still toggles visibility but saves nothing.
    /// </summary>
    public string saveRootInfo;
	// Use this for initialization
	void Start () {
        close_btn = transform.Find("close_btn");
        open_btn = transform.Find("open_btn");
        root = transform.Find("root");
        NewEventInterface.AddOnEvent(close_btn, Click, "onClick");
        NewEventInterface.AddOnEvent(open_btn, Click, "onClick");

        bool isOpen = GameInfoDataManager.GetInstance().GetOPState(saveRootInfo, true, 10000);
        if (isOpen)
        {
            root.gameObject.SetActive(true);
            open_btn.gameObject.SetActive(false);
            close_btn.gameObject.SetActive(true);
        }
        else
        {
            root.gameObject.SetActive(false);
            open_btn.gameObject.SetActive(true);
            close_btn.gameObject.SetActive(false);
        }
        initChildRoot();
	}

    /// <summary>
    /// Children without baseGuizi or with an empty saveOpenInfoKey keep their scene state; the rest
    /// follow GetOPState, with their DefaultValue passed as the default.
    /// </summary>
    void initChildRoot()
    {
        for (int i=0;i< root.childCount;i++)
        {
            baseGuizi obj = root.GetChild(i).GetComponent<baseGuizi>();
            if (obj != null&&obj.saveOpenInfoKey!=string.Empty)
            {
                bool isOpen = GameInfoDataManager.GetInstance().GetOPState(obj.saveOpenInfoKey, obj.DefaultValue, 10000);
                if (isOpen)
                {
                    root.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    root.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Reads the scene number from CallObj's scenePanel_common on each click instead of
    /// sceneInGame, so CallObj must already be found.
    /// </summary>
    void Click(Transform tr)
    {
        if (tr == close_btn)
        {
            if (saveRootInfo != string.Empty)
            {
                GameInfoDataManager.GetInstance().ChangeOPState(saveRootInfo, false, 10000);
            }

            root.gameObject.SetActive(false);
            open_btn.gameObject.SetActive(true);
            close_btn.gameObject.SetActive(false);

            if (The_GuiZiName!=null)
            {
                GameInfoDataManager.GetInstance().ChangeGuiZiState(The_GuiZiName, CallObj.GetComponent<scenePanel_common>().Cur_scene, false, 10000);
            }
            // The matching object under openGuiziRoot, when present, follows the root's new state.
            Transform tr1 = CallObj.transform.Find("openGuiziRoot/"+ The_GuiZiName);
            if (tr1 != null)
            {
                tr1.gameObject.SetActive(false);
            }
           
        }
        else if (tr == open_btn)
        {
            if (saveRootInfo != string.Empty)
            {
                GameInfoDataManager.GetInstance().ChangeOPState(saveRootInfo, true, 10000);
            }
            root.gameObject.SetActive(true);
            open_btn.gameObject.SetActive(false);
            close_btn.gameObject.SetActive(true);
            if (The_GuiZiName != null)
            {
                GameInfoDataManager.GetInstance().ChangeGuiZiState(The_GuiZiName, CallObj.GetComponent<scenePanel_common>().Cur_scene, true, 10000);
            }
            Transform tr1 = CallObj.transform.Find("openGuiziRoot/" + The_GuiZiName);
            if (tr1 != null)
            {
                tr1.gameObject.SetActive(true);
            }
        }

        
    }
}
