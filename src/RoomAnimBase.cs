/*
 * Base for objects that control one named clip of their Animation component. Subclasses pass the
 * clip name to Init from Start, after Awake has fetched the component. The speed setters need both
 * the component and a clip of that name to exist.
 */
using UnityEngine;

public class RoomAnimBase : MonoBehaviour
{
    protected Animation animation_;
    protected bool isFirst = true;
    protected string animName;

    public void Awake()
    {
        animation_ = GetComponent<Animation>();
    }

    public virtual void Init(string animName_)
    {
        animName = animName_;
    }

    public virtual void Play()
    {
        if (animation_ != null)
        {
            animation_.Play(animName);
        }    
    }

    /// <summary>
    /// A negative speed runs the clip backwards from its current time, but it doesn't start
    /// playback by itself.
    /// </summary>
    public virtual void BackPlay()
    {
        animation_[animName].speed = -1f;
    }

    public virtual void Pause()
    {
        animation_[animName].speed = 0;
    }

    /// <summary>
    /// isFirst is per instance, so only the first call on each object pauses the clip.
    /// </summary>
    public virtual void PauseFirst()
    {
        if (isFirst)
        {
            animation_[animName].speed = 0f;
            isFirst = false;
        }
    }

    public virtual void Continue()
    {
        animation_[animName].speed = 1f;
    }
}
