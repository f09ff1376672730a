/*
 * Runs the station that brushes the first tail and washes the body, recolouring car child 4.
 * Machine7_Init registers the car and arm handlers, and the car must arrive before any colour or
 * move call. ChangeParticleColor picks a random colour into tmpColor and schedules ChangeColor one
 * second later. ChangeColorTmp schedules ChangeColor again with whatever tmpColor already holds.
 * End sets the car's next step to Flow_8 and frees the station.
 */
using DG.Tweening;
using MelroNia;
using UnityEngine;

/// <summary>
/// 刷第一个车尾以及冲洗车身
/// </summary>
public class IndiaMachine7_ : MachineCallBack, IIndiaConversionVariable
{
    private RandomMaterial randomMaterial;
    private MeshRenderer meshRenderer_Part4;
    private ParticleSystem particleSystem_effect1;
    private ParticleSystem particleSystem_effect2;
    private Transform particleSystem_root;
    private Transform particleSystem_root2;
    private Color tmpColor;
    /// <summary>
    /// 初始化工序
    /// </summary>
    public void Machine7_Init()
    {
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(this.Transformation<IndiaTypeOfMessage>(IndiaTypeOfMessage.IndiaAppointMachine), GetAppointMachine, DelegeteType.SINGULAR);
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(this.Transformation<TypeOfIndiaMachine>(machineRelation.DetailOfIndiaMachine), GetTarget, DelegeteType.SINGULAR);
    }
    /// <summary>
    /// 获取小汽车零件
    /// </summary>
    /// <param name="go"></param>
    public void GetTarget(GameObject go)
    {
        India_car = go;
    }

    /// <summary>
    /// 获取机械臂零件
    /// </summary>
    /// <param name="go"></param>
    public void GetAppointMachine(GameObject go)
    {
        appointMachine_ = go;
    }

    [System.Obsolete]
    /// <summary>
    /// 颜色随机
    /// </summary>
    public void ChangeParticleColor()
    {
        tmpColor = RandomColor();
        // Invoke finds ChangeColor by its string name, so renaming that method makes the call
        // silently do nothing.
        Invoke("ChangeColor", 1);
    }
    /// <summary>
    /// 颜色随机
    /// </summary>
    public void ChangeColorTmp()
    {
        // No new colour is picked here; if ChangeParticleColor never ran, tmpColor is still
        // default(Color), which is transparent black.
        Invoke("ChangeColor", 1);
    }

    /// <summary>
    /// 颜色随机
    /// </summary>
    public void ChangeColor()
    {
        // Accessing .material gives this renderer its own material instance, so the colour change
        // touches only this car.
        meshRenderer_Part4 = India_car.transform.GetChild(4).GetComponent<MeshRenderer>();
        meshRenderer_Part4.material.color = tmpColor;
        // Emission is set to 60% of each channel; for example, tmpColor (1, 0.5, 0) gives an
        // emission of (0.6, 0.3, 0).
        var emissionColor = new Color(tmpColor.r * 0.6f, tmpColor.g * 0.6f, tmpColor.b * 0.6f);
        meshRenderer_Part4.material.SetColor("_EmissionColor", emissionColor);
    }

    public Color RandomColor()
    {
        // The float Random.Range includes both ends, so each channel falls in 0..1 and alpha stays
        // at 1.
        float R = Random.Range(0f, 1f);
        float G = Random.Range(0f, 1f);
        float B = Random.Range(0f, 1f);
        return new Color(R, G, B);
    }
    /// <summary>
    /// 小车X轴移动
    /// </summary>
    public void CarMoveX(float pos)
    {
        India_car.transform.DOLocalMoveX(pos, 0.5f);
    }

    /// <summary>
    /// 小车Y轴移动 
    /// </summary>
    public void CarMoveY(float pos)
    {
        India_car.transform.DOLocalMoveY(pos, 0.8f);
    }

    public void CarMoveZ(float pos)
    {
        India_car.transform.DOLocalMoveZ(pos, 0.5f);
    }
    public void End()
    {
        India_car.GetComponent<AssemblyMove>().isMove = "运动";
        // The car moves on with its next step set to Flow_8, and the station is marked 未占用 again.
        India_car.GetComponent<AssemblyMove>().processFlow = ProcessFlow.Flow_8;
        indiaMachineBase.MachineIsOccupiedState = "未占用";
    }
}
