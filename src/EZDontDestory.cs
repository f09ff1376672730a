/*
 * Keeps the GameObject it is attached to alive across scene loads.
 */
using UnityEngine;

public class EZDontDestory : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
