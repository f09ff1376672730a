/*
 * Restarts the truck's Animator state from its beginning on layer 0 whenever PlayTruckAnim is
 * called.
 */
using MelroNia;
using UnityEngine;

public class TruckAnim : EZSingletonMono<TruckAnim>
{
    private Animator animator;
    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void PlayTruckAnim()
    {
        animator.Play("货车", 0 ,0f);
    }
}
