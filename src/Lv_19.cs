/*
 * Runs a timed level: after gcAnim ends, TimeoutHmAnim is scheduled through SetTimeout with 20 and
 * plays hmAnim only if d_hm is still active then. Tapping hmAnim's object gives d_hm, and using
 * d_hm plays myAnim, which swaps jxAnim's object for hudAnim's. Tapping hudAnim ends with
 * OverFrame(true), and tapping jxAnim ends with OverFrame(false).
 */
using UnityEngine;

public class Lv_19 : LevelFrame {
    public GameObject d_hm, sw_fq;
    public MyAnimEvent hmAnim, myAnim, jxAnim, hudAnim;

    public override void Open()
    {
        base.Open();
        hudAnim.onEndEvent = delegate {
            OverFrame(true, "cg");
        };
        jxAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        myAnim.onEndEvent = delegate {
            jxAnim.gameObject.SetActive(false);
            hudAnim.gameObject.SetActive(true);
        };

        UIEventListener.Get(hudAnim.gameObject).onClick = hudAnim.Play;
        UIEventListener.Get(jxAnim.gameObject).onClick = jxAnim.Play;
        UIEventListener.Get(hmAnim.gameObject).onClick = delegate {
            MenuFrame.Instance.AddGoods(d_hm);
        };
        MenuFrame.Instance.gcAnimEnd = delegate {
            SetTimeout.add(20, TimeoutHmAnim);
        };
        MenuFrame.Instance.gcAnimEvent = delegate {
            ksAnim.Hide();
            sw_fq.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }
    void TimeoutHmAnim()
    {
        // If d_hm is already inactive when the timeout fires, nothing plays.
        if (d_hm.activeSelf)
        {
            hmAnim.Play();
        }
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_hm.name == goodsName)
        {
            myAnim.Play();
        }
    }
}
