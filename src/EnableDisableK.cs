/*
 * A screen that is told when UIManagerK shows it (EnableK) and when it is closed (DisableK).
 */
public interface EnableDisableK
{
    void EnableK();
    void DisableK();
}
