// Stands in for the Spine runtime (Spine.AnimationState, TrackEntry) and Spine-Unity's SkeletonGraphic
// (Spine.Unity). No skeleton is drawn; the animation state records what is set on each track.
using System.Collections.Generic;

namespace Spine
{
    public class TrackEntry
    {
        public int TrackIndex { get; internal set; }
        public string AnimationName { get; internal set; }
        public bool Loop { get; set; }
    }

    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
            => tracks[trackIndex] = new TrackEntry { TrackIndex = trackIndex, AnimationName = animationName, Loop = loop };

        public TrackEntry GetCurrent(int trackIndex) => tracks.TryGetValue(trackIndex, out var t) ? t : null;
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        AnimationState state;

        public AnimationState AnimationState { get { if (state == null) Initialize(false); return state; } }

        // Makes the animation state (anew when overwrite is set).
        public void Initialize(bool overwrite)
        {
            if (state == null || overwrite) state = new AnimationState();
        }
    }
}
