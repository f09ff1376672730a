/*
 * Plays a configurable show or hide animation on this panel's RectTransform. The selected
 * AnimationType chooses between a punch and a full move, rotate, scale and fade tween. The show
 * animation runs once from Start and again on every later enable. While the panel is active, Q
 * replays the show animation and E replays the hide animation.
 */
using UnityEngine;
using King.UI.Animation;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.UI;

[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(CanvasGroup))]
[RequireComponent(typeof(GraphicRaycaster))]
public class KingPanelAnim : MonoBehaviour
{
    [Header("Q键显示E键隐藏")]
    public AnimationType animTypeShow;
    public AnimationType animTypeHide;
    public UIAnimationData animationDataShow;
    public UIAnimationData animationDataHide;
    public UIAnimation animShow;
    public UIAnimation animHide;
    public Vector3 StartPosition = UIAnimator.DEFAULT_START_POSITION;
    Vector3 StartRotation = UIAnimator.DEFAULT_START_ROTATION;
    Vector3 StartScale = UIAnimator.DEFAULT_START_SCALE;
    float StartAlpha = 1;


    RectTransform rect;
    /// <summary>
    /// Set in Start. OnEnable runs before Start on the first enable, so this flag keeps that first
    /// OnEnable from animating before rect has been fetched.
    /// </summary>
    bool isInit;
    void Start()
    {
        rect = GetComponent<RectTransform>();
        isInit = true;
        StartShow();
    }
    void OnEnable()
    {
        if (isInit)
        {
            StartShow();
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            StartShow();
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            StartHide();
        }
    }

    public void StartShow()
    {
        // The Show and Hide types both run the full tween with animShow, while Loop and State do
        // nothing.
        switch (animTypeShow)
        {
            case AnimationType.Punch:
                DoPunch(animShow);
                break;
            case AnimationType.Show:
                DoOther(animShow);
                break;
            case AnimationType.Hide:
                DoOther(animShow);
                break;
            case AnimationType.Loop:
                break;
            case AnimationType.State:
                break;
        }
    }
    public void StartHide()
    {
        // Uses the same mapping as StartShow, but driven by animTypeHide and animHide.
        switch (animTypeHide)
        {
            case AnimationType.Punch:
                DoPunch(animHide);
                break;
            case AnimationType.Show:
                DoOther(animHide);
                break;
            case AnimationType.Hide:
                DoOther(animHide);
                break;
            case AnimationType.Loop:
                break;
            case AnimationType.State:
                break;
        }
    }

    public void DoPunch(UIAnimation data)
    {
        // Only move, rotate and scale are punched, and alpha is not touched on this path.
        UIAnimator.MovePunch(rect, data, StartPosition, null);
        UIAnimator.RotatePunch(rect, data, StartRotation, null);
        UIAnimator.ScalePunch(rect, data, StartScale, null);
    }
    public void DoOther(UIAnimation data)
    {
        // Returns quietly when called before Start has fetched the RectTransform.
        if (rect == null)
        {
            return;
        }

        // Each channel takes its from and to values from data and the stored start value, then
        // tweens with updateData false. Fade uses StartAlpha, which is 1, as its base.
        Vector3 moveFrom = UIAnimator.GetAnimationMoveFrom(rect, data, StartPosition);
        Vector3 moveTo = UIAnimator.GetAnimationMoveTo(rect, data, StartPosition);
        UIAnimator.Move(rect, data, moveFrom, moveTo, updateData: false, null);
        Vector3 rotateFrom = UIAnimator.GetAnimationRotateFrom(data, StartRotation);
        Vector3 rotateTo = UIAnimator.GetAnimationRotateTo(data, StartRotation);
        UIAnimator.Rotate(rect, data, rotateFrom, rotateTo, updateData: false, null);
        Vector3 scaleFrom = UIAnimator.GetAnimationScaleFrom(data, StartScale);
        Vector3 scaleTo = UIAnimator.GetAnimationScaleTo(data, StartScale);
        UIAnimator.Scale(rect, data, scaleFrom, scaleTo, updateData: false, null);
        float fadeFrom = UIAnimator.GetAnimationFadeFrom(data, StartAlpha);
        float fadeTo = UIAnimator.GetAnimationFadeTo(data, StartAlpha);
        UIAnimator.Fade(rect, data, fadeFrom, fadeTo, updateData: false, null);
    }

}
