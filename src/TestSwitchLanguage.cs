/*
 * Applies the inspector language at Awake and again every frame, so a change made while running
 * takes effect on the next frame.
 */
using UnityEngine;
using MelroNia;
public class TestSwitchLanguage : MonoBehaviour
{
    public LocalTypeEnum type = LocalTypeEnum.ENGLISH;

    private void Awake()
    {
        EZSingletonMono<EZLocalization>.Instance.SetLocalType(type);
    }

    private void Update()
    {
        EZSingletonMono<EZLocalization>.Instance.SetLocalType(type);
    }
}
