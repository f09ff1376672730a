/// <summary>
/// Message kinds, with None as value 0 and so the default. Values follow declaration order, so
/// inserting or reordering members shifts every later number: for example, switchLevel is 15 and
/// CreateNew is 16, and any stored or compared ints would then mean different kinds.
/// </summary>
public enum TypeOfMessage
{
    None,
    UnlockThirdLoungePlus,
    UnlockSecondLoungePlus,
    UnlockFirstLoungePlus,
    UnlockSecondFPlus,
    UnlockFirstFPlus,
    CreateNewSFApparatus,
    CreateNewFFApparatus,
    CreateNewParkOpen,
    CreateNewParkArea,
    CreateNewLoungeThird,
    CreateNewLoungeSecond,
    CreateNewLoungeFirst,
    CreateNewEntrance,
    CreateNewWardrobe, //新衣橱
    switchLevel,

    //Area
    CreateNew,
    IsTriggerMessage,
    Target,
    isRun,
    FindTriggerPoint,
    GetTriggerPoint,
    AppointMachine,
    UpdateCarParkTargets,
    
    UpdateProgressTime,
    DoseProgressImmediately,
    UpdateWorkTimes,
    UpdateTempWorkerCount,
    UpdateNPCSpeed,
    
    CarSpawnTime,
    
    PassengerSpawnTime,
    ShowHelicopterAD,
    HideHelicopterAD,
    
    CameraMoveBounds,
}
