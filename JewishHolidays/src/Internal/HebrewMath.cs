using System;

namespace JewishHolidays.Internal;

/// <summary>
/// Arithmetic of the Hebrew calendar: the length of the year, the months,
/// and day numbers in a single continuous count.
/// </summary>
/// <remarks>
/// <para>
/// The calendar is lunisolar. Months are lunar, so every month is 29 or 30
/// days. The start of the year is postponed by fixed rules so that Rosh
/// Hashanah never falls on a Sunday, Wednesday or Friday.
/// </para>
/// <para>
/// The calendar has nineteen years in each cycle, of which seven have an
/// intercalary month, Adar II.
/// </para>
/// </remarks>
internal static class HebrewMath
{
    /// <summary>
    /// The fixed day of the calendar's epoch, in a count of days in which
    /// 1 January of year 1 of the proleptic Gregorian calendar is day 1.
    /// </summary>
    private const long Epoch = -1373427;

    /// <summary>True for the leap years of the nineteen year cycle: 3, 6, 8, 11, 14, 17, 19.</summary>
    public static bool IsLeapYear(int year)
    {
        return Mod(7L * year + 1, 19) < 7;
    }

    /// <summary>The number of months in the year: twelve, or thirteen in a leap year.</summary>
    public static int LastMonth(int year)
    {
        return IsLeapYear(year) ? (int)HebrewMonth.AdarII : (int)HebrewMonth.Adar;
    }

    /// <summary>
    /// New year's day, as a fixed day.
    /// </summary>
    public static long NewYear(int year)
    {
        return Epoch + ElapsedDays(year) + YearLengthCorrection(year);
    }

    /// <summary>
    /// The number of days from the epoch to the new moon of Tishrei of a
    /// year, moved one day later when it would fall on a Sunday, Wednesday
    /// or Friday.
    /// </summary>
    private static long ElapsedDays(int year)
    {
        // 235 months in each nineteen-year cycle; the count runs to the start of the year, with
        // 234 as the offset for year 1.
        long monthsElapsed = FloorDiv(235 * (long)year - 234, 19);
        // Parts are 1/25920 of a day; 13753 is the parts remainder of one month beyond its 29
        // whole days, and 12084 is the starting offset.
        long partsElapsed = 12084 + 13753 * monthsElapsed;
        long daysElapsed = 29 * monthsElapsed + FloorDiv(partsElapsed, 25920);

        // Multiplying by three and reducing mod 7 finds the days that land on Sunday, Wednesday or
        // Friday, which are put off by one day.
        return Mod(3 * (daysElapsed + 1), 7) < 3 ? daysElapsed + 1 : daysElapsed;
    }

    /// <summary>
    /// The further postponement of new year: two days when the year would
    /// otherwise be 356 days long, one day when the year before would
    /// otherwise be 382 days long, and none otherwise.
    /// </summary>
    private static int YearLengthCorrection(int year)
    {
        long prior = ElapsedDays(year - 1);
        long this_ = ElapsedDays(year);
        long next = ElapsedDays(year + 1);

        // Looks at the unadjusted lengths of this year and the year before, so ElapsedDays runs
        // for three years on each call.
        if (next - this_ == 356) return 2;
        if (this_ - prior == 382) return 1;
        return 0;
    }

    /// <summary>The number of days in a year, between its new year and the next.</summary>
    public static int DaysInYear(int year)
    {
        return (int)(NewYear(year + 1) - NewYear(year));
    }

    /// <summary>True when Cheshvan has thirty days, in a complete year.</summary>
    private static bool LongCheshvan(int year)
    {
        int days = DaysInYear(year);
        // Common years are 353, 354 or 355 days and leap years 383, 384 or 385; the longest of
        // each gives Cheshvan thirty days.
        return days == 355 || days == 385;
    }

    /// <summary>True when Kislev has twenty nine days, in a deficient year.</summary>
    private static bool ShortKislev(int year)
    {
        int days = DaysInYear(year);
        // The shortest of each gives Kislev twenty nine days; in the regular lengths 354 and 384
        // neither month changes.
        return days == 353 || days == 383;
    }

    /// <summary>The number of days in a month of a year.</summary>
    public static int DaysInMonth(int year, int month)
    {
        // Iyar, Tammuz, Elul, Tevet and Adar II always have twenty nine.
        if (month == (int)HebrewMonth.Iyar
            || month == (int)HebrewMonth.Tammuz
            || month == (int)HebrewMonth.Elul
            || month == (int)HebrewMonth.Tevet
            || month == (int)HebrewMonth.AdarII)
        {
            return 29;
        }

        // In a leap year the first Adar has thirty days and Adar II the twenty nine checked above.
        if (month == (int)HebrewMonth.Adar && !IsLeapYear(year)) return 29;
        if (month == (int)HebrewMonth.Cheshvan && !LongCheshvan(year)) return 29;
        if (month == (int)HebrewMonth.Kislev && ShortKislev(year)) return 29;

        return 30;
    }

    /// <summary>
    /// The fixed day of day <paramref name="day"/> of Hebrew month
    /// <paramref name="month"/>.
    /// </summary>
    /// <remarks>
    /// The year begins at Tishrei, so a month from Nisan to Elul comes after
    /// all the months from Tishrei to the last month of the year.
    /// </remarks>
    public static long ToFixed(int year, int month, int day)
    {
        long value = NewYear(year) + day - 1;

        // Months are numbered from Nisan, but the year begins at Tishrei, which is 7, so months 1
        // to 6 come after months 7 to LastMonth.
        if (month < (int)HebrewMonth.Tishrei)
        {
            // From Tishrei to the last month, then from Nisan up to, but not
            // including, this month.
            for (int m = (int)HebrewMonth.Tishrei; m <= LastMonth(year); m++)
            {
                value += DaysInMonth(year, m);
            }
            for (int m = (int)HebrewMonth.Nisan; m < month; m++)
            {
                value += DaysInMonth(year, m);
            }
        }
        else
        {
            // From Tishrei up to, but not including, this month.
            for (int m = (int)HebrewMonth.Tishrei; m < month; m++)
            {
                value += DaysInMonth(year, m);
            }
        }

        return value;
    }

    /// <summary>Converts a fixed day to its Hebrew year, month and day.</summary>
    public static void FromFixed(long date, out int year, out int month, out int day)
    {
        // Start from an estimate of the year and correct it in either
        // direction until the date lies within it.
        year = (int)Math.Floor((date - Epoch) / 365.24682220597794);
        while (NewYear(year + 1) <= date) year++;
        while (ToFixed(year, (int)HebrewMonth.Tishrei, 1) > date) year--;

        // The months run across the year start, so start from Tishrei when the
        // day comes before Nisan and from Nisan otherwise.
        month = date < ToFixed(year, (int)HebrewMonth.Nisan, 1)
            ? (int)HebrewMonth.Tishrei
            : (int)HebrewMonth.Nisan;

        while (date > ToFixed(year, month, DaysInMonth(year, month))) month++;
        // Day is one based, so the first of the month gives 1.
        day = (int)(date - ToFixed(year, month, 1)) + 1;
    }

    /// <summary>The fixed day of a calendar date.</summary>
    /// <remarks>
    /// The time of day is ignored.
    /// </remarks>
    public static long ToFixed(DateTime date)
    {
        // Ticks count from 1 January of year 1, so that day gives fixed day 1, the same count used
        // by Epoch.
        return date.Date.Ticks / TimeSpan.TicksPerDay + 1;
    }

    /// <summary>The calendar date, at midnight, of a fixed day.</summary>
    public static DateTime FromFixedToDateTime(long date)
    {
        // Undoes ToFixed(DateTime); the Kind is Unspecified, and a day before year 1 or after year
        // 9999 throws.
        return new DateTime((date - 1) * TimeSpan.TicksPerDay);
    }

    private static long Mod(long a, long b)
    {
        // The C# % keeps the sign of the dividend, so a negative remainder is moved into 0..b-1;
        // for example, Mod(-3, 7) is 4.
        long r = a % b;
        return r < 0 ? r + b : r;
    }

    private static long FloorDiv(long a, long b)
    {
        long q = a / b;
        // Integer division in C# rounds toward zero, so one is taken off when the signs differ and
        // there is a remainder; for example, FloorDiv(-7, 2) is -4, not -3.
        if (a % b != 0 && (a < 0) != (b < 0)) q--;
        return q;
    }
}
