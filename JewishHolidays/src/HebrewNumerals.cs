/*
 * Turns 1 to 999 into Hebrew letters, largest values first, then adds the punctuation that marks
 * letters as a number; FormatYear drops the thousands and passes the rest to Format.
 */
namespace JewishHolidays;

using System.Text;

/// <summary>
/// Writes numbers with Hebrew letters, the way they are written in the calendar: the year 5786 is "תשפ״ו".
/// </summary>
public static class HebrewNumerals
{
    private static readonly string[] Units = ["", "א", "ב", "ג", "ד", "ה", "ו", "ז", "ח", "ט"];
    private static readonly string[] Tens = ["", "י", "כ", "ל", "מ", "נ", "ס", "ע", "פ", "צ"];
    private static readonly string[] Hundreds = ["", "ק", "ר", "ש"];

    private const char Geresh = '׳';
    private const char Gershayim = '״';

    public static string Format(int number)
    {
        if (number is < 1 or > 999)
        {
            throw new ArgumentOutOfRangeException(nameof(number), number, "Hebrew numerals are written for 1 to 999.");
        }

        var sb = new StringBuilder();
        var n = number;

        // Hundreds only reaches 300, so larger hundreds are built from repeated 400s: 900 gives
        // "ת", "ת", then "ק" for the 100 left.
        while (n >= 400)
        {
            sb.Append('ת');
            n -= 400;
        }

        if (n >= 100)
        {
            sb.Append(Hundreds[n / 100]);
            n %= 100;
        }

        // 15 and 16 are written as 9+6 and 9+7 rather than 10+5 and 10+6.
        if (n == 15)
        {
            sb.Append("טו");
        }
        else if (n == 16)
        {
            sb.Append("טז");
        }
        else
        {
            sb.Append(Tens[n / 10]);
            sb.Append(Units[n % 10]);
        }

        // A single letter gets a geresh after it (5 gives "ה׳"); longer results get gershayim
        // before the last letter (787 gives "תשפ״ז").
        if (sb.Length == 1)
        {
            return sb + Geresh.ToString();
        }

        return sb.ToString(0, sb.Length - 1) + Gershayim + sb[^1];
    }

    /// <summary>A year, for example <c>תשפ״ז</c> for 5787 (the thousands are left out).</summary>
    public static string FormatYear(int year)
    {
        if (year < 1)
        {
            throw new ArgumentOutOfRangeException(nameof(year), year, "The year must be positive.");
        }

        // A whole thousand leaves no remainder, so 5000 is written from 5 as "ה׳".
        var remainder = year % 1000;
        return Format(remainder == 0 ? year / 1000 : remainder);
    }
}
