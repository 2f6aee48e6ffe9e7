/*
 * Runs a level built on two item chains that both feed UseGoods. Using d_jf while sw_hz sits at x
 * ≤ 0 plays jfAnim, which gives d_cz. Using d_cz plays czAnim at sw_hz, which gives "d16_hz".
 * Using "d16_hz" plays elsAnim, which hides itself on end, and d_dp then succeeds through psAnim
 * and gouAnim. In parallel, each use of d_jz or d_pg on the sw16_bj zone counts in curNum, and the
 * second count makes bjAnim reveal gouAnim's object. Uses on other zones, d_jf with sw_hz at
 * positive x, or d_dp while elsAnim is still active end with OverFrame(false).
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_16 : LevelFrame {
    public GameObject d_pg, d_jz, d_jf, d_dp, d_cz, sw_sg, sw_pg, sw_jz, sw_hzpg, sw_hzjz, sw_hz;
    public MyAnimEvent hzAnim, jfAnim, gzAnim, bjAnim, hzsgAnim, czAnim, gouAnim, elsAnim, tpAnim, psAnim;
    /// <summary>
    /// Counts uses of d_jz or d_pg on sw16_bj; either item counts once per use, repeated or not.
    /// </summary>
    int curNum;

    public override void Open()
    {
        base.Open();
        gouAnim.onEndEvent = delegate {
            OverFrame(true, "cg");
        };
        tpAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        gzAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        hzsgAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        jfAnim.onEndEvent = delegate {
            MenuFrame.Instance.AddGoods(d_cz);
        };
        czAnim.onEndEvent = delegate {
            MenuFrame.Instance.AddGoods("d16_hz");
        };
        psAnim.onEndEvent = delegate {
            // MoveBack2(false) runs before gouAnim starts, and gouAnim's end calls
            // OverFrame(true).
            MoveBack2(false);
            gouAnim.Play();
        };
        elsAnim.onEndEvent = delegate {
            elsAnim.gameObject.SetActive(false);
        };

        UIEventListener.Get(d_pg).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_jz).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_jf).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_dp).onClickGo = MenuFrame.Instance.AddGoods;
        MenuFrame.Instance.gcAnimEnd =delegate {
            // d_jf is only activated after gcAnim ends, together with hzAnim.
            d_jf.SetActive(true);
            hzAnim.Play();
        };
        MenuFrame.Instance.gcAnimEvent =delegate  {
            ksAnim.Hide();
            sw_sg.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_jf.name == goodsName)
        {
            // sw_hz's local x decides the outcome: above 0 fails through gzAnim, while at or below
            // 0 plays jfAnim.
            if (sw_hz.transform.localPosition.x>0)
            {
                gzAnim.Play();
            }
            else
            {
                jfAnim.Play();
            }
        }
        else if (d_jz.name == goodsName)
        {
            if (zoneGo.name=="sw16_bj")
            {
                curNum++;
                // sw_jz and sw_pg are set as a pair, so only the last item placed on sw16_bj is
                // shown.
                sw_jz.SetActive(true);
                sw_pg.SetActive(false);
                bjAnim.Play();
                BaJieAnimEnd();
            }
            else
            {
                sw_hzjz.SetActive(true);
                sw_hzpg.SetActive(false);
                // hzsgAnim is moved onto sw_hz before playing, so the failure plays where sw_hz
                // currently is.
                hzsgAnim.transform.position = sw_hz.transform.position;
                hzsgAnim.Play();

            }
        }
        else if (d_pg.name == goodsName)
        {
            if (zoneGo.name == "sw16_bj")
            {
                curNum++;
                sw_jz.SetActive(false);
                sw_pg.SetActive(true);
                bjAnim.Play();
                BaJieAnimEnd();
            }
            else
            {
                sw_hzjz.SetActive(false);
                sw_hzpg.SetActive(true);
                hzsgAnim.transform.position = sw_hz.transform.position;
                hzsgAnim.Play();
            }
        }
        else if (d_cz.name == goodsName)
        {
            czAnim.transform.position = sw_hz.transform.position;
            czAnim.Play();
        }
        else if ("d16_hz" == goodsName)
        {
            elsAnim.Play();
        }
        else if (d_dp.name == goodsName)
        {
            // elsAnim's object stays active until its animation ends, so d_dp used too early plays
            // tpAnim and fails.
            if (elsAnim.gameObject.activeSelf)
            {
                tpAnim.Play();
            }
            else{
                psAnim.Play();
            }
        }
    }

    void BaJieAnimEnd()
    {
        // Only installs bjAnim's end handler. For example, the first placement leaves curNum at 1
        // and nothing changes. The second makes it 2, and bjAnim's next end hides bjAnim's object
        // and shows gouAnim's.
        if (curNum>=2)
        {
            bjAnim.onEndEvent = delegate {
                bjAnim.gameObject.SetActive(false);
                gouAnim.gameObject.SetActive(true);
            };
        }
    }
}
