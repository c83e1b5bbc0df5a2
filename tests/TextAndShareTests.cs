/*
 * Tests for tip panels, text lookup by device language and the share panel's gold reward. Tips are
 * built with a talkInfos data object and an info Image that starts at alpha 0, so the fade-in can
 * be measured. Share tests click the network buttons and read the gold saved in PlayerPrefs and
 * the text of the GameManager/message object.
 */
using System.Collections;
using System.Globalization;
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextAndShareTests : SceneTest
{
    T Tip<T>() where T : MonoBehaviour, new()
    {
        Add<talkInfos>(scene.transform, "data");
        T tip = Add<T>(scene.transform, "tip");
        Add<Image>(tip.transform, "info").color.a = 0;
        Add<Text>(tip.transform, "info/Text");
        return tip;
    }

    /// <summary>
    /// Reads the text that the tip shows.
    /// </summary>
    static string TipText(Component tip) { return tip.transform.Find("info/Text").GetComponent<Text>().text; }

    static float TipAlpha(Component tip) { return tip.transform.Find("info").GetComponent<Image>().color.a; }

    [Fact]
    public void TipShowsItsTextThenFadesAndIsDestroyed()
    {
        showTipPanel tip = Tip<showTipPanel>();
        Load();
        // Under the en-US culture that SceneTest sets, tip 3 reads "The door is open!".
        tip.showTalk(3);
        Assert.Equal("The door is open!", TipText(tip));
        EngineStandIn.RunSeconds(0.6f);
        Assert.Equal(1, TipAlpha(tip), 3);
        // The tip is fully shown by 0.6 s, still alive at 4.8 s and destroyed by 5.6 s.
        // Assert.False holds because a destroyed object counts as false.
        EngineStandIn.RunSeconds(4.2f);
        Assert.True(tip);
        EngineStandIn.RunSeconds(0.8f);
        Assert.False(tip);
    }

    [Fact]
    public void NewTipReplacesALiveOneAndRunsItsCallback()
    {
        showTipPanel_new tip = Tip<showTipPanel_new>();
        Load();
        int first = 0, second = 0, third = 0, fourth = 0;
        tip.showTalk(1, 1, delegate () { first++; });
        EngineStandIn.RunSeconds(0.5f);
        // A new tip replaces the live one at once, and the replaced tip's callback has run once by
        // the next assert.
        tip.showTalk(2, 1, delegate () { second++; });
        Assert.Equal(1, first);
        Assert.Equal("Something seems to be in the drawer.", TipText(tip));
        tip.showTalk(2, 1, delegate () { third++; });
        EngineStandIn.RunSeconds(0.7f);
        Assert.Equal(1, TipAlpha(tip), 3);
        // Tip 2 is fading out when tip 3 replaces it; the fade-out must not end tip 3.
        EngineStandIn.RunSeconds(0.5f);
        tip.showTalk(3, 1, delegate () { fourth++; });
        EngineStandIn.RunSeconds(0.9f);
        Assert.True(tip);
        Assert.Equal(1, TipAlpha(tip), 3);
        // The first two callbacks have run once each and the third not at all; the fourth runs
        // when its tip ends and the panel is destroyed.
        Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { first, second, third, fourth });
        EngineStandIn.RunSeconds(1.6f);
        Assert.False(tip);
        Assert.Equal(new[] { 1, 1, 0, 1 }, new[] { first, second, third, fourth });
    }

    [Fact]
    public void TextsAreReadForTheDeviceLanguage()
    {
        Add<talkInfos>(scene.transform, "talk");
        Add<seleInfos>(scene.transform, "sele");
        Load();
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        Assert.Equal("戸棚に鍵がかかっている。鍵を探そう。", talkInfos.getTalkList(1)[0]);
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        Assert.Equal("柜子锁住了，找找钥匙吧。", GameTIshi.getInfo(1));
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        // Under French the lookup returns the English texts.
        Assert.Equal(new ArrayList { "Level 7", "Open every cabinet" }, seleInfos.getTalkList(7));
        // An id with no text gives null.
        Assert.Null(talkInfos.getTalkList(99));
        Assert.Null(seleInfos.getTalkList(99));
    }

    sharePanel Share()
    {
        GameObject sdk = Make(scene.transform, "shareGameOBJ");
        // shareGameOBJ is found again on a second call in the same scene, so the SDK component is
        // added only once.
        if (sdk.GetComponent<ShareSDK>() == null) sdk.AddComponent<ShareSDK>();
        sharePanel share = Add<sharePanel>(scene.transform, "share");
        share.close = Make(share.transform, "root/close").transform;
        share.wechat = Make(share.transform, "root/wechat").transform;
        share.WeChatMoments = Make(share.transform, "root/WeChatMoments").transform;
        share.sina = Make(share.transform, "root/sina").transform;
        share.Twitter = Make(share.transform, "root/Twitter").transform;
        share.Facebook = Make(share.transform, "root/Facebook").transform;
        foreach (Transform network in new[] { share.sina, share.Twitter, share.Facebook })
            Make(network, "reward").SetActive(false);
        return share;
    }

    /// <summary>
    /// Gives null when no active GameManager/message object exists.
    /// </summary>
    static string Message() { return GameObject.Find("GameManager/message")?.GetComponent<Text>().text; }

    [Fact]
    public void ShareFromHomePaysFiveGoldOncePerNetwork()
    {
        Add<homePanel>(scene.transform, "home");
        sharePanel share = Share();
        Load();
        Assert.True(Shown(share.sina, "reward"));
        Click(share.sina);
        // With a home panel, sharing to sina pays 5 gold and shows a success message; the panel is
        // destroyed within 0.5 s.
        Assert.Equal(5, PlayerPrefs.GetInt("gold"));
        Assert.Equal("share success！", Message());
        EngineStandIn.RunSeconds(0.5f);
        Assert.False(share);

        share = Share();
        EngineStandIn.Frame(0.02f);
        // The reward marker on sina is gone after that network has paid.
        Assert.False(Shown(share.sina, "reward"));
        Assert.True(Shown(share.Twitter, "reward"));
        Click(share.sina);
        Click(share.wechat);
        Click(share.WeChatMoments);
        // Repeating sina, and sharing to WeChat and Moments, pays nothing.
        Assert.Equal(5, PlayerPrefs.GetInt("gold"));
        Click(share.Twitter);
        Click(share.Twitter);
        Click(share.Facebook);
        Click(share.Facebook);
        // Twitter and Facebook pay once each however often they are clicked, bringing the gold
        // from 5 to 15.
        Assert.Equal(15, PlayerPrefs.GetInt("gold"));
        Click(share.close);
        EngineStandIn.RunSeconds(0.5f);
        Assert.False(share);
    }

    [Fact]
    public void SharePaysNothingAwayFromHomeOrOnFailAndCancel()
    {
        sharePanel share = Share();
        Load();
        // Without a home panel, sharing pays nothing and the panel stays open.
        Click(share.sina);
        EngineStandIn.RunSeconds(0.5f);
        Assert.True(share);
        Assert.False(Shown(share.sina, "reward"));
        Add<homePanel>(scene.transform, "home");
        ShareSDK sdk = GameObject.Find("shareGameOBJ").GetComponent<ShareSDK>();
        // Fail and cancel results only set their messages and pay no gold.
        sdk.shareHandler(1, ResponseState.Fail, PlatformType.Facebook, new Hashtable());
        Assert.Equal("share fail！", Message());
        sdk.shareHandler(2, ResponseState.Cancel, PlatformType.Facebook, new Hashtable());
        Assert.Equal("share cancel！", Message());
        Assert.Equal(0, PlayerPrefs.GetInt("gold"));
        Assert.True(share);
        // The message object is gone by 2.1 s.
        EngineStandIn.RunSeconds(2.1f);
        Assert.Null(Message());
    }
}
