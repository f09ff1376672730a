/*
 * A radial progress indicator that fills an image over a given time while following a world
 * object, then returns itself to the pool. StartProgress reparents it under the UI root, positions
 * it and shows it. LateUpdate advances time scaled by timeScale, and updates the fill and position
 * only while the followed point is on screen. It is returned when the fill reaches 1 or after 20
 * unscaled seconds, whichever comes first.
 */
using UnityEngine;
using UnityEngine.UI;
using MelroNia;

[DefaultExecutionOrder(7)]
public class UIEffectCircleProgress : UIEffectBase
{
    public Image CircleImg;

    private float fillTime;
    private float curFillTime;
    private float timeScale = 1f;
    private bool isFilling;
    private float forceRemoveTime = 20f;
    private float addForceRemoveTime;

    void Awake()
    {
        // The base Awake hides the new instance, and the circle starts empty.
        base.Awake();
        SetProgress(0f);
    }

    void LateUpdate()
    {
        if (isFilling)
        {
            curFillTime += Time.deltaTime * timeScale;
            //相机中显示时才显示效果
            if (EZSingletonMono<EZCamera>.Instance.IsInMainCamera(followTransform.position))
            {
                SetProgress(curFillTime / fillTime);
                UpdatePosition();
            }


            // This timer counts frame time whether or not the effect is visible, so an effect that
            // stays off screen is still removed.
            addForceRemoveTime += Time.deltaTime;
            if (addForceRemoveTime >= this.forceRemoveTime)
            {
                addForceRemoveTime = 0;
                OnComplete();
            }
        }
    }

    public void UpdateFillTime(float circleTime)
    {
        fillTime = circleTime;
    }

    public void StartProgress(float circleTime)
    {
        this.fillTime = circleTime;
        isFilling = true;
        addForceRemoveTime = 0;
        _rectTransform.SetParent(EffectsManager.Instance.UIRoot, false);
        UpdatePosition();
        _gameObject.SetActive(true);
    }

    public void SetTimeScale(float scale)
    {
        timeScale = scale;
    }

    /// <summary>
    /// With curFillTime 1.5 and fillTime 3 the fill becomes 0.5; at a ratio of 1 or more the effect
    /// completes instead.
    /// </summary>
    void SetProgress(float fillAmount)
    {
        if (fillAmount >= 1f)
        {
            OnComplete();
            return;
        }
        CircleImg.fillAmount = fillAmount;
    }

    void OnComplete()
    {
        isFilling = false;
        curFillTime = 0;
        CircleImg.fillAmount = 0;
        MelroNia.EZSingletonMono<MelroNia.EZPool>.Instance.Destory(_gameObject);
    }
}
