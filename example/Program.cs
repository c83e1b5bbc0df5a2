/*
 * Make resolves a slash path under a parent, reusing children that already exist, so Main can
 * build the hierarchy by name and later reach the same objects again. Names matter here because
 * scripts such as scenePanel_common, PanelManager and guiziContl find their children by name.
 * After activation, Main alternates frames, clicks and timed runs. After each one it prints the
 * state it checks: the cabinet panel opened from the hotspot, the item bar's entries, the room's
 * step 1, the tip, and the gold paid for a share.
 */
using System;
using System.Linq;
using UnityEngine;

// Unity's part for one room of level 1: builds the objects in code as a scene load would (made
// inactive, fields set, then activated), then plays the room with frames and clicks.
static class Program
{
    /// <summary>
    /// Walks the path one name at a time, taking an existing child or creating one, and returns the
    /// last. So Make(room, "btns/guizi1") creates btns and then guizi1 under it, and a later
    /// Make(room, "btns/x") would reuse btns.
    /// </summary>
    static GameObject Make(Transform parent, string path)
    {
        foreach (string name in path.Split('/'))
        {
            Transform child = parent.Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.SetParent(parent);
            }
            parent = child;
        }
        return parent.gameObject;
    }

    static void Main()
    {
        GameObject scene = new GameObject("Scene");
        scene.SetActive(false);
        Transform s = scene.transform;
        Make(s, "game").AddComponent<gameSceneManager>();
        uiManager bar = Make(s, "itemBar").AddComponent<uiManager>();
        Make(s, "data").AddComponent<talkInfos>();
        Transform panels = Make(s, "PanelManager").transform;
        panels.gameObject.AddComponent<PanelManager>();

        scenePanel_common room = Make(panels, "room1").AddComponent<scenePanel_common>();
        room.Cur_scene = 1;
        // The hotspot has the same name as the cabinet panel under PanelManager, which is the name
        // scenePanel_common.Click1 looks up to open a panel.
        GameObject hotspot = Make(room.transform, "btns/guizi1");
        hotspot.AddComponent<btnClick>();
        GameObject opened = Make(room.transform, "openGuiziRoot/guizi1");
        // Inactive means closed: when no opened state is saved, scenePanel_common.Start uses each
        // openGuiziRoot child's activeSelf as the default.
        opened.SetActive(false);

        GameObject cabinet = Make(panels, "guizi1");
        // Starts closed, so PanelManager.GetPanel gives null for it until something activates it.
        cabinet.SetActive(false);
        cabinet.AddComponent<guiziContl>();
        // guiziContl.Start finds this child by name and attaches its close listener to it.
        Make(cabinet.transform, "return");
        GetItem_op drawer = Make(cabinet.transform, "drawer").AddComponent<GetItem_op>();
        // CallObjName and guiziPath name the room panel and the opened-cabinet path built above,
        // and GuiziName names this cabinet panel.
        drawer.CallObjName = "room1";
        drawer.itemCount = 2;
        drawer.GetItemName1 = "key";
        drawer.GetItemName2 = "note";
        drawer.GuiziName = "guizi1";
        drawer.guiziPath = "openGuiziRoot/guizi1";
        drawer.overChangeValue_inOtherScene = "1,1,1";
        drawer.over_Aoto_close = true;
        foreach (string path in new[] { "mask/item", "mask1/item", "itemGet", "itemGet1" })
            Make(drawer.transform, path);

        showTipPanel tip = Make(s, "tip").AddComponent<showTipPanel>();
        Make(tip.transform, "info").AddComponent<UnityEngine.UI.Image>();
        Make(tip.transform, "info/Text").AddComponent<UnityEngine.UI.Text>();

        Make(s, "home").AddComponent<homePanel>();
        Make(s, "shareGameOBJ").AddComponent<cn.sharesdk.unity3d.ShareSDK>();
        sharePanel share = Make(s, "share").AddComponent<sharePanel>();
        Make(share.transform, "root").transform.localScale = new Vector3(0, 0, 0);
        share.close = Make(share.transform, "root/close").transform;
        share.wechat = Make(share.transform, "root/wechat").transform;
        share.WeChatMoments = Make(share.transform, "root/WeChatMoments").transform;
        share.sina = Make(share.transform, "root/sina").transform;
        share.Twitter = Make(share.transform, "root/Twitter").transform;
        share.Facebook = Make(share.transform, "root/Facebook").transform;
        // Each reward is the only child of its button, which is what the later GetChild(0) check
        // reads.
        foreach (Transform network in new[] { share.sina, share.Twitter, share.Facebook })
            Make(network, "reward").SetActive(false);

        scene.SetActive(true);
        // The first frame runs every pending Start, so the room's saved state is restored and
        // listeners are attached before any click.
        EngineStandIn.Frame(0.02f);
        Console.WriteLine("Level " + GameManager.cur_level + ", room1 loaded; cabinet panel open: " + cabinet.activeSelf);

        EngineStandIn.Click(hotspot);
        EngineStandIn.Frame(0.02f);
        Console.WriteLine("Clicked the room's hotspot: cabinet panel open: " + cabinet.activeSelf);

        EngineStandIn.Click(drawer.transform.Find("mask/item").gameObject);
        EngineStandIn.Click(drawer.transform.Find("mask1/item").gameObject);
        // Item bar entries are children named after their items, as uiManager.initAddItem creates
        // them.
        Console.WriteLine("Took both items: item bar holds " + string.Join(", ", Enumerable.Range(0, bar.transform.childCount).Select(i => bar.transform.GetChild(i).name)));

        // At the default 0.02 s frame this is Ceiling(1.5 / 0.02 - 0.001) = 75 frames, so timed
        // work started by the clicks can advance.
        EngineStandIn.RunSeconds(1.5f);
        // GetOver1 reads the int saved under "L1_OverGuiZi11": level 1, scene 1, step 1.
        Console.WriteLine("The drawer step completed: step 1 done: " + room.GetOver1() + "; opened cabinet shown: " + opened.activeSelf
            + "; cabinet panel closed itself: " + !cabinet.activeSelf);

        tip.showTalk(1);
        Console.WriteLine("Tip 1 shows: " + tip.transform.Find("info/Text").GetComponent<UnityEngine.UI.Text>().text);
        EngineStandIn.RunSeconds(6);
        // tip == null uses Unity's null comparison, which is true once the tip's object has been
        // destroyed.
        Console.WriteLine("After 6 s the tip is gone: " + (tip == null));

        // Gold is read from the same key that GameManager.setGoldCount adds to, and is 0 while
        // nothing has been paid.
        Console.WriteLine("Share popup open on the home screen; gold: " + PlayerPrefs.GetInt("gold", 0) + "; Weibo reward shown: " + share.sina.GetChild(0).gameObject.activeSelf);
        // Click reaches only components on sina itself that handle pointer clicks. None are added
        // here, so it relies on listeners that scripts attach while running.
        EngineStandIn.Click(share.sina.gameObject);
        EngineStandIn.RunSeconds(1);
        Console.WriteLine("Shared to Sina Weibo: gold: " + PlayerPrefs.GetInt("gold", 0) + "; share popup closed: " + (share == null));
    }
}
