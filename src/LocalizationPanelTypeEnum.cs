/*
 * Screens of the localized labels; the name followed by the label's object name is a LocalEnum name.
 */
public enum LocalizationPanelTypeEnum
{
    Build,
    Task,
    RuKou,
    Offline,
    Setting,
    SceneChange,
    DataGet,
    Rest,
    Upgrade,
    Park,
    Poppup,
    Recruit,
    Shop,
    GengYiShi,
    gym,
    AD,
}
