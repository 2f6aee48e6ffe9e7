/*
 * Runs a level without item effects. Clicking sw_gou moves gjcAnim's object along two points, then
 * shows sw_gou1 and sw_gg and schedules SetTime after three seconds. Clicking sw_gou1 cancels that
 * timer and plays gjcAnim, which ends through OverFrame with true. Clicking sw_gg plays gzrAnim,
 * which ends with false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_27 : LevelFrame
{
    public GameObject sw_kt;
    public GameObject sw_gou;
    public GameObject sw_gou1;
    public GameObject sw_gt;
    public GameObject sw_gg;

    public MyAnimEvent gjcAnim;
    public MyAnimEvent gzrAnim;
    private CommonAnimation anim;
    public override void Open()
    {
        base.Open();
        gjcAnim.onEndEvent = delegate ()
          {
              OverFrame(true, "cg");
          };
        gzrAnim.onEndEvent = delegate ()
          {
              OverFrame(false, "sb");
          };
        UIEventListener.Get(sw_gg).onClick = gzrAnim.Play;

       
        UIEventListener.Get(sw_gou).onClick = delegate() 
        {
            // The isPlaying guard stops a second click from appending more points during a move.
            // The path runs from x 1400 to x 44 at y -170, with time set to 1.5.
            if (!anim.isPlaying)
            {
                anim.point = true;
                anim.pointList.Add(new Vector3(1400, -170));
                anim.pointList.Add(new Vector3(44, -170));
                anim.time = 1.5f;
                anim.pointEndAction = delegate ()
                {
                    sw_gou1.SetActive(true);
                    sw_gou.SetActive(false);
                    sw_gt.SetActive(false);
                    sw_gg.SetActive(true);
                    SetTimeout.add(3f, SetTime, true);
                };
                anim.Play();
            }
        };
        UIEventListener.Get(sw_gou1).onClick = delegate ()
        {          
            SetTimeout.remove(SetTime);
            gjcAnim.Play();                      
        };
        // Assigned after the handlers are registered. They read anim only when clicked, which is
        // after Open returns.
        anim = gjcAnim.gameObject.GetCom<CommonAnimation>();
        MenuFrame.Instance.gcAnimEnd = delegate ()
        {
        };
        MenuFrame.Instance.gcAnimEvent = delegate ()
        {
            ksAnim.Hide();
            sw_kt.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;
    }

    private void SetTime()
    {
        // Clearing first leaves only the path from x 44 to x -1500. Clearing pointEndAction stops
        // arrival from repeating the swap and the timer.
        anim.pointList.Clear();
        anim.pointList.Add(new Vector3(44, -170));
        anim.pointList.Add(new Vector3(-1500, -170));
        anim.pointEndAction = null;
        anim.Play();
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
     
    }
}
