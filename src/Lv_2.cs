/*
 * Runs a level driven by Open's callbacks: after gcAnim ends, sw_nr appears. Tapping sw_nr
 * disables its MyTranslate and plays nrAnim, which gives "d2_jian" at its end. Taps on sw_gou and
 * sw_sd move sw_mz to that object's local position, with sw_hs shown only for sw_gou. UseGoods
 * picks the outcome: d_ljt plays ljtAnim, which hides sw_mz mid-animation and ends with
 * OverFrame(true). d_yun, or "d2_jian" on sw2_gou or sw2_sd, ends with OverFrame(false).
 */
using UnityEngine;
using UnityEngine.UI;
public class Lv_2 : LevelFrame {
    public GameObject d_ljt, d_yun, sw_zxc, sw_gou, sw_sd, sw_mz, sw_hs;
    public MyTranslate sw_nr;
    public MyAnimEvent nrAnim, goudjAnim, sddjAnim, yunAnim, ljtAnim;

    public override void Open()
    {
        base.Open();
        ljtAnim.onEndEvent = delegate {
            OverFrame(true, "cg");
        };
        yunAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        goudjAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        sddjAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        ljtAnim.onEvent1 = delegate {
            sw_mz.SetActive(false);
        };
        nrAnim.onEndEvent = delegate {
            MenuFrame.Instance.AddGoods("d2_jian");
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
        MenuFrame.Instance.gcAnimEnd = delegate {
            sw_nr.gameObject.SetActive(true);
        };
        MenuFrame.Instance.gcAnimEvent = delegate {
            ksAnim.Hide();
            sw_zxc.SetActive(true);
        };
        UIEventListener.Get(d_ljt).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_yun).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_gou).onClick = delegate {
            sw_mz.transform.localPosition = sw_gou.transform.localPosition;
            sw_hs.SetActive(true);
        };
        UIEventListener.Get(sw_sd).onClick = delegate {
            sw_mz.transform.localPosition = sw_sd.transform.localPosition;
            sw_hs.SetActive(false);
        };
        UIEventListener.Get(sw_nr.gameObject).onClick = delegate {
            // Disabling the MyTranslate component before nrAnim plays stops its per-frame updates
            // from running alongside the animation.
            sw_nr.enabled = false;
            nrAnim.Play();
        };
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if ("d2_jian" == goodsName)
        {
            // "d2_jian" used on any zone other than sw2_gou or sw2_sd does nothing.
            if (zoneGo.name == "sw2_gou")
            {
                goudjAnim.Play();
            }
            else if (zoneGo.name == "sw2_sd")
            {
                sddjAnim.Play();
            }
        }
        else if (d_yun.name == goodsName)
        {
            yunAnim.Play();
        }
        else if (d_ljt.name == goodsName)
        {
            ljtAnim.Play();
        }       
    }
}
