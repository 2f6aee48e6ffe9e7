/*
 * Global entry point for the game. Awake applies app-wide settings and initializes FrameManager.
 * Start picks a language code from the system language, initializes ads and opens MainFrame. While
 * isInput is true, each left click or tap over a UI element tagged "Effects" plays a pooled click
 * effect at the pointer's canvas-local position. The remaining public methods open store URLs or
 * toggle ads for UI buttons to call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 框架入口
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController Instance;
    public int CurLevel { get; set; }
    public bool isInput = true;
    public AdsMode adsMode;
    public bool isAds = true;
    [HideInInspector]
    public string gameLanguage; //当前游戏语种--显示图片
    public List<string> iosID;
    public List<string> androidName;
    private List<ClickEffects> effectList = new List<ClickEffects>();

    void Awake()
    {
        // Only the first GameController becomes Instance; any later one still runs the rest of its
        // Awake setup.
        if (Instance == null)
        {
            Instance = this;
        }

        //以60帧运行
        Application.targetFrameRate = 60;
        //游戏在后台运行
        Application.runInBackground = true;
        Input.multiTouchEnabled = false;
        // FrameManager must be initialized here, before Start opens MainFrame through it.
        FrameManager.Instance.Init();
        Debug.Log(UtilPath.ConfigFolderPath);

    }

    void Start()
    {
        // Japanese maps to "jp", any Chinese variant to "ch" and everything else to "en";
        // MainFrame.SetTitleIcon refines "en" and "ch" further for its title image.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Japanese:
                gameLanguage = "jp";
                break;
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
            case SystemLanguage.Chinese:
                gameLanguage = "ch";
                break;
            default:
                gameLanguage = "en";
                break;
        }
        AdsManager.Instance.Init(adsMode);
        FrameManager.Instance.OpenFrame<MainFrame>();
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && isInput)
        {
            string name = InputUtils.PointerUITag();
            Vector2 localPos;
            // An effect is created only when the screen point converts to canvas-local coordinates
            // and the pointer's UI tag is "Effects".
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(FrameManager.Instance.canvas.transform as RectTransform, Input.mousePosition,
            FrameManager.Instance.mainCamera, out localPos))
            {
                if (name == "Effects")
                {
                    Create(localPos);
                }

            }

        }
    }
    void Create(Vector2 mousePos)
    {
        // Reuses the first effect that is not playing; a new effect is created only when every
        // effect is still playing.
        ClickEffects clickEffects = effectList.Find(p => p.isPlaying == false);
        if (clickEffects == null)
        {
            // A new effect is parented to the canvas, started and added to the pool; the pool only
            // grows.
            GameObject go = ResourcesManager.Instance.GetGameObject("Effect/ClickEffects", "ClickEffects");
            UIUtils.AttachAndReset(go, FrameManager.Instance.canvas.transform);
            clickEffects = GameTool.GetCom<ClickEffects>(go);
            clickEffects.Play();
            effectList.Add(clickEffects);
        }
        else
        {
            clickEffects.Play();
        }
        // The position is set after Play in both branches, so reused and new effects appear at the
        // click point.
        clickEffects.transform.localPosition = mousePos;
    }
    public void OtherGame(GameObject go)
    {
        // The clicked object's name must be an integer index into androidName; an object named "2"
        // opens androidOtherURL plus androidName[2], and a non-numeric name makes int.Parse throw.
        int id = int.Parse(go.name);
        Application.OpenURL(UtilPath.androidOtherURL + androidName[id]);
    }

    public void MoerGame()
    {
        Application.OpenURL(UtilPath.androidMoreURL);
    }

    public void DianZan()
    {
        Application.OpenURL(UtilPath.androidFavoURL);
    }

    public void AdsSHowHide(AdsType adsType, bool isOn = true)
    {
        AdsManager.Instance.AdsSHowHide(adsType, isOn);
    }
}
