/*
 * Kinds of rewarded advertisement, numbered from 1, with Shop and Recruit set apart at 100 and
 * 200.
 */
using UnityEngine;

public enum ADTypeEnum
{
    Dia = 1,
    Coin,
    DoublePanel,
    offline,
    Shop = 100,
    Recruit = 200,

}
