/*
 * Stores a material list and caches its count in Awake, so later changes to the list don't update
 * RenderMaterialCount.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomMaterial : MonoBehaviour
{
    public List<Material> RenderMaterialList = new List<Material>();
    public int RenderMaterialCount;

    private void Awake()
    {
        RenderMaterialCount = RenderMaterialList.Count;
    }
}
