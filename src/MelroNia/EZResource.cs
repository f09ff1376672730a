using System.Collections.Generic;
using UnityEngine;

namespace MelroNia
{
    /// <summary>
    /// 资源加载 (Resources)，isCache 为 true 时记住加载过的资源
    /// </summary>
    public class EZResource : EZSingletonMono<EZResource>
    {
        private Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public T LoadRes<T>(string path, bool isCache = true) where T : Object
        {
            Object res;
            string key = typeof(T).Name + ":" + path;
            if (cache.TryGetValue(key, out res) && res != null) return (T)res;
            T loaded = Resources.Load<T>(path);
            if (isCache && loaded != null) cache[key] = loaded;
            return loaded;
        }
    }
}
