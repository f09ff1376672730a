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
        Vector2 screenPos = EZSingletonMono<EZCamera>.Instance.MainCamera.WorldToViewportPoint(new Vector3(followTransform.position.x, followTransform.position.y + 2.8f, followTransform.position.z));
        Vector2 _viewPos = new Vector2(screenPos.x * EffectsManager.Instance.UIRoot.sizeDelta.x - EffectsManager.Instance.UIRoot.sizeDelta.x * 0.5f, screenPos.y * EffectsManager.Instance.UIRoot.sizeDelta.y - EffectsManager.Instance.UIRoot.sizeDelta.y * 0.5f);

        _rectTransform.anchoredPosition = _viewPos + offset;

    }
    public void SetFollowTransform(Transform follow)
    {
        followTransform = follow;
    }
}
