/*
 * Menu bar and per-level item inventory. Open registers the instance, wires the hint, menu and
 * skip buttons and forwards gcAnim's event and end to gcAnimEvent and gcAnimEnd, which levels
 * assign. Sync resets per-level state: it clears callbacks, copies DataManage's goods into fresh
 * GoodsData objects and frees every slot. AddGoods and ResetGoods fill pooled MenuGoodsItem slots,
 * where a slot with null Data counts as free. An item may merge with an item already held into a
 * combined item.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 菜单栏
/// </summary>
public class MenuFrame : MonoBehaviour
{
    public static MenuFrame Instance;
    public Text levelNum;
    public GameObject levelImg;
    public GameObject tiShiBtn;
    public GameObject menuBtn;
    public MenuMovePanel moveBtnPanel;
    public List<GoodsData> goodsDataList = new List<GoodsData>();
    private List<MenuGoodsItem> goodsList = new List<MenuGoodsItem>();
    private Dictionary<string, Sprite> goodsSpriteDic = new Dictionary<string, Sprite>();
    public Transform grid;
    public MenuGoodsItem prefab;
    public GameObject getGoodsPanel;
    public GameObject trueBtn;
    public Image getGoodsIcon;
    public GameObject skipBtn;
    public MyAnimEvent gcAnim;
    public CallBack gcAnimEnd;
    public CallBack gcAnimEvent;
    /// <summary>
    /// 获得道具后的点击确定事件
    /// </summary>
    public CallBack getCallBack;
    /// <summary>
    /// 开始
    /// </summary>
    public void Open()
    {
        // Only the first MenuFrame becomes Instance.
        if (Instance == null)
        {
            Instance = this;
        }
        moveBtnPanel.Open();
        // Subscribed here and removed in OnDestroy.
        DataManage.Instance.onUpdataLevel.Add(SetTiShiImage);
        UIEventListener.Get(tiShiBtn).onClick = () =>
        {
            NodeManager.OpenNode<GetHintNode>(true, true);
        };
        UIEventListener.Get(menuBtn).onClick = () =>
        {
            NodeManager.OpenNode<MenuNode>(true, true);
        };
        // Skip makes the current frame skip its animation and plays the transition at once.
        UIEventListener.Get(skipBtn).onClick = () =>
        {
            FrameManager.Instance.CurrentFrame.SikpAnim();
            gcAnim.Play();
        };
        gcAnim.onEndEvent = () =>
        {
            if (gcAnimEnd != null)
            {
                gcAnimEnd();
            }
        };
        // At the transition's event point the skip button hides and the move panel shows only if
        // the current frame allows moving; then the level's own callback runs.
        gcAnim.onEvent1 = () =>
        {
            skipBtn.SetActive(false);
            moveBtnPanel.ShowHide(true);
            FrameManager.Instance.CurrentFrame.SikpAnim();
            if (gcAnimEvent != null)
            {
                gcAnimEvent();
            }
        };
        Sync();
    }

    public void Sync()
    {
        // Without a current frame only the slot reset below runs.
        if (FrameManager.Instance.CurrentFrame != null)
        {
            UIEventListener.Get(trueBtn).onClick = () =>
            {
                if (getCallBack != null)
                {
                    getCallBack();
                }
                getGoodsPanel.SetActive(false);
            };
            int lv = GameController.Instance.CurLevel;
            levelNum.text = lv.ToString();

            SetTiShiImage(DataManage.Instance.levelList.Find(p => p.id == lv));
            goodsDataList.Clear();
            // Clearing these keeps a previous level's handlers from firing during the next
            // transition.
            gcAnimEnd = null;
            gcAnimEvent = null;
            getCallBack = null;
            skipBtn.SetActive(true);
            moveBtnPanel.ShowHide(false);
            getGoodsPanel.SetActive(false);
            List<GoodsData> list = DataManage.Instance.goodsList;
            for (int i = 0; i < list.Count; i++)
            {
                // Each entry is copied into a new GoodsData, so Num changes made through slots
                // don't alter DataManage's own entries.
                GoodsData data = new GoodsData()
                {
                    Num = list[i].Num,
                    IconID = list[i].IconID,
                    IsUse = list[i].IsUse,
                    IsShow = list[i].IsShow,
                    UseTarget = list[i].UseTarget,
                    ShowUrl = list[i].ShowUrl,
                    Sound = list[i].Sound,
                    CombineItemID = list[i].CombineItemID,
                    ComposeID = list[i].ComposeID,
                    IsCanCombine = list[i].IsCanCombine,
                };
                goodsDataList.Add(data);
            }
        }
        // Init clears each slot's Data and hides it, returning every slot to the free pool.
        if (goodsList.Count > 0)
        {
            foreach (var item in goodsList)
            {
                item.Init();
            }
        }
    }

    public void AddGoods(GameObject go)
    {
        AddGoods(go.name);
        go.SetActive(false);
    }

    public void AddGoods(string goodsName)
    {
        // Names not in goodsDataList are logged and ignored, with no panel or sound.
        GoodsData data = goodsDataList.Find(p => p.IconID == goodsName);
        if (data == null)
        {
            Debug.Log("没有数据:" + goodsName);
            return;
        }
        Sprite goodsIcon = null;
        if (!goodsSpriteDic.TryGetValue(goodsName, out goodsIcon))
        {
            goodsIcon = ResourcesManager.Instance.GetSprite(UtilPath.goods + data.IconID);
            goodsSpriteDic.Add(goodsName, goodsIcon);
        }
        getGoodsIcon.sprite = goodsIcon;
        getGoodsIcon.SetNativeSize();
        
        getGoodsPanel.SetActive(true);
        // A slot already holding this IconID stacks instead: getting the same item twice gives one
        // slot showing "2".
        MenuGoodsItem goodsItem = goodsList.Find(p => p.Data != null && p.Data.IconID == goodsName);
        if (goodsItem == null)
        {
            InstantiateGoodsItem(data, goodsIcon);
        }
        else
        {
            goodsItem.AddGoodsNum(1);
        }
        AudioManager.Instance.PlayTempSound(AudioSoundType.goods_get);
    }

    /// <summary>
    /// Unlike AddGoods it always fills a new slot, without panel, sound or stacking; the name must
    /// exist in goodsDataList.
    /// </summary>
    public void ResetGoods(string goodsName)
    {
        GoodsData data = goodsDataList.Find(p => p.IconID == goodsName);
        Sprite goodsIcon = null;
        if (!goodsSpriteDic.TryGetValue(goodsName, out goodsIcon))
        {
            goodsIcon = ResourcesManager.Instance.GetSprite(UtilPath.goods + data.IconID);
            goodsSpriteDic.Add(goodsName, goodsIcon);
        }
        InstantiateGoodsItem(data, goodsIcon);
    }

    /// <summary>
    /// When data.IsCanCombine and a slot holds data.ComposeID, that slot is freed and the new slot
    /// shows the item named by CombineItemID instead of data.
    /// </summary>
    private void InstantiateGoodsItem(GoodsData data, Sprite goodsIcon)
    {
        MenuGoodsItem goodsItem = GetNewGoodsItem();
        if (goodsItem != null)
        {
            MenuGoodsItem compose = null;
            if (data.IsCanCombine)
            {
                compose = FindGoods(data.ComposeID);
            }
            if (compose != null)
            {
                RemoveGoods(compose);
                GoodsData composeItemData = goodsDataList.Find(p => p.IconID == data.CombineItemID);
                Sprite composeItemSprite = ResourcesManager.Instance.GetSprite(UtilPath.goods + composeItemData.IconID);
                goodsItem.SetGoodsData(composeItemData, composeItemSprite);
            }
            else
            {
                goodsItem.SetGoodsData(data, goodsIcon);
            }
            goodsItem.gameObject.SetActive(true);
        }
    }
    MenuGoodsItem GetNewGoodsItem()
    {
        // The first free slot is reused; otherwise the prefab is instantiated under grid and named
        // "Item" plus the slot count, e.g. the third slot is "Item2".
        MenuGoodsItem goodsItem = goodsList.Find(p => p.Data == null);
        if (goodsItem == null)
        {
            GameObject go = Instantiate(prefab.gameObject, grid);
            go.name = "Item" + goodsList.Count;
            goodsItem = GameTool.GetCom<MenuGoodsItem>(go);
            goodsItem.Init();
            go.SetActive(true);
            goodsList.Add(goodsItem);
        }
        return goodsItem;
    }
    public void RemoveGoods(MenuGoodsItem goods)
    {
        RemoveGoods(goods.Data.IconID);
    }
    /// <summary>
    /// Freeing resets the slot through Init; a missing name is only logged.
    /// </summary>
    public void RemoveGoods(string goodsName)
    {
        MenuGoodsItem goods = FindGoods(goodsName);
        if (goods != null)
        {
            goods.Init();
        }
        else
        {
            Debug.Log("物品不存在");
        }
    }

    public MenuGoodsItem FindGoods(string goodsName)
    {
        for (int i = 0; i < goodsList.Count; i++)
        {
            if (goodsList[i].Data != null && goodsList[i].Data.IconID == goodsName)
            {
                return goodsList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Uses the same match rule as FindGoods: an occupied slot whose IconID equals the name.
    /// </summary>
    public bool ContainsGoods(string goodsName)
    {
        for (int i = 0; i < goodsList.Count; i++)
        {
            if (goodsList[i].Data != null && goodsList[i].Data.IconID == goodsName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 设置提示图片
    /// </summary>
    /// <param name="data"></param>
    public void SetTiShiImage(LevelData data)
    {
        // A true hint flag picks "btn_tishiyou", otherwise "btn_tishiwu"; data must not be null,
        // so levelList needs an entry for the current level.
        GameTool.SetImageSprite(tiShiBtn.GetComponent<Image>(), UtilPath.com + (data.hint ? "btn_tishiyou" : "btn_tishiwu"), true);
    }

    private void OnDestroy()
    {
        DataManage.Instance.onUpdataLevel.Rmv(SetTiShiImage);
    }
}
