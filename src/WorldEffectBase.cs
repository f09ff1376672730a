/*
 * A pooled world-space effect that shows for LiveTime seconds, then restores its position and
 * scale and returns to the pool.
 */
using UnityEngine;

public class WorldEffectBase : MonoBehaviour
{
    public float LiveTime = 3f;

    float addTime;
    bool isShowing;

    GameObject _gameObject;
    protected Transform _transform;
    Vector3 posOrigin;
    Vector3 scaleOrigin;

    void Awake()
    {
        _gameObject = gameObject;
        _transform = _gameObject.transform;
    }

    /// <summary>
    /// Stores the current position and scale before applying the offset and scale factor, so
    /// OnComplete can undo both before pooling.
    /// </summary>
    public void StartEffect(Vector3 offset = new Vector3(), float scale = 1)
    {
        posOrigin = _transform.position;
        scaleOrigin = _transform.localScale;

        _transform.position = posOrigin + offset;
        _transform.localScale = scaleOrigin * scale;

        isShowing = true;
        _gameObject.SetActive(true);
    }

    void Update()
    {
        if (isShowing)
        {
            addTime += Time.deltaTime;
            // With LiveTime 3, the effect completes on the first frame after more than 3 seconds
            // have built up.
            if (addTime > LiveTime)
            {
                OnComplete();
            }
        }
    }

    void OnComplete()
    {
        isShowing = false;
        addTime = 0;
        _transform.position = posOrigin;
        _transform.localScale = scaleOrigin;
        MelroNia.EZSingletonMono<MelroNia.EZPool>.Instance.Destory(_gameObject);
    }
}
