using UnityEngine;
using MelroNia;

public class SetCanvasCamK : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		GetComponent<Canvas>().worldCamera = EZSingletonMono<UIManagerK>.Instance.uicam;
	}
}
