/// <summary>
/// 广告类型: banner 横幅, cube 方块
/// </summary>
public enum AdsType
{
    banner,
    cube,
}
