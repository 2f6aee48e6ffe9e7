/*
 * Level driven by a timed water sequence. After the menu's gcAnim ends, sw_shui1 plays after a
 * SetTimeout delay of 6. When its point animation ends, sw_shui2 plays after a delay of 3, and
 * when sw_shui2's alpha animation ends, nsAnim plays and ends the level with OverFrame false. Each
 * of the later steps checks first that sw_gw is still active. Using d_qq swaps sw_gw for sw_gw1,
 * so those checks fail, and it also gives nsAnim and sw_shui2 an alpha run from 1 to 0. Using d_zt
 * plays gouAnim, whose end calls OverFrame with true.
 */
using UnityEngine;

/// <summary>
/// lv _ 12
/// </summary>
public class Lv_12 : LevelFrame
{
    //自定义对象
    public GameObject d_dhq;
    public GameObject d_qq;
    public GameObject d_zt;

    public GameObject sw_gw;//场景完整图
    public GameObject sw_gw1;//场景破碎图
    public GameObject sw_qpk1;
    public GameObject sw_qpk;
    public GameObject sw_lg;
    public GameObject sw_nzns;
    public GameObject sw_npc;
    public CommonAnimation sw_shui1;//水1
    public CommonAnimation sw_shui2;//水2

    public MyAnimEvent nsAnim;
    public MyAnimEvent hgAnim;
    public MyAnimEvent gouAnim;//钩子动画




    /// <summary>
    /// After each accepted click on hgAnim this flag blocks more clicks until a SetTimeout of 0.5
    /// sets it back.
    /// </summary>
    bool isPoint = true;

    public override void Open()
    {
        base.Open();

        gouAnim.onEndEvent = () => { OverFrame(true, "cg"); };
        hgAnim.onEndEvent = () => { OverFrame(false, "sb"); };
        nsAnim.onEndEvent = () => { OverFrame(false, "sb"); };

        nsAnim.onEvent1 = () =>
        {
            // At nsAnim's first event, input is turned off and sw_nzns replaces sw_npc.
            GameController.Instance.isInput = false;
            sw_nzns.SetActive(true);
            sw_npc.SetActive(false);
        };
        UIEventListener.Get(d_dhq, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_zt, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(hgAnim.gameObject, AudioSoundType.None).onClick = OnClickHgAnim;
        UIEventListener.Get(gouAnim.gameObject, AudioSoundType.None).onClick = () => { sw_qpk1.SetActive(true); };

        sw_shui2.alphaEndAction = () =>
        {
            if (sw_gw.activeSelf)
            {
                nsAnim.Play();
            }
        };
        sw_shui1.pointEndAction = () =>
        {
            SetTimeout.add(3, () =>
            {
                if (sw_gw.activeSelf)
                {
                    sw_shui2.Play();
                }
            });
        };
        //菜单界面
        MenuFrame.Instance.gcAnimEnd = () =>
        {
            SetTimeout.add(6, sw_shui1.Play);
        };
        MenuFrame.Instance.gcAnimEvent = () =>
        {
            ksAnim.Hide();
            sw_gw.SetActive(true);
        };
        ksAnim.onEndEvent = MenuFrame.Instance.gcAnim.Play;

    }
    void OnClickHgAnim()
    {
        if (isPoint)
        {
            isPoint = false;
            SetTimeout.add(0.5f, () => { isPoint = true; });
            if (sw_lg.activeSelf)
            {
                // Once sw_lg is showing, a click plays hgAnim, pauses both water animations and
                // nsAnim's animator, and calls SetTimeout.RemoveAll.
                hgAnim.Play();

                sw_shui1.Pause();
                sw_shui2.Pause();
                nsAnim.MyAnim.enabled = false;
                SetTimeout.RemoveAll();
            }
            // Each click reveals one more step: sw_lg takes sw_qpk's state from before the click.
            // If both start hidden, the first click shows sw_qpk, the second shows sw_lg, and the
            // third plays hgAnim.
            sw_lg.SetActive(sw_qpk.activeSelf);
            sw_qpk.SetActive(true);
        }
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_dhq.name == goodsName)
        {
            // Using d_dhq only gives the player d_qq.
            MenuFrame.Instance.AddGoods(d_qq);
        }
        else if (d_zt.name == goodsName)
        {
            gouAnim.Play();
        }
        else if (d_qq.name == goodsName)
        {
            sw_gw.SetActive(false);
            sw_gw1.SetActive(true);

            if (nsAnim.gameObject.activeSelf)
            {
                nsAnim.MyAnim.enabled = false;
                // GameTool.GetCom supplies a CommonAnimation on nsAnim's object, which is set to
                // run alpha values 1 then 0 over time 2.
                CommonAnimation anim = GameTool.GetCom<CommonAnimation>(nsAnim.gameObject);
                anim.time = 2;
                anim.alpha = true;
                anim.alphaList.Add(1);
                anim.alphaList.Add(0);
                anim.Play();
            }
            if (sw_shui2.gameObject.activeSelf)
            {
                // The end action is replaced, so this run hides sw_shui2 instead of playing
                // nsAnim. The list is cleared first so that only the 1 to 0 values play.
                sw_shui2.alphaEndAction = () =>
                {
                    sw_shui2.gameObject.SetActive(false);
                };
                sw_shui2.alphaList.Clear();
                sw_shui2.alphaList.Add(1);
                sw_shui2.alphaList.Add(0);
                sw_shui2.Play();
            }
        }

    }

}
