using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class showTipPanel_new : MonoBehaviour {
	private Transform talk;
	private Image talkImage;
	private Text talkText;
	public static showTipPanel_new instance;
	private string talkinfo;
	private int talkID;
	private int timeID;
    private OverCallback callB;
	// Use this for initialization
	void Awake() {
		init ();


	}
	void init()
	{
		if(instance)
		{
			return;
		}
		instance = this;
		talk=this.transform.Find ("info");
		talkImage=talk.GetComponent<Image>();
		talkText=this.transform.Find("info/Text").GetComponent<Text>();
	}
	/// <summary>
	/// showTime is the timer length before fading out. cb runs once when this tip ends or is
	/// replaced by another.
	/// </summary>
	public void showTalk(int talkID,float showTime,OverCallback cb=null)
	{
		if (this.talkID== talkID)
		{
			return;
		}
		// A live timer means the previous tip is still up. Cancel it and run its callback before
		// cb replaces it, so no callback is lost.
		if (timeID != 0) {
			timerManager.GetInstance().cancelTimer(timeID);
			timeID = 0;
            if (callB != null)
            {
                callB();
            }
		}
        callB = cb;
		init ();
		this.talkID = talkID;
		talkinfo = GameTIshi.getInfo (talkID);
		talkText.text = talkinfo;
		// A running fade-out is stopped, and the zero-length fade sets alpha to 1 at once, in case
		// an earlier fade-out left it lower.
		talkImage.DOKill ();
		talkImage.DOFade (1, 0);
		talkImage.DOFade (1, 0.5f);
		timeID=timerManager.GetInstance().addTimer (showTime, over);
	}
	private void over(int id,object obj)
	{
		// The callback runs after DestroyImmediate, so it must not rely on this object. A tip shown
		// during the fade-out has replaced this timer's tip, which then ends without destroying it.
		talkImage.DOFade (0, 1f).OnKill (() => {
			if (timeID != id)
			{
				return;
			}
			timeID=0;
			DestroyImmediate(this.gameObject);
            if (callB != null)
            {
                callB();
            }
		});
	}
	public delegate void OverCallback();

}
