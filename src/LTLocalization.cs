using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// 多语言: the texts of each language (en, ch, jp), read once from Config/Localization.
/// </summary>
public static class LTLocalization
{
    private static Dictionary<string, Dictionary<string, string>> texts;

    /// <summary>
    /// The key's text in the game's language, or the key itself where there is none.
    /// </summary>
    public static string GetText(string key)
    {
        if (texts == null)
        {
            texts = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(ResourcesManager.Instance.GetJson("Localization"));
        }
        Dictionary<string, string> lang;
        string text;
        if (texts.TryGetValue(GameController.Instance.gameLanguage, out lang) && lang.TryGetValue(key, out text))
        {
            return text;
        }
        return key;
    }
}
