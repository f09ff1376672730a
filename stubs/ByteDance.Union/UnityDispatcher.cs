// Stands in for the ad SDK's UnityDispatcher: a task posted from any thread runs on the player loop,
// at the start of the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ByteDance.Union
{
    public static class UnityDispatcher
    {
        static readonly List<Action> queued = new List<Action>();
        static bool hooked;

        public static void PostTask(Action task)
        {
            lock (queued)
            {
                if (!hooked) { StandIn.FrameStarting += Run; StandIn.Resetting += Clear; hooked = true; }
                queued.Add(task);
            }
        }

        // Tasks posted while these run wait for the frame after.
        static void Run()
        {
            Action[] due;
            lock (queued) { due = queued.ToArray(); queued.Clear(); }
            foreach (var task in due) task();
        }

        static void Clear()
        {
            lock (queued)
            {
                queued.Clear();
                StandIn.FrameStarting -= Run;
                StandIn.Resetting -= Clear;
                hooked = false;
            }
        }
    }
}
