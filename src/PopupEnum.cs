/*
 * Popup keys (PopupData.type).
 */
public enum PopupEnum
{
    touzizhe,
}
