/*
 * Pressing Space passes the assigned gx3 to RuleManager.SaleMyCar.
 */
using UnityEngine;

public class TestGx : MonoBehaviour
{
    public ProgressSpeedInSall gx3;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            RuleManager.SaleMyCar(gx3);
        }
    }
}
