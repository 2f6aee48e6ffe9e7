/*
 * Runs a level in which the item d_yjp is picked up and used on zones, and the zone name, not the
 * item name, decides the result. Two uses on sw8_yz play nzAnim, and each time the item is handed
 * back. A third use on sw8_yz fails, as does a use on sw8_gw or sw8_xiong. The level succeeds when
 * the player clicks sw_gou.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_8 : LevelFrame {

	public GameObject d_yjp;
	public GameObject sw_gou;
	public CommonAnimation gyAnim;
	public MyAnimEvent anbsAnim;
	public MyAnimEvent gwAnim;
	public MyAnimEvent dxAnim;
	public MyAnimEvent nzAnim;
	public MyAnimEvent tpAnim;
	public MyAnimEvent gouAnim;
	/// <summary>
	/// Counts uses on sw8_yz.
	/// </summary>
	int curNum = 0;

	public override void Open(){
		base.Open ();
		gouAnim.onEndEvent = delegate() {
			OverFrame (true, "cg");
		};
		gwAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		dxAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		tpAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		// nzAnim re-enables input partway through, at its first event, before its end handler
		// hands the item back.
		nzAnim.onEvent1 = delegate() {
			GameController.Instance.isInput = true;
		};
		nzAnim.onEndEvent = delegate() {
			// Returns d_yjp to the player so that it can be used again.
			MenuFrame.Instance.ResetGoods(d_yjp.name);
		};
		anbsAnim.onEndEvent = delegate() {
			MenuFrame.Instance.ResetGoods(d_yjp.name);
		};
		UIEventListener.Get (d_yjp).onClick = delegate() {
			// A one-shot callback, cleared after running, that plays gyAnim once MenuFrame has
			// taken in d_yjp.
			MenuFrame.Instance.getCallBack = delegate() {
				gyAnim.Play();
				MenuFrame.Instance.getCallBack = null;
			};
			MenuFrame.Instance.AddGoods(d_yjp);
		};
		UIEventListener.Get (sw_gou).onClick = gouAnim.Play;
		MenuFrame.Instance.gcAnimEnd = delegate() {
		};
		MenuFrame.Instance.gcAnimEvent = delegate() {
			ksAnim.Hide();
			gyAnim.gameObject.SetActive(true);
		};
		ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
	}

	public override void UseGoods (string goodsName, GameObject zoneGo){
		base.UseGoods (goodsName, zoneGo);
		if(zoneGo.name == "sw8_anbs"){
			anbsAnim.Play();
		}else if(zoneGo.name == "sw8_gw"){
			gwAnim.Play();
		}else if(zoneGo.name == "sw8_xiong"){
			dxAnim.Play();
		}else if(zoneGo.name == "sw8_yz"){
			// curNum runs 1, 2, 3: the 1st and 2nd uses play nzAnim, and the 3rd plays tpAnim,
			// which fails.
			curNum ++;
			if(curNum < 3){
				nzAnim.Play();
			}else{
				tpAnim.Play();
			}
		}
	}
}
