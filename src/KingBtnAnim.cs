/*
 * Plays a move, rotate and scale punch on this RectTransform when its Button is clicked or B is
 * pressed, then schedules the callbacks stored by SetButton to fire at the animation's start and
 * end. Awake wires the click to StartShow, so the Button must be on this object at Awake for
 * clicks to animate. InvokeCallbacks fires nothing when the animation is null or disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using King.UI.Animation;
using UnityEngine.Events;
using UnityEngine.UI;

public class KingBtnAnim : MonoBehaviour
{
    [Header("B键进行动画测试")]
    public UIAnimationData animationDataShow;
    public UIAnimation animShow;
    public Vector3 StartPosition = UIAnimator.DEFAULT_START_POSITION;
    Vector3 StartRotation = UIAnimator.DEFAULT_START_ROTATION;
    Vector3 StartScale = UIAnimator.DEFAULT_START_SCALE;

    RectTransform rect;
    [HideInInspector]
    public Button btn;
    UnityAction actStart;
    UnityAction actEnd;

    public bool doimmediately;

    void Awake()
    {
        rect = GetComponent<RectTransform>();
        btn = GetComponent<Button>();

        if (btn != null)
        {
            btn.enabled = true;
            btn.onClick.AddListener(StartShow);
        }
    }
    void OnEnable()
    {
        if (btn != null)
        {
            btn.enabled = true;
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            StartShow();
        }
    }

    public void StartShow()
    {
        DoPunch(animShow);
    }
    public void DoPunch(UIAnimation data)
    {
        // Skips the punch and fires only the end callback at once, so the start callback never
        // runs on this path.
        if (doimmediately)
        {
            if (actEnd != null)
            {
                actEnd();
            }
            return;
        }

        UIAnimator.MovePunch(rect, data, StartPosition,null);
        UIAnimator.RotatePunch(rect, data, StartRotation, null);
        UIAnimator.ScalePunch(rect, data, StartScale, null);

        // The callbacks are passed in as arguments here, so a later SetButton call does not change
        // callbacks that are already scheduled.
        Coroutiner.Start(InvokeCallbacks(data, actStart, actEnd));
    }
    public void SetButton(UnityAction onStart, UnityAction onEnd)
    {
        actStart = onStart;
        actEnd = onEnd;
    }

    private static IEnumerator InvokeCallbacks(UIAnimation animation, UnityAction onStartCallback, UnityAction onCompleteCallback)
    {
        if (animation == null || !animation.Enabled)
        {
            yield break;
        }

        // Real-time waits ignore Time.timeScale. With StartDelay 0.2 and TotalDuration 1, the
        // start callback fires at 0.2 s and the completion callback at 1.0 s.
        yield return new WaitForSecondsRealtime(animation.StartDelay);

        if (onStartCallback != null)
        {
            onStartCallback();
        }

        yield return new WaitForSecondsRealtime(animation.TotalDuration - animation.StartDelay);

        if (onCompleteCallback != null)
        {
            onCompleteCallback();
        }
    }
}
