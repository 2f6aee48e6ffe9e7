/*
 * Level where clicking d_xj or d_jlqn collects it. Using d_xj plays xjAnim, whose end adds goods
 * named "d13_jlq". Using d_jlqn plays jlqAnim, whose end calls OverFrame with true. Using
 * "d13_jlq" on the zone named "sw13_gw" plays gwAnim, which ends with OverFrame false; used
 * anywhere else it plays xlsAnim. tm1 to tm4 and hzAnim play when clicked, and hzAnim's end calls
 * OverFrame with false.
 */
using UnityEngine;

/// <summary>
/// lv _ 13
/// </summary>
public class Lv_13 : LevelFrame {
    public GameObject d_xj;
    public GameObject d_jlqn;
    public GameObject jlq;

    public MyAnimEvent tm1;
    public MyAnimEvent tm2;
    public MyAnimEvent tm3;
    public MyAnimEvent tm4;
    public MyAnimEvent hzAnim;


    public MyAnimEvent xjAnim;
    public MyAnimEvent gwAnim;
    public MyAnimEvent xlsAnim;
    public MyAnimEvent jlqAnim;
    public override void Open() {
        base.Open();

        jlqAnim.onEndEvent = () => { OverFrame(true, "cg"); };
        hzAnim.onEndEvent = () => { OverFrame(false, "sb"); };
        gwAnim.onEndEvent = () => { OverFrame(false, "sb"); };
        xjAnim.onEndEvent = () => {
            MenuFrame.Instance.AddGoods("d13_jlq");
        };
        tm3.onEndEvent = () => {
            // jlq is hidden when tm3 finishes.
            jlq.SetActive(false);
        };
        UIEventListener.Get(d_jlqn, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_xj, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(tm1.gameObject, AudioSoundType.None).onClick = tm1.Play;
        UIEventListener.Get(tm2.gameObject, AudioSoundType.None).onClick = tm2.Play;
        UIEventListener.Get(tm3.gameObject, AudioSoundType.None).onClick = tm3.Play;
        UIEventListener.Get(tm4.gameObject, AudioSoundType.None).onClick = tm4.Play;
        UIEventListener.Get(hzAnim.gameObject, AudioSoundType.None).onClick = hzAnim.Play;

        //菜单界面
        MenuFrame.Instance.gcAnimEnd = () => { };
        MenuFrame.Instance.gcAnimEvent = () => {
            ksAnim.Hide();
            // xlsAnim becomes active only when the menu's gcAnim reaches its event.
            xlsAnim.gameObject.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;

    }


    public override void UseGoods(string goodsName, GameObject zoneGo) {
        base.UseGoods(goodsName, zoneGo);
        if (d_xj.name == goodsName) {
            xjAnim.Play();
        }
        else if (d_jlqn.name == goodsName) {
            jlqAnim.Play();
        }
        else if ("d13_jlq" == goodsName) {
            // zoneGo is the object the goods were used on, and only its name decides the branch.
            if (zoneGo.name == "sw13_gw") {
                gwAnim.Play();
            }else
                xlsAnim.Play();
        }
    }
}
