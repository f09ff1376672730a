// Stands in for DOTween's Path (DG.Tweening.Plugins.Core.PathCore): a linear or Catmull-Rom path
// through waypoints, travelled at constant speed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
        internal readonly PathType type;
        internal readonly Vector3[] wps;
        internal readonly int subdivisionsXSegment;
        internal Vector3 first, last;
        Vector3[] pts;
        float[] dist;

        public Path(PathType type, Vector3[] waypoints, int subdivisionsXSegment, Color? gizmoColor = null)
        {
            this.type = type;
            wps = waypoints ?? new Vector3[0];
            this.subdivisionsXSegment = Math.Max(1, subdivisionsXSegment);
        }

        // The path starts at the tweened object's position when the tween starts.
        internal void Build(Vector3 start, bool relative, bool closed)
        {
            var p = new List<Vector3> { start };
            foreach (var w in wps) p.Add(relative ? start + w : w);
            if (closed) p.Add(start);
            first = p[0];
            last = p[p.Count - 1];
            var samples = new List<Vector3> { p[0] };
            for (int i = 0; i < p.Count - 1; i++)
            {
                // Every type other than Linear, CubicBezier included, is sampled as Catmull-Rom
                // here; DOTween reads CubicBezier waypoints as a point followed by two control
                // points.
                if (type == PathType.Linear) { samples.Add(p[i + 1]); continue; }
                Vector3 p0 = i > 0 ? p[i - 1] : closed && p.Count > 2 ? p[p.Count - 2] : p[i] * 2 - p[i + 1];
                Vector3 p3 = i + 2 < p.Count ? p[i + 2] : closed && p.Count > 2 ? p[1] : p[i + 1] * 2 - p[i];
                for (int j = 1; j <= subdivisionsXSegment; j++)
                    samples.Add(CatmullRom(p0, p[i], p[i + 1], p3, (float)j / subdivisionsXSegment));
            }
            pts = samples.ToArray();
            dist = new float[pts.Length];
            for (int i = 1; i < pts.Length; i++) dist[i] = dist[i - 1] + Vector3.Distance(pts[i - 1], pts[i]);
        }

        static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            float t2 = t * t, t3 = t2 * t;
            return 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * t2 + (3 * p1 - p0 - 3 * p2 + p3) * t3);
        }

        // Point at the given fraction of the path's length.
        internal Vector3 GetPoint(float perc)
        {
            float total = dist[dist.Length - 1];
            if (pts.Length == 1 || total <= 0) return pts[0];
            float d = Math.Min(Math.Max(perc, 0), 1) * total;
            int i = Array.BinarySearch(dist, d);
            if (i >= 0) return pts[i];
            i = ~i;
            float seg = dist[i] - dist[i - 1];
            return Vector3.Lerp(pts[i - 1], pts[i], seg > 0 ? (d - dist[i - 1]) / seg : 0);
        }
    }
}
