/// <summary>
/// 解锁进度
/// </summary>
public class BarrierData
{
    public int unlockLevel;

    /// <summary>
    /// Raises the unlocked level, never lowers it.
    /// </summary>
    public void UpUnlockLevel(int level)
    {
        if (level > unlockLevel)
        {
            unlockLevel = level;
        }
    }
}
