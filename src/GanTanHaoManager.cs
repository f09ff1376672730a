/*
 * Shows this object only while some build entry is unfinished and current money covers that
 * entry's configured cost. It rechecks on every currency change and hides itself and unsubscribes
 * once every build is done.
 */
using MelroNia;
using TabToySpace.MelroNia;
using UnityEngine;

public class GanTanHaoManager : MonoBehaviour
{
	bool isOver;
	// Use this for initialization
	void Start()
	{
		GlobalData.Instance.CurrencyChangeEvent += CurrencyChangeEventFunc;

		CanShowMe(GlobalData.Instance.saveDomain.currency.money);


	}

	void CurrencyChangeEventFunc(string money, string diamond)
	{
		CanShowMe(money);
	}
	private void CanShowMe(string money)
	{
		isOver = true;
		// Only the first unfinished entry found in dictionary order is compared against money.
		ItemBuildUIDomain unbuiltItem = null;
		foreach (var i in GlobalData.Instance.saveDomain.buildDict.Values)
		{
			if (i.isBuildDone == false)
			{
				unbuiltItem = i;
				isOver = false;
				break;
			}
		}
		if (isOver)
		{
			gameObject.SetActive(false);
			GlobalData.Instance.CurrencyChangeEvent -= CurrencyChangeEventFunc;
		}
		else
		{
			// The money and cost strings are both parsed into BigInteger before they are compared,
			// so large amounts compare exactly.
			System.Numerics.BigInteger moneyValue = EZNumber.DeserializeNumber(money);
			var cost = EZSingleton<EZTable>.Instance
							.GameTable.BuildCanavsConfigDataByid[unbuiltItem.idK].cost;
			System.Numerics.BigInteger costValue = EZNumber.DeserializeNumber(cost);
			if (moneyValue >= costValue)
			{
				gameObject.SetActive(true);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}


	}
}
