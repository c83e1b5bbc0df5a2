/*
 * Fades in a tip image showing GameTIshi text for a talk id, then after a timer fades it out and
 * destroys the panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class showTipPanel : MonoBehaviour {
	private Transform talk;
	private Image talkImage;
	private Text talkText;
	public static showTipPanel instance;
	private string talkinfo;
	private int talkID;
	// Use this for initialization
	void Awake() {
		init ();

   
	}
	void init()
	{
		// A destroyed panel compares false, so a new panel takes over instance once the old one is
		// gone.
		if(instance)
		{
			return;
		}
		instance = this;
		talk=this.transform.Find ("info");
		talkImage=talk.GetComponent<Image>();
		talkText=this.transform.Find("info/Text").GetComponent<Text>();
	}
	public void showTalk(int talkID)
	{
		if (this.talkID== talkID)
		{
			return;
		}
		init ();
		this.talkID = talkID;
		talkinfo = GameTIshi.getInfo (talkID);
		talkText.text = talkinfo;
		talkImage.DOFade (1, 0.5f);
		timerManager.GetInstance().addTimer (5, over);
	}
	private void over(int id,object obj)
	{
		talkImage.DOFade (0, 0.5f).OnKill (() => {
			DestroyObject(this.gameObject);
		});
	}

}
