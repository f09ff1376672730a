using MelroNia;
using UnityEngine;

public class ShouJiBack : MonoBehaviour
{

	public static ShouJiBack Instance;
	CanvasTypeK hideCanvasType;
	void Awake()
	{
		Instance = this;
	}



	// Update is called once per frame
	void Update()
	{

	}

	public void SetHideCanvas(CanvasTypeK type)
	{
		this.hideCanvasType = type;
	}
}
