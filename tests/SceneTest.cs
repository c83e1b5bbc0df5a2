using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new player and builds a level as a scene load would: objects inactive,
/// fields set, then activated by Load.
/// </summary>
public abstract class SceneTest
{
    protected GameObject scene;
    protected Transform panels;
    protected scenePanel_common room;
    protected uiManager bar;
    protected GameInfoDataManager data = GameInfoDataManager.GetInstance();

    protected SceneTest()
    {
        EngineStandIn.Reset();
        GameManager.cur_level = 1;
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        NewScene();
    }

    /// <summary>Drops the level's objects, keeping saved progress, and starts building it again.</summary>
    protected void NewScene()
    {
        if (scene) Object.Destroy(scene);
        scene = new GameObject("Scene");
        scene.SetActive(false);
        Make(scene.transform, "game").AddComponent<gameSceneManager>();
        bar = Make(scene.transform, "bar").AddComponent<uiManager>();
        panels = Make(scene.transform, "PanelManager").transform;
        panels.gameObject.AddComponent<PanelManager>();
        room = Room("room1", 1);
    }

    protected void Load()
    {
        scene.SetActive(true);
        EngineStandIn.Frame(0.02f);
    }

    protected scenePanel_common Room(string name, int index)
    {
        scenePanel_common r = Make(panels, name).AddComponent<scenePanel_common>();
        r.Cur_scene = index;
        return r;
    }

    /// <summary>A cabinet close-up panel with its return button.</summary>
    protected GameObject Cabinet<T>(string name) where T : guiziContl, new()
    {
        GameObject cabinet = Make(panels, name);
        cabinet.AddComponent<T>();
        Make(cabinet.transform, "return");
        return cabinet;
    }

    /// <summary>A drawer panel in cabinet guizi1, called by room1, with three item slots.</summary>
    protected T Drawer<T>() where T : baseGuizi, new()
    {
        T drawer = Add<T>(Cabinet<guiziContl>("guizi1").transform, "drawer");
        drawer.CallObjName = "room1";
        foreach (string path in new[] { "mask/item", "mask1/item", "mask2/item", "itemGet", "itemGet1", "itemGet2", "move/1" })
            Make(drawer.transform, path);
        return drawer;
    }

    protected static GameObject Make(Transform parent, string path)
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

    protected static T Add<T>(Transform parent, string path) where T : Component, new()
    {
        return Make(parent, path).AddComponent<T>();
    }

    protected static void Click(Transform target) { EngineStandIn.Click(target.gameObject); }

    protected static bool Shown(Transform parent, string path) { return parent.Find(path).gameObject.activeSelf; }

    protected string[] Bar()
    {
        return Enumerable.Range(0, bar.transform.childCount).Select(i => bar.transform.GetChild(i).name).ToArray();
    }
}
