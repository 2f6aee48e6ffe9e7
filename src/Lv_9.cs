/*
 * Level 9 chains its animation callbacks in Open. ksAnim ends and plays MenuFrame's transition,
 * which hides ksAnim and then starts sw_bg, sw_nz and sw_gou. If sw_nz reaches its end with the
 * "d9_hg" item applied, dlAnim and sw_gou3 lead to a second transition and then gouAnim, which
 * reports success. Otherwise, or if sw_gou ends first and its sw_gouty fade finishes, zlAnim plays
 * and reports failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_9 : LevelFrame
{
    public GameObject sw_nz1;
    public GameObject sw_nz2;
    public GameObject sw_nz3;
    public GameObject sw_gou1;
    public GameObject sw_gou2;
    public GameObject sw_hg1;
    public GameObject sw_hg2;
    public GameObject sw_hg3;
    public CommonAnimation sw_bg;
    public CommonAnimation sw_nz;
    public CommonAnimation sw_gou;
    public CommonAnimation sw_gouty;
    public CommonAnimation sw_gou3;
    public RadioButton sw_wz;
    public MyAnimEvent zlAnim;
    public MyAnimEvent dlAnim;
    public MyAnimEvent gouAnim;
    public override void Open()
    {
        base.Open();	
        // gouAnim ending is the success exit ("cg"); zlAnim ending is the failure exit ("sb").
        gouAnim.onEndEvent = () =>
        {
            OverFrame(true,"cg");
        };
        zlAnim.onEndEvent = () =>
        {
            OverFrame(false, "sb");
        };
        zlAnim.onEvent1 = () =>
        {
            sw_nz2.SetActive(false);
            sw_nz3.SetActive(true);
        };
        dlAnim.onEvent1 = () =>
        {
            sw_nz.gameObject.SetActive(false);
        };
        dlAnim.onEvent2 = () =>
        {
            sw_gou2.SetActive(false);
            sw_gou3.Play();
        };
        // sw_hg1 is active only after UseGoods received "d9_hg", which decides between dlAnim
        // toward success and zlAnim toward failure.
        sw_nz.pointEndAction = () =>
        {
            GouAnimEnd();
            NzAnimEnd();
            if (sw_hg1.activeSelf)
            {
                dlAnim.Play();
            }
            else
            {
                zlAnim.Play();
            }
        };
        sw_gou3.pointEndAction = () =>
        {
            // These replace the transition callbacks set at the end of Open, so the second gcAnim
            // play snaps sw_bg to its first point and ends in gouAnim.
            MenuFrame.Instance.gcAnimEnd = () =>
            {
                gouAnim.Play();
            };
            MenuFrame.Instance.gcAnimEvent = () =>
            {
                sw_bg.transform.localPosition = sw_bg.pointList[0];
            };
            MenuFrame.Instance.gcAnim.Play();
        };

        sw_gou.pointEndAction = () =>
        {
            NzAnimEnd();
            sw_gou.gameObject.SetActive(false);
            sw_gouty.Play();
        };
        sw_gouty.alphaEndAction = () =>
        {
            zlAnim.Play();
        };
        // A click while the timer is pending only restarts it, so sw_nz is never more than doubled
        // and sw_bg never more than ×1.5 before SlowAnimSpeed undoes the boost.
        UIEventListener.Get(sw_nz.gameObject).onClick = () =>
        {
            if (SetTimeout.contains(SlowAnimSpeed))
            {
                SetTimeout.resetTime(SlowAnimSpeed);
            }
            else
            {
                sw_nz.speed = sw_nz.speed * 2;
                sw_bg.speed = sw_bg.speed * 1.5f;
                SetTimeout.add(1, SlowAnimSpeed, true);
            }
        };
        // Any value change of the radio button grants "d9_hg" through MenuFrame.
        sw_wz.onValueChange = (a)=>{
            MenuFrame.Instance.AddGoods("d9_hg");
        };

        MenuFrame.Instance.gcAnimEnd = () =>{
            sw_bg.Play();
            sw_nz.Play();
            sw_gou.Play();
        };

        MenuFrame.Instance.gcAnimEvent = () =>{
            ksAnim.Hide();
        };
        // ksAnim finishing starts MenuFrame's transition, whose event and end callbacks are the
        // ones set just above.
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;

    }
    private void GouAnimEnd()
    {
        sw_gou.Pause();
        sw_gou1.SetActive(false);
        sw_gou2.SetActive(true);
    }
    private void NzAnimEnd()
    {
        sw_nz.Pause();
        sw_nz1.SetActive(false);
        sw_nz2.SetActive(true);
    }
    /// <summary>
    /// The divisors match the click handler's multipliers, restoring the original speeds.
    /// </summary>
    private void SlowAnimSpeed()
    {
        sw_nz.speed = sw_nz.speed / 2;
        sw_bg.speed = sw_bg.speed / 1.5f;
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        // Showing all three hg objects switches which branch sw_nz's end takes.
        if ("d9_hg" == goodsName)
        {
            sw_hg1.SetActive(true);
            sw_hg2.SetActive(true);
            sw_hg3.SetActive(true);
        }
    }
}
