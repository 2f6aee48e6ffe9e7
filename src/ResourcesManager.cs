/*
 * Singleton that loads assets through Unity's Resources with one folder per type: Audio, Config,
 * Sprites and Prefabs. Each getter goes through GetBundleFile, which tries the path with the
 * folder prefix first and then without it. GetGameObject caches loaded prefabs by path and creates
 * a new instance on every call. GetAnimationSprites picks matching frames out of a sprite array
 * that is already loaded and sorts them.
 */
using UnityEngine;

public class ResourcesManager : MonoBehaviour {
     //方便批量化加载收集
    private Sprite[] sps;
    private string tempName;
    private static System.Comparison<Sprite> ft;
    private System.Collections.Generic.List<Sprite> ls = new System.Collections.Generic.List<Sprite>();
    private static ResourcesManager _instance = null;
    public static ResourcesManager Instance {
        get {
            // On first access, a new GameObject carrying this component is created and named after
            // the type. OnDestroy clears the field, so the next access builds a new one.
            if (_instance == null) {
                GameObject gameObject = new GameObject();
                _instance = gameObject.AddComponent<ResourcesManager>();
                gameObject.name = _instance.GetType().ToString();
            }
            return _instance;
        }
    }

    public void OnDestroy() {
        _instance = null;
    }

    public AudioClip GetAudio(string audioName) {
        return GetBundleFile<AudioClip>(audioName, "Audio");
    }
    public string GetJson(string jsonName) {
        var json = GetBundleFile<TextAsset>(jsonName, "Config");
        if (json != null)
            return json.text;

        // A missing config gives an empty string, not null.
        return string.Empty;
    }

    public Sprite GetSprite(string spriteName) {

        return GetBundleFile<Sprite>(spriteName, "Sprites");
    }
    public Sprite[] GetAnimationSprites(string name, Sprite[] allAnimationSprites) {
        ls.Clear();
        for (int i = 0; i < allAnimationSprites.Length; i++) {
            tempName = allAnimationSprites[i].name;
            // This keeps the name itself or any name whose part before the last '_' equals it. For
            // "run" it keeps "run", "run_1" and "run_10" but not "runner_1".
            if (tempName == name || (tempName.LastIndexOf('_') >= 0 && tempName.Substring(0, tempName.LastIndexOf('_')) == name)) {//去除最后编号
                ls.Add(allAnimationSprites[i]);
            }
        }
        // ls is a shared list cleared on each call, but the array returned here is newly allocated
        // each time.
        sps = new Sprite[ls.Count];
        // Frames sort by the number after the last '_', so "run_10" follows "run_2" instead of
        // coming before it as text would; the sprite named name itself has no number and comes first.
        ls.Sort(delegate (Sprite a, Sprite b) {
            int lasta, lastb;
            int.TryParse(a.name.Substring(a.name.LastIndexOf('_') + 1), out lasta);
            int.TryParse(b.name.Substring(b.name.LastIndexOf('_') + 1), out lastb);
            return lasta.CompareTo(lastb);
        });
        ls.CopyTo(sps);

        return sps;
    }
    //视图
    private System.Collections.Generic.Dictionary<string, GameObject> gameObjectDic =
        new System.Collections.Generic.Dictionary<string, GameObject>();

    public GameObject GetGameObject(string loadPath, string goName, Transform parent = null) {
        GameObject result = null;
        // The cache is keyed by loadPath only, so a later goName or parent does not change which
        // prefab is used.
        if (!gameObjectDic.TryGetValue(loadPath, out result)) {

            result = GetBundleFile<GameObject>(loadPath, "Prefabs");
            gameObjectDic.Add(loadPath, result);
        }

        GameObject go = Instantiate(result, parent);
        go.name = goName;
        return go;
    }



    private T GetBundleFile<T>(string fileName, string folder)
        where T : Object {
        try {
            var path = folder + '/' + fileName;
            var result = Resources.Load<T>(path);
            // If nothing is found, everything up to the first '/' is removed and the load is tried
            // again. For example, "Sprites/ui/a" is tried first, then "ui/a".
            if (result == null) result = Resources.Load<T>(path.Remove(0, path.IndexOf("/") + 1));

            return result;
        }
        catch (System.Exception e) {

            // Exceptions are logged and give default(T), which is null for these asset types.
            Debug.LogError(e.Message);
            return default(T);
        }

    }
}
