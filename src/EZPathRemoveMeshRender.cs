/*
 * When Remove is set, strips MeshRenderer and MeshCollider components from this object's
 * descendants at Awake, leaving the object's own components in place.
 */
using UnityEngine;

public class EZPathRemoveMeshRender : MonoBehaviour
{
    public bool Remove;

    Transform tmpTr;
    MeshRenderer tmpMeshRenderer;
    MeshCollider tmpMeshCollider;
    void Awake()
    {
        if (Remove)
        {
            RemoveMeshRender(transform);
        }
    }

    void RemoveMeshRender(Transform tr)
    {
        for (int i = 0; i < tr.childCount; i++)
        {
            tmpTr = tr.GetChild(i);
            // Children marked with EZPathNotRemove are skipped together with their whole subtree.
            if (tmpTr.GetComponent<EZPathNotRemove>()) continue;

                tmpMeshRenderer = tmpTr.GetComponent<MeshRenderer>();
                tmpMeshCollider = tmpTr.GetComponent<MeshCollider>();
                if (tmpMeshRenderer)
                {
                    Destroy(tmpMeshRenderer);
                }
                if (tmpMeshCollider)
                {
                    Destroy(tmpMeshCollider);
                }
                // Descends only into children that had neither component; a child that lost one
                // keeps its own children untouched.
                if (!tmpMeshRenderer && !tmpMeshCollider)
                {
                    RemoveMeshRender(tmpTr);
                    continue;
                }            
        }
    }
}
