// Stand-in for ShareSDK (cn.sharesdk.unity3d), not the SDK: the share service is not rebuilt. A share
// answers the component's shareHandler with success and the shared fields.
using System.Collections;
using System.Text.Json;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { WeChat, WeChatMoments, SinaWeibo, Twitter, Facebook }

    public enum ResponseState { Success, Fail, Cancel }

    public delegate void ShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result);

    public class ShareContent
    {
        internal readonly Hashtable fields = new Hashtable();

        public void SetText(string text) { fields["text"] = text; }
        public void SetImageUrl(string imageUrl) { fields["imageUrl"] = imageUrl; }
        public void SetTitle(string title) { fields["title"] = title; }
        public void SetUrl(string url) { fields["url"] = url; }
        public void SetShareType(int type) { fields["type"] = type; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public ShareResultHandler shareHandler;
        int lastRequest;

        public int ShareContent(PlatformType platform, ShareContent content)
        {
            int reqID = ++lastRequest;
            // Reports Success at once, inside the call, without contacting any service; ShareSDK
            // sends the share to the platform and reports the platform's actual outcome through
            // the handler.
            if (shareHandler != null) shareHandler(reqID, ResponseState.Success, platform, new Hashtable(content.fields));
            return reqID;
        }
    }

    public static class MiniJSON
    {
        public static string jsonEncode(object json) { return JsonSerializer.Serialize(json); }
    }
}
