/*
 * Runs a level whose outcome depends on which item is used on which zone, with objects unlocked
 * step by step through animation end events. Tapping sw_mb1 or sw_mb2 twice hides both and plays
 * mcAnim, which hides hlAnim's and nwAnim's objects and shows mbAnim's. Using d_mb away from the
 * sw15_nw zone plays mbAnim, and its end makes d_gyj and d_byj clickable. OnClickWB hands out
 * "d15_mao" only after those three objects are hidden. cdAnim and wbAnim end with OverFrame(true);
 * hlAnim, hyAnim and nwAnim end with OverFrame(false).
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_15 : LevelFrame {
    public GameObject d_mb, d_gyj, d_byj, sw_xh, sw_mb1, sw_mb2, sw_wb;
    public CommonAnimation sw_ry, sw_qpk;
    public MyAnimEvent mcAnim, yjAnim, hyAnim, hlAnim, nwAnim, mbAnim, wbAnim, cdAnim;

    public override void Open()
    {
        base.Open();
        cdAnim.onEndEvent = delegate {
            OverFrame(true, "cg");
        };
        wbAnim.onEndEvent = delegate {
            OverFrame(true, "cg");
        };
        hlAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        hyAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        nwAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };

        mcAnim.onEndEvent = delegate {
            // A one-shot moveAction: the next move plays sw_ry, chains sw_qpk through
            // alphaEndAction, then clears itself so it does not run again.
            moveAction = delegate {
                sw_ry.alphaEndAction = sw_qpk.Play;
                sw_ry.Play();
                moveAction = null;
            };
            hlAnim.gameObject.SetActive(false);
            nwAnim.gameObject.SetActive(false);
            mbAnim.gameObject.SetActive(true);
        };
        mcAnim.onEvent1 = delegate {
            MoveBack(true);
        };
        cdAnim.onEvent1 = delegate
        {
            MoveBack(true);
        };

        mbAnim.onEndEvent = delegate {
            mbAnim.Hide();
            // d_gyj and d_byj only become collectable here, after mbAnim has ended.
            UIEventListener.Get(d_gyj).onClickGo = MenuFrame.Instance.AddGoods;
            UIEventListener.Get(d_byj).onClickGo = MenuFrame.Instance.AddGoods;
        };

        UIEventListener.Get(d_mb).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_mb1).onClick = OnClickMB;
        UIEventListener.Get(sw_mb2).onClick = OnClickMB;
        UIEventListener.Get(sw_wb).onClick = OnClickWB;
        MenuFrame.Instance.gcAnimEnd =delegate  {
        };
        MenuFrame.Instance.gcAnimEvent = delegate {
            ksAnim.Hide();
            sw_xh.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }
    void OnClickWB()
    {
        // While any of these three objects is still shown, tapping fails the level; once mcAnim has
        // hidden the first two and mbAnim has ended, the tap gives the hidden item instead.
        if (hlAnim.gameObject.activeSelf||nwAnim.gameObject.activeSelf || mbAnim.gameObject.activeSelf)
        {
            nwAnim.Play();
        }
        else{
            MenuFrame.Instance.AddGoods("d15_mao");
        }
    }
    void OnClickMB()
    {
        // A two-tap sequence, with sw_mb1 shown and sw_mb2 hidden at the start. The first tap
        // copies true into sw_mb2 and hides sw_mb1. The second tap copies the now false sw_mb1
        // into sw_mb2, so both are off and mcAnim plays.
        sw_mb2.SetActive(sw_mb1.activeSelf);
        sw_mb1.SetActive(false);
        if (!sw_mb1.activeSelf && !sw_mb2.activeSelf)
        {
            mcAnim.Play();
        }
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_mb.name == goodsName)
        {
            // The zone decides the branch: on sw15_nw, d_mb plays hlAnim and ends false; on any
            // other zone it plays mbAnim.
            if (zoneGo.name=="sw15_nw")
            {
                hlAnim.Play();
            }
            else
            {
                mbAnim.Play();
            }
        }
        else if(d_gyj.name == goodsName){
            // On sw15_ry, d_gyj plays hyAnim and fails; anywhere else wbAnim plays and ends with
            // OverFrame(true).
            if (zoneGo.name == "sw15_ry")
            {
                hyAnim.Play();
            }
            else
            {
                wbAnim.Play();
            }
        }
        else if ("d15_mao" == goodsName)
        {
            // "d15_mao" comes from OnClickWB and only plays yjAnim, which has no end handler set
            // in this class.
            yjAnim.Play();
        }
        else if (d_byj.name == goodsName)
        {
            cdAnim.Play();
        }
    }
}
