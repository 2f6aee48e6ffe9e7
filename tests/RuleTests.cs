/*
 * Checks the rules the job tests lean on: item combining, saved progress, timeouts on game time,
 * tween timing, locked input, text fallback and an unlock level that never goes back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on: the item bar, saves, timeouts, tweens and input.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void HoldingAnItemsPartnerCombinesThemIntoANewItem()
    {
        StartGame();
        // The goods data is changed before OpenLevel so that the level uses it: d4_hlb gets d4_sz
        // as its partner and d4_xq as the result.
        GoodsData hlb = DataManage.Instance.goodsList.Find(p => p.IconID == "d4_hlb");
        hlb.IsCanCombine = true;
        hlb.ComposeID = "d4_sz";
        hlb.CombineItemID = "d4_xq";
        OpenLevel(4);
        // With d4_sz in the bar, collecting d4_hlb removes both items and adds d4_xq.
        Play("intro; tap d4_sz; tap d4_hlb");
        Assert.True(MenuFrame.Instance.FindGoods("d4_sz") == null && MenuFrame.Instance.FindGoods("d4_hlb") == null);
        Assert.NotNull(MenuFrame.Instance.FindGoods("d4_xq"));
    }

    [Fact]
    public void AWinSurvivesARestartOfTheGame()
    {
        StartGame();
        OpenLevel(1);
        Play("intro; tap cgAnim; end cgAnim");
        Restart();
        Assert.True(DataManage.Instance.levelList[0].isPass);
        Tap("startBtn");
        // After one saved win, level 2 is white and unlocked while level 3 stays grey.
        Assert.Equal(Color.white, Find("2").GetComponent<Image>().color);
        Assert.Equal(Color.grey, Find("3").GetComponent<Image>().color);
        Tap("2");
        Tap("2");
        Assert.Equal(2, GameController.Instance.CurLevel);
    }

    [Fact]
    public void TimeoutsFireOnceOnGameTimeUnlessRemovedOrRestarted()
    {
        StartGame();
        int fired = 0, other = 0;
        CallBack count = () => fired++;
        SetTimeout.add(1, count);
        SetTimeout.add(1, count, true);
        SetTimeout.add(1, () => other++);
        // resetTime at 0.6 s restarts count's wait, so count is not due at 1.2 s but fires once by
        // 1.8 s, although it was added twice; the other callback fires at 1 s.
        EngineHost.Step(0.6f);
        SetTimeout.resetTime(count);
        EngineHost.Step(0.6f);
        Assert.True(fired == 0 && other == 1 && SetTimeout.contains(count));
        EngineHost.Step(0.6f);
        Assert.Equal(1, fired);
        SetTimeout.add(1, count);
        SetTimeout.remove(count);
        // A callback removed right after adding never fires, and with timeScale 0 two seconds of
        // steps pass no game time.
        Time.timeScale = 0;
        SetTimeout.add(0.5f, () => other++);
        EngineHost.Step(2);
        Assert.True(fired == 1 && other == 1);
    }

    [Fact]
    public void TweenEndsExactlyOnItsLastKeyAtItsSpeed()
    {
        var go = new GameObject("tween");
        go.AddComponent<Image>();
        var tween = go.AddComponent<CommonAnimation>();
        tween.point = tween.alpha = true;
        tween.pointList.AddRange(new[] { Vector3.zero, new Vector3(10.3f, 0), new Vector3(-7.1f, 3) });
        tween.alphaList.AddRange(new[] { 1f, 0f });
        int ends = 0;
        tween.pointEndAction = () => ends++;
        tween.speed = 2;
        tween.Play();
        EngineHost.Step(0.25f);
        // Compared to one decimal place. Pause holds the tween for a whole second, and 0.3 s more
        // ends it exactly on the last point and alpha with one pointEndAction call.
        Assert.Equal(10.3f, tween.transform.localPosition.x, 1);
        tween.Pause();
        EngineHost.Step(1);
        tween.Continue();
        EngineHost.Step(0.3f);
        Assert.True(tween.transform.localPosition.x == -7.1f && tween.GetComponent<Image>().color.a == 0 && ends == 1);
        // Looping keeps the tween playing and calls pointEndAction no more.
        tween.isLoop = true;
        tween.Play();
        EngineHost.Step(2);
        Assert.True(tween.isPlaying && ends == 1);
    }

    [Fact]
    public void TapsAreIgnoredWhileInputIsOffAndUnknownTextsShowTheirKey()
    {
        StartGame();
        // With isInput off startBtn does nothing, an unknown text key comes back as itself, and
        // UpUnlockLevel never lowers the unlock level.
        GameController.Instance.isInput = false;
        Tap("startBtn");
        Assert.Null(GameObject.Find("SelectNode"));
        Assert.Equal("t99", LTLocalization.GetText("t99"));
        var barrier = new BarrierData() { unlockLevel = 5 };
        barrier.UpUnlockLevel(3);
        Assert.Equal(5, barrier.unlockLevel);
    }
}
