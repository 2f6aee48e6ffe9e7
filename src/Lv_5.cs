/*
 * Runs a one-item level: using d_cao anywhere plays maAnim, which succeeds. Clicking the gz
 * object, or clicking the ma object itself before using the item, plays a failure animation
 * instead. The intro's gcAnimEvent reveals sw5_hz.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_5 : LevelFrame {

	public GameObject d_cao;
	public GameObject sw5_hz;
	public MyAnimEvent gzAnim;
	public MyAnimEvent cdAnim;
	public MyAnimEvent maAnim;

	public override void Open(){
		base.Open ();
		maAnim.onEndEvent = delegate() {
			OverFrame (true, "cg");
		};
		gzAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		cdAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		UIEventListener.Get (d_cao).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (gzAnim.gameObject).onClick = gzAnim.Play;
		// A click on the ma object plays cdAnim rather than maAnim, so clicking the target by hand
		// fails.
		UIEventListener.Get (maAnim.gameObject).onClick = cdAnim.Play;
		MenuFrame.Instance.gcAnimEnd = delegate() {
		};
		MenuFrame.Instance.gcAnimEvent = delegate() {
			ksAnim.Hide();
			sw5_hz.SetActive(true);
		};
		ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
	}

	public override void UseGoods (string goodsName, GameObject zoneGo){
		base.UseGoods (goodsName, zoneGo);
		if(d_cao.name == goodsName){
			maAnim.Play();
		}
	}
}
