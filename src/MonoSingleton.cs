using UnityEngine;

/// <summary>
/// Singleton made on first use, as ResourcesManager is: the first access to Instance creates a
/// host GameObject named after the type and adds the component to it.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance = null;
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject gameObject = new GameObject(typeof(T).ToString());
                _instance = gameObject.AddComponent<T>();
            }
            return _instance;
        }
    }
}
