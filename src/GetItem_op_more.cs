/*
 * Handles up to three pickable items the same way. A click hides the item, gives its itemGet
 * display to gameSceneManager, saves it as taken and calls check. Saved state is read and written
 * under the fixed level value 10000 instead of LevelInGame. When all three items are inactive,
 * check slides "move/1" back or waits half a second before heid calls OtherCheck, and it uses the
 * item named by destoryItemName.
 */
using DG.Tweening;
using UnityEngine;

public class GetItem_op_more : baseGuizi
{
    private Transform item1;
    private Transform showItemGet1;
    private Transform item2;
    private Transform showItemGet2;
    private Transform item3;
    private Transform showItemGet3;
    
    public int itemCount;
    public string GetItemName1;
    public string GetItemName2;
    public string GetItemName3;

    public bool dontDestoryItemByLoad1;
    public bool dontDestoryItemByLoad2;
    public bool dontDestoryItemByLoad3;

    public bool move;
    public Vector3 endPositing;
    public string destoryItemName;
    public string itemPathInscene = string.Empty;

    private void Start()
    {
        item1 = transform.Find("mask/item");
        showItemGet1 = transform.Find("itemGet");

        item2 = transform.Find("mask1/item");
        showItemGet2 = transform.Find("itemGet1");

        item3 = transform.Find("mask2/item");
        showItemGet3 = transform.Find("itemGet2");

        // itemCount 1 hides items 2 and 3, and 2 hides item 3. Any other value leaves all three
        // for the saved-state lookups below, which can switch a named item back on.
        if (itemCount == 1)
        {
            item2.gameObject.SetActive(false);
            item3.gameObject.SetActive(false);
        }
        else if (itemCount == 2)
        {
            item3.gameObject.SetActive(false);
        } 
        showItemGet1.gameObject.SetActive(false);
        showItemGet2.gameObject.SetActive(false);
        showItemGet3.gameObject.SetActive(false);

        NewEventInterface.AddOnEvent(item1, Click);
        NewEventInterface.AddOnEvent(item2, Click);
        NewEventInterface.AddOnEvent(item3, Click);

        if (move)
            transform.Find("move/1").DOLocalMove(endPositing, 0.5f, false);

        // Every instance shares the 10000 level key, so an item name taken through one instance
        // reads as taken in any other.
        if (GetItemName1 != string.Empty)
            item1.gameObject.SetActive(
                !GameInfoDataManager.GetInstance().GetGetItemState(GetItemName1, 10000));
        if (GetItemName2 != string.Empty)
            item2.gameObject.SetActive(
              !GameInfoDataManager.GetInstance().GetGetItemState(GetItemName2, 10000));
        if (GetItemName3 != string.Empty)
            item3.gameObject.SetActive(
          !GameInfoDataManager.GetInstance().GetGetItemState(GetItemName3, 10000));
    }

    private void heid()
    {
        OtherCheck();
    }

    /// <summary>
    /// Matches the clicked transform against the three items; a transform matching none of them
    /// does nothing.
    /// </summary>
    private void Click(Transform tr)
    {
        if (tr == item1)
        {
            item1.gameObject.SetActive(false);
            gameSceneManager.instance.getItem(showItemGet1, GetItemName1, dontDestoryItemByLoad1);
            GameInfoDataManager.GetInstance().ChangeGetItemState(GetItemName1, true, 10000);
            check(GetItemName1);
        }
        else if (tr == item2)
        {
            item2.gameObject.SetActive(false);
            gameSceneManager.instance.getItem(showItemGet2, GetItemName2, dontDestoryItemByLoad2);
            GameInfoDataManager.GetInstance().ChangeGetItemState(GetItemName2, true, 10000);
            check(GetItemName2);
        }
        else if (tr == item3)
        {
            item3.gameObject.SetActive(false);
            gameSceneManager.instance.getItem(showItemGet3, GetItemName3, dontDestoryItemByLoad3);
            GameInfoDataManager.GetInstance().ChangeGetItemState(GetItemName3, true, 10000);
            check(GetItemName3);
        }
    }

    private void doHeid(int id, object obj)
    {
        heid();
    }
    private void check(string itemName)
    {
        // Joins itemPathInscene and itemName into a child path under CallObj, e.g. "objs/" and
        // "cloth" give "objs/cloth", and hides that scene copy when it is found.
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
                print("请添加item物体--" + itemPathInscene + itemName);
        }


        // Example: with itemCount 2, item3 is already off, so taking items 1 and 2 in either order
        // ends the pickup on the second click.
        if (!item1.gameObject.activeSelf && !item2.gameObject.activeSelf && !item3.gameObject.activeSelf)
        {
            if (move)
                transform.Find("move/1").DOLocalMove(Vector3.zero, 0.5f, false)
                    .OnKill(heid);
            else
                timerManager.GetInstance().addTimer(0.5f, doHeid);

            // Runs right away, without waiting for the tween or timer that leads to heid.
            if (destoryItemName != string.Empty)
                gameSceneManager.instance.useItem(destoryItemName, true);
        }
    }
}
