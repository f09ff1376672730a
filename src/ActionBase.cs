/*
 * Base for components that react to an agent reaching or leaving a point: Init caches the
 * transform, finds the sibling LinkBase whose events subclasses subscribe to, and picks the visual
 * root.
 */
using UnityEngine;

public abstract class ActionBase : MonoBehaviour
{
    protected Transform Root;
    protected LinkBase link;

    protected Transform _transform;

    protected abstract void ReachAction(MelroNia.EZAILerp ai);

    protected abstract void LeaveAction(MelroNia.EZAILerp ai);


    protected virtual void Init()
    {
        _transform = transform;
        link = GetComponent<LinkBase>();
        if (!link)
        {
            Debug.LogError("ActionBase don't find Link at " + gameObject.name);
        }

        // Root is the first child when one exists, else this transform; effects are spawned there.
        if (_transform.childCount > 0)
        {
            Root = _transform.GetChild(0);

        }
        else
        {
            Root = _transform;
        }
    }

    protected virtual void QueueNumChange()
    {
        
    }
}
