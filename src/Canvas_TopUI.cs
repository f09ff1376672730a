/*
 * Shows the coin and diamond totals in the top bar. When GlobalData's totals change, it animates
 * the text from the last shown value to the new one over about half a second instead of jumping.
 * Start reads both totals and subscribes to GlobalData's currency event. Update polls GlobalData
 * each frame to drive the animation, and OnDestroy removes the subscription.
 */
using UnityEngine;
using TMPro;

public class Canvas_TopUI : MonoBehaviour
{
    public static Canvas_TopUI InstanceK;

    public TextMeshProUGUI txtCoin1;
    public TextMeshProUGUI txtDiamond1;
    //货币背景
    public UnityEngine.UI.Image bgCoin;
    public UnityEngine.UI.Image bgDia;
    //能否显示货币数值
    [HideInInspector]
    public bool isCanShowCoin;
    [HideInInspector]
    public bool isCanShowDiamond;


    //显示的货币数目
    private System.Numerics.BigInteger showCoinNum;
    //显示的钻石数目
    private int showDiaNum;

    // 显示时间控制
    private float _showMoneyTimer;
    private float _showDiamondTimer;

    private void Awake()
    {
        InstanceK = this;
        isCanShowCoin = true;
        isCanShowDiamond = true;

    }

    // Start is called before the first frame update
    void Start()
    {
        //货币改变 事件
        GlobalData.Instance.CurrencyChangeEvent += CurrencyChangeEventFunc;

        ShowWithBg(true);

        showCoinNum = GlobalData.Instance.GetMoney();
        txtCoin1.text = EZNumber.serializeNumber(showCoinNum);

        showDiaNum = GlobalData.Instance.GetDiamond();
        txtDiamond1.text = showDiaNum.ToString();

    }




    // Update is called once per frame
    void Update()
    {
        //金币改变时
        if (showCoinNum != GlobalData.Instance.GetMoney()&&isCanShowCoin)
        {
            // Doubling deltaTime makes the count finish in about 0.5 seconds; at 60 frames per
            // second the timer passes 1 after 30 frames.
            _showMoneyTimer += Time.deltaTime*2;//叠加计时
            if (_showMoneyTimer >= 1)//已达成效果
            {
                //重置技术
                _showMoneyTimer = 0;
                showCoinNum = GlobalData.Instance.GetMoney();
                txtCoin1.text = EZNumber.serializeNumber(showCoinNum);
            }
            else
            {
                // Until the timer reaches 1, this shows a point between the last settled total and
                // the live total at fraction _showMoneyTimer. The start point stays fixed until
                // the count finishes.
                txtCoin1.text = EZNumber.serializeNumber(GlobalData.Lerp(showCoinNum, GlobalData.Instance.GetMoney(), _showMoneyTimer));
            }

        }

        if (showDiaNum != GlobalData.Instance.GetDiamond()&&isCanShowDiamond)
        {
            _showDiamondTimer += Time.deltaTime*2;//叠加计时
            if (_showDiamondTimer >= 1)
            {
                //动态改变
                _showDiamondTimer = 0;
                showDiaNum = GlobalData.Instance.GetDiamond();
                txtDiamond1.text = showDiaNum.ToString();
            }
            else
            {
                // Mathf.Lerp from 10 to 20 at 0.4 gives 14.0, and FloorToInt drops any fraction so
                // the text shows a whole number.
                txtDiamond1.text = Mathf.FloorToInt(Mathf.Lerp(showDiaNum, GlobalData.Instance.GetDiamond(), _showDiamondTimer)).ToString();
            }
        }
    }



    private void OnDestroy()
    {
        // Removes the handler added in Start, so the GlobalData event no longer refers to this
        // destroyed component.
        GlobalData.Instance.CurrencyChangeEvent -= CurrencyChangeEventFunc;
    }


    #region 自用方法
    /// <summary> 货币变化时</summary>
    private void CurrencyChangeEventFunc(string money ,string diamond)
    {
        System.Numerics.BigInteger moneyValue = EZNumber.DeserializeNumber(money);
    }

    public void ShowWithBg(bool res)
    {
    }
    #endregion
}
