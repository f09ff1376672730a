/*
 * Loads a GameObject prefab by Resources path; Unity returns null when nothing is found there.
 */
using UnityEngine;
using MelroNia;

public class ResourceLoadPool : EZSingletonMono<ResourceLoadPool>
{
    public GameObject GetPoolPrefab(string prefabName)
    {
        return Resources.Load<GameObject>(prefabName);
    }
}
