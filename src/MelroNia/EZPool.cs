/*
 * Keeps inactive instances per pool name under the pool object. Regist fills a pool's stack,
 * Create pops from it or builds one more when autoScale allows, and Destory deactivates an object,
 * parents it back under the pool and pushes it again. owners records the pool of each object
 * NewObject made, which is how Destory knows where to return it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MelroNia
{
    /// <summary>
    /// 对象池：按名字注册预制体，Create 取出一个 (未激活，由调用者激活)，Destory 还回池里重复使用
    /// </summary>
    public class EZPool : EZSingletonMono<EZPool>
    {
        private class Pool
        {
            public GameObject prefab;
            public bool autoScale;
            public Stack<GameObject> free = new Stack<GameObject>();
        }

        private Dictionary<string, Pool> pools = new Dictionary<string, Pool>();
        // 池子创建的对象 -> 所属池名
        private Dictionary<GameObject, string> owners = new Dictionary<GameObject, string>();

        /// <summary>
        /// 注册一个池子并预先创建 poolCountBase 个；regisAutoScale 为 true 时用完了自动扩充
        /// </summary>
        public void Regist(string poolName, GameObject prefab, int poolCountBase, bool regisAutoScale)
        {
            Pool pool;
            if (!pools.TryGetValue(poolName, out pool))
            {
                pool = new Pool();
                pools.Add(poolName, pool);
            }
            pool.prefab = prefab;
            pool.autoScale = regisAutoScale;
            // Tops up rather than adds: a pool with 3 free and poolCountBase 5 gets 2 more, and a
            // second identical call adds none.
            while (pool.free.Count < poolCountBase)
            {
                pool.free.Push(NewObject(poolName, pool));
            }
        }

        public GameObject Create(string poolName)
        {
            // An unregistered name throws KeyNotFoundException.
            Pool pool = pools[poolName];
            if (pool.free.Count > 0) return pool.free.Pop();
            // Returns null when empty and autoScale is off; what is returned is inactive and still
            // under the pool.
            return pool.autoScale ? NewObject(poolName, pool) : null;
        }

        /// <summary>
        /// 还回池里；不是池子创建的对象直接销毁
        /// </summary>
        public void Destory(GameObject go)
        {
            string poolName;
            if (!owners.TryGetValue(go, out poolName))
            {
                Destroy(go);
                return;
            }
            go.SetActive(false);
            go.transform.SetParent(transform, false);
            Stack<GameObject> free = pools[poolName].free;
            // Keeps the same object from being pushed twice if it is returned twice.
            if (!free.Contains(go)) free.Push(go);
        }

        private GameObject NewObject(string poolName, Pool pool)
        {
            GameObject go = Instantiate(pool.prefab, transform);
            go.SetActive(false);
            owners[go] = poolName;
            return go;
        }
    }
}
