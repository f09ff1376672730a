using UnityEngine;

/*
 * An effect that keeps itself over a world object.
 */
public interface IFollowTransform
{
    void SetFollowTransform(Transform follow);
}
