/*
 * Runs a level where using d_yb grants d_qsf, and using d_qsf swaps nsAnim's object for qsfAnim's,
 * which changes what clicking sw_tz plays. The d_st items are placed into zones, and the third
 * placement plays gouAnim, which ends through OverFrame with true. hmAnim, zyAnim and nsAnim end
 * with false. Picking up the d_st items and clicking sw_zy both do nothing until sw_nzqsf is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_23 : LevelFrame
{
    public GameObject d_yb;
    public GameObject d_qsf;
    public GameObject d_st;
    public GameObject d_st1;
    public GameObject d_st2;
    public GameObject d_st3;
    public GameObject sw_tz;
    public GameObject sw_nzqsf;
    public GameObject sw_zy;
    public MyAnimEvent nsAnim;
    public MyAnimEvent qsfAnim;
    public MyAnimEvent zyAnim;
    public MyAnimEvent hmAnim;
    public MyAnimEvent gouAnim;
    /// <summary>
    /// Counts d_st placements in zones other than sw23_hm. The third one plays gouAnim.
    /// </summary>
    int curNum;
    public override void Open()
    {
        base.Open();
        gouAnim.onEndEvent = delegate ()
          {
              OverFrame(true, "cg");
          };
        hmAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        zyAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        nsAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };

        UIEventListener.Get(sw_zy).onClick = delegate ()
        {
            if (sw_nzqsf.activeSelf)
            {
                zyAnim.Play();
            }
        };
        UIEventListener.Get(sw_tz).onClick = OnClickTz;
        UIEventListener.Get(d_yb).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_st).onClickGo = delegate (GameObject a)
        {
            if (sw_nzqsf.activeSelf)
            {
                MenuFrame.Instance.AddGoods(d_st);
            }
        };
        UIEventListener.Get(d_st1).onClickGo = delegate (GameObject a)
        {
            if (sw_nzqsf.activeSelf)
            {
                MenuFrame.Instance.AddGoods(d_st1);
            }
        };
        UIEventListener.Get(d_st2).onClickGo = delegate (GameObject a)
        {
            if (sw_nzqsf.activeSelf)
            {
                MenuFrame.Instance.AddGoods(d_st2);
            }
        };
        UIEventListener.Get(d_st3).onClickGo = delegate (GameObject a)
        {
            if (sw_nzqsf.activeSelf)
            {
                MenuFrame.Instance.AddGoods(d_st3);
            }
        };
        MenuFrame.Instance.gcAnimEnd = delegate ()
        {
        };
        MenuFrame.Instance.gcAnimEvent = delegate ()
        {
            ksAnim.Hide();
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }

    /// <summary>
    /// Before d_qsf is used, nsAnim's object is active and a click plays nsAnim, which ends with
    /// false. After UseGoods hides that object, clicks play qsfAnim instead.
    /// </summary>
    private void OnClickTz()
    {
        if (nsAnim.gameObject.activeSelf)
        {
            nsAnim.Play();
        }
        else
        {
            qsfAnim.Play();
        }
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_yb.name == goodsName)
        {
            MenuFrame.Instance.AddGoods(d_qsf);
        }
        else if (d_qsf.name == goodsName)
        {
            nsAnim.gameObject.SetActive(false);
            qsfAnim.gameObject.SetActive(true);
        }
        else if (d_st.name == goodsName)
        {
            if (zoneGo.name == "sw23_hm")
            {
                hmAnim.Play();
            }
            else
            {
                // Showing the zone's image marks it as filled, and disabling its collider stops
                // the same zone from taking another placement, so each zone counts once.
                // Placements one and two only raise curNum; the third makes it 3 and plays
                // gouAnim.
                zoneGo.GetComponent<Image>().enabled = true;
                zoneGo.GetComponent<BoxCollider2D>().enabled = false;
                curNum++;
                if (curNum > 2)
                {
                    gouAnim.Play();
                }
            }
        }
    }
}
