/// <summary>
/// Step kinds that GuidCtrl.SetGuidStepDes uses to pick camera following and advancing.
/// </summary>
public enum GuidStepDesEnum
{
    CarParkFollow,
    WorkerFollow,
    Machine,
}
