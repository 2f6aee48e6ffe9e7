/// <summary>
/// 声音类型: each names its clip under Audio/.
/// </summary>
public enum AudioSoundType
{
    None,
    bg,
    btn,
    goods_get,
    goods_use,
}
