/*
 * In-game menu panel. Init sets the hint button sprite for the game language and wires home,
 * reset, guide, like, hint and the cross-promotion buttons. Open syncs the volume slider with
 * AudioManager and listens for changes; Close removes those listeners. On level 7 a stop button
 * runs the static stopCall and hides itself, and Open shows it only while the current Lv_7 frame's
 * onShow is true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuNode : Node
{
    public GameObject stopBtn;
    public Button resetBtn, homeBtn, guideBtn, dianzanBtn;
    public Image tishiBtn;
    public Slider slider;
    public List<GameObject> btnList;
    /// <summary>
    /// Static, so one callback is shared by all menu instances; it runs only when not null.
    /// </summary>
    public static CallBack stopCall;

    public override void Init()
    {
        base.Init();
        GameTool.SetImageSprite(tishiBtn, UtilPath.lang + GameController.Instance.gameLanguage + "_ckts", false);
        homeBtn.onClick.AddListener(delegate
        {
            FrameManager.Instance.OpenFrame<MainFrame>(false);
        });
        resetBtn.onClick.AddListener(delegate
        {
            FrameManager.Instance.ResetFrame();
        });
        guideBtn.onClick.AddListener(delegate
        {
            NodeManager.OpenNode<GuideNode>();
        });
        dianzanBtn.onClick.AddListener(delegate
        {
            GameController.Instance.DianZan();
        });
        UIEventListener.Get(tishiBtn.gameObject).onClick = delegate
        {
            NodeManager.OpenNode<GetHintNode>(true);
        };


        foreach (var item in btnList)
        {
            UIEventListener.Get(item).onClickGo = GameController.Instance.OtherGame;
        }

        // The stop handler is wired only when Init runs on level 7.
        if (GameController.Instance.CurLevel == 7)
        {
            UIEventListener.Get(stopBtn).onClick = delegate
            {
                if (stopCall != null) stopCall();
                stopBtn.SetActive(false);
            };
        }
    }
    public override void Open()
    {
        base.Open();

        slider.value = AudioManager.Instance.SoundValue;
        // The value is set before the listener is added, so the initial sync does not write back
        // into AudioManager.
        slider.onValueChanged.AddListener(SetAudioValue);

        var frame = FrameManager.Instance.CurrentFrame;
        // The as-cast gives null for any other frame type, which tests false.
        if (frame as Lv_7)
        {
            var lv = frame as Lv_7;
            stopBtn.SetActive(lv.onShow);
        }
    }
    void SetAudioValue(float value)
    {
        AudioManager.Instance.SoundValue = value;
    }
    public override void Close(bool isOpenLast = true)
    {
        base.Close(false);
        // Clearing the listeners keeps the next Open from adding a second SetAudioValue.
        slider.onValueChanged.RemoveAllListeners();
    }
}
