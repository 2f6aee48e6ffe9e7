/// <summary>
/// 提示类型
/// </summary>
public enum TipType
{
    HintTip,
}
