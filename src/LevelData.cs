/// <summary>
/// 关卡数据: whether its hint and answer are unlocked and whether it was passed.
/// </summary>
public class LevelData
{
    public int id;
    public bool hint;
    public bool answer;
    public bool isPass;
}
