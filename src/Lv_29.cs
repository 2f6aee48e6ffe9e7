/*
 * Runs a puzzle level in which the d_bs item can be placed on up to three zones named sw29_gs1 to
 * sw29_gs3, and each placement flips a different set of the sw_dg objects. From the second
 * placement on, AnimEndAction reads the on/off pattern of the three sw_dg objects and starts one
 * outcome animation. The end of gouAnim reports success through OverFrame; the ends of the other
 * outcome animations report failure. Open must run first, because it writes the shared
 * MenuFrame.Instance callbacks that the intro sequence of ksAnim, then gcAnim, depends on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_29 : LevelFrame {

	public GameObject d_xy;
	public GameObject d_bs;
	public GameObject d_bs1;
	public GameObject sw_dg1;
	public GameObject sw_dg2;
	public GameObject sw_dg3;
	public GameObject sw_bs1;
	public GameObject sw_bs2;
	public GameObject sw_bs3;
	public GameObject sw_gs1;
	public GameObject sw_gs2;
	public GameObject sw_gs3;
	public MyAnimEvent blcAnim;
	public MyAnimEvent yycAnim;
	public MyAnimEvent yycAnim1;
	public MyAnimEvent gouAnim;
	/// <summary>
	/// Counts accepted d_bs placements; a zone is renamed once it is used, so this reaches at most
	/// 3.
	/// </summary>
	int curNum = 0;

	public override void Open(){
		base.Open ();
		gouAnim.onEndEvent = delegate() {
			OverFrame (true, "cg");
		};
		blcAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		yycAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		yycAnim1.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		// Clicking the blc object plays blcAnim directly, and its end reports failure.
		UIEventListener.Get (blcAnim.gameObject).onClick = blcAnim.Play;
		UIEventListener.Get (d_xy).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (d_bs).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (d_bs1).onClickGo = MenuFrame.Instance.AddGoods;
		// Left empty so that any gcAnimEnd handler an earlier level put on the shared MenuFrame
		// instance does nothing here.
		MenuFrame.Instance.gcAnimEnd = delegate() {
		};
		MenuFrame.Instance.gcAnimEvent = delegate() {
			ksAnim.Hide();
			MenuFrame.Instance.moveBtnPanel.ShowHide(false);
		};
		ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
	}

	/// <summary>
	/// Pattern checked as dg1,dg2,dg3: on,on,off plays yycAnim (fail), off,on,on plays yycAnim1
	/// (fail), and off,on,off plays gouAnim (success). If none of these patterns matches, nothing
	/// is played.
	/// </summary>
	void AnimEndAction(){
		if(sw_dg1.activeSelf && sw_dg2.activeSelf && sw_dg3.activeSelf == false){
			yycAnim.Play();
		}else if(sw_dg1.activeSelf == false && sw_dg2.activeSelf && sw_dg3.activeSelf){
			yycAnim1.Play();
		}else if(sw_dg1.activeSelf == false && sw_dg2.activeSelf && sw_dg3.activeSelf == false){
			gouAnim.Play();
		}
	}

	public override void UseGoods (string goodsName, GameObject zoneGo){
		base.UseGoods (goodsName, zoneGo);
		if(d_xy.name == goodsName){
			// Using d_xy only reveals the move-button panel, which gcAnimEvent hid during the
			// intro.
			MenuFrame.Instance.moveBtnPanel.ShowHide(true);
		}else if(d_bs.name == goodsName){
			if(zoneGo.name == "sw29_gs1"){
				// Renaming the zone means it no longer matches any of these names, so each zone
				// accepts d_bs only once.
				zoneGo.name += "None";
				sw_bs1.SetActive(true);
				sw_gs1.SetActive(true);
				// Zone gs1 flips dg1 and dg2, zone gs2 flips all three, and zone gs3 flips dg2 and
				// dg3.
				sw_dg1.SetActive(sw_dg1.activeSelf == false);
				sw_dg2.SetActive(sw_dg2.activeSelf == false);
				curNum++;
				// The pattern is not checked after the first placement, so a single placement can
				// never end the level.
				if(curNum > 1){
					AnimEndAction();
				}
			}else if(zoneGo.name == "sw29_gs2"){
				zoneGo.name += "None";
				sw_bs2.SetActive(true);
				sw_gs2.SetActive(true);
				sw_dg1.SetActive(sw_dg1.activeSelf == false);
				sw_dg2.SetActive(sw_dg2.activeSelf == false);
				sw_dg3.SetActive(sw_dg3.activeSelf == false);
				curNum++;
				if(curNum > 1){
					AnimEndAction();
				}
			}else if(zoneGo.name == "sw29_gs3"){
				zoneGo.name += "None";
				sw_bs3.SetActive(true);
				sw_gs3.SetActive(true);
				sw_dg2.SetActive(sw_dg2.activeSelf == false);
				sw_dg3.SetActive(sw_dg3.activeSelf == false);
				curNum++;
				if(curNum > 1){
					AnimEndAction();
				}
			}
		}
	}
}
