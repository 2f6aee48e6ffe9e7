using UnityEngine;

/// <summary>
/// 界面管理: opens the full-screen frames under the scene's canvas one at a time, with the menu bar
/// over the levels.
/// </summary>
public class FrameManager : MonoSingleton<FrameManager>
{
    public Canvas canvas;
    public Camera mainCamera;
    /// <summary>
    /// The open level, null outside a level.
    /// </summary>
    public LevelFrame CurrentFrame { get; private set; }
    private Frame curFrame;
    private MenuFrame menuFrame;

    public void Init()
    {
        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        mainCamera = Camera.main;
    }

    public void OpenFrame<T>(bool isMenu = false) where T : Frame
    {
        OpenFrame(typeof(T).Name, isMenu);
    }

    /// <summary>
    /// Replaces the open frame, its nodes and pending timeouts with the prefab Frame/frameName; a
    /// level (Lv_N) becomes GameController's CurLevel. The menu bar shows when isMenu.
    /// </summary>
    public void OpenFrame(string frameName, bool isMenu = false, CallBack callBack = null)
    {
        SetTimeout.RemoveAll();
        NodeManager.DestroyAll();
        if (curFrame != null)
        {
            Destroy(curFrame.gameObject);
        }
        GameObject go = ResourcesManager.Instance.GetGameObject("Frame/" + frameName, frameName, canvas.transform);
        curFrame = go.GetComponent<Frame>();
        CurrentFrame = curFrame as LevelFrame;
        if (frameName.StartsWith(UtilPath.frameLv))
        {
            GameController.Instance.CurLevel = int.Parse(frameName.Substring(UtilPath.frameLv.Length));
        }
        if (isMenu)
        {
            if (menuFrame == null)
            {
                menuFrame = ResourcesManager.Instance.GetGameObject("Frame/MenuFrame", "MenuFrame", canvas.transform).GetComponent<MenuFrame>();
                menuFrame.Open();
            }
            else
            {
                menuFrame.gameObject.SetActive(true);
                menuFrame.Sync();
            }
            menuFrame.transform.SetAsLastSibling();
        }
        else if (menuFrame != null)
        {
            menuFrame.gameObject.SetActive(false);
        }
        curFrame.Open();
        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// 重新开始当前关卡
    /// </summary>
    public void ResetFrame()
    {
        OpenFrame(UtilPath.frameLv + GameController.Instance.CurLevel, true, delegate
        {
            CurrentFrame.ksAnim.Play();
        });
    }
}
