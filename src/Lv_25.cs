/*
 * Runs a level driven by item use. d_dg shows sw_xnh1 and grants d25_bbt. d_ds and d_szj each show
 * their own object, hide the other and play xxgAnim. d_cz plays czAnim, and d_lz plays gouAnim,
 * which ends through OverFrame with true. xxgAnim, and djAnim from clicking sw_gou, end with
 * false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_25 : LevelFrame
{
    public GameObject d_dg;
    public GameObject d_ds;
    public GameObject d_cz;
    public GameObject d_szj;
    public GameObject d_lz;
    public GameObject sw_xnh;
    public GameObject sw_xnh1;
    public GameObject sw_dg;
    public GameObject sw_ds;
    public GameObject sw_szj;
    public GameObject sw_gou;
    public MyAnimEvent lrAnim;
    public MyAnimEvent xxgAnim;
    public MyAnimEvent czAnim;
    public MyAnimEvent gouAnim;
    public MyAnimEvent djAnim;
    public override void Open()
    {
        base.Open();
        gouAnim.onEndEvent = delegate ()
         {
             OverFrame(true, "cg");
         };
        djAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        xxgAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        // d_lz can only be collected after czAnim finishes, because its click handler is attached
        // here and not in Open.
        czAnim.onEndEvent = delegate ()
         {
             UIEventListener.Get(d_lz).onClickGo = MenuFrame.Instance.AddGoods;
         };
        UIEventListener.Get(d_dg).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_ds).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_cz).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_szj).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_gou).onClick = djAnim.Play;
        MenuFrame.Instance.gcAnimEnd = delegate ()
        {
        };
        MenuFrame.Instance.gcAnimEvent = delegate ()
        {
            ksAnim.Hide();
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_dg.name == goodsName)
        {
            sw_xnh.SetActive(false);
            sw_xnh1.SetActive(true);
            MenuFrame.Instance.AddGoods("d25_bbt");
            // The moveAction hook holds a one-shot step: when invoked, it swaps sw_xnh1 for sw_dg
            // and then clears itself so it cannot run twice.
            moveAction = delegate ()
             {
                 sw_xnh1.SetActive(false);
                 sw_dg.SetActive(true);
                 moveAction = null;
             };

        }
        else if (d_ds.name == goodsName)
        {
            // sw_ds and sw_szj are kept mutually exclusive, because each use shows one and hides
            // the other. Both paths still play xxgAnim.
            sw_ds.SetActive(true);
            sw_szj.SetActive(false);
            xxgAnim.Play();
        }
        else if (d_cz.name == goodsName)
        {
            czAnim.Play();
        }
        else if (d_szj.name == goodsName)
        {
            sw_ds.SetActive(false);
            sw_szj.SetActive(true);
            xxgAnim.Play();
        }
        else if ("d25_bbt" == goodsName)
        {
            lrAnim.Play();
        }
        else if (d_lz.name == goodsName)
        {
            gouAnim.Play();
        }
    }
}
