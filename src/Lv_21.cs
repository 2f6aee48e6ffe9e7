/*
 * Runs one level. Clicks on the caoDuoList objects step d_cd through growing scales, used items
 * are handled in UseGoods, and the ending animations call OverFrame: tljAnim with true, and
 * sqAnim, qsAnim and sheAnim with false. Open must run first, since it wires every callback,
 * including the handlers on the shared MenuFrame.Instance, which replace whatever an earlier level
 * left there. When ksAnim ends, gcAnim plays. Its event callback shows sw_xnh and sheAnim's
 * object, and its end callback starts cheAnim.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Lv_21 : LevelFrame
{
    public RectTransform d_cd;
    public GameObject d_ys;
    public GameObject d_qs;
    public GameObject d_qd;
    public GameObject sw_cd;
    public GameObject sw_xnh;
    public GameObject sw_nf;
    public MyAnimEvent sheAnim;
    public MyAnimEvent cheAnim;
    public MyAnimEvent qsAnim;
    public MyAnimEvent sqAnim;
    public MyAnimEvent qdAnim;
    public MyAnimEvent tljAnim;
    public List<GameObject> caoDuoList;
    public override void Open()
    {
        base.Open();
        tljAnim.onEndEvent = delegate ()
        {
            OverFrame(true, "cg");

        };
        sqAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sb");
        };
        qsAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sb");
        };
        sheAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sb");
        };
        // Clears itself after the swap, so later cheAnim events cannot act on d_qd again. If sw_cd
        // is still inactive (d_cd not yet used), the handler stays attached and waits for the next
        // event.
        cheAnim.onEvent1 = delegate ()
         {
             if (sw_cd.activeSelf)
             {
                 sw_cd.SetActive(false);
                 d_qd.SetActive(true);
                 cheAnim.onEvent1 = null;
             }
         };
        UIEventListener.Get(d_ys).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_qs).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_qd).onClickGo = MenuFrame.Instance.AddGoods;
        // d_cd can only be picked up while its scale equals one, which OnClickcd sets only in case
        // 2. At 0.4, 0.7 or 1.3 the click does nothing.
        UIEventListener.Get(d_cd.gameObject).onClick = delegate ()
        {
            if (d_cd.localScale == Vector3.one)
            {
                MenuFrame.Instance.AddGoods(d_cd.gameObject);
            }
        };
        MenuFrame.Instance.gcAnimEnd = delegate ()
        {
            cheAnim.Play();
        };
        MenuFrame.Instance.gcAnimEvent = delegate ()
        {
            ksAnim.Hide();
            sw_xnh.SetActive(true);
            sheAnim.gameObject.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;

        foreach (var item in caoDuoList)
        {
            UIEventListener.Get(item).onClickGo = OnClickcd;
        }
    }
    void OnClickcd(GameObject go)
    {
        // The list position chooses the step, and an object not in the list gives -1, which falls
        // to default. Successful clicks on indices 0 to 3 set the scale to 0.4, 0.7, 1 and 1.3.
        // Index 3 needs index 2 already hidden, and it then plays sheAnim, which ends with false.
        switch (caoDuoList.IndexOf(go))
        {
            case 0:
                go.SetActive(false);
                d_cd.gameObject.SetActive(true);
                d_cd.localScale = Vector3.one * 0.4f;
                break;
            case 1:
                if (d_ys.activeSelf)
                {
                    return;
                }              
                go.SetActive(false);
                d_cd.localScale = Vector3.one * 0.7f;
                break;
            case 2:
                if (d_qs.activeSelf)
                {
                    return;
                }
                go.SetActive(false);
                d_cd.localScale = Vector3.one * 1;
                break;
            case 3:
                if (caoDuoList[2].activeSelf)
                {
                    return;
                }
                go.SetActive(false);
                d_cd.localScale = Vector3.one * 1.3f;
                sheAnim.Play();
                break;
            default:
                break;
        }
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_cd.name == goodsName)
        {
            sw_cd.SetActive(true);   
        }
        else if (d_qd.name == goodsName)
        {
            qdAnim.Play();
        }
        else if (d_qs.name == goodsName)
        {
           qsAnim.Play();
        }
        else if (d_ys.name == goodsName)
        {
            // sw_nf is read at the moment d_ys is used. If it is active, sqAnim plays; otherwise
            // tljAnim plays.
            if (sw_nf.activeSelf)
            {
                sqAnim.Play();
            }
            else
            {
                tljAnim.Play();
            }       
        }
    }
}
