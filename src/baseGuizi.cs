/*
 * Drives one interactive UI object: it decides whether the object's step may run and, once the
 * step completes, pushes the result into saved game data, into a scene panel and into linked
 * objects. GetOBJ resolves CallObj, the scene panel most later steps act on, by name; Update
 * retries it every frame until found. setLevelInGame fills the level and scene numbers that key
 * every saved state. Callers ask GetCanOp first, then call onOpen, which runs the long completion
 * routine OtherCheck after 0.1 seconds. Objects with isCanClose can also be dismissed by clicking
 * themselves or their bg child.
 */
using DG.Tweening;
using System.Xml.Serialization;
using UnityEngine;
using System;
using UnityEngine.UI;


public class baseGuizi : MonoBehaviour
{
    /// <summary>
    /// Passed to ChangeGuiZiState as open when another baseGuizi opens this object through
    /// 完成后要打开的OBJ, and by this object's own guiziPath and Over_close_guiziPath steps; an empty
    /// value skips the first of these.
    /// </summary>
    [Tooltip("保存柜子打开与否的关键词")]
    public string GuiziName;
    /// <summary>
    /// Name GetOBJ uses to find CallObj: a GameObject.Find path when customPath is set, otherwise a
    /// PanelManager panel name. Empty means no CallObj is looked up.
    /// </summary>
    public string CallObjName;
    /// <summary>
    /// Message OtherCheck sends to CallObj through SendMessage; empty sends nothing.
    /// </summary>
    public string CallOverMethod;
    /// <summary>
    /// When nonzero, OtherCheck sends this value as the argument of ChangeValueToFlase to CallObj;
    /// zero sends no message.
    /// </summary>
    public int CallOverChange_flase_value_index;
    public bool customPath;

    /// <summary>
    /// Set by GetOBJ and read by setLevelInGame, OtherCheck and subclasses; it stays null while
    /// CallObjName is empty.
    /// </summary>
    protected GameObject CallObj;

    /// <summary>
    /// Hiding also stores saveOpenInfoKey as closed for LevelInGame.
    /// </summary>
    [Tooltip("该操作完成后是否隐藏这个Gameobject")]
    public bool 完成后是否隐藏自己;
  
    [Tooltip("该操作完成后需要显示的GameObject")]
    public GameObject 完成后要打开的OBJ;
    [Tooltip("该操作完成后需要显示的GameObject")]
    public GameObject 完成后要打开的OBJ2;
    [Tooltip("该操作完成后需要显示的GameObject")]
    public GameObject 完成后要关闭的OBJ;
    [Tooltip("该操作完成后需要显示的GameObject")]
    public GameObject 完成后要关闭的OBJ2;
    /// <summary>
    /// Read by the baseGuizi that opens this object: when set, it plays music/ plus openVoice, or
    /// music/guizi when openVoice is empty.
    /// </summary>
    public bool playAudio;
    public string openVoice;
    /// <summary>
    /// When false, GetCanOp always returns true; when true, readSaveData chooses between the
    /// saved-data check and the live scene-panel check.
    /// </summary>
    public bool isCheck;
    public bool readSaveData;
    /// <summary>
    /// Each check string is either scene,index, with the level taken from GameManager.cur_level, or
    /// level,scene,index; GetSaveData fails if any of the four is empty.
    /// </summary>
    [Tooltip("游戏id=当前游戏ID，当前场景，需要检查的值索引")]
    public string checkString1;
    [Tooltip("游戏id=当前游戏ID，当前场景，需要检查的值索引")]
    public string checkString2;
    [Tooltip("游戏id=当前游戏ID，当前场景，需要检查的值索引")]
    public string checkString3;
    [Tooltip("游戏id=当前游戏ID，当前场景，需要检查的值索引")]
    public string checkString4;
    /// <summary>
    /// Panel names for GetSceneData, each paired with the checkbool of the same number that names
    /// the flag getbool reads; an empty panel name counts as passed.
    /// </summary>
    public string checkTrans1;
    public string checkTrans2;
    public string checkTrans3;
    public string checkTrans4;
    public string checkbool1;
    public string checkbool2;
    public string checkbool3;
    public string checkbool4;

    /// <summary>
    /// On completion this item is given through gameSceneManager.getItem, with GetItemDontDestory
    /// passed along; overDesotryItemName is passed to useItem.
    /// </summary>
    public string overGetItemName;
    public string overDesotryItemName;
    public bool GetItemDontDestory;
    //要改变状态的柜子
    public string guiziPath;
    /// <summary>
    /// guiziPath above and this path are children of CallObj that OtherCheck activates and
    /// deactivates respectively, recording GuiziName as open or closed.
    /// </summary>
    public string Over_close_guiziPath;
    //保存操作步骤的key
    [Tooltip("保存操作步骤的打开与否的关键字")]
    public string saveOpenInfoKey;
    /// <summary>
    /// Passed as the default to GetOPState when canOpen_closeGuiziRoot restores this object's
    /// visibility.
    /// </summary>
    public bool DefaultValue;
    //当op时  改变另外不能打开水果
    public string Overed_Dont_Open_guizi;
    /// <summary>
    /// Single name marked openable on the CallObj scene panel and in saved data for this object's
    /// scene and level; the string fields below reach names in other scenes and levels.
    /// </summary>
    public string Overed_Open_guizi;
    //当op时  改变另外不能打开水果--多个  用 | 分割 多个物体不可开
    [Tooltip("要关闭其他level没有初试过的对象，格式：柜子index～所在sceneIndex～所在levelIndex|")]
    public string Overed_Dont_Open_guizi_string;
    //当op时  改变另外能打开水果--多个  用 | 分割 多个物体可开
    [Tooltip("要关闭其他level没有初试过的对象，格式：柜子index～所在sceneIndex～所在levelIndex|")]
    public string Overed_Open_guizi_string;
    //当op时  改变另外遮挡物
    public string 需要隐藏的遮挡物;
    /// <summary>
    /// Schedules aotoClose after completion; a zero over_Aoto_time becomes 0.3 seconds.
    /// </summary>
    public bool over_Aoto_close;
    public float over_Aoto_time;

    public bool isCanClose;
    /// <summary>
    /// Zero means unset: setLevelInGame fills these from GameManager.cur_level and from CallObj's
    /// scenePanel_common, and they key every state this object saves.
    /// </summary>
    public int sceneInGame;
    public int LevelInGame;

    /// <summary>
    /// Format level,scene,index; OtherCheck stores 1 under the same key GetSaveData reads, so
    /// completing this object can satisfy another object's saved-data check.
    /// </summary>
    [Tooltip("改变 其他场景下的值：level+scene+index")]
    public string overChangeValue_inOtherScene;

    public delegate void EventHandler();

    /// <summary>
    /// Raised near the end of OtherCheck, after the auto-close timer is scheduled and before this
    /// object hides itself.
    /// </summary>
    public event EventHandler OverEvent;

    /// <summary>
    /// Resolves CallObj and the level and scene numbers before any click can arrive.
    /// </summary>
    void Awake()
    {
        GetOBJ();
        if (isCanClose)
        {
            // Both registrations go to Click, which checks which transform was hit.
            NewEventInterface.AddOnEvent(this.transform, Click, "onClick");
            Transform bg = transform.Find("bg");
            if (bg)
            {
                NewEventInterface.AddOnEvent(bg, Click, "onClick");
            }
        }
    }

    /// <summary>
    /// Only zero values are filled, so numbers set in the Inspector or by an earlier call are kept;
    /// sceneInGame stays zero until CallObj has been found.
    /// </summary>
    public void setLevelInGame()
    {
        if (LevelInGame == 0)
        {
            LevelInGame = GameManager.cur_level;
        }
        if (CallObj!=null&&sceneInGame == 0)
        {
            sceneInGame = CallObj.GetComponent<scenePanel_common>().Cur_scene;
        }
    }

    void Click(Transform tr)
    {
        setLevelInGame();
        if (tr == this.transform || tr == transform.Find("bg"))
        {
            // Shrinks to zero with a back-in ease over 0.3 seconds while the Image fades over 0.25
            // seconds; only when the scale tween ends is the object deactivated and
            // saveOpenInfoKey stored as closed. OtherCheck plays the reverse when it opens such an
            // object.
            transform.DOScale(0, 0.3f).SetEase(Ease.InBack).OnKill(delegate()
            {
                this.gameObject.SetActive(false);
                GameInfoDataManager.GetInstance().ChangeOPState(saveOpenInfoKey, false, LevelInGame);
            });
            transform.GetComponent<Image>().DOFade(0, 0.25f);
        }
    }

    /// <summary>
    /// Lookup succeeds or logs; on failure CallObj stays null and Update calls this again on the
    /// next frame. It ends with setLevelInGame so sceneInGame is filled as soon as CallObj exists.
    /// </summary>
    public void GetOBJ()
    {
        if (CallObjName != string.Empty)
        {
            if (customPath)
            {
                CallObj = GameObject.Find(CallObjName);
            }
            else
            {
                Transform panel = PanelManager.GetInstance().GetPanel(CallObjName);
                if (panel != null)
                {
                    CallObj = panel.gameObject;
                }
            }
            if (CallObj == null)
            {
                print("没有找到需要调用的物体");
            }
        }
        if (isCheck&&CallObjName==string.Empty)
        {
            print("请添加需要校验的物体--" + transform.name);
        }
        setLevelInGame();
    }
    /// <summary>
    /// Keeps retrying every frame while CallObjName is set and CallObj is missing, so a panel that
    /// appears later still gets bound.
    /// </summary>
    void Update()
    {
        if (CallObjName != string.Empty)
        {
            if(CallObj==null)
            {
                GetOBJ();
            }
        }
    }
    /// <summary>
    /// Answers whether this object's step may run: from saved completion values when readSaveData
    /// is set, otherwise from live flags on open scene panels.
    /// </summary>
    public bool GetCanOp()
    {
        if(!isCheck)
        {
            return true;
        }
        else
        {
            if (readSaveData)
            {
                return GetSaveData();
            }
            else
            {
                return GetSceneData();
            }
        }
    }

    /// <summary>
    /// Each check string becomes a key L{level}_OverGuiZi{scene}{index}. At level 3, checkString1
    /// 2,5 gives L3_OverGuiZi25; 1,2,5 gives L1_OverGuiZi25. Any empty string returns false before
    /// data is read.
    /// </summary>
    bool GetSaveData()
    {
        int l1, s1, o1;
        if (checkString1 != string.Empty)
        {

            string[] s = checkString1.Split(',');
            if (s.Length == 2)
            {
                l1 = GameManager.cur_level;//当前关卡
                s1 = int.Parse(s[0]);//目标柜子所在Scene
                o1 = int.Parse(s[1]);//目标柜子所在索引
            }
            else
            {
                l1=int.Parse( s[0]);//当前关卡
                s1=int.Parse( s[1]);//目标柜子所在Scene
                o1=int.Parse( s[2]);//目标柜子所在索引
            }
        }
        else
        {
            print("没有校验参数！！");
            return false;
        }
        int l2, s2, o2;
        if (checkString2 != string.Empty)
        {

            string[] s = checkString2.Split(',');
            if (s.Length == 2)
            {
                l2 = GameManager.cur_level;//当前关卡
                s2 = int.Parse(s[0]);//目标柜子所在Scene
                o2 = int.Parse(s[1]);//目标柜子所在索引
            }
            else
            {
                l2 = int.Parse(s[0]);//当前关卡
                s2 = int.Parse(s[1]);//目标柜子所在Scene
                o2 = int.Parse(s[2]);//目标柜子所在索引
            }
        }
        else
        {
            print("没有校验参数！！");
            return false;
        }
        int l3, s3, o3;
        if (checkString3 != string.Empty)
        {

            string[] s = checkString3.Split(',');
            if (s.Length == 2)
            {
                l3 = GameManager.cur_level;//当前关卡
                s3 = int.Parse(s[0]);//目标柜子所在Scene
                o3 = int.Parse(s[1]);//目标柜子所在索引
            }
            else
            {
                l3 = int.Parse(s[0]);//当前关卡
                s3 = int.Parse(s[1]);//目标柜子所在Scene
                o3 = int.Parse(s[2]);//目标柜子所在索引
            }
        }
        else
        {
            print("没有校验参数！！");
            return false;
        }
        int l4,s4, o4;
        if (checkString4 != string.Empty)
        {

            string[] s = checkString4.Split(',');
            if (s.Length == 2)
            {
                l4 = GameManager.cur_level;//当前关卡
                s4 = int.Parse(s[0]);//目标柜子所在Scene
                o4 = int.Parse(s[1]);//目标柜子所在索引
            }
            else
            {
                l4 = int.Parse(s[0]);//当前关卡
                s4 = int.Parse(s[1]);//目标柜子所在Scene
                o4 = int.Parse(s[2]);//目标柜子所在索引
            }
        }
        else
        {
            print("没有校验参数！！");
            return false;
        }
        // Scene and index digits are joined with no separator, the same form OtherCheck writes
        // from overChangeValue_inOtherScene.
        object saved1 = GameInfoDataManager.GetInstance().GetDataByKey("L" + l1 + "_OverGuiZi" + s1 + o1, "int");
        object saved2 = GameInfoDataManager.GetInstance().GetDataByKey("L" + l2 + "_OverGuiZi" + s2 + o2, "int");
        object saved3 = GameInfoDataManager.GetInstance().GetDataByKey("L" + l3 + "_OverGuiZi" + s3 + o3, "int");
        object saved4 = GameInfoDataManager.GetInstance().GetDataByKey("L" + l4 + "_OverGuiZi" + s4 + o4, "int");
        bool isOver1 = false;
        bool isOver2 = false;
        bool isOver3 = false;
        bool isOver4 = false;
       
        // A missing value (null) or a stored 0 counts as not done; any other int counts as done.
        if(saved1==null||(int)saved1==0)
        {
            isOver1 = false;
        }
        else
        {
            isOver1 = true;
        }
        if (saved2 == null || (int)saved2 == 0)
        {
            isOver2 = false;
        }
        else
        {
            isOver2 = true;
        }
        if (saved3 == null || (int)saved3 == 0)
        {
            isOver3 = false;
        }
        else
        {
            isOver3 = true;
        }
        if (saved4 == null || (int)saved4 == 0)
        {
            isOver4 = false;
        }
        else
        {
            isOver4 = true;
        }
        // Passes only when all four saved values are present and nonzero.
        if (isOver1 && isOver2 && isOver3 && isOver4)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Unlike GetSaveData, an empty checkTrans slot counts as passed, so between zero and four live
    /// flags are combined with AND; a named panel that PanelManager does not return fails through
    /// getbool.
    /// </summary>
    bool GetSceneData()
    {
        bool isOver1, isOver2, isOver3, isOver4;
        
        if (checkTrans1 != string.Empty)
        {
            Transform panel = PanelManager.GetInstance().GetPanel(checkTrans1);
            isOver1 = getbool(panel, checkbool1);
        }
        else
        {
            isOver1 = true;
        }
        if (checkTrans2 != string.Empty)
        {
            Transform panel = PanelManager.GetInstance().GetPanel(checkTrans2);
            isOver2 = getbool(panel, checkbool2);
        }
        else
        {
            isOver2 = true;
        }
        if (checkTrans3 != string.Empty)
        {
            Transform panel = PanelManager.GetInstance().GetPanel(checkTrans3);
            isOver3 = getbool(panel, checkbool3);
        }
        else
        {
            isOver3 = true;
        }
        if (checkTrans4 != string.Empty)
        {
            Transform panel = PanelManager.GetInstance().GetPanel(checkTrans4);
            isOver4 = getbool(panel, checkbool4);
        }
        else
        {
            isOver4 = true;
        }
        if (isOver1 && isOver2 && isOver3 && isOver4)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Maps a flag name to the matching getter on the panel's scenePanel_common; a null panel logs
    /// and returns false.
    /// </summary>
    public bool getbool(Transform tr, string value)
    {
        if (tr == null)
        {
            print("未赋值！或还没有打开相应scene");
            return false;
        }
        switch (value)
        {
            case "isOver1":
                return tr.GetComponent<scenePanel_common>().GetOver1();
            case "isOver2":
                return tr.GetComponent<scenePanel_common>().GetOver2();
            case "isOver3":
                return tr.GetComponent<scenePanel_common>().GetOver3();
            case "isOver4":
                return tr.GetComponent<scenePanel_common>().GetOver4();
            case "isOver5":
                return tr.GetComponent<scenePanel_common>().GetOver5();
            case "isOver6":
                return tr.GetComponent<scenePanel_common>().GetOver6();
            case "isOver10":
                return tr.GetComponent<scenePanel_common>().GetOver10();
            case "isOver11":
                return tr.GetComponent<scenePanel_common>().GetOver11();
            case "isOver12":
                return tr.GetComponent<scenePanel_common>().GetOver12();
            case "isOver13":
                return tr.GetComponent<scenePanel_common>().GetOver13();
            case "isOver14":
                return tr.GetComponent<scenePanel_common>().GetOver14();

            case "isOver15":
                return tr.GetComponent<scenePanel_common>().GetOver15();
            case "isOver16":
                return tr.GetComponent<scenePanel_common>().GetOver16();
            case "isOver17":
                return tr.GetComponent<scenePanel_common>().GetOver17();

            case "isOver18":
                return tr.GetComponent<scenePanel_common>().GetOver18();
            case "isOver19":
                return tr.GetComponent<scenePanel_common>().GetOver19();
            case "isOver20":
                return tr.GetComponent<scenePanel_common>().GetOver20();
            case "isOver21":
                return tr.GetComponent<scenePanel_common>().GetOver21();
            case "eventOver1":
                return tr.GetComponent<scenePanel_common>().GetOverEvent1();
            case "eventOver2":
                return tr.GetComponent<scenePanel_common>().GetOverEvent2();
            case "eventOver3":
                return tr.GetComponent<scenePanel_common>().GetOverEvent3();
            case "eventOver4":
                return tr.GetComponent<scenePanel_common>().GetOverEvent4();
            case "eventOver5":
                return tr.GetComponent<scenePanel_common>().GetOverEvent5();
            // Names not listed, such as isOver7 or eventOver6, read as false.
            default:
                return false;
        }
    }

    /// <summary>
    /// Shaped as a timerManager callback; id and obj are ignored.
    /// </summary>
    void open_(int id,object obj)
    {
        OtherCheck();
    }

    /// <summary>
    /// Defers OtherCheck by 0.1 seconds through timerManager instead of running it in this call.
    /// </summary>
    public void onOpen()
    {
        timerManager.GetInstance().addTimer(0.1f,open_);
    }

    /// <summary>
    /// Order matters: saved values and linked objects are updated first, then CallObj is resolved;
    /// if it still cannot be found the method returns, and none of the later steps run, including
    /// OverEvent and self-hiding.
    /// </summary>
    public void OtherCheck()
    {
        setLevelInGame();
        // For example, 2,1,4 saves 1 under L2_OverGuiZi14.
        if(overChangeValue_inOtherScene!=string.Empty)
        {
            string[] parts = overChangeValue_inOtherScene.Split(',');
            GameInfoDataManager.GetInstance().SaveDataByKey("L" + int.Parse(parts[0]) +"_OverGuiZi"+ int.Parse(parts[1])+ int.Parse(parts[2]), 1, "int");
        }

        // The opened object is activated and, if it is a baseGuizi, animated, given its sound and
        // recorded as open.
        if (完成后要打开的OBJ != null)
        {
            完成后要打开的OBJ.SetActive(true);
            string gName = string.Empty;
            string opkey = string.Empty;
            if (完成后要打开的OBJ.GetComponent<baseGuizi>() != null)
            {
                if (完成后要打开的OBJ.GetComponent<baseGuizi>().isCanClose)
                {
                    // Snaps scale and alpha to zero, then grows to full size with an overshooting
                    // ease over 0.5 seconds while fading to 0.6 alpha over 0.4 seconds.
                    完成后要打开的OBJ.transform.DOScale(0, 0f);
                    完成后要打开的OBJ.GetComponent<Image>().DOFade(0, 0);
                    完成后要打开的OBJ.GetComponent<Image>().DOFade(0.6f, 0.4f);
                    完成后要打开的OBJ.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);
                }
                // The opened object's own GuiziName and saveOpenInfoKey are recorded as open, but
                // under this object's sceneInGame and LevelInGame.
                gName = 完成后要打开的OBJ.GetComponent<baseGuizi>().GuiziName;
                opkey = 完成后要打开的OBJ.GetComponent<baseGuizi>().saveOpenInfoKey;
                if (完成后要打开的OBJ.GetComponent<baseGuizi>().playAudio)
                {
                    if (完成后要打开的OBJ.GetComponent<baseGuizi>().openVoice == string.Empty)
                    {
                        audioManager.GetInstance().PlaySoundEffect("music/guizi");
                    }
                    else
                    {
                        audioManager.GetInstance().PlaySoundEffect("music/" + 完成后要打开的OBJ.GetComponent<baseGuizi>().openVoice);
                    }
                }
            }
            if (gName != string.Empty)
            {
                GameInfoDataManager.GetInstance().ChangeGuiZiState(gName, sceneInGame, true, LevelInGame);
            }
            if (opkey != string.Empty)
            {
                GameInfoDataManager.GetInstance().ChangeOPState(opkey, true, LevelInGame);
            }
        }
        // Same steps as above for the second object.
        if(完成后要打开的OBJ2!=null)
        {
            完成后要打开的OBJ2.SetActive(true);
            string gName = string.Empty;
            string opkey = string.Empty;
            if (完成后要打开的OBJ2.GetComponent<baseGuizi>() != null)
            {
                if (完成后要打开的OBJ2.GetComponent<baseGuizi>().isCanClose)
                {
                    完成后要打开的OBJ2.transform.DOScale(0, 0f);
                    完成后要打开的OBJ2.GetComponent<Image>().DOFade(0, 0);
                    完成后要打开的OBJ2.GetComponent<Image>().DOFade(0.6f, 0.4f);
                    完成后要打开的OBJ2.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);
                }
                gName = 完成后要打开的OBJ2.GetComponent<baseGuizi>().GuiziName;
                opkey = 完成后要打开的OBJ2.GetComponent<baseGuizi>().saveOpenInfoKey;
                if (完成后要打开的OBJ2.GetComponent<baseGuizi>().playAudio)
                {
                    if (完成后要打开的OBJ2.GetComponent<baseGuizi>().openVoice == string.Empty)
                    {
                        audioManager.GetInstance().PlaySoundEffect("music/guizi");
                    }
                    else
                    {
                        audioManager.GetInstance().PlaySoundEffect("music/" + 完成后要打开的OBJ2.GetComponent<baseGuizi>().openVoice);
                    }
                }
            }
            if (gName != string.Empty)
            {
                GameInfoDataManager.GetInstance().ChangeGuiZiState(gName, sceneInGame, true, LevelInGame);
            }
            if (opkey != string.Empty)
            {
                GameInfoDataManager.GetInstance().ChangeOPState(opkey, true, LevelInGame);
            }
        }
        // Closing stores the target's saveOpenInfoKey as closed before deactivating it.
        if (完成后要关闭的OBJ != null)
        {
            string opkey = string.Empty;
            if (完成后要关闭的OBJ.GetComponent<baseGuizi>() != null)
            {
                opkey = 完成后要关闭的OBJ.GetComponent<baseGuizi>().saveOpenInfoKey;
            }
            if (opkey != string.Empty)
            {
                GameInfoDataManager.GetInstance().ChangeOPState(opkey, false, LevelInGame);
            }
            完成后要关闭的OBJ.SetActive(false);
        }
        if (完成后要关闭的OBJ2 != null)
        {
            string opkey = string.Empty;
            if (完成后要关闭的OBJ2.GetComponent<baseGuizi>() != null)
            {
                opkey = 完成后要关闭的OBJ2.GetComponent<baseGuizi>().saveOpenInfoKey;
            }
            if (opkey != string.Empty)
            {
                GameInfoDataManager.GetInstance().ChangeOPState(opkey, false, LevelInGame);
            }
            完成后要关闭的OBJ2.SetActive(false);
        }
        // If CallObjName is empty no lookup happens here, and the CallObj steps below run with
        // whatever CallObj holds.
        if (CallObjName != string.Empty)
        {
            if (CallObj == null)
            {
            
                GetOBJ();
                if (CallObj == null)
                {
                   
                    print("CallOb 为空---" + CallObjName);
                    return;
                }
            }
                
        }    
        
        // With Unity's default options SendMessage calls the named method on every component of
        // CallObj that has it and logs an error when none does.
        if(CallOverMethod!=string.Empty)
        {
            CallObj.SendMessage(CallOverMethod);
        }
        if(CallOverChange_flase_value_index!=0)
        {
            CallObj.SendMessage("ChangeValueToFlase", CallOverChange_flase_value_index);
        }

         if (guiziPath != string.Empty)
        {
            // Transform.Find reads guiziPath as a slash-separated path below CallObj; a missing
            // child only logs.
            Transform tr = CallObj.transform.Find(guiziPath);
            if (tr != null)
            {
                tr.gameObject.SetActive(true);
                if (GuiziName != null)
                {
                    GameInfoDataManager.GetInstance().ChangeGuiZiState(GuiziName, sceneInGame, true, LevelInGame);
                }
               
            }
            else
            {
                print("请添加柜子物体--" + guiziPath);
            }
        }   
       
         if (Over_close_guiziPath != string.Empty)
        {
            Transform tr = CallObj.transform.Find(Over_close_guiziPath);
            if (tr != null)
            {
                tr.gameObject.SetActive(false);
                if (GuiziName != null)
                {
                    GameInfoDataManager.GetInstance().ChangeGuiZiState(GuiziName, sceneInGame, false, LevelInGame);
                }

            }
            else
            {
                print("请添加柜子物体--" + Over_close_guiziPath);
            }
        }

        if(overGetItemName!=string.Empty)
        {
            gameSceneManager.instance.getItem(null, overGetItemName,GetItemDontDestory);
        }
        if (overDesotryItemName != string.Empty)
        {
            gameSceneManager.instance.useItem(overDesotryItemName, true);
        }
        // Updates the live panel and the saved data together; if CallObj has no scenePanel_common,
        // neither happens.
        if(需要隐藏的遮挡物!=string.Empty)
        {
            if (CallObj != null && CallObj.GetComponent<scenePanel_common>() != null)
            {
                CallObj.GetComponent<scenePanel_common>().changeDontOpenGuizi(需要隐藏的遮挡物);
                GameInfoDataManager.GetInstance().addDontCanOpenName(需要隐藏的遮挡物, sceneInGame, LevelInGame);
            }
            else
            {
                print("需要隐藏的遮挡物---CallObj 为空 或 调用的物体不是主场景！！");
            }
        }
        // Entries are name~scene~level joined by |; for example box2~3~1|box5~0~2 calls
        // addDontCanOpenName for box2 in scene 3, level 1 and for box5 in scene 0, level 2.
        if(Overed_Dont_Open_guizi_string!=string.Empty)
        {
            string[] entries= Overed_Dont_Open_guizi_string.Split('|');//name~sceneIndex~levelIndex
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].Split('~');
                GameInfoDataManager.GetInstance().addDontCanOpenName(parts[0], int.Parse(parts[1]), int.Parse(parts[2]));
            }
        }

        if (Overed_Open_guizi_string != string.Empty)
        {
            string[] entries = Overed_Open_guizi_string.Split('|');//name~sceneIndex~levelIndex
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].Split('~');
                GameInfoDataManager.GetInstance().addCanOpenName(parts[0], int.Parse(parts[1]), int.Parse(parts[2]));
            }
        }
       
        // The 0.3 second fallback is written back to the field, and the transform is passed so
        // aotoClose can walk up from it.
        if (over_Aoto_close)
        {
            if(over_Aoto_time==0)
            {
                over_Aoto_time = 0.3f;
            }
            timerManager.GetInstance().addTimer(over_Aoto_time, aotoClose,transform);
        }
           
        
        if (OverEvent != null)
        {
            OverEvent();
        }

        // Runs after OverEvent, so handlers still see this object active.
        if(完成后是否隐藏自己)
        {
            this.gameObject.SetActive(false);
            if (saveOpenInfoKey != string.Empty)
            {
                GameInfoDataManager.GetInstance().ChangeOPState(saveOpenInfoKey, false, LevelInGame);
            }
        }

        // Open is applied before don't-open, so when both fields name the same object the
        // don't-open call comes last.
        if (Overed_Open_guizi != string.Empty)
        {
            if (CallObj != null && CallObj.GetComponent<scenePanel_common>() != null)
            {
                CallObj.GetComponent<scenePanel_common>().changeOpenGuizi(Overed_Open_guizi);
                GameInfoDataManager.GetInstance().addCanOpenName(Overed_Open_guizi, sceneInGame, LevelInGame);
            }
            else
            {
                print("Overed_Open_guizi---CallObj 为空 或 调用的物体不是主场景！！");
            }
        }

        if (Overed_Dont_Open_guizi != string.Empty)
        {
            if (CallObj != null && CallObj.GetComponent<scenePanel_common>() != null)
            {
                CallObj.GetComponent<scenePanel_common>().changeDontOpenGuizi(Overed_Dont_Open_guizi);
                GameInfoDataManager.GetInstance().addDontCanOpenName(Overed_Dont_Open_guizi, sceneInGame, LevelInGame);
            }
            else
            {
                print("Overed_Dont_Open_guizi---CallObj 为空 或 调用的物体不是主场景！！");
            }
        }


    }
    /// <summary>
    /// Timer-shaped callback that consumes overDesotryItemName the same way as the completion step
    /// in OtherCheck; id and obj are ignored.
    /// </summary>
    void addItem(int id,object obj)
    {
        gameSceneManager.instance.useItem(overDesotryItemName, true);
    }

    /// <summary>
    /// Walks up from the transform OtherCheck passed: if its parent has guiziContl, it clicks that
    /// parent's return child; otherwise it tries the grandparent's Event_guiziContl the same way;
    /// with neither, nothing happens.
    /// </summary>
    void aotoClose(int id,object obj)
    {
        if(obj==null)
        {
            return;
        }
        Transform stepTr = (Transform)obj;
       
        guiziContl gc = stepTr.parent.GetComponent<guiziContl>();
        if(gc!=null)
        {
            Transform returnTr = stepTr.parent.Find("return");
            gc.Click(returnTr);
        }
        else
        {
            Event_guiziContl gc2 = stepTr.parent.parent.GetComponent<Event_guiziContl>();
            if (gc2 != null)
            { 
                Transform returnTr = stepTr.parent.parent.Find("return");
                gc2.Click(returnTr);
            }
        }
        
       
    }
}
