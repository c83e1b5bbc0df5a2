/*
 * Tests for item drawers and level-start items. GetItem_op and GetItem_op_more are built by
 * SceneTest.Drawer, which gives three mask item slots, itemGet markers and a move/1 part. Each
 * test picks items by clicking slots, steps engine time, then checks the bar, the room flag that
 * completion sets, and whether slots stay empty after a rebuild that keeps saved progress.
 */
using UnityEngine;
using Xunit;

public class ItemTests : SceneTest
{
    [Fact]
    public void DrawerGivesTwoItemsThenCompletesAndStaysEmpty()
    {
        GetItem_op drawer = Drawer<GetItem_op>();
        drawer.itemCount = 2;
        drawer.GetItemName1 = "key";
        drawer.GetItemName2 = "note";
        drawer.move = true;
        drawer.endPositing = new Vector3(0, -100, 0);
        drawer.destoryItemName = "coin";
        drawer.overChangeValue_inOtherScene = "1,1,1";
        Load();
        bar.initAddItem("coin");
        EngineStandIn.RunSeconds(0.6f);
        // With move set, move/1 has reached endPositing within 0.6 s of Load.
        Assert.Equal(new Vector3(0, -100, 0), drawer.transform.Find("move/1").localPosition);

        Click(drawer.transform.Find("mask/item"));
        EngineStandIn.RunSeconds(1);
        Assert.False(Shown(drawer.transform, "mask/item"));
        Assert.True(Shown(drawer.transform, "itemGet"));
        // The coin is still in the bar after the first pick; it is used up only when the drawer
        // completes.
        Assert.Equal(new[] { "coin", "key" }, Bar());
        Assert.False(room.GetOver1());
        Click(drawer.transform.Find("mask1/item"));
        EngineStandIn.RunSeconds(1);
        // The second pick completes the drawer: move/1 returns to the origin, flag 1 is set and
        // the coin is gone.
        Assert.Equal(new Vector3(0, 0, 0), drawer.transform.Find("move/1").localPosition);
        Assert.True(room.GetOver1());
        Assert.Equal(new[] { "key", "note" }, Bar());

        // The rebuild sets no itemCount, yet both slots stay hidden from the saved pickups.
        NewScene();
        drawer = Drawer<GetItem_op>();
        drawer.GetItemName1 = "key";
        drawer.GetItemName2 = "note";
        Load();
        Assert.False(Shown(drawer.transform, "mask/item"));
        Assert.False(Shown(drawer.transform, "mask1/item"));
    }

    [Fact]
    public void OneItemDrawerCompletesAfterOneAndUsesItsItemUpOnce()
    {
        GetItem_op drawer = Drawer<GetItem_op>();
        drawer.itemCount = 1;
        drawer.GetItemName1 = "key";
        drawer.dontDestoryItemByLoad1 = true;
        drawer.destoryItemName = "coin";
        drawer.overChangeValue_inOtherScene = "1,1,1";
        baseGuizi lockStep = Add<baseGuizi>(room.transform, "lock");
        lockStep.overDesotryItemName = "key";
        Load();
        bar.initAddItem("coin");
        // Two coins are added; completion removes only one of them.
        bar.initAddItem("coin");
        Click(drawer.transform.Find("mask/item"));
        EngineStandIn.RunSeconds(0.6f);
        Assert.True(room.GetOver1());
        Assert.Equal(new[] { "coin", "key" }, Bar());
        lockStep.OtherCheck();
        // The lock step is set to destroy key, yet the bar is left as it was.
        Assert.Equal(new[] { "coin", "key" }, Bar());

        // Opened again with auto-pick, the key already taken is not given again.
        NewScene();
        drawer = Drawer<GetItem_op>();
        drawer.itemCount = 1;
        drawer.GetItemName1 = "key";
        drawer.AotoGetItem1 = true;
        Load();
        Assert.Empty(Bar());
    }

    [Fact]
    public void ThreeItemDrawerCompletesAndStaysEmptyInOtherLevels()
    {
        GetItem_op_more drawer = Drawer<GetItem_op_more>();
        drawer.itemCount = 3;
        drawer.GetItemName1 = "a";
        drawer.GetItemName2 = "b";
        drawer.GetItemName3 = "c";
        drawer.overChangeValue_inOtherScene = "1,1,4";
        Load();
        Click(drawer.transform.Find("mask/item"));
        Click(drawer.transform.Find("mask1/item"));
        EngineStandIn.RunSeconds(0.6f);
        // Two picks out of three do not complete the drawer.
        Assert.False(room.GetOver4());
        Click(drawer.transform.Find("mask2/item"));
        EngineStandIn.RunSeconds(0.6f);
        Assert.True(room.GetOver4());
        Assert.Equal(new[] { "a", "b", "c" }, Bar());

        // In level 2 every slot stays hidden, because the pickups were saved in level 1.
        GameManager.cur_level = 2;
        NewScene();
        drawer = Drawer<GetItem_op_more>();
        drawer.GetItemName1 = "a";
        drawer.GetItemName2 = "b";
        drawer.GetItemName3 = "c";
        Load();
        Assert.False(Shown(drawer.transform, "mask/item"));
        Assert.False(Shown(drawer.transform, "mask1/item"));
        Assert.False(Shown(drawer.transform, "mask2/item"));
    }

    [Fact]
    public void LevelStartsWithListedItems()
    {
        // The empty entries between and after the commas add nothing, so only key and rope reach
        // the bar.
        Add<addItemByLoad>(scene.transform, "items").st1 = "key,,rope,";
        Load();
        Assert.Equal(new[] { "key", "rope" }, Bar());
    }
}
