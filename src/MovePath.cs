/*
 * Holds a time scale and waypoint transforms; its Update does nothing.
 */
using UnityEngine;

public class MovePath : MonoBehaviour
{
	private void Update()
	{
	}

	public float timeScale = 10f;

	public Transform[] dotArr;
}
