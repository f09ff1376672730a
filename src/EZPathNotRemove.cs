/*
 * Marker: EZPathRemoveMeshRender skips children carrying it along with their subtrees.
 */
using UnityEngine;

public class EZPathNotRemove : MonoBehaviour
{
    
}
