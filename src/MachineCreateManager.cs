/*
 * Spawns pooled cars at a fixed start pose under the CarList object, and spawns pooled parts at a
 * pose the caller supplies. MachineCreateInit must run before any car spawn, because it sets the
 * parent and the start pose that DelayTimeCreateCar uses.
 */
using MelroNia;
using DG.Tweening;
using UnityEngine;

public class MachineCreateManager : EZSingletonMono<MachineCreateManager>
{
    private Vector3 vector3_car = new Vector3(-38f, 1.204f, 65.46f);
    private Quaternion quaternion_car = new Quaternion(0, 180, 0, 0);
    private const string car_Pool = "Car_Pool";
    private Vector3 carStartPos;
    private Quaternion carStartRotate;
    private Transform carParent;

    private int carNumber;

    public void MachineCreateInit()
    {
        // GameObject.Find returns null when no active object is named CarList, and reading
        // .transform then throws.
        carParent = GameObject.Find("CarList").transform;
        carStartPos = vector3_car;
        carStartRotate = quaternion_car;
        
        DelayTimeCreateCar();
    }
    
    public void DelayTimeCreateCar()
    {
        GameObject CarModel = EZPool.Instance.Create(car_Pool);
        CarModel.transform.position = carStartPos;
        CarModel.transform.rotation = carStartRotate;
        // The counter persists across spawns, so successive cars are named Car1, Car2 and so on.
        carNumber += 1;
        CarModel.name = "Car" + carNumber;
        CarModel.transform.SetParent(carParent);
        CarModel.gameObject.SetActive(true);
        CarModel.GetComponent<CarMove>().isRun = "运动";
    }

    /// <summary>
    /// Takes any pool name, places the new object at the given pose and activates it, without
    /// parenting it.
    /// </summary>
    public void CreatePartsM(string poolName, Vector3 partsPos, Quaternion partsRot)
    {
        GameObject parts = EZPool.Instance.Create(poolName);
        parts.transform.position = partsPos;
        parts.transform.rotation = partsRot;
        parts.gameObject.SetActive(true);
    }
}
