/// <summary>
/// 回调
/// </summary>
public delegate void CallBack();
public delegate void CallBack<T>(T arg);
