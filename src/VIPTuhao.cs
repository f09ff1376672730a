/*
 * Drives a helicopter's arrival and departure from two messages. Start resets the helicopter to
 * its hidden start pose, then registers ComeOn for ShowHelicopterAD and FlyAway for
 * HideHelicopterAD. Arrival shows the model and sets ComeOn; Update polls until the animator
 * enters the landing state, and two seconds later the helicopter lands, shows MagicEffect and
 * calls GlobalData.ShowADByHelicopter. Departure sets Go, the helicopter takes off two seconds
 * later, and ten seconds after that everything is hidden and reset.
 */
using System;
using UnityEngine;
using DG.Tweening;
using MelroNia;

public class VIPTuhao : MonoBehaviour
{
    [NonSerialized]
    public float IntervalTime;
    [Tooltip("直升机模型")]
    public GameObject Helicopter;
    [Tooltip("直升机风扇动画")]
    public GameObject FanEffect01;
    [Tooltip("直升机风扇动画")]
    public GameObject FanEffect02;
    [Tooltip("降落台粒子特效")]
    public GameObject MagicEffect;

    private Animator copterAnimator;
    private Animator feijiAnimator;
    private float addTime;

    private Vector3 copterPos = new Vector3(0, 30f, 120);
    private Vector3 copterRot = new Vector3(0, -90, 20);

    private bool enableFlying;
    private bool isDown;

    private void Start()
    {
        Helicopter_Init();

        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.ShowHelicopterAD.ToString(), ComeOn, DelegeteType.SINGULAR);
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.HideHelicopterAD.ToString(), FlyAway, DelegeteType.SINGULAR);
    }

    private void Update()
    {
        // Polled on every tenth frame only, and isDown blocks repeats, so Helicopter_Down runs
        // once per arrival until ResetHelicopter clears isDown.
        if ((Time.frameCount % 10 == 0) && !isDown)
        {
            if(copterAnimator.GetCurrentAnimatorStateInfo(0).IsName("降落"))
            {
                isDown = true;
                Helicopter_Down();
            }
        }
    }

    public void ComeOn(string param)
    {
        Helicopter_ComeOn();
    }

    public void FlyAway(string param)
    {
        Helicopter_GoAway();
    }


    void CreateTuhao()
    {
    }

    void ResetHelicopter()
    {
        enableFlying = false;
        isDown = false;
        Helicopter.SetActive(false);
        SetFanActive(false);
        copterAnimator.SetBool("ComeOn", false);
        copterAnimator.SetBool("Go", false);
        feijiAnimator.SetBool("Go", false);
        feijiAnimator.SetBool("Down", false);
        // Restores the start pose, (0,30,120) with the rotation from copterRot, so the next ComeOn
        // starts from the same place.
        Helicopter.transform.localPosition = copterPos;
        Helicopter.transform.localRotation = Quaternion.Euler(copterRot);
    }

    void Helicopter_Init()
    {
        MagicEffect.SetActive(false);
        copterAnimator = Helicopter.GetComponent<Animator>();
        // Expects a child named fj under the helicopter; Find returns null otherwise and
        // GetComponent on it throws.
        feijiAnimator = Helicopter.transform.Find("fj").GetComponent<Animator>();
        ResetHelicopter();
    }

    void Helicopter_ComeOn()
    {
        Helicopter.SetActive(true);
        copterAnimator.SetBool("ComeOn", true);
        SetFanActive(true);
        CreateTuhao();
    }

    void Helicopter_Down()
    {
        // Invoke calls the method by its name after 2 seconds, so renaming Helicopter_DownDelay
        // breaks it without a compile error.
        Invoke("Helicopter_DownDelay", 2);
    }

    void Helicopter_DownDelay()
    {
        copterAnimator.SetBool("ComeOn", false);
        feijiAnimator.SetBool("Down", true);
        MagicEffect.SetActive(true);
        SetFanActive(false);
        GlobalData.Instance.ShowADByHelicopter();
    }

    public void Helicopter_GoAway()
    {
        feijiAnimator.SetBool("Go", true);
        Invoke("Helicopter_GoAway_Delay", 2);
    }

    void Helicopter_GoAway_Delay()
    {
        feijiAnimator.SetBool("Down", false);
        MagicEffect.SetActive(false);
        copterAnimator.SetBool("Go", true);
        SetFanActive(true);
        // After another 10 seconds the helicopter is hidden and reset, ready for the next ComeOn.
        Invoke("Helicopter_Disapear", 10.0f);
    }

    void Helicopter_Disapear()
    {
        ResetHelicopter();
    }

    void SetFanActive(bool isShow)
    {
        FanEffect01.SetActive(isShow);
        FanEffect02.SetActive(isShow);
    }
}
