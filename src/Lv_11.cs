/*
 * Level with chained goods. Clicking d_yb collects it, and using it plays ybAnim, whose end adds
 * goods named "d11_gt". Using "d11_gt" plays maoAnim, and only after maoAnim ends does d_qz get a
 * click handler that collects it. Using d_qz plays dxAnim, which ends with OverFrame false.
 * Clicking gouAnim plays it, and its end calls OverFrame with true.
 */
using UnityEngine;

public class Lv_11 : LevelFrame {
    public GameObject d_yb;
    public GameObject d_qz;

    public MyAnimEvent dxAnim;
    public MyAnimEvent ybAnim;
    public MyAnimEvent maoAnim;
    public MyAnimEvent gouAnim;
    public override void Open() {
        base.Open();

        gouAnim.onEndEvent = () => { OverFrame(true, "cg"); };
        dxAnim.onEndEvent = () => { OverFrame(false, "sb"); };
        ybAnim.onEndEvent = () => {
            MenuFrame.Instance.AddGoods("d11_gt");
        };
        maoAnim.onEndEvent = () => {
            UIEventListener.Get(d_qz, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        };
        UIEventListener.Get(d_yb, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(gouAnim.gameObject, AudioSoundType.None).onClick = gouAnim.Play;
        //菜单界面
        MenuFrame.Instance.gcAnimEnd = () => {

        };
        MenuFrame.Instance.gcAnimEvent = () => {
            ksAnim.Hide();
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;

    }


    public override void UseGoods(string goodsName, GameObject zoneGo) {
        base.UseGoods(goodsName, zoneGo);
        // Goods are matched by name, so the branches depend on d_yb and d_qz keeping their scene
        // names.
        if (d_yb.name == goodsName) {
            ybAnim.Play();
        }
        else if (d_qz.name == goodsName) {
            dxAnim.Play();
        }
        else if ("d11_gt" == goodsName) {
            maoAnim.Play();
        }
    }
}
