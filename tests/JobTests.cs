/*
 * Plays the game's jobs end to end through the GameTest helpers. StartGame boots the game. Tap and
 * Play drive it by object name or by a semicolon-separated script. EngineHost.Step advances game
 * time in seconds. Each test checks both the live objects and the lines that engine calls write to
 * the shared log. Many checks need a Step first because page scrolls, end-screen buttons and
 * effects only settle after their timed moves, and checks made after Restart show which settings
 * and progress were saved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, played as a player would.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// The French row shows a culture with no language of its own ending on en, and the title
    /// sprite name follows the chosen language code.
    /// </summary>
    [Theory]
    [InlineData("ja-JP", "jp", "jp_mz")]
    [InlineData("zh-CN", "ch", "ch1_mz")]
    [InlineData("fr-FR", "en", "en_mz")]
    public void StartOpensTheMainMenuInTheSystemLanguageAndMakesTheAdManagers(string culture, string language, string title)
    {
        // Set before StartGame so that the start sees the culture.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        GameController game = StartGame();
        Assert.Equal(language, game.gameLanguage);
        Assert.Equal(title, Open<MainFrame>().title.sprite.name);
        // In the default ad mode both the Unity and Google managers exist, while the GDT mode run
        // further down makes no Google manager.
        Assert.True(UnityAdsMgr.Instance != null && GoogleMobileAdsMgr.Instance != null);
    }

    [Fact]
    public void TheStartTakesItsArgumentsAndShowsWhatEachCommandDoesOrOneLineWhyNot()
    {
        // Each line is one command read from standard input by Program.Main. The first look 2
        // comes before the level select is open, so no active object of that name exists yet; the
        // second finds the locked level icon.
        Console.SetIn(new StringReader("look 2\nclick startBtn\nlook 2\nclick 1\nclick 1\nclick tiShiBtn\nclick btn_hdts\nlook text_ts\nfly\nclick nosuch\nwait soon\ndrag d1_x sw1_x"));
        // GDT selects that ad mode, which the GDTAdsMgr check at the end confirms, and noads lets
        // btn_hdts give the hint with no Advertisement.Show call.
        Program.Main(new[] { "GDT", "noads" });
        string output = log.ToString();
        Assert.Contains("> start GDT noads", output);
        Assert.Contains("> look 2\n  no active object named 2\n", output);
        Assert.Contains("2: colour RGBA(0.500, 0.500, 0.500, 1.000)\n", output);
        // The open list names what is on screen in order: the level, its menu frame and the hint
        // panel.
        Assert.Contains("text_ts: text \"Hint for level 1\"\n  open: Lv_1, MenuFrame, GetHintNode", output);
        Assert.DoesNotContain("Advertisement.Show", output);
        // A bad command or an unparsable wait argument costs one line of output and the script
        // goes on; the parse failure's message is printed as it stands under the echoed command.
        Assert.Contains("  unknown command: fly (", output);
        Assert.Contains("> wait soon\n  The input string 'soon' was not in a correct format.\n", output);
        Assert.Contains("  no item d1_x in the bar", output);
        // No exception text may reach the log, however the commands failed.
        Assert.DoesNotContain("Exception", output);
        Assert.True(GDTAdsMgr.Instance != null);
    }

    [Fact]
    public void MainMenuMutesLikesShowsMoreGamesTheOpeningAndTheLevelSelect()
    {
        StartGame();
        // The mute toggle sets MusicMute at once, and the check after Restart below shows the mute
        // is saved.
        Tap("audioBtn");
        Assert.True(AudioManager.Instance.MusicMute);
        Tap("dianZanBtn");
        Tap("moergameBtn");
        // Opening a link shows as an OpenURL line in the log, so each button is checked by its URL
        // appearing there.
        Assert.Contains("OpenURL: " + UtilPath.androidFavoURL, log.ToString());
        Assert.Contains("OpenURL: " + UtilPath.androidMoreURL, log.ToString());
        // Sending an event to a node that is not open throws from Program.Command, unlike scripts
        // read by Program.Main, which print one line instead.
        Assert.Throws<ArgumentException>(() => Program.Command("event", "BeginNode", "CloseNode"));
        Tap("openingBtn");
        Assert.True(Open<BeginNode>().mask.activeSelf);
        // CloseNode on BeginNode removes the node, and GameObject.Find only finds active objects.
        Event("BeginNode", "CloseNode");
        Assert.Null(GameObject.Find("BeginNode"));
        Tap("startBtn");
        Assert.NotNull(Open<SelectNode>());
        Restart();
        Assert.True(Open<MainFrame>().audioBtn.isOn);
    }

    [Fact]
    public void LevelSelectPagesAndOpensAnUnlockedLevelOnItsSecondTap()
    {
        StartGame();
        Tap("startBtn");
        SelectNode select = Open<SelectNode>();
        Tap("leftBtn");
        // The page scroll is a timed move, so 0.2 s must pass before its position is read.
        EngineHost.Step(0.2f);
        // One page left puts the content at -1280 and lights the second page dot; the right button
        // brings it back to 0.
        Assert.Equal(-1280, select.levelPanel.content.localPosition.x);
        Assert.True(select.selectIconList[1].activeSelf && !select.selectIconList[0].activeSelf);
        Tap("rightBtn");
        EngineHost.Step(0.2f);
        Assert.Equal(0, select.levelPanel.content.localPosition.x);
        // Level 2 is grey in a fresh save because it is not unlocked yet, and tapping it selects
        // nothing.
        Assert.Equal(Color.grey, Find("2").GetComponent<Image>().color);
        Tap("2");
        Assert.False(Find("2").transform.Find("Select").gameObject.activeSelf);
        // An unlocked level takes two taps: the first shows its Select marker, and the second
        // opens the level with its opening animation and closes the level select.
        Tap("1");
        Assert.True(Find("1").transform.Find("Select").gameObject.activeSelf);
        Tap("1");
        Assert.Equal(1, GameController.Instance.CurLevel);
        Assert.True(FrameManager.Instance.CurrentFrame.ksAnim.gameObject.activeSelf);
        Assert.Null(GameObject.Find("SelectNode"));
    }

    [Fact]
    public void LevelSkipsItsOpeningCollectsAndUsesItemsAndScrolls()
    {
        StartGame();
        LevelFrame frame = OpenLevel(4);
        // skipBtn hides the opening animation at once.
        Tap("skipBtn");
        Assert.False(frame.ksAnim.gameObject.activeSelf);
        // Event1 of gcAnim ends the part that can be skipped, so the skip button goes away.
        Event("gcAnim", "Event1");
        Assert.False(MenuFrame.Instance.skipBtn.activeSelf);
        Event("gcAnim");
        // Each tap collects one d4_sz into the same bar slot, whose count then reads 2.
        Tap("d4_sz");
        Tap("d4_sz");
        MenuGoodsItem slot = MenuFrame.Instance.FindGoods("d4_sz");
        Assert.Equal("2", slot.goodsNum.text);
        // With one item left the count text is empty. Using the last one clears the slot's Data,
        // hides the slot and shows sw4_sz1.
        Play("use d4_sz sw4_sz");
        Assert.Equal("", slot.goodsNum.text);
        Play("use d4_sz sw4_sz");
        Assert.True(Find("sw4_sz1") != null && slot.Data == null && !slot.gameObject.activeSelf);
        bool moved = false;
        // Replacing moveAction lets the test see that the left button scrolls the scene within 0.6
        // s.
        frame.moveAction = () => moved = true;
        Tap("leftBtn");
        EngineHost.Step(0.6f);
        Assert.True(moved);
    }

    [Fact]
    public void EndScreenSavesAWinAndOffersRetryNextAndHome()
    {
        StartGame();
        OpenLevel(1);
        // The win shows the end screen without nextBtn, which appears only after 1 s. By then the
        // win is saved: unlockLevel rises from 1 to 2 and the first level is marked passed.
        Play("intro; tap cgAnim; end cgAnim");
        Assert.Null(GameObject.Find("nextBtn"));
        EngineHost.Step(1);
        Assert.Equal(2, DataManage.Instance.GetBarrierData().unlockLevel);
        Assert.True(DataManage.Instance.levelList[0].isPass);
        // resetBtn replays the level from its opening and closes OverNode.
        Tap("resetBtn");
        Assert.True(FrameManager.Instance.CurrentFrame.ksAnim.gameObject.activeSelf && GameObject.Find("OverNode") == null);
        // The same win, run as one script that ends with nextBtn, moves on to level 2.
        Play("intro; tap cgAnim; end cgAnim; wait 1; tap nextBtn");
        Assert.Equal(2, GameController.Instance.CurLevel);
        // A fail never offers nextBtn, even after the 1 s delay has passed.
        FrameManager.Instance.CurrentFrame.OverFrame(false, "sb");
        EngineHost.Step(1.1f);
        Assert.Null(GameObject.Find("nextBtn"));
        Tap("homeBtn");
        Assert.NotNull(Open<MainFrame>());
        // Level 30 is the last, so its nextBtn shows The End, and tapping that text returns to the
        // main menu.
        OpenLevel(30).OverFrame(true, "cg");
        Play("wait 1.1; tap nextBtn");
        Assert.Equal("The End", Find("HintTip").GetComponent<Text>().text);
        Tap("HintTip");
        Assert.NotNull(Open<MainFrame>());
    }

    [Fact]
    public void PauseMenuSetsTheVolumeOpensItsPanelsRestartsAndGoesHome()
    {
        StartGame();
        OpenLevel(1);
        Tap("menuBtn");
        // The slide command sets the menu slider to 0.25, which becomes the sound volume and is
        // still 0.25 after Restart.
        Program.Command("slide", "slider", "0.25");
        Assert.Equal(0.25f, AudioManager.Instance.SoundValue);
        Tap("guideBtn");
        Assert.NotNull(Open<GuideNode>());
        Tap("closeBtn");
        // dianzanBtn opens the favourite link, and the item named 0 opens the other-games URL
        // joined with the first androidName entry.
        Tap("dianzanBtn");
        Tap("0");
        Assert.Contains("OpenURL: " + UtilPath.androidFavoURL, log.ToString());
        Assert.Contains("OpenURL: " + UtilPath.androidOtherURL + GameController.Instance.androidName[0], log.ToString());
        Tap("tishiBtn");
        // The menu's hint button closes MenuNode before opening GetHintNode.
        Assert.True(GameObject.Find("MenuNode") == null && Open<GetHintNode>() != null);
        Tap("menuBtn");
        Tap("resetBtn");
        Assert.True(FrameManager.Instance.CurrentFrame.ksAnim.gameObject.activeSelf && GameObject.Find("MenuNode") == null);
        Tap("menuBtn");
        Tap("homeBtn");
        Assert.NotNull(Open<MainFrame>());
        Restart();
        Assert.Equal(0.25f, AudioManager.Instance.SoundValue);
    }

    [Fact]
    public void HintPanelGrantsTheHintThenTheAnswerForFinishedAdsOnly()
    {
        StartGame();
        OpenLevel(1);
        Image icon = MenuFrame.Instance.tiShiBtn.GetComponent<Image>();
        // The hint button's sprite is btn_tishiwu until the hint is granted and btn_tishiyou
        // afterwards, also after Restart.
        Assert.Equal("btn_tishiwu", icon.sprite.name);
        Tap("tiShiBtn");
        GetHintNode hint = Open<GetHintNode>();
        // Before any ad, both the hint text and the answer button stay locked.
        Assert.False(hint.text_ts.gameObject.activeSelf || hint.btn_hdda.interactable);
        // A skipped ad grants nothing.
        UnityAdsMgr.Instance.HandleShowResult(ShowResult.Skipped);
        Assert.False(DataManage.Instance.levelList[0].hint);
        // After btn_hdts shows the rewarded video, the hint text appears, the answer button
        // unlocks and the hint button changes sprite.
        Tap("btn_hdts");
        Assert.Contains("Advertisement.Show: rewardedVideo", log.ToString());
        Assert.True(hint.text_ts.gameObject.activeSelf && hint.btn_hdda.interactable);
        Assert.Equal("Hint for level 1", hint.text_ts.text);
        Assert.Equal("btn_tishiyou", icon.sprite.name);
        // The answer panel pages like the level select: only rightBtn shows on the first answer,
        // and only leftBtn shows on the last after a 0.2 s scroll.
        Tap("btn_hdda");
        HintNode answers = Open<HintNode>();
        Assert.Equal("Answer for level 1", answers.hintItems[0].text.text);
        Assert.Equal("hint_1", answers.hintItems[0].image.sprite.name);
        Assert.True(answers.rightBtn.activeSelf && !answers.leftBtn.activeSelf);
        Tap("rightBtn");
        EngineHost.Step(0.2f);
        Assert.True(answers.leftBtn.activeSelf && !answers.rightBtn.activeSelf);
        Assert.Equal("Second answer for level 1", answers.hintItems[1].text.text);
        // The granted hint is saved, so level 1 opens with the granted sprite after Restart.
        Restart();
        OpenLevel(1);
        Assert.Equal("btn_tishiyou", MenuFrame.Instance.tiShiBtn.GetComponent<Image>().sprite.name);
        // With isAds off, btn_hdts grants the hint with no ad; levelList index 1 is level 2.
        GameController.Instance.isAds = false;
        OpenLevel(2);
        Tap("tiShiBtn");
        Tap("btn_hdts");
        Assert.True(DataManage.Instance.levelList[1].hint);
    }

    [Fact]
    public void TappingAnItemInTheBarOpensTheViewerWithItsPicture()
    {
        StartGame();
        OpenLevel(5);
        // Item0 is the first bar slot, filled by the tapped d5_cao, and tapping it opens ShowNode
        // with the item's sprite.
        Play("intro; tap d5_cao; tap Item0");
        Assert.Equal("d5_cao", Open<ShowNode>().icon.sprite.name);
    }

    [Fact]
    public void ATapOnAFramesBackgroundShowsAnEffectAndAnIdleOneIsReused()
    {
        StartGame();
        Tap("startBtn");
        // No effect exists until a frame's background is first tapped.
        Assert.Null(GameObject.Find("ClickEffects"));
        Tap("MainFrame");
        Assert.True(Find("ClickEffects").GetComponent<ClickEffects>().isPlaying);
        // After 1 s GameObject.Find, which sees only active objects, no longer finds the effect.
        // The next tap shows it again, and the Single check proves the Canvas holds just one
        // ClickEffects child.
        EngineHost.Step(1);
        Assert.Null(GameObject.Find("ClickEffects"));
        Tap("MainFrame");
        Assert.NotNull(Find("ClickEffects"));
        Assert.Single(Find("Canvas").transform.Cast<Transform>(), t => t.name == "ClickEffects");
    }

    /// <summary>The log lines that begin with the prefix, without it.</summary>
    string[] Lines(string prefix)
    {
        // Trailing whitespace is trimmed, so the line BannerView.Show: X with prefix BannerView.
        // yields Show: X.
        return log.ToString().Split('\n').Where(l => l.StartsWith(prefix)).Select(l => l.Substring(prefix.Length).TrimEnd()).ToArray();
    }

    [Fact]
    public void EachAdModeShowsAndHidesItsAdsThroughAdsManager()
    {
        StartGame();
        // One step followed by a cleared log keeps only the ad calls made from here on.
        EngineHost.Step();
        log.GetStringBuilder().Clear();
        // The banner shows, the end screen adds the box ad, and going home hides both in that
        // order; Assert.Equal compares the whole sequence.
        AdsManager.Instance.AdsSHowHide(AdsType.banner, true);
        OpenLevel(1).OverFrame(false, "sb");
        Play("wait 1.1; tap homeBtn");
        Assert.Equal(new[] { "Show: " + UtilPath.androidBannerAdId, "Show: " + UtilPath.androidBoxAdId, "Hide: " + UtilPath.androidBannerAdId,
            "Hide: " + UtilPath.androidBoxAdId }, Lines("BannerView."));
        // Reset and a fresh start switch to the GDT mode.
        EngineHost.Reset();
        log.GetStringBuilder().Clear();
        StartGame(AdsMode.GDT);
        Assert.True(GDTAdsMgr.Instance != null && UnityAdsMgr.Instance != null && GoogleMobileAdsMgr.Instance == null);
        // The expected list starts with the arguments passed to SetGDTAdsArg and has two
        // loadInterteristalAd calls before the end screen shows the cube ad. Going home then hides
        // the banner and cube ads.
        EngineHost.Step(10);
        OpenLevel(1).OverFrame(true, "cg");
        Play("wait 1.1; tap homeBtn");
        Assert.Equal(new[] { "SetGDTAdsArg YOUR_GDT_APP_ID, YOUR_GDT_BANNER_AD_ID, YOUR_GDT_CUBE_AD_ID, YOUR_GDT_INTERSTITIAL_AD_ID, 320, 180000",
            "loadInterteristalAd", "loadInterteristalAd", "showCubeAd", "hideBannerAd", "hideCubeAd" }, Lines("currentActivity.Call: "));
    }

    [Fact]
    public void FrameAnimationPlaysLoopsPingPongsPausesStopsAndPlaysBackward()
    {
        var go = new GameObject("anim");
        var anim = go.AddComponent<AlternateAnimation>();
        var seen = new List<int>();
        // Three child objects are the frames, each with an action that records its index.
        for (int i = 0; i < 3; i++)
        {
            // Copying i gives each closure its own index; capturing i itself would make every
            // action record 3, its value after the loop.
            int frame = i;
            var child = new GameObject("f" + i);
            child.transform.SetParent(go.transform);
            anim.ObjectFrames.Add(child);
            anim.AddActionAtFrame(i, () => seen.Add(frame));
        }
        // At 8 frames per second each frame lasts 0.125 s, so one second covers several passes
        // over three frames.
        anim.FPS = 8;
        int ends = 0;
        anim.onPlayEndCall = () => ends++;
        EngineHost.Step();
        anim.Play();
        EngineHost.Step(1);
        // Play starts on frame 0 without running its action, so a single run records 1 and 2 and
        // calls onPlayEndCall once.
        Assert.Equal(new[] { 1, 2 }, seen);
        Assert.Equal(1, ends);
        seen.Clear();
        anim.Loop = anim.PingPong = true;
        anim.Play();
        EngineHost.Step(1);
        // With Loop and PingPong the index bounces between the ends: 1, 2, back through 1 to 0,
        // then up again.
        Assert.Equal(new[] { 1, 2, 1, 0, 1, 2 }, seen.Take(6));
        anim.Pause();
        int count = seen.Count;
        // While paused, half a second of steps runs no actions, and Continue resumes from there.
        EngineHost.Step(0.5f);
        Assert.Equal(count, seen.Count);
        anim.Continue();
        EngineHost.Step(0.5f);
        Assert.True(seen.Count > count);
        anim.Stop();
        count = seen.Count;
        EngineHost.Step(0.5f);
        // Stop shows frame 0 again and runs no more actions. It does not call onPlayEndCall, which
        // the looping run never called either.
        Assert.True(anim.ObjectFrames[0].activeSelf && !anim.IsPlaying && seen.Count == count && ends == 1);
        anim.PlayReverse();
        EngineHost.Step(0.5f);
        // PlayReverse runs the frames from 2 down to 0.
        Assert.Equal(new[] { 2, 1, 0 }, seen.Skip(count).Take(3));
    }

    [Fact]
    public void ResourcesOrderFramesByNumberAndLoadDataAndPrefabs()
    {
        Sprite[] sprites = new[] { "run_10", "jump_1", "walk", "run_2", "run_1", "run" }.Select(n => Resources.Load<Sprite>("Anim/" + n)).ToArray();
        // Only run and run_ followed by a number are kept, ordered by that number, so run_10
        // follows run_2 where text order would put it first; walk and jump_1 are dropped.
        Assert.Equal(new[] { "run", "run_1", "run_2", "run_10" }, ResourcesManager.Instance.GetAnimationSprites("run", sprites).Select(s => s.name));
        Assert.Contains("\"id\":30", ResourcesManager.Instance.GetJson("Level"));
        // A missing JSON resource gives an empty string.
        Assert.Equal("", ResourcesManager.Instance.GetJson("Missing"));
        // The second argument becomes the instance's name, and each call makes a new instance.
        GameObject guide = ResourcesManager.Instance.GetGameObject("Node/GuideNode", "Guide");
        Assert.True(guide.name == "Guide" && guide.GetComponent<GuideNode>() != null);
        Assert.NotSame(guide, ResourcesManager.Instance.GetGameObject("Node/GuideNode", "Guide"));
    }
}
