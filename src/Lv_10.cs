/*
 * Level script where clicking shuAnim or ddAnim plays it and ends the level through OverFrame with
 * false. Clicking ngAnim turns off lrAnim's animator and plays ngAnim; when that ends, ngAnim
 * hides, tyAnim plays and lrAnim's animator is turned back on. Clicks on tyAnim go to OnClickNG,
 * which counts them. Clicking d_gw adds it as goods, and using that goods plays gwAnim, whose end
 * calls OverFrame with true.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// lv _ 10脚本
/// </summary>
public class Lv_10 : LevelFrame
{
    public GameObject d_gw;

    public Image sw_ngimg;
    public MyAnimEvent lrAnim;
    public MyAnimEvent ddAnim;
    public MyAnimEvent shuAnim;
    public MyAnimEvent ngAnim;
    public MyAnimEvent tyAnim;
    public MyAnimEvent bzAnim;
    public MyAnimEvent bzkAnim;
    public MyAnimEvent gwAnim;

    /// <summary>
    /// Counts clicks on tyAnim for the whole time the level is open; it is never reset.
    /// </summary>
    int curNum = 0;//点击次数

    public override void Open()
    {
        base.Open();

        gwAnim.onEndEvent = () => { OverFrame(true, "cg"); };
        ddAnim.onEndEvent = () => { OverFrame(false, "sb"); };
        shuAnim.onEndEvent = () => { OverFrame(false, "sb"); };

        ngAnim.onEndEvent = () =>
        {
            ngAnim.Hide();
            tyAnim.Play();
            lrAnim.MyAnim.enabled = true;
        };

        UIEventListener.Get(shuAnim.gameObject, AudioSoundType.None).onClick = shuAnim.Play;
        UIEventListener.Get(ddAnim.gameObject, AudioSoundType.None).onClick = ddAnim.Play;
        UIEventListener.Get(tyAnim.gameObject, AudioSoundType.None).onClick = OnClickNG;
        UIEventListener.Get(ngAnim.gameObject, AudioSoundType.None).onClick = () =>
        {
            lrAnim.MyAnim.enabled = false;
            ngAnim.Play();
        };

        // The clicked GameObject is passed to AddGoods, and UseGoods later recognises it by
        // comparing d_gw's name.
        UIEventListener.Get(d_gw, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        //菜单界面
        MenuFrame.Instance.gcAnimEnd = () =>
        {

        };
        MenuFrame.Instance.gcAnimEvent = () =>
        {
            ksAnim.Hide();
            lrAnim.Play();
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;

    }

    void OnClickNG()
    {
        curNum++;

        // The first click only turns sw_ngimg white. From the second click on, the result depends
        // on where sw_ngimg sits, and Unity's Vector3 == allows a tiny tolerance.
        if (curNum < 2)
        {
            sw_ngimg.color = Color.white;
        }
        else if (sw_ngimg.transform.localPosition == new Vector3(488, -125))
        {
            bzAnim.Play();
        }
        else
        {
            // At any position other than local (488, -125), bzkAnim is moved to sw_ngimg's world
            // position before playing.
            bzkAnim.transform.position = sw_ngimg.transform.position;
            bzkAnim.Play();
        }
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_gw.name == goodsName)
        {
            gwAnim.Play();
        }

    }
}
