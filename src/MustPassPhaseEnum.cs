/*
 * Phase of a must-pass group of the visitors' route.
 */
public enum MustPassPhaseEnum
{
    Middle,
    Must,
    Block,
    SelfConnectIsFull,
}
