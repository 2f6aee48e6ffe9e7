/*
 * Runs a level in which three kinds of items are collected by clicking and then used: d_xq up to
 * three times, d_sz twice, and d_hlb once. Every use lights the next matching sw_ object and then
 * calls PlayXrAnim. PlayXrAnim plays xrAnim only once all six sw_ objects are visible. Clicking
 * the gou object succeeds; clicking the slm or dx object fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_4 : LevelFrame {

	public GameObject d_xq;
	public GameObject d_xq1;
	public GameObject d_xq2;
	public GameObject d_sz;
	public GameObject d_sz1;
	public GameObject d_hlb;
	public GameObject sw_xq;
	public GameObject sw_xq1;
	public GameObject sw_xq2;
	public GameObject sw_sz;
	public GameObject sw_sz1;
	public GameObject sw_hlb;
	public MyAnimEvent xrAnim;
	public MyAnimEvent gouAnim;
	public MyAnimEvent slmAnim;
	public MyAnimEvent dxAnim;

	public override void Open(){
		base.Open ();
		gouAnim.onEndEvent = delegate() {
			OverFrame (true, "cg");
		};
		slmAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		dxAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		UIEventListener.Get (d_xq).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (d_xq1).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (d_xq2).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (d_sz).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (d_sz1).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (d_hlb).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (gouAnim.gameObject).onClick = gouAnim.Play;
		UIEventListener.Get (slmAnim.gameObject).onClick = slmAnim.Play;
		UIEventListener.Get (dxAnim.gameObject).onClick = dxAnim.Play;
		ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
		MenuFrame.Instance.gcAnimEvent = delegate() {
			ksAnim.Hide();
		};
		MenuFrame.Instance.gcAnimEnd = delegate() {
			// d_xq is revealed only after the intro gcAnim finishes.
			d_xq.SetActive(true);
		};
	}

	void PlayXrAnim(){
		if(sw_xq2.activeSelf && sw_xq1.activeSelf && sw_xq.activeSelf &&
		   sw_sz1.activeSelf && sw_sz.activeSelf && sw_hlb.activeSelf){
			xrAnim.Play();
		}
	}

	public override void UseGoods (string goodsName, GameObject zoneGo){
		base.UseGoods (goodsName, zoneGo);
		if(d_xq.name == goodsName){
			// The objects fill like a stack: each sw_xq copies the state of the one before it,
			// then sw_xq turns on. The 1st use lights sw_xq, the 2nd lights sw_xq1, and the 3rd
			// lights sw_xq2. Only d_xq's name is compared here.
			sw_xq2.SetActive(sw_xq1.activeSelf);
			sw_xq1.SetActive(sw_xq.activeSelf);
			sw_xq.SetActive(true);
			PlayXrAnim();
		}else if(d_sz.name == goodsName){
			// This uses the same shifting as the xq branch, over two slots.
			sw_sz1.SetActive(sw_sz.activeSelf);
			sw_sz.SetActive(true);
			PlayXrAnim();
		}else if(d_hlb.name == goodsName){
			sw_hlb.SetActive(true);
			PlayXrAnim();
		}
	}
}
