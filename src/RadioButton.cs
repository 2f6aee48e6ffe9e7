using UnityEngine;

/// <summary>
/// 开关按钮: a tap flips isOn and calls onValueChange.
/// </summary>
public class RadioButton : MonoBehaviour
{
    public bool isOn;
    public CallBack<bool> onValueChange;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = () =>
        {
            isOn = !isOn;
            if (onValueChange != null)
            {
                onValueChange(isOn);
            }
        };
    }
}
