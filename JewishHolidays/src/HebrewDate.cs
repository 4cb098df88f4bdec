namespace JewishHolidays;

using Internal;

/// <summary>
/// An exact date on the Jewish calendar.
/// </summary>
public readonly struct HebrewDate : IEquatable<HebrewDate>, IComparable<HebrewDate>, IComparable
{
    /// <summary>
    /// The earliest Hebrew year accepted by the public constructor, CheckYear and FromDateTime.
    /// </summary>
    public const int MinYear = 3762;
    public const int MaxYear = 9999;

    /// <summary>
    /// Indexed by the HebrewMonth value, so slot 0 is a blank placeholder and Nisan is 1; the order
    /// must match the enum.
    /// </summary>
    private static readonly string[] EnglishNames =
    [
        "", "Nisan", "Iyar", "Sivan", "Tammuz", "Av", "Elul", "Tishrei", "Cheshvan", "Kislev", "Tevet", "Shevat", "Adar", "Adar II"
    ];

    private static readonly string[] HebrewNames =
    [
        "", "ניסן", "אייר", "סיוון", "תמוז", "אב", "אלול", "תשרי", "חשוון", "כסלו", "טבת", "שבט", "אדר", "אדר ב׳"
    ];

    public HebrewDate(int year, HebrewMonth month, int day)
    {
        CheckYear(year);
        // Adar II (13) exists only in a leap year; a common year ends at 12, so 13 is rejected
        // there.
        if (month is < HebrewMonth.Nisan or > HebrewMonth.AdarII || (month == HebrewMonth.AdarII && !HebrewMath.IsLeapYear(year)))
        {
            throw new ArgumentOutOfRangeException(nameof(month), month, $"{year} has no month {month}.");
        }

        var length = HebrewMath.DaysInMonth(year, (int)month);
        // Month lengths vary by year (Cheshvan and Kislev can be 29 or 30), so the bound is
        // computed from the year rather than fixed.
        if (day < 1 || day > length)
        {
            throw new ArgumentOutOfRangeException(nameof(day), day, $"{GetMonthName(year, month)} {year} has {length} days.");
        }

        Year = year;
        Month = month;
        Day = day;
    }

    /// <summary>The Hebrew year.</summary>
    public int Year { get; }

    /// <summary>The month.</summary>
    public HebrewMonth Month { get; }

    /// <summary>The day of the month.</summary>
    public int Day { get; }

    /// <summary>Whether the year has a second Adar (a leap year).</summary>
    public bool IsInLeapYear => HebrewMath.IsLeapYear(Year);

    /// <summary>The weekday of this date.</summary>
    public DayOfWeek DayOfWeek => ToDateTime().DayOfWeek;

    /// <summary>The month name in Latin letters, for example <c>Adar</c>, <c>Adar I</c> or <c>Adar II</c>.</summary>
    public string MonthName => GetMonthName(Year, Month);

    /// <summary>The month name in Hebrew, for example <c>אדר ב׳</c>.</summary>
    public string HebrewMonthName => GetHebrewMonthName(Year, Month);

    /// <summary>Today's Hebrew date. The Hebrew day begins at sunset.</summary>
    public static HebrewDate Today => FromDateTime(DateTime.Today);

    /// <summary>
    /// Gets the Hebrew date for a date, optionally after sunset.
    /// </summary>
    /// <param name="date">The date.</param>
    /// <param name="afterSunset">
    /// Whether the time is after sunset: a Hebrew date begins at sunset, so an evening already belongs
    /// to the next day of the month.
    /// </param>
    public static HebrewDate FromDateTime(DateTime date, bool afterSunset = false)
    {
        // The fixed day number is one count of days, so adding 1 for an evening simply moves to
        // the next Hebrew date.
        var day = HebrewMath.ToFixed(date) + (afterSunset ? 1 : 0);
        HebrewMath.FromFixed(day, out var year, out var month, out var dayOfMonth);

        // Checked after conversion because the Hebrew year is only known once the fixed day has
        // been split into year, month and day.
        if (year is < MinYear or > MaxYear)
        {
            throw new ArgumentOutOfRangeException(nameof(date), date, $"Dates from Hebrew year {MinYear} to {MaxYear} are supported.");
        }

        // Skips the public constructor's checks because FromFixed already yields a valid month and
        // day for that year.
        return new HebrewDate(year, (HebrewMonth)month, dayOfMonth, trusted: true);
    }

    /// <summary>
    /// The flag only separates this overload from the public one; it is never read.
    /// </summary>
    private HebrewDate(int year, HebrewMonth month, int day, bool trusted)
    {
        Year = year;
        Month = month;
        Day = day;
    }

    /// <summary>The corresponding Gregorian date.</summary>
    public DateTime ToDateTime()
    {
        // The default struct value has Year 0, so this also rejects a HebrewDate that was never
        // constructed.
        CheckYear(Year);
        var day = HebrewMath.ToFixed(Year, (int)Month, Day);
        // Early Tishrei of the minimum year can fall before the first DateTime day, which has
        // fixed number 1.
        if (day < 1)
        {
            throw new ArgumentOutOfRangeException(nameof(Year), "The date is before 1 January 0001.");
        }

        return HebrewMath.FromFixedToDateTime(day);
    }

    /// <summary>A new date a number of days later (or earlier, for a negative count).</summary>
    public HebrewDate AddDays(int days) => FromDateTime(ToDateTime().AddDays(days));

    /// <summary>The number of days from <paramref name="other"/> to this date.</summary>
    public int DaysSince(HebrewDate other) => (int)(HebrewMath.ToFixed(Year, (int)Month, Day) - HebrewMath.ToFixed(other.Year, (int)other.Month, other.Day));

    /// <summary>Whether a Hebrew year has a second Adar.</summary>
    public static bool IsLeapYear(int year) => HebrewMath.IsLeapYear(year);

    /// <summary>The number of months in a Hebrew year: 12 in a common year, 13 in a leap year.</summary>
    public static int MonthsInYear(int year) => HebrewMath.LastMonth(year);

    /// <summary>The number of days in a Hebrew year.</summary>
    public static int DaysInYear(int year)
    {
        CheckYear(year);
        return HebrewMath.DaysInYear(year);
    }

    /// <summary>The number of days in a month of a Hebrew year.</summary>
    public static int DaysInMonth(int year, HebrewMonth month)
    {
        CheckYear(year);
        if (month == HebrewMonth.AdarII && !HebrewMath.IsLeapYear(year))
        {
            throw new ArgumentOutOfRangeException(nameof(month), month, $"{year} is not a leap year and has no Adar II.");
        }

        return HebrewMath.DaysInMonth(year, (int)month);
    }

    /// <summary>The months of a Hebrew year in calendar order: Tishrei first, Elul last.</summary>
    public static HebrewMonth[] MonthsOf(int year)
    {
        // Tishrei is month 7 and Elul month 6, so a year runs 7..last and then 1..6; for a leap
        // year, 7 to 13 then 1 to 6 fills all 13 slots.
        var last = HebrewMath.LastMonth(year);
        var months = new HebrewMonth[last];
        var n = 0;
        for (var m = (int)HebrewMonth.Tishrei; m <= last; m++)
        {
            months[n++] = (HebrewMonth)m;
        }

        for (var m = (int)HebrewMonth.Nisan; m <= (int)HebrewMonth.Elul; m++)
        {
            months[n++] = (HebrewMonth)m;
        }

        return months;
    }

    /// <summary>The month name in Latin letters. In a leap year the first Adar is "Adar I".</summary>
    public static string GetMonthName(int year, HebrewMonth month)
    {
        // Only a leap year splits Adar, so plain Adar is named "Adar I" there and "Adar"
        // otherwise.
        if (month == HebrewMonth.Adar && HebrewMath.IsLeapYear(year))
        {
            return "Adar I";
        }

        return EnglishNames[(int)month];
    }

    /// <summary>The month name in Hebrew. In a leap year the first Adar is "אדר א׳".</summary>
    public static string GetHebrewMonthName(int year, HebrewMonth month)
    {
        if (month == HebrewMonth.Adar && HebrewMath.IsLeapYear(year))
        {
            return "אדר א׳";
        }

        return HebrewNames[(int)month];
    }

    /// <summary>For example <c>14 Nisan 5787</c>.</summary>
    public override string ToString() => $"{Day} {MonthName} {Year}";

    /// <summary>Written with Hebrew numerals, for example <c>י״ד בניסן תשפ״ז</c>.</summary>
    public string ToHebrewString() => $"{HebrewNumerals.Format(Day)} ב{HebrewMonthName} {HebrewNumerals.FormatYear(Year)}";

    /// <summary>
    /// Lets callers write var (y, m, d) = date.
    /// </summary>
    public void Deconstruct(out int year, out HebrewMonth month, out int day)
    {
        year = Year;
        month = Month;
        day = Day;
    }

    public bool Equals(HebrewDate other) => Year == other.Year && Month == other.Month && Day == other.Day;
    public override bool Equals(object? obj) => obj is HebrewDate other && Equals(other);
    /// <summary>
    /// Packs the fields into one number: a month is at most 13 (&lt; 16) and a day at most 30 (&lt;
    /// 32), so different dates of one year never collide.
    /// </summary>
    public override int GetHashCode() => (Year * 16 + (int)Month) * 32 + Day;

    /// <summary>
    /// Ordered by fixed day number rather than by the fields, because month numbers do not follow
    /// the calendar order (Tishrei is 7).
    /// </summary>
    public int CompareTo(HebrewDate other) => HebrewMath.ToFixed(Year, (int)Month, Day).CompareTo(HebrewMath.ToFixed(other.Year, (int)other.Month, other.Day));
    /// <summary>Any date follows null, as IComparable requires.</summary>
    int IComparable.CompareTo(object? obj) => obj is HebrewDate other
        ? CompareTo(other)
        : obj is null ? 1 : throw new ArgumentException("Not a HebrewDate.", nameof(obj));

    public static bool operator ==(HebrewDate a, HebrewDate b) => a.Equals(b);
    public static bool operator !=(HebrewDate a, HebrewDate b) => !a.Equals(b);
    public static bool operator <(HebrewDate a, HebrewDate b) => a.CompareTo(b) < 0;
    public static bool operator >(HebrewDate a, HebrewDate b) => a.CompareTo(b) > 0;
    public static bool operator <=(HebrewDate a, HebrewDate b) => a.CompareTo(b) <= 0;
    public static bool operator >=(HebrewDate a, HebrewDate b) => a.CompareTo(b) >= 0;

    private static void CheckYear(int year)
    {
        if (year is < MinYear or > MaxYear)
        {
            throw new ArgumentOutOfRangeException(nameof(year), year, $"Hebrew years {MinYear} to {MaxYear} are supported.");
        }
    }
}
