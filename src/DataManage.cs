/*
 * Reads the items, hints and levels as JSON, and saves the player's progress under UtilPath. Init
 * must run before SetLevelData, which replaces a level by id, writes the whole level list back and
 * then notifies onUpdataLevel's listeners.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// 数据管理: levels, items and hints from Config, with the player's progress saved under UtilPath.
/// </summary>
public class DataManage : MonoSingleton<DataManage>
{
    public List<LevelData> levelList = new List<LevelData>();
    public List<GoodsData> goodsList = new List<GoodsData>();
    public List<HintData> hintList = new List<HintData>();
    /// <summary>
    /// 关卡数据改变时的回调
    /// </summary>
    public CallBackList<LevelData> onUpdataLevel = new CallBackList<LevelData>();

    /// <summary>
    /// Reads the lists anew; the levels come from the save once there is one.
    /// </summary>
    public void Init()
    {
        goodsList = JsonConvert.DeserializeObject<List<GoodsData>>(ResourcesManager.Instance.GetJson("Goods"));
        hintList = JsonConvert.DeserializeObject<List<HintData>>(ResourcesManager.Instance.GetJson("Hint"));
        // Once SetLevelData has saved, the saved file is read instead of Config/Level.
        string levels = File.Exists(UtilPath.levelConfigPath) ? File.ReadAllText(UtilPath.levelConfigPath) : ResourcesManager.Instance.GetJson("Level");
        levelList = JsonConvert.DeserializeObject<List<LevelData>>(levels);
    }

    public BarrierData GetBarrierData()
    {
        if (File.Exists(UtilPath.setConfigPath))
        {
            return JsonConvert.DeserializeObject<BarrierData>(File.ReadAllText(UtilPath.setConfigPath));
        }
        // With no save yet, only level 1 is unlocked.
        return new BarrierData() { unlockLevel = 1 };
    }

    public void SetBarrierData(BarrierData data)
    {
        Save(UtilPath.setConfigPath, data);
    }

    public void SetLevelData(LevelData data)
    {
        // If no level has data.id, FindIndex gives -1 and the indexer throws before anything is
        // saved.
        levelList[levelList.FindIndex(p => p.id == data.id)] = data;
        Save(UtilPath.levelConfigPath, levelList);
        onUpdataLevel.Call(data);
    }

    private void Save(string path, object data)
    {
        // The folder may not exist before the first save; CreateDirectory does nothing if it
        // already does.
        Directory.CreateDirectory(UtilPath.ConfigFolderPath);
        File.WriteAllText(path, JsonConvert.SerializeObject(data));
    }
}
