/*
 * On each right mouse button press, pushes the Rigidbody found at Start upward with a force of 10
 * and logs it.
 */
using UnityEngine;

public class TestRigidbody : MonoBehaviour
{
    Rigidbody rb;
    public float thrust;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            rb.AddForce(Vector3.up * 10f);
            Debug.Log("add force");
        }
    }
}
