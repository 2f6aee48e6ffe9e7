/*
 * Runs a timed level: when the intro gcAnim ends, bpAnim is shown and scheduled through SetTimeout
 * after 15, and its end reports failure. Clicking bp, or using d_zq, cancels the timer and plays a
 * failure animation. Calling MenuNode.stopCall cancels the timer, hides bp and shows gou, and
 * clicking gou succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_7 : LevelFrame {

	public GameObject d_zq;
	public MyAnimEvent bpAnim;
	public MyAnimEvent pzAnim;
	public MyAnimEvent zqAnim;
	public MyAnimEvent gouAnim;
	[HideInInspector]
	public bool onShow = false;

	public override void Open(){
		base.Open ();
		gouAnim.onEndEvent = delegate() {
			OverFrame (true, "cg");
		};
		bpAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		pzAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		zqAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		UIEventListener.Get (d_zq).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (gouAnim.gameObject).onClick = gouAnim.Play;
		UIEventListener.Get (bpAnim.gameObject).onClick = delegate() {
			// The timer is cancelled first so that bpAnim cannot also fire after pzAnim starts.
			SetTimeout.remove(PlayBPAnim);
			pzAnim.Play();
		};
		MenuFrame.Instance.gcAnimEnd = delegate() {
			SetTimeout.add(15,PlayBPAnim,true);
			onShow = true;
			bpAnim.gameObject.SetActive(true);
		};
		MenuFrame.Instance.gcAnimEvent = delegate() {
			ksAnim.Hide();
			d_zq.SetActive(true);
		};
		ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
		MenuNode.stopCall = delegate() {
			SetTimeout.remove(PlayBPAnim);
			bpAnim.gameObject.SetActive(false);
			gouAnim.gameObject.SetActive(true);
		};
		
	}

	void PlayBPAnim(){
		bpAnim.Play();
	}

	public override void UseGoods (string goodsName, GameObject zoneGo){
		base.UseGoods (goodsName, zoneGo);
		if(d_zq.name == goodsName){
			SetTimeout.remove(PlayBPAnim);
			zqAnim.Play();
		}
	}
}
