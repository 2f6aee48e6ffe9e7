/*
 * Runs a level where d_bbt is used on a zone and hdAnim's end picks the outcome. Using d_bbt on
 * sw18_xx plays xxAnim; on any other zone it replaces that zone's Image sprite with yunSpr. When
 * hdAnim ends, HdAnimEnd checks xxAnim's object: if it is still active, rmzAnim plays and ends
 * with OverFrame(false); if not, gouAnim plays and ends with OverFrame(true).
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_18 : LevelFrame {
    public GameObject d_bbt;
    public Sprite yunSpr;
    public MyAnimEvent xxAnim, hdAnim, wbAnim, rmzAnim, gouAnim;

    public override void Open()
    {
        base.Open();
        gouAnim.onEndEvent = delegate {
            OverFrame(true, "cg");
        };
        rmzAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        wbAnim.onEndEvent = delegate {
            OverFrame(false, "sb");
        };
        hdAnim.onEndEvent = HdAnimEnd;
        UIEventListener.Get(wbAnim.gameObject).onClick = wbAnim.Play;
        UIEventListener.Get(hdAnim.gameObject).onClick = hdAnim.Play;
        UIEventListener.Get(d_bbt).onClickGo = MenuFrame.Instance.AddGoods;
        MenuFrame.Instance.gcAnimEnd =delegate  {
        };
        MenuFrame.Instance.gcAnimEvent = delegate {
            ksAnim.Hide();
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }
    void HdAnimEnd()
    {
        if (xxAnim.gameObject.activeSelf)
        {
            rmzAnim.Play();
        }
        else
        {
            gouAnim.Play();
        }
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_bbt.name == goodsName)
        {
            if ("sw18_xx" == zoneGo.name)
            {
                xxAnim.Play();
            }
            else{
                // zoneGo must carry an Image, because GetComponent returns null otherwise and the
                // assignment throws.
                zoneGo.GetComponent<Image>().sprite = yunSpr;
            }
        }
    }
}
