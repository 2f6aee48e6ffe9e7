/*
 * Inventory slot with an icon and a stack count. Clicking opens a ShowNode when IsShow is true.
 * Dragging moves the MenuGoods copy, which follows the pointer only after an upward move. On
 * release over a valid target with input enabled, it plays the item sound and passes IconID and
 * the target to the current frame's UseGoods, then consumes one unit; otherwise the copy returns
 * to its start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class MenuGoodsItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    /// <summary>
    /// 拖出去的物品图片
    /// </summary>
    public MenuGoods goods;
    public Image goodsback;
    public Text goodsNum;
    //图片是否移动
    private bool isMove;
    private Vector3 oldPos;
    public GoodsData Data { get; set; }

    public void OnBeginDrag(PointerEventData eventData)
    {
        LogGoodsPos(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetGoodsPos(eventData);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        ValueGoodsPos(eventData);
    }
    //点击物品
    public void OnPointerClick(PointerEventData eventData)
    {
        ClickGoods(eventData);
    }

    //设置当前物品属性
    public void SetGoodsData(GoodsData goodsData, Sprite goodsIcon)
    {
        Data = goodsData;
        SetGoodsSpriteOrPos(goodsIcon);
        // The count text is blank for a single item and shows the number from 2 up.
        goodsNum.text = Data.Num > 1 ? Data.Num.ToString() : string.Empty;
    }

    public void Init()
    {
        goods.Clear();
        Data = null;
        gameObject.SetActive(false);
        goods.gameObject.SetActive(false);
        goods.transform.localPosition = Vector3.zero;
    }

    public void AddGoodsNum(int num)
    {
        Data.Num++;
        goodsNum.text = Data.Num > 1 ? Data.Num.ToString() : string.Empty;
    }
    public void UseGoods()
    {
        // The last unit frees the slot (Data null) and hides it; otherwise Num drops by one, e.g.
        // 3 shows "2" and 2 shows blank.
        if (Data.Num < 2)
        {
            Data = null;
            isMove = false;
            goods.Clear();
            gameObject.SetActive(false);
            goods.gameObject.SetActive(false);
            goods.GetComponent<RectTransform>().position = oldPos;
        }
        else
        {
            Data.Num--;
            isMove = false;
            goodsNum.text = Data.Num > 1 ? Data.Num.ToString() : string.Empty;
            goods.transform.position = oldPos;
        }
    }
    private void SetGoodsSpriteOrPos(Sprite goodsSpr)
    {
        goodsback.sprite = goodsSpr;
        goodsback.SetNativeSize();
        goods.Init(Data);
        goods.GetComponent<Image>().sprite = goodsSpr;
        goods.GetComponent<Image>().SetNativeSize();
        goods.transform.localPosition = Vector3.zero;
    }
    //点击物品
    private void ClickGoods(PointerEventData data)
    {
        if (Data.IsShow)
        {
            NodeManager.OpenNode<ShowNode>(false, true).SetIcon(Data.ShowUrl);
        }
    }
    //拖动开始时获得图片的位置
    private void LogGoodsPos(PointerEventData data)
    {
        oldPos = goods.transform.position;
    }

    //设置图片的位置
    private void SetGoodsPos(PointerEventData data)
    {
        if (Data != null && GameController.Instance.isInput)
        {
            Vector3 mousePos;
            Camera camera = FrameManager.Instance.mainCamera;
            RectTransform rect = FrameManager.Instance.canvas.transform as RectTransform;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rect,
                            data.position, camera, out mousePos))
            {
                if (isMove)
                {
                    // The copy sits at a (-0.5, +0.5) world offset from the pointer, with local z
                    // forced to 0.
                    goods.transform.position = new Vector3(mousePos.x - 0.5f, mousePos.y + 0.5f);
                    goods.transform.localPosition = VectorZToZero(goods.transform.localPosition);
                }
                else
                {
                    // Following starts only after the pointer rises more than 0.5 world units
                    // above the start, e.g. start y 1.0 needs y above 1.5; sideways or downward
                    // drags never move it.
                    isMove = mousePos.y - oldPos.y > 0.5f;
                }
            }
        }
        else
        {
            // With no Data or input disabled, the copy is held at its start position.
            goods.transform.position = oldPos;
        }
    }
    //松开鼠标
    private void ValueGoodsPos(PointerEventData data)
    {
        if (goods.isTrigger && GameController.Instance.isInput)
        {
            // Data.Sound must name an AudioSoundType value for StrToEnum.
            AudioManager.Instance.PlayTempSound(GameTool.StrToEnum<AudioSoundType>(Data.Sound));
            FrameManager.Instance.CurrentFrame.UseGoods(Data.IconID, goods.triggerGo);
            UseGoods();
        }
        else
        {
            isMove = false;
            goods.transform.position = oldPos;
        }
    }
    /// <summary>
    /// 将Vector3的Z改为0
    /// </summary>
    /// <param name="vec"></param>
    /// <returns></returns>
    private Vector3 VectorZToZero(Vector3 vec)
    {
        return new Vector3(vec.x, vec.y, 0);
    }
}
