/*
 * Empty MonoBehaviour whose Start does nothing, so attaching it has no effect.
 */
using UnityEngine;

public class TestTabtoy_Mono : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

  
}
