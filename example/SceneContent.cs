// The one copy of the scene content that a real scene and its prefabs hold and the stand-in's
// placeholder prefabs lack: list items, an Animator where a script fetches one or where it plays
// its clip by itself (the opening's), frame animation frames, tags, each level's scene names, the
// objects it starts with hidden and its drop targets.
// It is filled into the kept placeholders once, before the game first loads them.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class SceneContent
{
    /// <summary>The fields of each level whose objects the scene starts hidden: its code shows them later.</summary>
    static readonly Dictionary<int, string> hidden = new Dictionary<int, string>
    {
        { 2, "sw_nr sw_zxc" },
        { 3, "sw_nr sw_yg sw_fp" },
        { 4, "d_xq sw_xq sw_xq1 sw_xq2 sw_sz sw_sz1 sw_hlb" },
        { 5, "sw5_hz" },
        { 6, "sw_gz" },
        { 7, "d_zq bpAnim gouAnim" },
        { 8, "gyAnim" },
        { 9, "sw_hg1 sw_hg2 sw_hg3 sw_nz2 sw_nz3 sw_gou2" },
        { 12, "sw_gw sw_gw1 sw_qpk sw_qpk1 sw_lg sw_nzns" },
        { 13, "xlsAnim" },
        { 14, "sw_hc sw_pg sw_xj sw_zsd panel" },
        { 15, "sw_xh sw_mb2 mbAnim" },
        { 16, "d_jf sw_sg sw_pg sw_jz sw_hzpg sw_hzjz gouAnim" },
        { 17, "sw_nl lgAnim xgAnim xlsAnim" },
        { 18, "xxAnim" },
        { 19, "sw_fq hudAnim" },
        { 20, "d_gou sw_nz sw_nz2" },
        { 21, "d_cd d_qd sw_cd sw_xnh sw_nf sheAnim" },
        { 22, "tzAnim" },
        { 23, "qsfAnim" },
        { 24, "sw_hj" },
        { 25, "sw_dg sw_xnh1 sw_ds sw_szj" },
        { 26, "sw_dz" },
        { 27, "sw_kt sw_gou1 sw_gg" },
        { 28, "sw_lw sw_haid sw_haid1 gcxAnim jgbAnim" },
        { 29, "sw_bs1 sw_bs2 sw_bs3 sw_gs1 sw_gs2 sw_gs3" },
        { 30, "sw_run sw_go sw_stop" },
    };

    /// <summary>Drop targets a level holds several of: Lv_23 places three pieces, each on a target of its own.</summary>
    static readonly Dictionary<string, int> targetCounts = new Dictionary<string, int> { { "sw23_st", 3 } };

    static bool filled;

    static GameObject Prefab(string path) { return Resources.Load<GameObject>("Prefabs/" + path); }

    static GameObject Child(Transform parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.AddComponent<Image>();
        return go;
    }

    /// <summary>Fills the placeholders once; the other games' buttons are one per androidName.</summary>
    public static void Fill(int otherGames)
    {
        if (filled) return;
        filled = true;
        int levelCount = JArray.Parse(Resources.Load<TextAsset>("Config/Level").text).Count;
        FillSelectNode(levelCount);
        var menu = Prefab("Node/MenuNode").GetComponent<MenuNode>();
        for (int i = 0; i < otherGames; i++) menu.btnList.Add(Child(menu.transform, i.ToString()));
        var hint = Prefab("Node/HintNode").GetComponent<HintNode>();
        for (int i = 0; i < 2; i++)
        {
            var hintItem = Child(hint.grid, "HintItem" + i).AddComponent<HintItem>();
            hintItem.image = hintItem.GetComponent<Image>();
            hintItem.text = hintItem.gameObject.AddComponent<Text>();
            hintItem.gameObject.SetActive(false);
            hint.hintItems.Add(hintItem);
        }
        var begin = Prefab("Node/BeginNode").GetComponent<BeginNode>();
        Object.Destroy(begin.anim.gameObject);
        begin.anim = begin.gameObject.AddComponent<Animator>();
        begin.anim.playsOnShow = true;
        Prefab("Frame/MenuFrame").GetComponent<MenuFrame>().prefab.goods.gameObject.AddComponent<Animator>();
        GameObject effect = Prefab("Effect/ClickEffects");
        effect.AddComponent<AlternateAnimation>().ObjectFrames.AddRange(new[] { Child(effect.transform, "f0"), Child(effect.transform, "f1") });
        Prefab("Frame/MainFrame").tag = "Effects";
        var goods = JsonConvert.DeserializeObject<List<GoodsData>>(Resources.Load<TextAsset>("Config/Goods").text);
        for (int level = 1; level <= levelCount; level++) FillLevel(level, goods);
    }

    /// <summary>A slot (a SelectItem with its child Select) for each level, ten to a page, and the page dots.</summary>
    static void FillSelectNode(int levelCount)
    {
        var node = Prefab("Node/SelectNode").GetComponent<SelectNode>();
        for (int i = 0; i < levelCount; i++)
        {
            GameObject item = Child(node.levelPanel.content, "SelectItem");
            item.transform.localPosition = new Vector3(1280 * (i / 10) + 200 * (i % 5), -200 * (i % 10 / 5));
            Child(item.transform, "Select");
            node.levelItemList.Add(item.AddComponent<SelectItem>());
        }
        for (int page = 0; page * 10 < levelCount; page++)
        {
            GameObject dot = Child(node.transform, "Page" + page);
            dot.SetActive(false);
            node.selectIconList.Add(dot);
            node.levelPanelList.Add(-1280 * page);
        }
    }

    /// <summary>
    /// Hides what the level starts without, then names its objects: field d_x is dN_x (its pieces
    /// d_x1 … share it), field sw_x is swN_x. Each target of the level's items that no shown object
    /// bears is made, and every target takes a BoxCollider2D.
    /// </summary>
    static void FillLevel(int level, List<GoodsData> goods)
    {
        GameObject frame = Prefab("Frame/Lv_" + level);
        frame.tag = "Effects";
        frame.GetComponent<LevelFrame>().isMove = true;
        string names;
        string[] hide = hidden.TryGetValue(level, out names) ? names.Split(' ') : new string[0];
        var fields = frame.transform.Cast<Transform>().Select(t => t.name).ToList();
        foreach (Transform t in frame.transform)
        {
            if (hide.Contains(t.name)) t.gameObject.SetActive(false);
            if (t.name.StartsWith("sw_")) t.name = "sw" + level + t.name.Substring(2);
            if (!t.name.StartsWith("d_")) continue;
            string item = t.name.TrimEnd("0123456789".ToCharArray());
            t.name = "d" + level + (fields.Contains(item) ? item : t.name).Substring(1);
        }
        foreach (string target in goods.Where(g => g.IconID.StartsWith("d" + level + "_")).SelectMany(g => g.UseTarget).Distinct())
        {
            Transform shown = frame.transform.Cast<Transform>().FirstOrDefault(t => t.name == target && t.gameObject.activeSelf);
            if (shown != null)
            {
                shown.gameObject.GetCom<BoxCollider2D>();
                continue;
            }
            int count;
            if (!targetCounts.TryGetValue(target, out count)) count = 1;
            for (int i = 0; i < count; i++) Child(frame.transform, target).AddComponent<BoxCollider2D>();
        }
    }
}
