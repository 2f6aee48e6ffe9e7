/*
 * Runs every level from the start to its win and to a fail. Each row gives the level number, the
 * end icon expected and a script whose steps Play runs in order. Within a script, tap names an
 * object, and use names a bar item and then the object it goes on. end, ev1 and ev2 name an
 * animation, and wait gives seconds of game time.
 */
using Xunit;

/// <summary>
/// Each level played through its own handlers from its opening to its win (cg) and to one of its
/// fails (sb); the end screen shows the result and only a win marks the level passed.
/// </summary>
public class LevelTests : GameTest
{
    /// <summary>
    /// Items used more than once are first tapped that many times, as with d4_sz twice and d4_xq
    /// three times in level 4. Some fails come from time alone, as level 7 after wait 15 or level 9
    /// after wait 1. Level 22's fail ends on the icon sb1.
    /// </summary>
    [Theory]
    [InlineData(1, "cg", "intro; tap cgAnim; end cgAnim")]
    [InlineData(1, "sb", "intro; tap longAnim; end longAnim")]
    [InlineData(2, "cg", "intro; tap d2_ljt; use d2_ljt sw2_ljt; ev1 ljtAnim; end ljtAnim")]
    [InlineData(2, "sb", "intro; tap sw2_nr; end nrAnim; use d2_jian sw2_sd; end sddjAnim")]
    [InlineData(3, "cg", "intro; tap d3_yg; tap d3_fp; use d3_yg sw3_yg; use d3_fp sw3_fp; tap leftBtn; wait 1; end xyAnim; tap tsAnim; end ygfpAnim")]
    [InlineData(3, "sb", "intro; tap d3_fp; use d3_fp sw3_fp; tap rightBtn; wait 1; end xyAnim; tap tsAnim; end fpAnim")]
    [InlineData(4, "cg", "intro; tap d4_hlb; use d4_hlb sw4_hlb; tap d4_sz; tap d4_sz; use d4_sz sw4_sz; use d4_sz sw4_sz; tap d4_xq; tap d4_xq; tap d4_xq; use d4_xq sw4_xq; use d4_xq sw4_xq; use d4_xq sw4_xq; end xrAnim; tap gouAnim; end gouAnim")]
    [InlineData(4, "sb", "intro; tap dxAnim; end dxAnim")]
    [InlineData(5, "cg", "intro; tap d5_cao; use d5_cao sw5_ma; end maAnim")]
    [InlineData(5, "sb", "intro; tap maAnim; end cdAnim")]
    [InlineData(6, "cg", "intro; tap d6_gz; use d6_gz sw6_xar; tap sw6_hb; use d6_hb sw6_gou; end gouAnim")]
    [InlineData(6, "sb", "intro; tap sw6_hb; end xarAnim")]
    [InlineData(7, "cg", "intro; tap menuBtn; tap stopBtn; tap gouAnim; end gouAnim")]
    [InlineData(7, "sb", "intro; wait 15; end bpAnim")]
    [InlineData(8, "cg", "intro; tap d8_yjp; tap trueBtn; use d8_yjp sw8_yz; ev1 nzAnim; end nzAnim; tap sw8_gou; end gouAnim")]
    [InlineData(8, "sb", "intro; tap d8_yjp; use d8_yjp sw8_yz; end nzAnim; use d8_yjp sw8_yz; end nzAnim; use d8_yjp sw8_yz; end tpAnim")]
    [InlineData(9, "cg", "intro; tap sw9_wz; use d9_hg sw9_hg1; wait 1; ev1 dlAnim; ev2 dlAnim; wait 1; end gcAnim; end gouAnim")]
    [InlineData(9, "sb", "intro; wait 1; end zlAnim")]
    [InlineData(10, "cg", "intro; tap d10_gw; use d10_gw sw10_gw; end gwAnim")]
    [InlineData(10, "sb", "intro; tap shuAnim; end shuAnim")]
    [InlineData(11, "cg", "intro; tap gouAnim; end gouAnim")]
    [InlineData(11, "sb", "intro; tap d11_yb; use d11_yb sw11_yb; end ybAnim; use d11_gt sw11_mao; end maoAnim; tap d11_qz; use d11_qz sw11_dx; end dxAnim")]
    [InlineData(12, "cg", "intro; tap d12_zt; use d12_zt sw12_gou; end gouAnim")]
    [InlineData(12, "sb", "intro; wait 11.5; ev1 nsAnim; end nsAnim")]
    [InlineData(13, "cg", "intro; tap d13_jlqn; use d13_jlqn sw13_jlq; end jlqAnim")]
    [InlineData(13, "sb", "intro; tap d13_xj; use d13_xj sw13_xj; end xjAnim; use d13_jlq sw13_gw; end gwAnim")]
    [InlineData(14, "cg", "intro; tap d14_pg; use d14_pg sw14_pg; ev1 jbjAnim; end jbjAnim; tap d14_xj; use d14_xj sw14_xj; end jbjAnim; tap fdjAnim; tap sw14_zt; end dgAnim; tap guoAnim; end guoAnim")]
    [InlineData(14, "sb", "intro; tap rtAnim; end rtAnim")]
    [InlineData(15, "cg", "intro; tap sw15_mb1; tap sw15_mb2; end mcAnim; tap d15_mb; use d15_mb sw15_mb; end mbAnim; tap sw15_wb; use d15_mao sw15_yj; tap d15_byj; use d15_byj sw15_cd; ev1 cdAnim; end cdAnim")]
    [InlineData(15, "sb", "intro; tap d15_mb; use d15_mb sw15_nw; end hlAnim")]
    [InlineData(16, "cg", "intro; tap d16_jf; use d16_jf sw16_jf; end jfAnim; use d16_cz sw16_cz; end czAnim; use d16_hz sw16_els; end elsAnim; tap d16_dp; use d16_dp sw16_ps; end psAnim; end gouAnim")]
    [InlineData(16, "sb", "intro; tap d16_dp; use d16_dp sw16_ps; end tpAnim")]
    [InlineData(17, "cg", "intro; tap d17_czg; use d17_czg sw17_xg; tap xgAnim; end xgAnim")]
    [InlineData(17, "sb", "intro; tap sw17_czj; tap lgAnim; end lgAnim")]
    [InlineData(18, "cg", "intro; tap hdAnim; end hdAnim; end gouAnim")]
    [InlineData(18, "sb", "intro; tap d18_bbt; use d18_bbt sw18_xx; tap hdAnim; end hdAnim; end rmzAnim")]
    [InlineData(19, "cg", "intro; tap hmAnim; use d19_hm sw19_my; end myAnim; tap hudAnim; end hudAnim")]
    [InlineData(19, "sb", "intro; tap jxAnim; end jxAnim")]
    [InlineData(20, "cg", "intro; tap d20_cd; use d20_cd sw20_nz; tap sw20_an; tap jbAnim; end jxAnim; tap d20_gou")]
    [InlineData(20, "sb", "intro; tap sw20_an; tap sw20_an; tap sw20_an; end zzAnim")]
    [InlineData(21, "cg", "intro; tap d21_ys; use d21_ys sw21_tlj; end tljAnim")]
    [InlineData(21, "sb", "intro; tap d21_qs; use d21_qs sw21_qs; end qsAnim")]
    [InlineData(22, "cg", "intro; tap sw22_mz; end tzAnim; wait 1; tap sb1; wait 1")]
    [InlineData(22, "sb1", "intro; tap sw22_msx; end sheAnim")]
    [InlineData(23, "cg", "intro; tap d23_yb; use d23_yb sw23_qsf; use d23_qsf sw23_qsf; tap d23_st; tap d23_st; tap d23_st; use d23_st sw23_st; use d23_st sw23_st; use d23_st sw23_st; end gouAnim")]
    [InlineData(23, "sb", "intro; tap d23_st; use d23_st sw23_hm; end hmAnim")]
    [InlineData(24, "cg", "intro; tap d24_mb; use d24_mb sw24_hbl; use d24_hbl sw24_tf; tap d24_tcq; use d24_tcq sw24_gou; end gouAnim")]
    [InlineData(24, "sb", "intro; tap d24_mb; use d24_mb sw24_ylh; use d24_hbh sw24_tf; end mbhAnim")]
    [InlineData(25, "cg", "intro; tap d25_cz; use d25_cz sw25_cz; end czAnim; tap d25_lz; use d25_lz sw25_gou; end gouAnim")]
    [InlineData(25, "sb", "intro; tap d25_szj; use d25_szj sw25_szj; end xxgAnim")]
    [InlineData(26, "cg", "intro; tap d26_sjb; use d26_sjb sw26_sjb; tap zduiAnim; tap d26_dp; use d26_dp sw26_gou; end gouAnim")]
    [InlineData(26, "sb", "intro; tap d26_sjb; use d26_sjb sw26_sjb; tap jtsAnim; end jtsAnim")]
    [InlineData(27, "cg", "intro; tap sw27_gou; wait 1.6; tap sw27_gou1; end gjcAnim")]
    [InlineData(27, "sb", "intro; tap sw27_gou; wait 1.6; tap sw27_gg; end gzrAnim")]
    [InlineData(28, "cg", "intro; tap d28_haid; tap d28_haid; use d28_haid sw28_haid; use d28_haid sw28_haid; end gcxAnim; tap d28_jgb; use d28_jgb sw28_jgb; end jgbAnim; use d28_yaow sw28_gou; end gouAnim")]
    [InlineData(28, "sb", "intro; tap d28_xiaj; use d28_xiaj sw28_xiaj; end xiajAnim; tap trueBtn; use d28_cz sw28_st; tap xiejAnim; end xiejAnim")]
    [InlineData(29, "cg", "intro; tap d29_bs; tap d29_bs; use d29_bs sw29_gs1; use d29_bs sw29_gs3; end gouAnim")]
    [InlineData(29, "sb", "intro; tap d29_bs; tap d29_bs; use d29_bs sw29_gs1; use d29_bs sw29_gs2; end yycAnim")]
    [InlineData(30, "cg", "intro; wait 1.1; tap sw30_stop; wait 1.1; wait 1.1; wait 1.1; tap sw30_stop; wait 1.1; wait 1.1; wait 1.1; tap sw30_run; wait 2.1; ev1 gcAnim; end gcAnim; end gouAnim")]
    [InlineData(30, "sb", "intro; wait 1.1; wait 1.1; end jsAnim")]
    public void LevelEndsInItsWinOrFail(int level, string icon, string script)
    {
        StartGame();
        OpenLevel(level);
        // Steps run in order, so each use comes after the taps that put its item in the bar.
        Play(script);
        // The expected icon is cg for a win, sb for a fail, or sb1 for level 22's fail.
        Assert.Equal(icon, OverIcon());
        // levelList is zero-based while levels count from 1, so level 30 is index 29. Only a cg
        // icon may set isPass, so both the sb and sb1 rows expect it to be false.
        Assert.Equal(icon == "cg", DataManage.Instance.levelList[level - 1].isPass);
    }
}
