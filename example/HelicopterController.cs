// The helicopter's animator controller (an asset of the main scene), played through the real Animator
// calls: ComeOn flies it in ("飞入") and lands it ("降落", which VIPTuhao waits for) a few seconds
// later; Go takes it off ("飞走").
using UnityEngine;

public class HelicopterController : MonoBehaviour
{
    public float flyInTime = 4;
    Animator animator;
    float flying;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        var state = animator.GetCurrentAnimatorStateInfo(0);
        if (animator.GetBool("Go"))
        {
            if (!state.IsName("飞走")) animator.Play("飞走");
        }
        else if (animator.GetBool("ComeOn") && !state.IsName("降落"))
        {
            if (!state.IsName("飞入"))
            {
                animator.Play("飞入");
                flying = 0;
            }
            else if ((flying += Time.deltaTime) >= flyInTime) animator.Play("降落");
        }
    }
}
