/*
 * Returns the scene's existing T component, or else creates a new GameObject to hold one. Only a
 * created holder is kept across scene loads. When an instance is destroyed, the cached reference
 * is cleared, so the next access searches or creates again.
 */
using UnityEngine;

namespace MelroNia
{
    public class EZSingletonMono<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        private static object _lock = new object();

        public static T Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance != null)
                        return _instance;
                    
                    _instance = (T) FindObjectOfType(typeof(T));

                    // With duplicates in the scene, it logs an error and returns the first one
                    // found, without creating a new one.
                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        Debug.LogError(
                            "[Singleton] Something went really wrong  - there should never be more than 1 singleton! Reopening the scene might fix it.");
                        return _instance;
                    }

                    if (_instance == null)
                    {
                        var singleton = new GameObject();
                        _instance = singleton.AddComponent<T>();
                        singleton.name = "(singleton) " + typeof(T);

                        DontDestroyOnLoad(singleton);
                    }

                    return _instance;
                }
            }
        }

        private void OnDestroy()
        {
            // This clears the shared reference whenever any instance of T is destroyed.
            _instance = null;
        }
    }
}
