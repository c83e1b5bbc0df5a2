/*
 * Shows up to two pickable items. Clicking one hides it, hands its itemGet display to
 * gameSceneManager, saves it as taken for LevelInGame and runs check. Start hides items already
 * taken in the save. Once both items are inactive, check slides "move/1" back or waits half a
 * second, then heid may hide this object after a second, opens the follow-up object and calls
 * OtherCheck.
 */
using DG.Tweening;
using UnityEngine;

public class GetItem_op : baseGuizi
{
    private Transform item1;
    private Transform showItemGet1;
    private Transform item2;
    private Transform showItemGet2;
    public int itemCount;
    public string GetItemName1;
    public string GetItemName2;

    public bool dontDestoryItemByLoad1;
    public bool dontDestoryItemByLoad2;

    public bool move;
    public Vector3 endPositing;
    public string destoryItemName;
    public string itemPathInscene = string.Empty;
    public bool AotoGetItem1 = false;

    private void Start()
    {
        item1 = transform.Find("mask/item");
        showItemGet1 = transform.Find("itemGet");

        item2 = transform.Find("mask1/item");
        showItemGet2 = transform.Find("itemGet1");

        // With itemCount 1 only item2 is switched off here; a non-empty GetItemName2 below can
        // still turn it back on from the saved state.
        if (itemCount == 1)
            item2.gameObject.SetActive(false);

        showItemGet1.gameObject.SetActive(false);
        showItemGet2.gameObject.SetActive(false);

        NewEventInterface.AddOnEvent(item1, Click);
        NewEventInterface.AddOnEvent(item2, Click);

        // Slides the "move/1" child to endPositing over half a second; check slides it back to
        // zero when the pickup ends.
        if (move)
            transform.Find("move/1").DOLocalMove(endPositing, 0.5f, false);

        if (GetItemName1 != string.Empty)
            item1.gameObject.SetActive(
                !GameInfoDataManager.GetInstance().GetGetItemState(GetItemName1, LevelInGame));
        if (GetItemName2 != string.Empty)
            item2.gameObject.SetActive(
                !GameInfoDataManager.GetInstance().GetGetItemState(GetItemName2, LevelInGame));
        // Runs after the saved-state lookup, so the first item is picked up at once on open unless
        // it was taken before.
        if (AotoGetItem1 && item1.gameObject.activeSelf)
        {
            Click(item1);
        }
    }

    private void autoGetItem(int id, object obj)
    {
        Click(item1);
    }

    private void heid()
    {
        // Unity reports a destroyed component as equal to null, so a callback arriving after
        // destruction stops here.
        if (this == null)
            return;
        if (完成后是否隐藏自己)
            timerManager.GetInstance().addTimer(1f, callbc, gameObject);
        if (完成后要打开的OBJ != null)
        {
            //完成后打开物体
            完成后要打开的OBJ.SetActive(true);
        }
        OtherCheck();
    }
 
    private void callbc(int id, object obj)
    {
        try
        {

            // Any exception here is swallowed, for example the cast failing on a payload that is
            // not a GameObject.
            if (obj != null)
                ((GameObject)obj).SetActive(false);

        }
        catch
        {

        }
    }


    private void Click(Transform tr)
    {
        // Each branch hides the clicked item before check runs, because check only finishes the
        // pickup when both items report inactive.
        if (tr == item1)
        {
            item1.gameObject.SetActive(false);
            gameSceneManager.instance.getItem(showItemGet1, GetItemName1, dontDestoryItemByLoad1);
            GameInfoDataManager.GetInstance().ChangeGetItemState(GetItemName1, true, LevelInGame);
            check(GetItemName1);
        }
        else if (tr == item2)
        {
            item2.gameObject.SetActive(false);
            gameSceneManager.instance.getItem(showItemGet2, GetItemName2, dontDestoryItemByLoad2);
            GameInfoDataManager.GetInstance().ChangeGetItemState(GetItemName2, true, LevelInGame);
            check(GetItemName2);
        }
    }
    private void doHeid(int id, object obj)
    {
        heid();
    }
    private void check(string itemName)
    {
        if (itemPathInscene != string.Empty)
        {
            //秦腔布
            //场景3/物体/秦腔布 
            var itemInScene = CallObj.transform.Find(itemPathInscene + itemName);
            if (itemInScene != null)
            {
                itemInScene.gameObject.SetActive(false);
            }
            else
            {
                print("请添加item物体--" + CallObj.name + "---" + itemPathInscene + itemName);
            }
        }


        // Example: with itemCount 1, item2 is already off, so taking item1 leaves both inactive
        // and ends the pickup at once.
        if (!item1.gameObject.activeSelf && !item2.gameObject.activeSelf)
        {
            // OnKill fires when the tween is killed, which by default happens when it completes,
            // so heid runs after the slide back.
            if (move)
                transform.Find("move/1").DOLocalMove(Vector3.zero, 0.5f, false)
                    .OnKill(heid);
            else
                timerManager.GetInstance().addTimer(0.5f, doHeid);

            if (destoryItemName != string.Empty)
                gameSceneManager.instance.useItem(destoryItemName, true);
        }
    }
}
