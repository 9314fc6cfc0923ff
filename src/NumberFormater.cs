/*
 * Formats numbers for the UI with at most two decimals. From a thousand on, each step of a
 * thousand adds a suffix: 1234 is "1.23K" and 1500000 is "1.5M". Percentages are shown from
 * fractions: 0.125 is "12.5%".
 */
using System;
using System.Globalization;

public static class NumberFormater
{
    static string[] suffixes = { "", "K", "M", "B", "T", "Qa", "Qi", "Sx", "Sp", "Oc", "No", "Dc" };

    public static string FormatNumber(double number)
    {
        int step = 0;
        while (Math.Abs(number) >= 1000 && step < suffixes.Length - 1)
        {
            number /= 1000;
            step++;
        }
        return number.ToString("0.##", CultureInfo.InvariantCulture) + suffixes[step];
    }

    public static string FormatPercent(float fraction)
    {
        return ((double)(decimal)fraction * 100).ToString("0.##", CultureInfo.InvariantCulture) + "%";
    }
}
