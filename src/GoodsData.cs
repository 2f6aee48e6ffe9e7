using System.Collections.Generic;

/// <summary>
/// 物品数据: IconID is the item's name and picture; it can be dropped on the UseTarget objects.
/// </summary>
public class GoodsData
{
    public int Num;
    public string IconID;
    public bool IsUse;
    public bool IsShow;
    public List<string> UseTarget;
    public string ShowUrl;
    public string Sound;
    /// <summary>
    /// Held together with ComposeID, this item becomes CombineItemID.
    /// </summary>
    public string CombineItemID;
    public string ComposeID;
    public bool IsCanCombine;
}
