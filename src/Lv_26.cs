/*
 * Runs a level with a chain of gates. zduiAnim and jtsAnim can only be clicked into playing once
 * sjbAnim's object is active, and d_dp can only be picked up once zduiAnim's object is active.
 * Using d_sjl or d_sjz plays an animation that ends through OverFrame with false, using d_sjb
 * plays sjbAnim, and using d_dp plays gouAnim, which ends with true.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_26 : LevelFrame
{
    public GameObject d_sjl;
    public GameObject d_sjz;
    public GameObject d_sjb;
    public GameObject d_dp;
    public GameObject sw_dz;
    public MyAnimEvent sjlAnim;
    public MyAnimEvent sjzAnim;
    public MyAnimEvent sjbAnim;
    public MyAnimEvent zduiAnim;
    public MyAnimEvent jtsAnim;
    public MyAnimEvent gouAnim;
    public override void Open()
    {
        base.Open();
        gouAnim.onEndEvent = delegate ()
          {
              OverFrame(true, "cg");
          };
        jtsAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        sjlAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        sjzAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        UIEventListener.Get(d_sjl).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_sjz).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_sjb).onClickGo = MenuFrame.Instance.AddGoods;
        // activeSelf is checked at click time, so a click is ignored while zduiAnim's object is
        // hidden and can be tried again later.
        UIEventListener.Get(d_dp).onClick = delegate ()
        {
            if (zduiAnim.gameObject.activeSelf)
            {
                MenuFrame.Instance.AddGoods(d_dp);
            }
        };
        UIEventListener.Get(zduiAnim.gameObject).onClick = delegate ()
        {
            if (sjbAnim.gameObject.activeSelf)
            {
                zduiAnim.Play();
            }
        };
        // jtsAnim's own object is its click target. Once sjbAnim's object is active, a click plays
        // it and leads to a false ending.
        UIEventListener.Get(jtsAnim.gameObject).onClick = delegate ()
        {
            if (sjbAnim.gameObject.activeSelf)
            {
                jtsAnim.Play();
            }
        };
        MenuFrame.Instance.gcAnimEnd = delegate ()
        {
        };
        MenuFrame.Instance.gcAnimEvent = delegate ()
        {
            ksAnim.Hide();
            sw_dz.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_sjl.name == goodsName)
        {
            sjlAnim.Play();
        }
        else if (d_sjz.name == goodsName)
        {
            sjzAnim.Play();
        }
        else if (d_sjb.name == goodsName)
        {
            sjbAnim.Play();
        }
        else if (d_dp.name == goodsName)
        {
            gouAnim.Play();
        }
    }

}
