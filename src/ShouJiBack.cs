using MelroNia;
using UnityEngine;

public class ShouJiBack : MonoBehaviour
{

	public static ShouJiBack Instance;
	CanvasTypeK type1;
	void Awake()
	{
		Instance = this;
	}



	// Update is called once per frame
	void Update()
	{

	}

	public void SetHideCanvas(CanvasTypeK type3)
	{
		this.type1 = type3;
	}
}
