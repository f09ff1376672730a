/*
 * Base for screen-space effects that track a world Transform. Awake caches the GameObject and
 * RectTransform and hides the object, and UpdatePosition places the rect over the followed point.
 */
using UnityEngine;
using MelroNia;

public class UIEffectBase : MonoBehaviour, IFollowTransform
{
    protected GameObject _gameObject;
    protected RectTransform _rectTransform;

    protected Transform followTransform;

    protected void Awake()
    {
        _gameObject = gameObject;
        _gameObject.SetActive(false);
        _rectTransform = GetComponent<RectTransform>();
    }

    protected void UpdatePosition(Vector2 offset = new Vector2())
    {
        // Projects a point 2.8 units above the followed transform into viewport space, then maps 0
        // to 1 onto a range centred on the UI root. With a root width of 1080, viewport x 0.5
        // gives 0 and x 1 gives 540. SetFollowTransform must have been called first.
        Vector2 viewportPos = EZSingletonMono<EZCamera>.Instance.MainCamera.WorldToViewportPoint(new Vector3(followTransform.position.x, followTransform.position.y + 2.8f, followTransform.position.z));
        Vector2 anchoredPos = new Vector2(viewportPos.x * EffectsManager.Instance.UIRoot.sizeDelta.x - EffectsManager.Instance.UIRoot.sizeDelta.x * 0.5f, viewportPos.y * EffectsManager.Instance.UIRoot.sizeDelta.y - EffectsManager.Instance.UIRoot.sizeDelta.y * 0.5f);

        _rectTransform.anchoredPosition = anchoredPos + offset;

    }
    public void SetFollowTransform(Transform follow)
    {
        followTransform = follow;
    }
}
