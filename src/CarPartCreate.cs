/*
 * Creates one car part from the "carCreate_Pool" pool at a fixed start position, names it, parents
 * it under the object tagged IndiaCarList, activates it and sets its AssemblyMove isMove to "运动".
 * CarPartManager calls CarPartCreateInit each time it releases a queued part.
 */
using UnityEngine;
using MelroNia;

public class CarPartCreate : EZSingletonMono<CarPartCreate>
{
    private const string carCreate_Pool = "carCreate_Pool";

    private int partNumber = 0;
    private Vector3 carBeginPosition;
    private Transform carPartParent;

    private Vector3 vector3_carPart = new Vector3(-36f, 1.33f, 66.2f);

    public void CarPartCreateInit()
    {
        this.carPartParent = GameObject.FindGameObjectWithTag("IndiaCarList").transform;
        this.carBeginPosition = vector3_carPart;
        DelayCreateCarPart();
    }

    // Delay creation of car part
    public void DelayCreateCarPart()
    {
        // The pool must already be registered under this key, as IndiaEntranceManager.InitManager
        // does in its Awake.
        var go = EZPool.Instance.Create(carCreate_Pool);
        go.transform.position = this.carBeginPosition;
        // Incremented before naming, so the first part is carPart1 and the second is carPart2.
        this.partNumber +=1;
        go.name = $"carPart{this.partNumber}";
        go.transform.SetParent(this.carPartParent);
        go.gameObject.SetActive(true);
        go.GetComponent<AssemblyMove>().isMove = "运动";
    }
}
