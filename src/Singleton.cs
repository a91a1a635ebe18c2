using UnityEngine;

/// <summary>
/// The active T of the loaded scene, found again after a scene load and made when the scene has none.
/// </summary>
public class Singleton<T> where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            // A T destroyed with its scene compares equal to null.
            if (instance == null)
            {
                instance = Object.FindObjectOfType<T>();
            }
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
}
