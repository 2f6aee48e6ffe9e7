/*
 * Shows one hint: its TipImg sprite from the hint path and the text localized under its Id.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 项显示道具
/// </summary>
public class HintItem : MonoBehaviour
{
    public Image image;
    public Text text;


    public void Init(HintData hint)
    {
        GameTool.SetImageSprite(image, UtilPath.hint + hint.TipImg, false);
        text.text = LTLocalization.GetText(hint.Id.ToString());
    }
}
