/*
 * Tests for cabinet steps (baseGuizi) and the cabinet, popup and hotspot scripts around them. Each
 * test builds a level with the SceneTest helpers, calls Load, and then drives it with onOpen,
 * OtherCheck, clicks and EngineStandIn time steps. It then checks which objects are active, the
 * items in the bar, the saved open states and the room flags. Progress saved through data outlives
 * NewScene, and the tests that rebuild a room or change GameManager.cur_level rely on that.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GuiziTests : SceneTest
{
    /// <summary>
    /// Counts calls to its private Opened method. CabinetStepCompletes puts it on room1, names that
    /// object and method in the step, and expects exactly one call.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public int calls;
        void Opened() { calls++; }
    }

    /// <summary>
    /// Builds a closable popup whose save key is its own name. Its Image is read by the fade
    /// asserts, and its bg child is clicked in the closable-popup test.
    /// </summary>
    baseGuizi Popup(Transform parent, string name)
    {
        baseGuizi popup = Add<baseGuizi>(parent, name);
        popup.isCanClose = true;
        popup.saveOpenInfoKey = name;
        popup.gameObject.AddComponent<Image>();
        Make(popup.transform, "bg");
        return popup;
    }

    [Fact]
    public void CabinetStepCompletes()
    {
        // The receiver sits on room1's own object, the one that step.CallObjName names.
        Receiver receiver = room.gameObject.AddComponent<Receiver>();
        GameObject g1 = Make(room.transform, "openGuiziRoot/g1");
        // g1 starts hidden and g2 starts shown, so the asserts at the end show that guiziPath
        // showed one and Over_close_guiziPath hid the other.
        g1.SetActive(false);
        GameObject g2 = Make(room.transform, "openGuiziRoot/g2");
        GameObject cabinet = Cabinet<guiziContl>("guizi1");
        baseGuizi popup = Popup(cabinet.transform, "popup");
        popup.playAudio = true;
        popup.gameObject.SetActive(false);
        GameObject cover = Make(cabinet.transform, "cover");
        baseGuizi step = Add<baseGuizi>(cabinet.transform, "step");
        step.CallObjName = "room1";
        step.CallOverMethod = "Opened";
        step.完成后要打开的OBJ = popup.gameObject;
        step.完成后要关闭的OBJ = cover;
        step.guiziPath = "openGuiziRoot/g1";
        step.Over_close_guiziPath = "openGuiziRoot/g2";
        step.overGetItemName = "key";
        step.overDesotryItemName = "coin";
        step.over_Aoto_close = true;
        step.完成后是否隐藏自己 = true;
        step.saveOpenInfoKey = "step";
        room.overEventGuizi = new[] { step };
        Load();
        // The coin is put in the bar after Load, so the step has an item to remove when it
        // completes.
        bar.initAddItem("coin");

        step.onOpen();
        // After 0.05 s the popup is still hidden, so completion is delayed; 0.1 s more is enough
        // for every effect checked below.
        EngineStandIn.Frame(0.05f);
        Assert.False(popup.gameObject.activeSelf);
        // Standard output is captured only while the completion runs. It is restored before the
        // asserts, and the captured text is searched for the audio line that playAudio produces.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        EngineStandIn.RunSeconds(0.1f);
        Console.SetOut(console);

        Assert.True(popup.gameObject.activeSelf);
        Assert.Contains("plays guizi", output.ToString());
        Assert.True(data.GetOPState("popup", false, 1));
        Assert.False(cover.activeSelf);
        Assert.Equal(1, receiver.calls);
        Assert.True(g1.activeSelf);
        Assert.False(g2.activeSelf);
        // The bar holds only key: coin was removed and key was added.
        Assert.Equal(new[] { "key" }, Bar());
        // Event flag 1 is set because the step is the first entry of room.overEventGuizi.
        Assert.True(room.GetOverEvent1());
        Assert.False(step.gameObject.activeSelf);
        // The step hides itself and its saved open state is cleared.
        Assert.False(data.GetOPState("step", true, 1));
        Assert.True(cabinet.activeSelf);
        // The cabinet stays open right after completion, and auto-close hides it within the next
        // 0.6 s.
        EngineStandIn.RunSeconds(0.6f);
        Assert.False(cabinet.activeSelf);
        Assert.Equal(1, popup.transform.localScale.x, 3);
        // By then the popup has reached full scale, and its image alpha is 0.6.
        Assert.Equal(0.6f, popup.GetComponent<Image>().color.a, 3);
    }

    [Fact]
    public void CompletionRecordsProgressThatOtherRoomsAndLevelsApply()
    {
        GameObject curtain = Make(room.transform, "curtain");
        GameObject door = Make(room.transform, "door");
        door.SetActive(false);
        GameObject shelf = Make(room.transform, "shelf");
        baseGuizi step = Add<baseGuizi>(room.transform, "step");
        step.CallObjName = "room1";
        // These fields name objects in the calling room. OtherCheck applies them at once, with no
        // time step, as the asserts right after it show.
        step.需要隐藏的遮挡物 = "curtain";
        step.Overed_Open_guizi = "door";
        step.Overed_Dont_Open_guizi = "shelf";
        // Each entry is a name followed by two numbers. The level-1 and level-2 rebuilds below
        // show that box~2~1 hides box in room2 only at level 1, and lamp~2~2 acts only at level 2.
        step.Overed_Dont_Open_guizi_string = "box~2~1|lamp~2~2";
        // shelf~1~1 lists shelf to be shown in room1, but the step also names shelf as the object
        // to hide. The rebuilt room1 keeps it hidden.
        step.Overed_Open_guizi_string = "chest~2~1|shelf~1~1";
        step.overChangeValue_inOtherScene = "1,2,3";
        Load();
        step.OtherCheck();
        Assert.False(curtain.activeSelf);
        Assert.True(door.activeSelf);
        Assert.False(shelf.activeSelf);

        // Rebuilds the level from scratch, keeping saved progress. room1's objects come back
        // active except door, so the asserts that follow can only pass if the saved completion is
        // applied on load.
        Action build = delegate ()
        {
            NewScene();
            scenePanel_common room2 = Room("room2", 2);
            foreach (string name in new[] { "curtain", "door", "shelf", "box", "lamp", "chest" })
                Make(room.transform, name).SetActive(name != "door");
            Make(room2.transform, "box");
            Make(room2.transform, "lamp");
            Make(room2.transform, "chest").SetActive(false);
            baseGuizi undo = Add<baseGuizi>(room2.transform, "undo");
            undo.CallObjName = "room2";
            // This step clears flag 3 of room2, which the completion in room1 set through "1,2,3".
            undo.CallOverChange_flase_value_index = 3;
            Load();
        };
        build();
        Transform room2T = panels.Find("room2");
        Assert.False(Shown(room.transform, "curtain"));
        Assert.True(Shown(room.transform, "door"));
        Assert.False(Shown(room.transform, "shelf"));
        Assert.False(Shown(room2T, "box"));
        Assert.True(Shown(room2T, "lamp"));
        Assert.True(Shown(room2T, "chest"));
        Assert.True(room2T.GetComponent<scenePanel_common>().GetOver3());
        room2T.Find("undo").GetComponent<baseGuizi>().OtherCheck();
        Assert.False(room2T.GetComponent<scenePanel_common>().GetOver3());

        // At level 2 the level-1 entries no longer apply and the level-2 entry does: lamp is
        // hidden and box is shown.
        GameManager.cur_level = 2;
        build();
        Assert.False(Shown(panels.Find("room2"), "lamp"));
        Assert.True(Shown(panels.Find("room2"), "box"));
    }

    [Fact]
    public void AutoCloseReachesEventCabinetOnGrandparentAfterDefaultTime()
    {
        GameObject cabinet = Cabinet<Event_guiziContl>("guizi2");
        // The step is two levels below the Event_guiziContl cabinet, so auto-close has to reach
        // past its parent.
        baseGuizi step = Add<baseGuizi>(cabinet.transform, "inner/step");
        step.over_Aoto_close = true;
        Load();
        step.OtherCheck();
        // No delay is set; the cabinet is still open at 0.26 s and closed by 0.32 s.
        EngineStandIn.RunSeconds(0.26f);
        Assert.True(cabinet.activeSelf);
        EngineStandIn.RunSeconds(0.06f);
        Assert.False(cabinet.activeSelf);
    }

    [Fact]
    public void MissingCallerStopsCompletionAfterShowAndHide()
    {
        GameObject shown = Make(room.transform, "shown");
        shown.SetActive(false);
        GameObject hidden = Make(room.transform, "hidden");
        baseGuizi step = Add<baseGuizi>(room.transform, "step");
        // No object named closedRoom exists. The show and hide targets are still applied, but no
        // item is given.
        step.CallObjName = "closedRoom";
        step.完成后要打开的OBJ = shown;
        step.完成后要关闭的OBJ = hidden;
        step.overGetItemName = "key";
        Load();
        step.OtherCheck();
        Assert.True(shown.activeSelf);
        Assert.False(hidden.activeSelf);
        Assert.Empty(Bar());
    }

    [Fact]
    public void StepIsGatedBySavedProgress()
    {
        baseGuizi gate = Add<baseGuizi>(room.transform, "gate");
        gate.CallObjName = "room1";
        gate.isCheck = true;
        gate.readSaveData = true;
        // In this test each check string names a saved key of the form L<level>_OverGuiZi<digits>.
        // Saving the keys for the first three strings, including L2_OverGuiZi34 for "2,3,4", is
        // not enough; the gate opens only once L1_OverGuiZi15 for "1,5" is also saved.
        gate.checkString1 = "1,1";
        gate.checkString2 = "1,1,2";
        gate.checkString3 = "2,3,4";
        gate.checkString4 = "1,5";
        Load();
        Assert.False(gate.GetCanOp());
        data.SaveDataByKey("L1_OverGuiZi11", 1, "int");
        data.SaveDataByKey("L1_OverGuiZi12", 1, "int");
        data.SaveDataByKey("L2_OverGuiZi34", 1, "int");
        Assert.False(gate.GetCanOp());
        data.SaveDataByKey("L1_OverGuiZi15", 1, "int");
        Assert.True(gate.GetCanOp());
        // An emptied fourth check string closes the gate again rather than being skipped.
        gate.checkString4 = string.Empty;
        Assert.False(gate.GetCanOp());
    }

    [Fact]
    public void StepIsGatedByLiveRoomFlags()
    {
        baseGuizi second = Add<baseGuizi>(room.transform, "second");
        // second sets isOver2 in room1 when it completes, and evented sets eventOver1 because it
        // is the first entry of overEventGuizi. The gate needs both flags.
        second.overChangeValue_inOtherScene = "1,1,2";
        baseGuizi evented = Add<baseGuizi>(room.transform, "evented");
        room.overEventGuizi = new[] { evented };
        baseGuizi gate = Add<baseGuizi>(room.transform, "gate");
        gate.CallObjName = "room1";
        gate.isCheck = true;
        gate.checkTrans1 = "room1";
        gate.checkbool1 = "isOver2";
        gate.checkTrans2 = "room1";
        gate.checkbool2 = "eventOver1";
        Load();
        Assert.False(gate.GetCanOp());
        second.OtherCheck();
        Assert.False(gate.GetCanOp());
        evented.OtherCheck();
        Assert.True(gate.GetCanOp());
        gate.checkTrans3 = "room1";
        // A third check on a flag that was never set closes the gate.
        gate.checkbool3 = "isOver7";
        Assert.False(gate.GetCanOp());
        gate.checkTrans3 = string.Empty;
        // With the third check cleared, an inactive room1 still fails the checks.
        room.gameObject.SetActive(false);
        Assert.False(gate.GetCanOp());
    }

    [Fact]
    public void ClosablePopupShrinksAndHidesWhenItOrItsBgIsClicked()
    {
        baseGuizi a = Popup(room.transform, "a");
        baseGuizi b = Popup(room.transform, "b");
        Load();
        // Both popups are marked open so the asserts can show that closing clears their saved
        // state.
        data.ChangeOPState("a", true, 1);
        data.ChangeOPState("b", true, 1);
        Click(a.transform);
        // The first popup is closed by clicking it and the second by clicking its bg child.
        Click(b.transform.Find("bg"));
        EngineStandIn.RunSeconds(0.2f);
        Assert.True(a.gameObject.activeSelf);
        // The first popup is still shown at 0.2 s and hidden by 0.4 s, after shrinking to scale 0.
        EngineStandIn.RunSeconds(0.2f);
        Assert.False(a.gameObject.activeSelf);
        Assert.False(b.gameObject.activeSelf);
        Assert.Equal(0, a.transform.localScale.x, 3);
        Assert.False(data.GetOPState("a", true, 1));
        Assert.False(data.GetOPState("b", true, 1));
    }

    /// <summary>
    /// Builds a cupboard root in cabinet guizi1 with close and open buttons. Under root it has a
    /// drawer that starts hidden and saves under "drawer". The_GuiZiName refers to room1's
    /// openGuiziRoot/g1, which Make creates or reuses.
    /// </summary>
    canOpen_closeGuiziRoot Cupboard()
    {
        canOpen_closeGuiziRoot cupboard = Add<canOpen_closeGuiziRoot>(Cabinet<guiziContl>("guizi1").transform, "cupboard");
        cupboard.CallObjName = "room1";
        cupboard.saveOpenInfoKey = "cupboard";
        cupboard.saveRootInfo = "cupboardOpen";
        cupboard.The_GuiZiName = "g1";
        Make(cupboard.transform, "close_btn");
        Make(cupboard.transform, "open_btn");
        Add<baseGuizi>(cupboard.transform, "root/drawer").saveOpenInfoKey = "drawer";
        cupboard.transform.Find("root/drawer").gameObject.SetActive(false);
        Make(room.transform, "openGuiziRoot/g1");
        return cupboard;
    }

    [Fact]
    public void CabinetRootOpensClosesAndKeepsItsStateAcrossLevels()
    {
        canOpen_closeGuiziRoot cupboard = Cupboard();
        Load();
        Assert.True(Shown(cupboard.transform, "root"));
        Assert.True(Shown(cupboard.transform, "close_btn"));
        Assert.False(Shown(cupboard.transform, "open_btn"));
        Assert.False(Shown(cupboard.transform, "root/drawer"));
        // Closing hides both the root and room1's g1, and swaps which button is shown.
        Click(cupboard.transform.Find("close_btn"));
        Assert.False(Shown(cupboard.transform, "root"));
        Assert.True(Shown(cupboard.transform, "open_btn"));
        Assert.False(Shown(room.transform, "openGuiziRoot/g1"));
        // This marks the drawer open in saved data before the level is rebuilt.
        data.ChangeOPState("drawer", true, 10000);

        GameManager.cur_level = 2;
        NewScene();
        cupboard = Cupboard();
        Load();
        // In the level-2 rebuild the root stays closed and g1 stays hidden from the saved root
        // state, while the drawer shows from its own saved state.
        Assert.False(Shown(cupboard.transform, "root"));
        Assert.True(Shown(cupboard.transform, "open_btn"));
        Assert.True(Shown(cupboard.transform, "root/drawer"));
        Assert.False(Shown(room.transform, "openGuiziRoot/g1"));
        Click(cupboard.transform.Find("open_btn"));
        Assert.True(Shown(cupboard.transform, "root"));
        Assert.True(Shown(room.transform, "openGuiziRoot/g1"));
    }

    [Fact]
    public void ObjectShowsOnlyWhenItsSavedFlagIsSet()
    {
        // Only key 3 has a saved flag; setItem starts hidden and unsetItem starts shown.
        PlayerPrefs.SetInt("valueKey3", 1);
        OpenHeidOBJ set = Add<OpenHeidOBJ>(room.transform, "set");
        set.theKey = 3;
        set.openItem = Make(room.transform, "setItem").transform;
        set.openItem.gameObject.SetActive(false);
        OpenHeidOBJ unset = Add<OpenHeidOBJ>(room.transform, "unset");
        unset.theKey = 4;
        unset.openItem = Make(room.transform, "unsetItem").transform;
        Load();
        Assert.True(set.openItem.gameObject.activeSelf);
        Assert.False(unset.openItem.gameObject.activeSelf);
    }

    [Fact]
    public void EndingSceneCompletesAsItStarts()
    {
        OverScene ending = Add<OverScene>(room.transform, "ending");
        ending.完成后要打开的OBJ = Make(room.transform, "credits");
        ending.完成后要打开的OBJ.SetActive(false);
        Load();
        // OverScene completes on its own, with no call or click, within 0.12 s of Load.
        EngineStandIn.RunSeconds(0.12f);
        Assert.True(ending.完成后要打开的OBJ.activeSelf);
    }

    [Fact]
    public void HotspotOpensCabinetPanelAndReturnClosesIt()
    {
        // The hotspot, the collider and the cabinet panel all share the name guizi1.
        GameObject hotspot = Make(room.transform, "btns/guizi1");
        hotspot.AddComponent<btnClick>();
        GameObject collider = Make(room.transform, "colliders/guizi1");
        collider.AddComponent<btnClick_c>();
        GameObject cabinet = Cabinet<guiziContl>("guizi1");
        cabinet.SetActive(false);
        Load();
        Click(hotspot.transform);
        // The panel opens one frame after the click.
        EngineStandIn.Frame(0.02f);
        Assert.True(cabinet.activeSelf);
        Click(cabinet.transform.Find("return"));
        Assert.False(cabinet.activeSelf);
        // Releasing the mouse over the collider reopens the panel at once.
        EngineStandIn.MouseUp(collider);
        Assert.True(cabinet.activeSelf);
    }
}
