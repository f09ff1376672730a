/*
 * Loads assets by path through Unity's Resources.Load; isCache does not change the call.
 */
using UnityEngine;

namespace MelroNia
{
    /// <summary>
    /// 资源加载 (Resources)；Resources 自己会记住加载过的资源，isCache 不需要另存一份
    /// </summary>
    public class EZResource : EZSingletonMono<EZResource>
    {
        public T LoadRes<T>(string path, bool isCache = true) where T : Object
        {
            return Resources.Load<T>(path);
        }
    }
}
