/*
 * Provides UI helpers: letter spacing chosen by text length, a two-way lookup between
 * production-stage names and the numbers 1 to 9, and loading of recruitment icons.
 */
using MelroNia;
using System;
using TMPro;
using UnityEngine;

public static class KingExtension
{
	public static void SetTextWithSpacing(this TextMeshProUGUI tmp, string str)
	{
		// Text of two characters or fewer takes space2 from UIManagerK, and longer text takes
		// space4.
		if (str.Length <= 2)
		{
			tmp.characterSpacing = MelroNia.EZSingletonMono<UIManagerK>.Instance.space2;
		}
		else
		{
			tmp.characterSpacing = MelroNia.EZSingletonMono<UIManagerK>.Instance.space4;
		}
		tmp.text = str;
	}

	public static int GetGongXuNumBgString(this string stageName)
	{
		// The substring checks run in order and the first hit wins, so a name containing two stage
		// words gets the lower number. A name with no match returns -1.
		if (stageName.IndexOf("底盘") != -1)
		{
			return 1;
		}
		if (stageName.IndexOf("轮胎") != -1)
		{
			return 2;
		}
		if (stageName.IndexOf("车架") != -1)
		{
			return 3;
		}
		if (stageName.IndexOf("引擎") != -1)
		{
			return 4;
		}
		if (stageName.IndexOf("内部") != -1)
		{
			return 5;
		}
		if (stageName.IndexOf("门窗") != -1)
		{
			return 6;
		}
		if (stageName.IndexOf("涂装") != -1)
		{
			return 7;
		}
		if (stageName.IndexOf("质量") != -1)
		{
			return 8;
		}
		return (stageName.IndexOf("性能") == -1) ? -1 : 9;
	}

	/// <summary>
	/// This is the inverse of GetGongXuNumBgString for 1 to 9; any other number returns the string
	/// no.
	/// </summary>
	public static string GetGongXuNameBgNum(this int num)
	{
		if (num == 1)
		{
			return "底盘";
		}
		if (num == 2)
		{
			return "轮胎";
		}
		if (num == 3)
		{
			return "车架";
		}
		if (num == 4)
		{
			return "引擎";
		}
		if (num == 5)
		{
			return "内部";
		}
		if (num == 6)
		{
			return "门窗";
		}
		if (num == 7)
		{
			return "涂装";
		}
		if (num == 8)
		{
			return "质量";
		}
		return (num != 9) ? "no" : "性能";
	}

	public static Sprite GetRightPicRecruit(this string iconName)
	{
		return MelroNia.EZSingletonMono<EZResource>.Instance.LoadRes<Sprite>("ui/招聘市场icon/" + iconName, false);
	}
}
