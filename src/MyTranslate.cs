using UnityEngine;

/// <summary>
/// 平移: moves its object by speed (units a second) every frame while enabled.
/// </summary>
public class MyTranslate : MonoBehaviour
{
    public Vector3 speed;

    void Update()
    {
        transform.localPosition += speed * Time.deltaTime;
    }
}
