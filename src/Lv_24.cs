/*
 * Runs a level where using d_mb grants one of two items added by string name, d24_hbh or d24_hbl,
 * depending on the zone it is used on. Each of those then plays an animation chosen by whether its
 * zone is sw24_tf. Only d24_hbl on sw24_tf leads to tcqAnim, which has no end callback here; the
 * other three branches end through OverFrame with false. Using d_tcq plays gouAnim, which ends
 * with true.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_24 : LevelFrame
{
    public GameObject d_mb;
    public GameObject d_tcq;
    public GameObject sw_hj;
    public MyAnimEvent mbhAnim;
    public MyAnimEvent tcqAnim;
    public MyAnimEvent hbhAnim;
    public MyAnimEvent hblAnim;
    public MyAnimEvent gouAnim;
    public override void Open()
    {
        base.Open();
        gouAnim.onEndEvent = delegate ()
          {
              OverFrame(true, "cg");
          };
        hbhAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        hblAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        mbhAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        UIEventListener.Get(d_mb).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_tcq).onClickGo = MenuFrame.Instance.AddGoods;
        MenuFrame.Instance.gcAnimEnd = delegate ()
        {
        };
        MenuFrame.Instance.gcAnimEvent = delegate ()
        {
            ksAnim.Hide();
            sw_hj.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_mb.name == goodsName)
        {
            // Only the zone name decides: sw24_ylh gives d24_hbh, and any other zone gives
            // d24_hbl.
            if (zoneGo.name == "sw24_ylh")
            {
                MenuFrame.Instance.AddGoods("d24_hbh");     
            }
            else
            {
                MenuFrame.Instance.AddGoods("d24_hbl");
            }
        }
        else if ("d24_hbh" == goodsName)
        {
            if (zoneGo.name == "sw24_tf")
            {
                mbhAnim.Play();
            }
            else
            {
                hbhAnim.Play();
            }

        }
        else if ("d24_hbl" == goodsName)
        {
            if (zoneGo.name == "sw24_tf")
            {
                tcqAnim.Play();
            }
            else
            {
                hblAnim.Play();
            }
        }
        else if (d_tcq.name == goodsName)
        {
            gouAnim.Play();
        }
    }
}
