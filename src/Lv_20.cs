/*
 * Runs a level around a tap counter on sw_an and the flag isUse, which using d_cd sets. Tapping
 * sw_an up to twice plays jbAnim and hides moveBtnPanel, and a third tap fails through zzAnim.
 * Tapping jbAnim's object then checks isUse: after d_cd was used, jxAnim gives d_ys and shows
 * d_gou; otherwise zbAnim fails. Clicking d_gou shows sw_nz2 and calls OverFrame(true) directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Events;

public class Lv_20 : LevelFrame {
    public GameObject d_cd, d_gou, d_ys, sw_an, sw_nz, sw_nz2;
    public MyAnimEvent dcAnim, gzAnim, zzAnim, zbAnim, jbAnim, jxAnim, pzAnim;
    public List<GameObject> nzcdList;
    /// <summary>
    /// Counts taps on sw_an; it is never reset, so only the first two taps of the level play
    /// jbAnim.
    /// </summary>
    int curNum;
    bool isUse;

    public override void Open()
    {
        base.Open();
        zbAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        zzAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        gzAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        jbAnim.onEndEvent = delegate {
            MenuFrame.Instance.moveBtnPanel.ShowHide(true);
        };
        jxAnim.onEndEvent = delegate {
            MenuFrame.Instance.AddGoods(d_ys);
            dcAnim.gameObject.SetActive(false);
            d_gou.SetActive(true);
            // Clears any pending moveAction, including the one-shot dcAnim action set when gcAnim
            // ended.
            moveAction = null;
        };
        UIEventListener.Get(d_cd).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_ys).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_gou).onClickGo =delegate (GameObject a) {
            sw_nz2.SetActive(true);
            OverFrame(true,"cg");
        };
        UIEventListener.Get(sw_an).onClick = OnClickAN;
        UIEventListener.Get(gzAnim.gameObject).onClick = gzAnim.Play;
        UIEventListener.Get(jbAnim.gameObject).onClick = delegate {
            if (isUse)
            {
                jxAnim.Play();
            }
            else
            {
                zbAnim.Play();
            }
            // moveBtnPanel is shown again on either branch, undoing the hide in OnClickAN.
            MenuFrame.Instance.moveBtnPanel.ShowHide(true);
        };

        MenuFrame.Instance.gcAnimEnd =delegate {
            moveAction = delegate {
                dcAnim.Play();
                moveAction = null;
            };
        };
        MenuFrame.Instance.gcAnimEvent = delegate {
            ksAnim.Hide();
            sw_nz.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;       
        // Because of its one-frame yield, InitList hides nzcdList on the frame after Open rather
        // than inside it.
        StartCoroutine(InitList());
    }
    void OnClickAN()
    {
        curNum++;
        if (curNum <= 2)
        {
            jbAnim.Play();
            dcAnim.gameObject.SetActive(false);
            MenuFrame.Instance.moveBtnPanel.ShowHide(false);
        }
        else
        {
            zzAnim.Play();
        }
    }
    IEnumerator InitList()
    {
        yield return null;
        foreach (var item in nzcdList)
        {
            item.SetActive(false);
        }
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_cd.name == goodsName)
        {
            // isUse stays true for the rest of the level, so every later tap on jbAnim's object
            // goes to jxAnim.
            isUse = true;
            foreach (var item in nzcdList)
            {
                item.SetActive(true);
            }
        }
        else if (d_gou.name == goodsName)
        {
        }
        else if (d_ys.name == goodsName)
        {
             // Using d_ys brings back dcAnim's object, which OnClickAN and jxAnim hide.
             dcAnim.gameObject.SetActive(true);
        }      
    }
}
