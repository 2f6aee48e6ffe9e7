/*
 * Runs a level with no item effects of its own. Clicking sw_mz plays tzAnim, any value change on
 * sw_msx plays sheAnim, and value changes on the three gt buttons are counted toward gtAnim.
 * tzAnim, sheAnim and gtAnim all end through OverFrame with false. Open also replaces the shared
 * MenuFrame callbacks and leaves gcAnimEnd empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_22 : LevelFrame
{
    public GameObject sw_mz;
    public RadioButton sw_msx;
    public RadioButton gt;
    public RadioButton gt1;
    public RadioButton gt2;
    public MyAnimEvent sheAnim;
    public MyAnimEvent tzAnim;
    public MyAnimEvent gtAnim;

    private int curNum;
    public override void Open()
    {
        base.Open();
        gtAnim.onEndEvent = delegate ()
         {
             OverFrame(false, "sb1");
         };
        tzAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sb1");
        };
        sheAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sb1");
        };
        UIEventListener.Get(sw_mz).onClick = tzAnim.Play;
        sw_msx.onValueChange = delegate (bool a)
        {
            sheAnim.Play();
        };
        gt.onValueChange = OnClickGt;
        gt1.onValueChange = OnClickGt;
        gt2.onValueChange = OnClickGt;
        MenuFrame.Instance.gcAnimEnd = delegate ()
         {
         };
        MenuFrame.Instance.gcAnimEvent = delegate ()
        {
            ksAnim.Hide();
            tzAnim.gameObject.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }
    /// <summary>
    /// gt, gt1 and gt2 share curNum, and nothing here resets it. Changes one to five do nothing.
    /// The sixth change across the three buttons, and every later one, moves gtAnim to Back's x
    /// negated and plays it.
    /// </summary>
    void OnClickGt(bool arg0)
    {
        curNum++;
        if (curNum > 5)
        {
            gtAnim.transform.localPosition = new Vector3(Back.localPosition.x * -1, gtAnim.transform.localPosition.y);
            gtAnim.Play();
        }
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
    }
}
