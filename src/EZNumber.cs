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
        int i = 0;
        string str = currency.ToString();
        // The digit count divided by 3 gives a first unit index. For 1234567 (7 digits), i is 2
        // and f becomes 1234567/1000000 = 1.234567, which is shown as 1.23 with unit 2.
        i = str.Length / 3;
        float f = 0;
        if (i > 1)
        {
            f = (float)(currency / (BigInteger)Math.Pow(1000, i - 2)) / 1000000;
        }
        else
        {
            f = (float)currency / (int)Math.Pow(1000, i);
        }

        while (f > 500)
        {
            if (i >= 30)
                break;
            i++;
            f /= 1000;
        }
        // Steps back down when f fell below 1. For example, 999 gives i 1 and f 0.999, which
        // becomes i 0 and plain 999.
        while (f > 0 && f < 1 && i > 0)
        {
            i--;
            f *= 1000;
        }
        if (i == 0)
        {
            str = ((int)f).ToString();
        }
        else
        {
            str = (float)decimal.Round((decimal)f, 2) + ((MoneyUnit)i).ToString();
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
        int second1 = allSec;
        string h1 = hour + "小时";
        string m1 = minute + "分钟";
        string s1 = second1 + "秒";
        string timess = "";
        if (hour != 0)
        {
            timess = timess + h1;
        }
        // Minutes show whenever hours do, so 3605 gives 1小时0分钟5秒.
        if (minute != 0 || hour != 0)
        {
            timess = timess + m1;
        }
        timess = timess + s1;

        return timess;
    }
}
