/*
 * Drives a car (sw_nz) through three path segments, where the player has to press stop while each
 * sw_js animation runs; if stop is not pressed, that segment's failure animation plays. curNum
 * records the current segment, and the shared sw_nz.pointEndAction uses it to pick which sw_js to
 * play. Each sw_js end checks whether stop was pressed. If it was, the handler loads the next
 * segment's points and scales into sw_nz and plays a transition, and when that transition ends,
 * input is restored and the car resumes. After the third segment, the player has to press sw_run
 * before sw_js2 ends; the run sends the car off and plays gouAnim for success.
 */
using UnityEngine;
using UnityEngine.UI;

//小车
public class Lv_30 : LevelFrame {

	public GameObject sw_go;
	public GameObject sw_run;
	public GameObject sw_stop;
	public CommonAnimation sw_nz;
	public CommonAnimation sw_js;
	public CommonAnimation sw_xst;
	public CommonAnimation sw_js1;
	public CommonAnimation sw_xst1;
	public CommonAnimation sw_js2;
	public MyAnimEvent jsAnim;
	public MyAnimEvent js1Anim;
	public MyAnimEvent js2Anim;
	public MyAnimEvent gouAnim;
	/// <summary>
	/// Segment index from 0 to 2, set by the sw_js end handlers and read by pointEndAction and
	/// OnClickGo.
	/// </summary>
	int curNum = 0;
	/// <summary>
	/// Set once sw_run is pressed; it guards against starting the run twice and stops sw_js2 from
	/// reporting failure.
	/// </summary>
	bool isRun = false;

	public override void Open(){
		base.Open ();
		gouAnim.onEndEvent = delegate() {
			OverFrame (true, "cg");
		};
		js2Anim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		js1Anim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		jsAnim.onEndEvent = delegate() {
			OverFrame (false, "sb");
		};
		UIEventListener.Get (sw_go).onClick = OnClickGo;
		UIEventListener.Get (sw_stop).onClick = delegate() {
			sw_nz.Pause();
			sw_go.SetActive(true);
			sw_stop.SetActive(false);
		};
		UIEventListener.Get (sw_run).onClick = delegate() {
			if(!isRun){
				// These handlers replace the intro callbacks on the shared MenuFrame: the next
				// gcAnim now reveals and plays gouAnim.
				MenuFrame.Instance.gcAnimEvent = delegate() {
					gouAnim.gameObject.SetActive(true);
				};
				MenuFrame.Instance.gcAnimEnd = gouAnim.Play;
				isRun = true;
				sw_stop.SetActive(false);
				sw_nz.pointList.Clear();
				sw_nz.pointList.Add(new Vector3(78f,122f));
				sw_nz.pointList.Add(new Vector3(78f,152f));
				sw_nz.scaleList.Clear();
				sw_nz.time = 2f;
				// Replacing pointEndAction also drops the segment dispatcher, so reaching (78,152)
				// starts gcAnim and no further sw_js.
				sw_nz.pointEndAction = MenuFrame.Instance.gcAnim.Play;
				sw_nz.Play();
			}
		};
		sw_nz.pointEndAction = delegate() {
			if(curNum == 0){
				sw_js.Play();
			}else if(curNum == 1){
				sw_js1.Play();
			}else if(curNum == 2){
				sw_js2.Play();
				sw_run.SetActive(true);
			}
		};
		sw_js.pointEndAction = delegate() {
			// sw_stop is still visible only if the player did not press stop during sw_js, so this
			// branch is the failure case.
			if(sw_stop.activeSelf){
				jsAnim.Play();
			}else{
				sw_nz.pointList.Clear();
				sw_nz.pointList.Add(new Vector3(104,-38));
				sw_nz.pointList.Add(new Vector3(-80,68));
				sw_nz.scaleList.Clear();
				sw_nz.scaleList.Add(new Vector3(0.7f, 0.7f));
				sw_nz.scaleList.Add(new Vector3(0.5f, 0.5f));
				curNum = 1;
				// Input stays blocked during the transition animation and is restored by its end
				// handler.
				GameController.Instance.isInput = false;
				sw_xst.Play();
			}
		};
		sw_js1.pointEndAction = delegate() {
			if(sw_stop.activeSelf){
				js1Anim.Play();
			}else{
				sw_nz.pointList.Clear();
				sw_nz.pointList.Add(new Vector3(-80,68));
				sw_nz.pointList.Add(new Vector3(78f,122f));
				sw_nz.scaleList.Clear();
				sw_nz.scaleList.Add(new Vector3(0.5f, 0.5f));
				sw_nz.scaleList.Add(new Vector3(0.2f, 0.2f));
				curNum = 2;
				GameController.Instance.isInput = false;
				sw_xst1.Play();
			}
		};
		sw_js2.pointEndAction = delegate() {
			if(!isRun){
				js2Anim.Play();
			}
		};
		sw_xst.pointEndAction = delegate() {
			GameController.Instance.isInput = true;
			sw_nz.Play();
			// OnClickGo hides go and shows stop again, so the next segment starts in the running
			// state.
			OnClickGo();
		};
		sw_xst1.pointEndAction = delegate() {
			GameController.Instance.isInput = true;
			sw_nz.Play();
			OnClickGo();
		};
		// The first segment goes from (-71,-274) to (104,-38), scaling from 1 to 0.7. Later
		// segments continue from that end point.
		MenuFrame.Instance.gcAnimEnd = delegate() {
			sw_nz.pointList.Clear();
			sw_nz.pointList.Add(new Vector3(-71,-274));
			sw_nz.pointList.Add(new Vector3(104,-38));
			sw_nz.scaleList.Clear();
			sw_nz.scaleList.Add(new Vector3(1f, 1f));
			sw_nz.scaleList.Add(new Vector3(0.7f, 0.7f));
			sw_nz.Play();
		};
		MenuFrame.Instance.gcAnimEvent = delegate() {
			ksAnim.Hide();
			sw_stop.SetActive(true);
		};
		ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
		// gouAnim stays hidden until the gcAnimEvent set by the run handler reveals it.
		gouAnim.gameObject.SetActive (false);
	}

	void OnClickGo(){
		sw_nz.Continue();
		if(curNum == 1){
			// On segment 1 the car is turned 180° about Y to face its new direction; on segment 2
			// it is turned back.
			sw_nz.transform.localEulerAngles = new Vector3(0,180,0);
		}
		if(curNum == 2){
			sw_nz.transform.localEulerAngles = Vector3.zero;
		}
		sw_go.SetActive(false);
		sw_stop.SetActive(true);
	}

	public override void UseGoods (string goodsName, GameObject zoneGo){
		base.UseGoods (goodsName, zoneGo);
	}
}
