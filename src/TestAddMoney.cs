/*
 * Button handler that adds a very large amount of money and 9000 diamonds.
 */
using UnityEngine;
using MelroNia;

public class TestAddMoney : MonoBehaviour
{
    public bool isNoEndCoin;
    private int addNum;
    public void Btn_AddMoney_Click()
    {
        GlobalData.Instance.AddMoneyK(9000000000000000000);
        GlobalData.Instance.AddDiamond(9000);
    }
}
