/*
 * Message keys of the second map (their names are the keys).
 */
public enum IndiaTypeOfMessage
{
    IndiatGetTriggerPoint,
    IndiaAppointMachine,
    IndiaFindTriggerPoint,
    IndiaswitchLevel,
    ParkAreaCloseTree,
    ParkAreaOpenParking,
    CreateNewMachine,
    EntrancePropUnlock,
    UnlockIndiaLoungeFirst,
    UnlockIndiaLoungeSecond,
    UnlockIndiaLoungeThird,
    UnlockIndiaLoungeFourth,
    UnlockIndiaFirstLoungePlus,
    UnlockIndiaSecondLoungePlus,
    UnlockIndiaThirdLoungePlus,
    UnlockIndiaFourthLoungePlus,
}
