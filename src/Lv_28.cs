/*
 * Runs a multi-step level. Using d_xiaj plays xiajAnim, whose end grants d28_cz with a getCallBack
 * that plays sw_men; when sw_men arrives, it enables col_gcx and plays sw_qpk. d_haid is used
 * twice, first to set up gcxAnim and then to play it, which sets gcx_move and unlocks picking up
 * d_jgb. d_cong shows jgbAnim's object, using d_jgb plays it and grants d28_yaow, and using
 * d28_yaow plays gouAnim, which ends through OverFrame with true. skAnim, dyAnim and xiejAnim end
 * with false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_28 : LevelFrame
{
    public GameObject d_xiaj;
    public GameObject d_haid;
    public GameObject d_haid1;
    public GameObject d_cong;
    public GameObject d_jgb;
    public GameObject sw_lw;
    public GameObject sw_gcx;
    public GameObject sw_dy;
    public GameObject sw_haid;
    public GameObject sw_haid1;
    public CommonAnimation sw_gs;
    public CommonAnimation sw_men;
    public CommonAnimation sw_qpk;
    public BoxCollider2D col_gcx;
    public MyAnimEvent gouAnim;
    public MyAnimEvent skAnim;
    public MyAnimEvent dyAnim;
    public MyAnimEvent xiejAnim;
    public MyAnimEvent xiajAnim;
    public MyAnimEvent gcxAnim;
    public MyAnimEvent stAnim;
    public MyAnimEvent jgbAnim;

    /// <summary>
    /// Stays false until gcxAnim finishes, and gates the d_jgb click. Nothing in this class resets
    /// it.
    /// </summary>
    private bool gcx_move;

    public override void Open()
    {
        base.Open();
        gouAnim.onEndEvent = delegate ()
           {
               OverFrame(true, "cg");
           };
        skAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        dyAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        xiejAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        xiajAnim.onEndEvent = delegate ()
          {
              // The callback is installed on the shared MenuFrame before AddGoods is called, and
              // sw_men's pointEndAction clears it again.
              MenuFrame.Instance.getCallBack = () =>
                 {
                     sw_men.Play();
                 };
              MenuFrame.Instance.AddGoods("d28_cz");
          };
        sw_men.pointEndAction = delegate ()
         {
             MenuFrame.Instance.getCallBack = null;
             col_gcx.enabled = true;
             sw_qpk.Play();
         };
        jgbAnim.onEndEvent = delegate ()
          {
              MenuFrame.Instance.AddGoods("d28_yaow");
          };
        gcxAnim.onEndEvent = delegate ()
          {
              gcx_move = true;
          };
        UIEventListener.Get(d_xiaj).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_cong).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_haid).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_haid1).onClickGo = MenuFrame.Instance.AddGoods;

        UIEventListener.Get(d_jgb).onClick = delegate()
        {
            if (gcx_move)
            {
                MenuFrame.Instance.AddGoods(d_jgb);
                // One click both collects d_jgb and plays sw_gs. Before gcx_move is set, the click
                // is ignored.
                sw_gs.Play();
            }
        };
        UIEventListener.Get(sw_dy).onClick = dyAnim.Play;
        UIEventListener.Get(skAnim.gameObject).onClick = skAnim.Play;
        UIEventListener.Get(xiejAnim.gameObject).onClick = xiejAnim.Play;
        MenuFrame.Instance.gcAnimEnd = delegate ()
         {
         };
        MenuFrame.Instance.gcAnimEvent = delegate ()
        {
            ksAnim.Hide();
            sw_lw.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_xiaj.name == goodsName)
        {
            xiajAnim.Play();
        }
        else if (d_haid.name == goodsName)
        {
            // sw_haid tells which use this is. On the first use, sw_haid and gcxAnim's object
            // replace sw_gcx. On the second, sw_haid1 is shown and gcxAnim plays.
            if (!sw_haid.activeSelf)
            {
                sw_gcx.SetActive(false);
                gcxAnim.gameObject.SetActive(true);
                sw_haid.SetActive(true);
            }
            else
            {
                sw_haid1.SetActive(true);
                gcxAnim.Play();
            }          
        }
        else if (d_cong.name == goodsName)
        {
            jgbAnim.gameObject.SetActive(true);
        }
        else if (d_jgb.name == goodsName)
        {
            jgbAnim.Play();
        }
        else if ("d28_cz" == goodsName)
        {
            stAnim.Play();
        }
        else if ("d28_yaow" == goodsName)
        {
            gouAnim.Play();
        }
    }
}
