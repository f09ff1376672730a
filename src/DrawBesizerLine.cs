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
		if (this.length >= (float)(DrawBesizerLine.lsPoint.Count - 1))
		{
			this.length = (float)(DrawBesizerLine.lsPoint.Count - 1);
		}
		this.sphere.transform.localPosition = DrawBesizerLine.lsPoint[(int)this.length];
	}

	private void InitPoint()
	{
		Vector3[] array = new Vector3[this.basePoint.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = this.basePoint[i].transform.position;
		}
		this.GetTrackPoint(array);
	}

	public void GetTrackPoint(Vector3[] track)
	{
		Vector3[] array = this.PathControlPointGenerator(track);
		// With 4 base points and a baseCount of 50 there are 200 samples, and t = i / 200 always
		// stays below 1.
		int positionCount = track.Length * this.baseCount;
		this.lineRender.positionCount = positionCount;
		DrawBesizerLine.lsPoint.Clear();
		for (int i = 0; i < positionCount; i++)
		{
			float t = (float)i / (float)positionCount;
			Vector3 vector = this.Interp(array, t);
			this.lineRender.SetPosition(i, vector);
			DrawBesizerLine.lsPoint.Add(vector);
		}
	}

	public Vector3[] PathControlPointGenerator(Vector3[] path)
	{
		Vector3[] array = path;
		Vector3[] array2 = new Vector3[array.Length + 2];
		Array.Copy(array, 0, array2, 1, array.Length);
		// Each end is mirrored across its neighbour, so the curve leaves the first real point
		// heading the same way as the path. For example, (0,0,0) followed by (1,0,0) gives a
		// leading control point at (-1,0,0).
		array2[0] = array2[1] + (array2[1] - array2[2]);
		array2[array2.Length - 1] = array2[array2.Length - 2] + (array2[array2.Length - 2] - array2[array2.Length - 3]);
		// When the path starts and ends on the same point, the padding wraps around instead, so
		// the curve closes smoothly.
		if (array2[1] == array2[array2.Length - 2])
		{
			Vector3[] array3 = new Vector3[array2.Length];
			Array.Copy(array2, array3, array2.Length);
			array3[0] = array3[array3.Length - 3];
			array3[array3.Length - 1] = array3[2];
			array2 = new Vector3[array3.Length];
			Array.Copy(array3, array2, array3.Length);
		}
		return array2;
	}

	public Vector3 Interp(Vector3[] pos, float t)
	{
		// pos holds n+2 control points for n real points, which gives n-1 segments. With 4 real
		// points num is 3, and t = 0.5 selects segment 1 at local 0.5, using pos[1] through
		// pos[4].
		int num = pos.Length - 3;
		int num2 = Mathf.Min(Mathf.FloorToInt(t * (float)num), num - 1);
		float num3 = t * (float)num - (float)num2;
		Vector3 vector = pos[num2];
		Vector3 vector2 = pos[num2 + 1];
		Vector3 vector3 = pos[num2 + 2];
		Vector3 vector4 = pos[num2 + 3];
		return 0.5f * ((-vector + 3f * vector2 - 3f * vector3 + vector4) * (num3 * num3 * num3) + (2f * vector - 5f * vector2 + 4f * vector3 - vector4) * (num3 * num3) + (-vector + vector3) * num3 + 2f * vector2);
	}

	public static List<Vector3> lsPoint = new List<Vector3>();

	public int baseCount = 50;

	private float speed = 60f;

	public GameObject[] basePoint;

	public Transform sphere;

	private float length;

	private LineRenderer lineRender;
}
