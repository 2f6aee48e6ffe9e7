/*
 * Runs a level in which d_gz has to go on the sw6_xar zone to unlock sw_hb. Once unlocked,
 * clicking sw_hb adds the goods named "d6_hb", and using those succeeds. Clicking sw_hb before
 * that plays xarAnim, which fails; using d_sjx plays swAnim, which also fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_6 : LevelFrame {

	public GameObject d_gz;
	public GameObject d_sjx;
	public GameObject sw_hb;
	public GameObject sw_gz;
	public GameObject sw_qpk;
	public MyAnimEvent xarAnim;
	public MyAnimEvent wzAnim;
	public MyAnimEvent swAnim;
	public MyAnimEvent gouAnim;

	public override void Open(){
		base.Open ();
		gouAnim.onEndEvent = delegate() {
			OverFrame (true, "cg");
		};
		swAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		xarAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		UIEventListener.Get (d_gz).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (d_sjx).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (sw_hb).onClick = OnClickHB;
		MenuFrame.Instance.gcAnimEnd = delegate() {
		};
		MenuFrame.Instance.gcAnimEvent = delegate() {
			ksAnim.Hide();
		};
		ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
	}

	void OnClickHB(){
		if(sw_gz.activeSelf){
			// Goods are added by the literal name here, which UseGoods matches against the same
			// string.
			MenuFrame.Instance.AddGoods("d6_hb");
			sw_hb.SetActive(false);
		}else{
			xarAnim.Play();
		}
	}

	public override void UseGoods (string goodsName, GameObject zoneGo){
		base.UseGoods (goodsName, zoneGo);
		if(d_gz.name == goodsName){
			// The zone name picks the effect: on sw6_wz, d_gz plays wzAnim, while on sw6_xar it
			// shows sw_gz and hides sw_qpk.
			if(zoneGo.name == "sw6_wz"){
				wzAnim.Play();
			}else if(zoneGo.name == "sw6_xar"){
				sw_gz.SetActive(true);
				sw_qpk.SetActive(false);
			}
		}else if(d_sjx.name == goodsName){
			swAnim.Play();
		}else if("d6_hb" == goodsName){
			gouAnim.Play();
		}
	}
}
