/*
 * Shows an animated share dialog and sends a fixed message to the chosen platform through the
 * ShareSDK component on shareGameOBJ. Start wires every button to Click and installs the result
 * handler, which OnDestroy removes. When opened while homePanel.isOpen is set, the first
 * successful share to Sina Weibo, Twitter or Facebook pays a one-time gold award recorded in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using cn.sharesdk.unity3d;
using DG.Tweening;
using UnityEngine.UI;

public class sharePanel : MonoBehaviour {

	public static sharePanel instance=null;
	public Text infoTxt;
	public Transform close;
	public Transform wechat;
	public Transform WeChatMoments;
	public Transform sina;
	public Transform Twitter;
	public Transform Facebook;
    public ShareSDK ssdk;
    private bool canGetGold;
    // Use this for initialization
	void Start () {
        instance = this;

        // Pops the root child up to full scale; closePanel plays the reverse before destroying the
        // panel.
        this.transform.Find("root").DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBack);
        NewEventInterface.AddOnEvent(close, Click, "onClick");
        NewEventInterface.AddOnEvent(wechat, Click, "onClick");
        NewEventInterface.AddOnEvent(WeChatMoments, Click, "onClick");
        NewEventInterface.AddOnEvent(sina, Click, "onClick");
        NewEventInterface.AddOnEvent(Twitter, Click, "onClick");
        NewEventInterface.AddOnEvent(Facebook, Click, "onClick");

        ssdk=GameObject.Find("shareGameOBJ").GetComponent<ShareSDK>();
         // The handler is a single slot on the shared SDK object, so the most recently started
         // panel receives the results.
         ssdk.shareHandler = OnShareResultHandler;

        // Child 0 of each rewardable button is shown while its PlayerPrefs flag is still 0,
        // marking a share that has not yet paid out; the WeChat buttons get no marker.
        if (homePanel.isOpen)
        {
            if (PlayerPrefs.GetInt("share_sina", 0) == 0)
            {
                sina.GetChild(0).gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("share_Twitter", 0) == 0)
            {
                Twitter.GetChild(0).gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("share_Facebook", 0) == 0)
            {
                Facebook.GetChild(0).gameObject.SetActive(true);
            }

        }
    }
    void closePanel()
    {
        // DOTween calls OnKill both when the tween completes and when it is killed, so the object
        // is destroyed either way.
        this.transform.Find("root").DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).OnKill(()=> { Destroy(gameObject); });
    }
    public void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Buttons are told apart by reference to the assigned transforms; a transform that matches
        // none only plays the sound.
        if (tr==close)
        {
           closePanel();
        }
        else if(tr==wechat)
        {

           share( PlatformType.WeChat);
        }
       else if(tr==WeChatMoments)
        {
             share( PlatformType.WeChatMoments);

        }
       else if(tr==sina)
        {
            share(PlatformType.SinaWeibo);
        }
       else if(tr==Twitter)
        {
            share(PlatformType.Twitter);
        }
       else if(tr==Facebook)
        {
          share(PlatformType.Facebook);
        }
    }
    private void share(PlatformType pt)
    {
        ShareContent content = new ShareContent();
        content.SetText("The lost paradise 2：Escape the horror room(失落园2)");
        content.SetImageUrl("https://images.example/game2/icon.png");
        content.SetTitle("good game!lets play");
        content.SetUrl("https://store.example/apps/details?id=com.studio.game2");
        content.SetShareType(4);
        ssdk.ShareContent(pt, content);
    }
    private void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("share successfully - share result :");
			print(MiniJSON.jsonEncode(result));
            GameManager.GetInstance().showMessage("", "share success！");
            // Each platform flag goes from 0 to 1 once, so a repeated share shows the message but
            // adds no gold, and WeChat successes never pay; the panel closes after any success
            // here.
            if (homePanel.isOpen)
            {
                if (type == PlatformType.SinaWeibo && PlayerPrefs.GetInt("share_sina", 0) == 0)
                {
                    PlayerPrefs.SetInt("share_sina", 1);
                    GameManager.GetInstance().setGoldCount(5);

                }
                else if (type == PlatformType.Twitter && PlayerPrefs.GetInt("share_Twitter", 0) == 0)
                {
                    PlayerPrefs.SetInt("share_Twitter", 1);
                    GameManager.GetInstance().setGoldCount(5);
                }
                else if (type == PlatformType.Facebook && PlayerPrefs.GetInt("share_Facebook", 0) == 0)
                {
                    PlayerPrefs.SetInt("share_Facebook", 1);
                    GameManager.GetInstance().setGoldCount(5);
                }
                closePanel();
            }
        }
        else if (state == ResponseState.Fail)
        {
            // Hashtable returns null for a missing key, which concatenates as empty text.
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            GameManager.GetInstance().showMessage("", "share fail！");
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
            GameManager.GetInstance().showMessage("", "share cancel！");
        }
    }
    private void OnDestroy()
    {
        // Clears the SDK callback so later share results do not reach this destroyed panel.
        ssdk.shareHandler = null;
    }

}
