/*
 * Start makes the host object on first use, keeps it across scene loads, and makes a new one if
 * Unity has destroyed it, since a destroyed host compares equal to null.
 */
using System.Collections;
using UnityEngine;

namespace King.UI.Animation
{
    /// <summary>
    /// 在一个隐藏的常驻物体上跑协程，供没有自己的 MonoBehaviour 的静态代码使用
    /// </summary>
    public class Coroutiner : MonoBehaviour
    {
        private static Coroutiner host;

        public static Coroutine Start(IEnumerator routine)
        {
            if (host == null)
            {
                GameObject go = new GameObject("Coroutiner");
                DontDestroyOnLoad(go);
                host = go.AddComponent<Coroutiner>();
            }
            return host.StartCoroutine(routine);
        }
    }
}
