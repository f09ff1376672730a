/*
 * Loads a GameObject prefab by path from the Resources folders, returning null when nothing
 * matches.
 */
using MelroNia;
using UnityEngine;

public class LoadExternResourcesL : EZSingletonMono<LoadExternResourcesL>
{
    public GameObject GetPrefab_M(string prefabName)
    {
        return Resources.Load<GameObject>(prefabName);
    }
}
