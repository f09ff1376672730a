/*
 * The game's screens. The last four names are also their view names, and TalkData.showUICanvas
 * names them; Version marks "no screen to show".
 */
public enum CanvasTypeK
{
    SHOUYE,
    BUILD,
    TASK,
    RUKOU,
    OFFLINE,
    SETTING,
    CHANGESCENE,
    DATAGET,
    REST,
    UPGRADE,
    PARK,
    POPUP,
    RECRUIT,
    SHOP,
    Canvas_GengYiShi,
    Canvas_gym,
    Canavs_AD,
    Canvas_restMap2,
    Version,
}
