/*
 * Instance returns one shared T: on the first read it finds a T in the scene, or else creates one
 * on a new GameObject that is kept across scene loads, and it caches the result.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    var go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<T>();
                    Debug.Log("Singleton " + typeof(T).Name + " created");
                }
            }
            return _instance;
        }
    }
}
