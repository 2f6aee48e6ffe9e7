/*
 * Runs one level as a chain of animation callbacks wired in Open. ksAnim's end starts MenuFrame's
 * gcAnim, and gcAnim's mid event hides ksAnim and reveals sw_hc. Each use of d_pg or d_xj in
 * UseGoods raises curProgress by 0.5. jbjAnim copies that value into proImg and reveals sw_zsd
 * once it reaches 0.9. With sw_zsd shown, tapping fdjAnim's object opens panel, and tapping sw_zt
 * pauses sw_zz and judges its rotation: a hit plays dgAnim and then hcAnim, while the third miss
 * plays fdjAnim, which ends with OverFrame(false).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Lv_14 : LevelFrame {
    public Image proImg;
    public GameObject d_pg, d_xj, sw_pg, sw_xj, sw_zsd, sw_hc, panel;
    public GameObject sw_zt;
    public CommonAnimation sw_zz;
    public MyAnimEvent guoAnim, dgAnim, hcAnim, rtAnim, jbjAnim, fdjAnim;
    /// <summary>
    /// Counts misses at sw_zt; it reaches 3 on the third miss and is never reset here.
    /// </summary>
    int errorNum;
    /// <summary>
    /// Sum of the 0.5 steps added in UseGoods, so two uses give 1.0.
    /// </summary>
    float curProgress;

    public override void Open()
    {
        base.Open();
        guoAnim.onEndEvent = delegate {
            OverFrame(true, "cg");
        };
        rtAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        fdjAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        dgAnim.onEndEvent = hcAnim.Play;
        // Checked at the end of each jbjAnim run: after one use 0.5 keeps sw_zsd hidden, and after
        // two uses 1.0 shows it.
        jbjAnim.onEndEvent = delegate {
            sw_zsd.SetActive(curProgress >= 0.9f);
        };
        jbjAnim.onEvent1 = delegate {
            proImg.fillAmount = curProgress;
        };
        UIEventListener.Get(fdjAnim.gameObject).onClick = delegate {
            if (sw_zsd.activeSelf) {
                panel.SetActive(true);
            }
        };
        UIEventListener.Get(sw_zt).onClick = delegate {
            sw_zz.Pause();
            float angle = sw_zz.transform.localEulerAngles.z;
            Debug.Log(angle+":"+ sw_zz.transform.rotation.eulerAngles.z);
            // localEulerAngles.z is reported in 0 to 360, so the accepted band is 0–14 and
            // 348–360, a 26-degree window around upright; for example 355 hits and 20 misses.
            if ((14 >= angle && angle >= -12) || (374 >= angle && angle >= 348))
            {
                // Clearing both handlers after a hit stops further taps from reopening panel or
                // judging the rotation again.
                UIEventListener.Get(fdjAnim.gameObject).onClick = null;
                UIEventListener.Get(sw_zt).onClick = null;
                panel.SetActive(false);
                dgAnim.Play();
            }
            else
            {
                errorNum++;
                if (errorNum >= 3){
                    fdjAnim.Play();
                    panel.SetActive(false);
                }
                else
                {
                    // Below three misses, sw_zz resumes after SetTimeout's delay of 1 so the
                    // player can try again.
                    SetTimeout.add(1, sw_zz.Continue);
                }
            }
        };
        UIEventListener.Get(panel).onClick = delegate {
            panel.SetActive(false);
        };
        UIEventListener.Get(guoAnim.gameObject).onClick = guoAnim.Play;
        UIEventListener.Get(rtAnim.gameObject).onClick = rtAnim.Play;
        UIEventListener.Get(d_pg).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_xj).onClickGo = MenuFrame.Instance.AddGoods;
        MenuFrame.Instance.gcAnimEnd =delegate {
        };
        MenuFrame.Instance.gcAnimEvent = delegate {
            ksAnim.Hide();
            sw_hc.gameObject.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        // Exactly one of sw_pg and sw_xj shows when the item matches; any other item hides both.
        sw_pg.SetActive(d_pg.name == goodsName);
        sw_xj.SetActive(d_xj.name == goodsName);
        if (d_pg.name == goodsName)
        {
            curProgress += 0.5f;
        }
        else if (d_xj.name == goodsName)
        {
            curProgress += 0.5f;
        }
        jbjAnim.Play();   
    }
}
