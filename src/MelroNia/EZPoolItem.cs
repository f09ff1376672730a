/*
 * Serializable record of one pool entry's name, object, amount and expand flag, editable in the
 * Inspector.
 */
using UnityEngine;

namespace MelroNia
{
    [System.Serializable]
    public class EZPoolItem
    {
        public string poolName;
        public GameObject poolObject;
        public int poolAmount;
        public bool shouldExpand = true;
    }
}
