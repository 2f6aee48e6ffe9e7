/*
 * Runs a level where success comes from tapping xgAnim's object, which only appears after d_czg is
 * used. Clicking the d_ objects passes them to MenuFrame.Instance.AddGoods, and UseGoods branches
 * on which one is used. d_xls activates xlsAnim's object, which makes d_ys play xlsAnim instead of
 * failing through lsAnim. Any value change on sw_czj shows lgAnim's object, and tapping that ends
 * with OverFrame(false).
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Lv_17 : LevelFrame {
    public GameObject d_nl, d_zk, d_ys, d_czg, d_xls, sw_nl;
    public RadioButton sw_czj;
    public MyAnimEvent nlAnim, lsAnim, xlsAnim, lgAnim, xgAnim;
    
    public override void Open()
    {
        base.Open();
        xgAnim.onEndEvent = delegate {
            OverFrame(true, "cg");
        };
        lsAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        lgAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        UIEventListener.Get(d_nl).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_zk).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_ys).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_czg).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_xls).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(lgAnim.gameObject).onClick = lgAnim.Play;
        UIEventListener.Get(xgAnim.gameObject).onClick = xgAnim.Play;
        // The bool is ignored, so turning sw_czj either way shows lgAnim's object, even after
        // d_czg has hidden it.
        sw_czj.onValueChange = delegate (bool a) {
            lgAnim.gameObject.SetActive(true);
        };
        MenuFrame.Instance.gcAnimEnd =delegate  {
        };
        MenuFrame.Instance.gcAnimEvent =delegate {
            ksAnim.Hide();
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_nl.name == goodsName)
        {
            // Only the sw17_kd zone plays nlAnim; d_nl used anywhere else just shows sw_nl.
            if (zoneGo.name=="sw17_kd")
            {
                nlAnim.Play();
            }
            else
            {
                sw_nl.SetActive(true);
            }
        }
        else if(d_ys.name == goodsName){
            // xlsAnim's object is active only after d_xls was used, so using d_ys before d_xls
            // fails through lsAnim.
            if (xlsAnim.gameObject.activeSelf)
            {
                xlsAnim.Play();
            }
            else
            {
                lsAnim.Play();
            }
        }
        else if (d_xls.name == goodsName)
        {
            xlsAnim.gameObject.SetActive(true);
        }
        else if (d_czg.name == goodsName)
        {
            lgAnim.gameObject.SetActive(false);
            xgAnim.gameObject.SetActive(true);
        }
    }
}
