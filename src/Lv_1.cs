/*
 * Wires up one level where clicking any of three animated objects plays it, and each animation's
 * end calls OverFrame, with true only for cgAnim. The sw_cj object starts hidden and appears only
 * when the menu's gcAnim reaches its event, which also hides ksAnim. ksAnim's end starts gcAnim,
 * which links the level's opening animation to the menu's one.
 */
using UnityEngine;

/// <summary>
/// lv_1 脚本
/// </summary>
public class Lv_1 : LevelFrame
{
    public GameObject sw_cj;

    public MyAnimEvent sdAnim;
    public MyAnimEvent cgAnim;
    public MyAnimEvent longAnim;
    public override void Open()
    {
        base.Open();

        cgAnim.onEndEvent = () => { OverFrame(true, "cg"); };
        sdAnim.onEndEvent = () => { OverFrame(false, "sb"); };
        longAnim.onEndEvent = () => { OverFrame(false, "sb"); };

        UIEventListener.Get(cgAnim.gameObject, AudioSoundType.None).onClick = cgAnim.Play;
        UIEventListener.Get(sdAnim.gameObject, AudioSoundType.None).onClick = sdAnim.Play;
        UIEventListener.Get(longAnim.gameObject, AudioSoundType.None).onClick = longAnim.Play;

        sw_cj.SetActive(false);

        //菜单界面
        MenuFrame.Instance.gcAnimEnd = () =>
        {
            //首次进入时打开引导
            if (!PlayerPrefs.HasKey("lv1"))
            {
                // The key is written before GuideNode opens, so the guide appears only on the
                // first visit that finds no "lv1" key.
                PlayerPrefs.SetInt("lv1", 1);
                NodeManager.OpenNode<GuideNode>(false, true);
            }
            // The callback clears itself, so this check runs once per Open.
            MenuFrame.Instance.gcAnimEnd = null;
        };
        MenuFrame.Instance.gcAnimEvent = () =>
        {
            ksAnim.Hide();
            sw_cj.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;

    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
    }

}
