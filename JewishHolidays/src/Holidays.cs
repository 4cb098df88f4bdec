namespace JewishHolidays;

/// <summary>
/// One occurrence of a holiday in one year, with its Gregorian dates and its place on the Hebrew
/// calendar.
/// </summary>
public sealed class Holiday
{
    internal Holiday(HolidayId id, string name, string hebrewName, string description, HolidayCategory category, DateTime start, int days, bool startsAtSunset, IReadOnlyList<DateTime> restDays, bool isShifted, HebrewMonth? month)
    {
        Id = id;
        Name = name;
        HebrewName = hebrewName;
        Description = description;
        Category = category;
        // Time of day is dropped so that Covers, DayNumber and IsRestDay compare whole days.
        Start = start.Date;
        Days = days;
        StartsAtSunset = startsAtSunset;
        RestDays = restDays;
        IsShifted = isShifted;
        Month = month;
        HebrewStart = HebrewDate.FromDateTime(Start);
    }

    /// <summary>Which holiday this is.</summary>
    public HolidayId Id { get; }

    /// <summary>The name in English, for example <c>Passover</c>.</summary>
    public string Name { get; }

    /// <summary>The name in Hebrew, for example <c>פסח</c>.</summary>
    public string HebrewName { get; }

    /// <summary>A longer English description.</summary>
    public string Description { get; }

    /// <summary>The kind of day: whether the shops are closed, and how the day is spent.</summary>
    public HolidayCategory Category { get; }

    /// <summary>The first day.</summary>
    public DateTime Start { get; }

    /// <summary>The last day.</summary>
    public DateTime End => Start.AddDays(Days - 1);

    /// <summary>How many days it lasts.</summary>
    public int Days { get; }

    /// <summary>When it falls on the Hebrew calendar.</summary>
    public HebrewDate HebrewStart { get; }

    /// <summary>Whether it starts at sunset, so that the evening before Start is part of the holiday.</summary>
    public bool StartsAtSunset { get; }

    /// <summary>The evening before Start, or null when the holiday does not start at sunset.</summary>
    public DateTime? EveningBefore => StartsAtSunset ? Start.AddDays(-1) : null;

    /// <summary>The days on which the ordinary work of the day is forbidden.</summary>
    public IReadOnlyList<DateTime> RestDays { get; }

    /// <summary>Whether it was moved off its date, for example Tzom Gedaliah to a Sunday when the 3rd of Tishrei falls on a Sabbath.</summary>
    public bool IsShifted { get; }

    /// <summary>The Hebrew month, for a Rosh Chodesh.</summary>
    public HebrewMonth? Month { get; }

    /// <summary>Whether a date is one of its days.</summary>
    public bool Covers(DateTime date) => date.Date >= Start && date.Date <= End;

    /// <summary>Which day it is in its run, from 1, or 0 if the date is not one of them.</summary>
    public int DayNumber(DateTime date) => Covers(date) ? (int)(date.Date - Start).TotalDays + 1 : 0;

    /// <summary>
    /// The date is compared without its time, since RestDays holds midnight values.
    /// </summary>
    public bool IsRestDay(DateTime date) => RestDays.Contains(date.Date);

    /// <summary>For example <c>Passover: 2026-04-02 to 2026-04-09</c>.</summary>
    public override string ToString() => Days == 1 ? $"{Name}: {Start:yyyy-MM-dd}" : $"{Name}: {Start:yyyy-MM-dd} to {End:yyyy-MM-dd}";
}

public sealed class HolidayOptions
{
    /// <summary>Israel observes one day where the rest of the Jewish world observes two; the second day is yomtov sheni shel galuyot.</summary>
    public bool Israel { get; init; }
    /// <summary>
    /// Categories is a flags value, so any shared bit includes the holiday.
    /// </summary>
    internal bool Includes(HolidayCategory category) => (Categories & category) != 0;

    /// <summary>The days to include.</summary>
    public HolidayCategory Categories { get; init; } = HolidayCategory.Default;

    public static HolidayOptions Default { get; } = new();
}
