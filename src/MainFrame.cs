/*
 * Main menu frame. Open initializes DataManage and sets the title image for the language. It also
 * ties the audio toggle to the mute state, wires the buttons to nodes or GameController URL
 * helpers, and starts background music.
 */
using UnityEngine;

/// <summary>
/// 界面
/// </summary>
public class MainFrame : Frame
{
    public UnityEngine.UI.Toggle audioBtn;
    public UnityEngine.UI.Image title;
    public UnityEngine.UI.Image startBtn;
    public GameObject dianZanBtn;
    public GameObject openingBtn;
    public GameObject moergameBtn;
    public override void Open()
    {
        base.Open();
        DataManage.Instance.Init();
        SetTitleIcon();
        // isOn mirrors MusicMute and the listener passes the new value to MuteAllSound, so "on"
        // means muted; it is assigned before AddListener, so this assignment does not call
        // AudioPlay.
        audioBtn.isOn = AudioManager.Instance.MusicMute;
        audioBtn.onValueChanged.AddListener(AudioPlay);
        UIEventListener.Get(startBtn.gameObject).onClick = () =>
        {
            ClickStart();
        };
        UIEventListener.Get(dianZanBtn).onClick = () =>
        {
            GameController.Instance.DianZan();
        };
        UIEventListener.Get(openingBtn).onClick = () =>
        {
            NodeManager.OpenNode<BeginNode>(true,true);
        };
        UIEventListener.Get(moergameBtn).onClick = () =>
        {
            ClickMoerGame();
        };
        AudioManager.Instance.PlayMusic(AudioSoundType.bg);
        ShowHideBtn(true);

    }
    public void ShowCollect()
    {

    }

    void ClickMoerGame()
    {
        GameController.Instance.MoerGame();
    }

    void ClickStart()
    {
        NodeManager.OpenNode<SelectNode>(true, true);

    }

    void SetTitleIcon()
    {
        // "en" becomes "ko" on a Korean system; "ch" stays "ch" only for SystemLanguage.Chinese
        // and becomes "ch1" otherwise; "jp" is unchanged, giving e.g. UtilPath.lang + "ko_mz".
        string lang = GameController.Instance.gameLanguage;
        if (lang == "en")
        {
            lang = Application.systemLanguage == SystemLanguage.Korean ? "ko" : "en";
        }
        else if (lang == "ch")
        {
            lang = Application.systemLanguage == SystemLanguage.Chinese ? "ch" : "ch1";
        }
        GameTool.SetImageSprite(title, UtilPath.lang + lang + "_mz", true);
    }
    void AudioPlay(bool isOn)
    {
        AudioManager.Instance.MuteAllSound(isOn);
    }
    void ShowHideBtn(bool bo)
    {
        audioBtn.gameObject.SetActive(bo);
        startBtn.gameObject.SetActive(bo);
    }
}
