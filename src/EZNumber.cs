/*
 * Formats large currency values as a scaled number with a MoneyUnit suffix, and seconds as
 * hour/minute/second text. serializeNumber picks a power-of-1000 index from the digit count, then
 * adjusts it until the scaled value fits.
 */
using MelroNia;
using System;
using System.Numerics;

public static class EZNumber
{
    public static string serializeNumber(string currency)
    {
        return serializeNumber(BigInteger.Parse(currency));
    }

    public static string serializeNumber(BigInteger currency)
    {
        string str = currency.ToString();
        // The digit count divided by 3 gives a first unit index. For 1234567 (7 digits), unitIndex
        // is 2 and scaled becomes 1234567/1000000 = 1.234567, which is shown as 1.23 with unit 2.
        int unitIndex = str.Length / 3;
        float scaled;
        if (unitIndex > 1)
        {
            scaled = (float)(currency / (BigInteger)Math.Pow(1000, unitIndex - 2)) / 1000000;
        }
        else
        {
            scaled = (float)currency / (int)Math.Pow(1000, unitIndex);
        }

        while (scaled > 500)
        {
            if (unitIndex >= (int)MoneyUnit.zz)
                break;
            unitIndex++;
            scaled /= 1000;
        }
        // Steps back down when scaled fell below 1. For example, 999 gives unitIndex 1 and scaled
        // 0.999, which becomes unitIndex 0 and plain 999.
        while (scaled > 0 && scaled < 1 && unitIndex > 0)
        {
            unitIndex--;
            scaled *= 1000;
        }
        if (unitIndex == 0)
        {
            str = ((int)scaled).ToString();
        }
        else
        {
            str = (float)decimal.Round((decimal)scaled, 2) + ((MoneyUnit)unitIndex).ToString();
        }

        return str;
    }

    public static BigInteger DeserializeNumber(string money)
    {
        return BigInteger.Parse(money);
    }

    //时间转化
    internal static string GetTimeFormat(int allSec)
    {
        int hour = 0;
        int minute = 0;
        if (allSec >= 3600)
        {
            //3600秒=1小时
            hour = allSec / 3600;
            allSec = allSec - (hour * 3600);
        }
        if (allSec >= 60)
        {
            minute = allSec / 60;
            allSec = allSec - (minute * 60);
        }
        string hourText = hour + "小时";
        string minuteText = minute + "分钟";
        string secondText = allSec + "秒";
        string timeText = "";
        if (hour != 0)
        {
            timeText = timeText + hourText;
        }
        // Minutes show whenever hours do, so 3605 gives 1小时0分钟5秒.
        if (minute != 0 || hour != 0)
        {
            timeText = timeText + minuteText;
        }
        timeText = timeText + secondText;

        return timeText;
    }
}
