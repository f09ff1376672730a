using UnityEngine;

public class TestUILogic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
