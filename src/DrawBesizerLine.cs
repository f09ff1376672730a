/*
 * Draws a smooth Catmull-Rom curve through the positions of the basePoint objects into a
 * LineRenderer, then moves sphere along it. Start samples the curve once into the static lsPoint
 * list, which all instances share. Update then advances a float index through that list every
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DrawBesizerLine : MonoBehaviour
{
	private void Start()
	{
		this.lineRender = base.gameObject.GetComponent<LineRenderer>();
		this.InitPoint();
	}

	private void Update()
	{
		// speed counts samples per second, so at 60 the sphere crosses 200 samples in about 3.3
		// seconds and then holds at the last sample.
		this.length += Time.deltaTime * this.speed;
		if (this.length >= DrawBesizerLine.lsPoint.Count - 1)
		{
			this.length = DrawBesizerLine.lsPoint.Count - 1;
		}
		this.sphere.transform.localPosition = DrawBesizerLine.lsPoint[(int)this.length];
	}

	private void InitPoint()
	{
		Vector3[] positions = new Vector3[this.basePoint.Length];
		for (int i = 0; i < positions.Length; i++)
		{
			positions[i] = this.basePoint[i].transform.position;
		}
		this.GetTrackPoint(positions);
	}

	public void GetTrackPoint(Vector3[] track)
	{
		Vector3[] controlPoints = this.PathControlPointGenerator(track);
		// With 4 base points and a baseCount of 50 there are 200 samples, and t = i / 200 always
		// stays below 1.
		int positionCount = track.Length * this.baseCount;
		this.lineRender.positionCount = positionCount;
		DrawBesizerLine.lsPoint.Clear();
		for (int i = 0; i < positionCount; i++)
		{
			float t = (float)i / positionCount;
			Vector3 point = this.Interp(controlPoints, t);
			this.lineRender.SetPosition(i, point);
			DrawBesizerLine.lsPoint.Add(point);
		}
	}

	public Vector3[] PathControlPointGenerator(Vector3[] path)
	{
		Vector3[] controlPoints = new Vector3[path.Length + 2];
		Array.Copy(path, 0, controlPoints, 1, path.Length);
		// Each end is mirrored across its neighbour, so the curve leaves the first real point
		// heading the same way as the path. For example, (0,0,0) followed by (1,0,0) gives a
		// leading control point at (-1,0,0).
		controlPoints[0] = controlPoints[1] + (controlPoints[1] - controlPoints[2]);
		controlPoints[controlPoints.Length - 1] = controlPoints[controlPoints.Length - 2] + (controlPoints[controlPoints.Length - 2] - controlPoints[controlPoints.Length - 3]);
		// When the path starts and ends on the same point, the padding wraps around instead, so
		// the curve closes smoothly.
		if (controlPoints[1] == controlPoints[controlPoints.Length - 2])
		{
			Vector3[] wrapped = new Vector3[controlPoints.Length];
			Array.Copy(controlPoints, wrapped, controlPoints.Length);
			wrapped[0] = wrapped[wrapped.Length - 3];
			wrapped[wrapped.Length - 1] = wrapped[2];
			controlPoints = new Vector3[wrapped.Length];
			Array.Copy(wrapped, controlPoints, wrapped.Length);
		}
		return controlPoints;
	}

	public Vector3 Interp(Vector3[] pos, float t)
	{
		// pos holds n+2 control points for n real points, which gives n-1 segments. With 4 real
		// points segmentCount is 3, and t = 0.5 selects segment 1 at local 0.5, using pos[1] through
		// pos[4].
		int segmentCount = pos.Length - 3;
		int segment = Mathf.Min(Mathf.FloorToInt(t * segmentCount), segmentCount - 1);
		float localT = t * segmentCount - segment;
		Vector3 p0 = pos[segment];
		Vector3 p1 = pos[segment + 1];
		Vector3 p2 = pos[segment + 2];
		Vector3 p3 = pos[segment + 3];
		return 0.5f * ((-p0 + 3f * p1 - 3f * p2 + p3) * (localT * localT * localT) + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (localT * localT) + (-p0 + p2) * localT + 2f * p1);
	}

	public static List<Vector3> lsPoint = new List<Vector3>();

	public int baseCount = 50;

	private float speed = 60f;

	public GameObject[] basePoint;

	public Transform sphere;

	private float length;

	private LineRenderer lineRender;
}
