/*
 * Popup keys (PopupData.type).
 */
public enum PopupEnum
{
    touzizhe,
    // the left diamond icon's popup (a scene value: BtnPopup.popupKey on the home screen)
    zuanshi,
}
