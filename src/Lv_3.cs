/*
 * Runs a level in which the items d_yg and d_fp can each be picked up and used to show their scene
 * object. After the intro gcAnim ends, the first move plays xyAnim once, and xyAnim then chains
 * into tsAnim. Clicking the tsAnim object judges the result from which of the two items has been
 * used so far.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_3 : LevelFrame {

	public GameObject d_yg;
	public GameObject d_fp;
	public GameObject sw_nr;
	public GameObject sw_yg;
	public GameObject sw_fp;
	public MyAnimEvent xyAnim;
	public MyAnimEvent tsAnim;
	public MyAnimEvent ygAnim;
	public MyAnimEvent fpAnim;
	public MyAnimEvent ygfpAnim;
	public override void Open(){
		base.Open ();
		ygfpAnim.onEndEvent = delegate() {
			OverFrame (true, "cg");
		};
		fpAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		ygAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		xyAnim.onEndEvent = tsAnim.Play;
		ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
		MenuFrame.Instance.gcAnimEvent = delegate() {
			ksAnim.Hide();
			sw_nr.SetActive(true);
			Masks.SetActive(false);
		};
		MenuFrame.Instance.gcAnimEnd = delegate() {
			// The action clears itself after running, so xyAnim plays only on the first move.
			moveAction = delegate() {
				xyAnim.Play();
				moveAction = null;
			};
		};
		UIEventListener.Get (d_yg).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (d_fp).onClickGo = MenuFrame.Instance.AddGoods;
		UIEventListener.Get (tsAnim.gameObject).onClick = OnClickGou;
	}

	void OnClickGou(){
		// Both items used plays ygfpAnim, which succeeds. Only one item used plays ygAnim or
		// fpAnim, which fail. With neither item used, the click does nothing.
		if(sw_yg.activeSelf && sw_fp.activeSelf){
			ygfpAnim.Play();
		}else if(sw_yg.activeSelf){
			ygAnim.Play();
		}else if(sw_fp.activeSelf){
			fpAnim.Play();
		}
	}

	public override void UseGoods (string goodsName, GameObject zoneGo){
		base.UseGoods (goodsName, zoneGo);
		if(d_yg.name == goodsName){
			sw_yg.SetActive(true);
		}else if(d_fp.name == goodsName){
			sw_fp.SetActive(true);
		}
	}
	
}
