/// <summary>
/// 提示数据
/// </summary>
public class HintData
{
    public int Id;
    public int Level;
    public string TipImg;
}
