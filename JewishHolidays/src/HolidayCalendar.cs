namespace JewishHolidays;

/// <summary>
/// The Jewish holidays, from the rules of the calendar — not a list somebody has to keep updated.
/// </summary>
public static class HolidayCalendar
{
    /// <summary>
    /// Gregorian years whose Hebrew years, year + 3760 and year + 3761, stay within 3762 to 9999.
    /// </summary>
    public const int MinYear = 2;
    public const int MaxYear = 6238;

    /// <summary>Every holiday that <em>starts</em> in a Gregorian year, in date order.</summary>
    /// <remarks>
    /// A Gregorian year overlaps two Hebrew years, so both are generated and the holidays that start
    /// in this year are kept.
    /// </remarks>
    public static IReadOnlyList<Holiday> GetHolidays(int year, HolidayOptions? options = null)
    {
        CheckYear(year);
        options ??= HolidayOptions.Default;

        // January to about September belongs to Hebrew year year + 3760, the autumn to year +
        // 3761; for 2026 that is 5786 and 5787.
        return Sort(Generate(year + 3760, options)
            .Concat(Generate(year + 3761, options))
            .Where(h => h.Start.Year == year));
    }

    /// <summary>Every holiday of a Hebrew year, in date order.</summary>
    public static IReadOnlyList<Holiday> GetHolidaysForHebrewYear(int hebrewYear, HolidayOptions? options = null)
    {
        if (hebrewYear is < HebrewDate.MinYear or > HebrewDate.MaxYear)
        {
            throw new ArgumentOutOfRangeException(nameof(hebrewYear), hebrewYear, $"Hebrew years {HebrewDate.MinYear} to {HebrewDate.MaxYear} are supported.");
        }

        return Sort(Generate(hebrewYear, options ?? HolidayOptions.Default));
    }

    /// <summary>
    /// Every holiday from one date to another, inclusive, in date order — the days in between are worked out from the Hebrew calendar.
    /// </summary>
    public static IReadOnlyList<Holiday> GetHolidays(DateTime from, DateTime to, HolidayOptions? options = null)
    {
        if (to < from)
        {
            throw new ArgumentException("'to' is before 'from'.", nameof(to));
        }

        options ??= HolidayOptions.Default;

        // A holiday that touches the range counts.
        var first = Math.Max(HebrewDate.MinYear, HebrewYearOf(from));
        var last = Math.Min(HebrewDate.MaxYear, HebrewYearOf(to));

        var list = new List<Holiday>();
        for (var y = first; y <= last; y++)
        {
            // A holiday is kept when any of its days falls in the range, so Passover starting
            // before from still counts.
            list.AddRange(Generate(y, options).Where(h => h.End >= from.Date && h.Start <= to.Date));
        }

        return Sort(list);
    }

    /// <summary>The holidays of a single day.</summary>
    public static IReadOnlyList<Holiday> GetHolidaysOn(DateTime date, HolidayOptions? options = null) => GetHolidays(date.Date, date.Date, options);

    /// <summary>Holidays that <em>begin</em> at sunset on a date, so that their first day is the next day.</summary>
    /// <remarks>Only holidays that start at sunset are included.</remarks>
    public static IReadOnlyList<Holiday> GetHolidaysBeginningAtSunset(DateTime date, HolidayOptions? options = null)
    {
        var next = date.Date.AddDays(1);
        // Only the next day is queried; a multi-day holiday already running is removed by the
        // check on Start.
        return GetHolidays(next, next, options).Where(h => h.StartsAtSunset && h.Start == next).ToList();
    }

    /// <summary>The next holidays from a date, including any happening on that date, in date order.</summary>
    public static IReadOnlyList<Holiday> GetUpcoming(DateTime from, int count, HolidayOptions? options = null)
    {
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(count));
        }

        options ??= HolidayOptions.Default;

        var list = new List<Holiday>();
        // One Hebrew year at a time until enough are collected; each year is sorted on its own,
        // and a later year's holidays all start after the earlier ones, so the whole list stays in
        // order.
        for (var y = HebrewYearOf(from); y <= HebrewDate.MaxYear && list.Count < count; y++)
        {
            list.AddRange(Sort(Generate(y, options).Where(h => h.End >= from.Date)));
        }

        return list.Take(count).ToList();
    }

    /// <summary>The first instance of a holiday that starts in a Gregorian year, whatever categories the options name.</summary>
    public static Holiday? Find(HolidayId id, int year, HolidayOptions? options = null) => GetHolidays(year, WithAllCategories(options)).FirstOrDefault(h => h.Id == id);

    /// <summary>The next instance of a holiday on or after a date.</summary>
    public static Holiday? FindNext(HolidayId id, DateTime from, HolidayOptions? options = null)
    {
        // All categories are switched on so that the requested id is produced even when the
        // caller's options leave its category out.
        options = WithAllCategories(options);
        // Searches at most 61 Hebrew years ahead; null when the holiday does not occur in that
        // span.
        for (var y = HebrewYearOf(from); y <= HebrewDate.MaxYear && y <= HebrewYearOf(from) + 60; y++)
        {
            var h = Sort(Generate(y, options)).FirstOrDefault(h => h.Id == id && h.End >= from.Date);
            if (h is not null)
            {
                return h;
            }
        }

        return null;
    }

    /// <summary>
    /// Only the Israel setting is carried over from the caller's options.
    /// </summary>
    private static HolidayOptions WithAllCategories(HolidayOptions? options) => new()
    {
        Israel = options?.Israel ?? false,
        Categories = HolidayCategory.All
    };

    // A date outside the range is read as the nearest Hebrew year the range covers.
    private static int HebrewYearOf(DateTime date) => date.Year < MinYear ? HebrewDate.MinYear : date.Year > MaxYear ? HebrewDate.MaxYear : HebrewDate.FromDateTime(date).Year;

    private static void CheckYear(int year)
    {
        if (year is < MinYear or > MaxYear)
        {
            throw new ArgumentOutOfRangeException(nameof(year), year, $"Years {MinYear} to {MaxYear} are supported.");
        }
    }

    /// <summary>
    /// The position in this array is the rank used to break ties in Sort; a category not listed
    /// gets -1 and sorts first.
    /// </summary>
    private static readonly HolidayCategory[] CategoryOrder =
    [
        HolidayCategory.Major, HolidayCategory.Fast, HolidayCategory.Minor, HolidayCategory.Modern, HolidayCategory.RoshChodesh
    ];

    private static IReadOnlyList<Holiday> Sort(IEnumerable<Holiday> holidays) => holidays
        .OrderBy(h => h.Start)
        // Ties are broken by importance, then by id.
        .ThenBy(h => Array.IndexOf(CategoryOrder, h.Category))
        .ThenBy(h => h.Id)
        .ToList();

    /// <summary>
    /// Shorthand that converts a Hebrew date of the year being generated straight to its Gregorian
    /// date.
    /// </summary>
    private static DateTime D(int year, HebrewMonth month, int day) => new HebrewDate(year, month, day).ToDateTime();

    /// <summary>
    /// A delegate type rather than Action, because Action cannot have optional parameters and the
    /// calls leave off the trailing ones.
    /// </summary>
    private delegate void Adder(HolidayId id, string name, string hebrew, string description, HolidayCategory category, DateTime start, int days = 1, bool sunset = true, DateTime[]? rest = null, bool shifted = false, HebrewMonth? month = null);

    /// <summary>
    /// Builds every holiday of one Hebrew year, Tishrei to Elul; a year outside the supported range
    /// yields an empty list.
    /// </summary>
    private static List<Holiday> Generate(int y, HolidayOptions o)
    {
        if (y is < HebrewDate.MinYear or > HebrewDate.MaxYear)
        {
            return [];
        }

        var list = new List<Holiday>();
        // Outside Israel, Passover and Shavuot last a day longer and Sukkot and Simchat Torah gain
        // a second rest day.
        var everyDay = !o.Israel;
        // In a leap year Purim and the fast of Esther fall in Adar II, not in the first Adar.
        var adar = HebrewDate.IsLeapYear(y) ? HebrewMonth.AdarII : HebrewMonth.Adar;

        var roshHashanah = D(y, HebrewMonth.Tishrei, 1);
        var add = new Adder((id, name, hebrew, description, category, start, days, sunset, rest, shifted, month) =>
        {
            // The category filter is applied here, so every add below can be written without its
            // own check.
            if (!o.Includes(category))
            {
                return;
            }

            list.Add(new Holiday(id, name, hebrew, description, category, start, days, sunset, rest ?? [], shifted, month));
        });

        // ------------------------------------------------------------- Rosh Hashanah: 1-2 Tishrei
        add(HolidayId.RoshHashanah, "Rosh Hashanah", "ראש השנה", "Jewish New Year", HolidayCategory.Major, roshHashanah, 2, true, [roshHashanah, roshHashanah.AddDays(1)], false, null);

        // ------------------------------------------------------------------ Tzom Gedaliah: 3 Tishrei
        DateTime Tzom(HebrewMonth month, int day, out bool moved)
        {
            // On Shabbat the fast is moved to Sunday.
            var date = D(y, month, day);
            // Only Saturday moves the fast; every other weekday keeps its date.
            moved = date.DayOfWeek is DayOfWeek.Saturday;
            return moved ? date.AddDays(1) : date;
        }

        DateTime TzomEarlier(HebrewMonth month, int day, out bool moved)
        {
            // On Shabbat the fast is moved back to Thursday.
            var date = D(y, month, day);
            moved = date.DayOfWeek is DayOfWeek.Saturday;
            // Two days back from Saturday is Thursday, because Friday is passed over.
            return moved ? date.AddDays(-2) : date;
        }

        var tzomGedaliah = Tzom(HebrewMonth.Tishrei, 3, out var shifted);
        add(HolidayId.TzomGedaliah, "Fast of Gedaliah", "צום גדליה", "Fast day, dawn to nightfall", HolidayCategory.Fast, tzomGedaliah, 1, false, null, shifted);

        // ---------------------------------------------------------------------- Yom Kippur: 10 Tishrei
        var yomKippur = D(y, HebrewMonth.Tishrei, 10);
        add(HolidayId.YomKippur, "Yom Kippur", "יום כיפור", "Day of Atonement; a 25-hour fast", HolidayCategory.Major, yomKippur, 1, true, [yomKippur]);

        // -------------------------------------------------------------- Sukkot: 15-21 Tishrei
        var sukkotStart = D(y, HebrewMonth.Tishrei, 15);
        add(HolidayId.Sukkot, "Sukkot", "סוכות", "Feast of Tabernacles", HolidayCategory.Major, sukkotStart, 7, true, everyDay ? [sukkotStart, sukkotStart.AddDays(1)] : [sukkotStart]);
        add(HolidayId.HoshanaRabbah, "Hoshana Rabbah", "הושענא רבה", "Seventh day of Sukkot", HolidayCategory.Minor, D(y, HebrewMonth.Tishrei, 21), 1, true);

        // ----------------------------------------------------- Shemini Atzeret and Simchat Torah
        var shemini = D(y, HebrewMonth.Tishrei, 22);
        add(HolidayId.SheminiAtzeret, "Shemini Atzeret", "שמיני עצרת", "Eighth Day of Assembly", HolidayCategory.Major, shemini, 1, true, [shemini]);
        // Outside Israel Simchat Torah is on 23 Tishrei, after Shemini Atzeret; in Israel both
        // fall on 22 Tishrei.
        var simchatTorah = everyDay ? shemini.AddDays(1) : shemini;
        add(HolidayId.SimchatTorah, "Simchat Torah", "שמחת תורה", "Rejoicing with the Torah; the yearly reading starts again", HolidayCategory.Major, simchatTorah, 1, true, [simchatTorah]);

        // -------------------------------------------------------------- Chanukah: 25 Kislev onward
        add(HolidayId.Chanukah, "Chanukah", "חנוכה", "Festival of Lights; eight nights of candles", HolidayCategory.Minor, D(y, HebrewMonth.Kislev, 25), 8, true);

        // --------------------------------------------------------------------- 10 Tevet
        var asaraBTevet = D(y, HebrewMonth.Tevet, 10);
        add(HolidayId.AsaraBTevet, "Asara B'Tevet", "עשרה בטבת", "Fast of the 10th of Tevet, dawn to nightfall", HolidayCategory.Fast, asaraBTevet, 1, false, null);

        // ---------------------------------------------------------------------- Tu BiShvat: 15 Shevat
        add(HolidayId.TuBiShvat, "Tu BiShvat", "ט״ו בשבט", "New Year of the Trees", HolidayCategory.Minor, D(y, HebrewMonth.Shevat, 15), 1, true);

        // ----------------------------------------------------------------------- Purim
        // When 13 Adar is a Sabbath the fast of Esther is moved back to Thursday.
        var esther = TzomEarlier(adar, 13, out var movedE);
        add(HolidayId.TaanitEsther, "Fast of Esther", "תענית אסתר", "Fast day, dawn to nightfall", HolidayCategory.Fast, esther, 1, false, null, movedE);
        add(HolidayId.Purim, "Purim", "פורים", "Festival of Lots; the Book of Esther is read", HolidayCategory.Minor, D(y, adar, 14), 1, true);
        add(HolidayId.ShushanPurim, "Shushan Purim", "שושן פורים", "Purim as kept in ancient walled cities", HolidayCategory.Minor, D(y, adar, 15), 1, true);

        // -------------------------------------------------------------------- Pesach
        // The fast of the firstborn, like that of Esther, is moved back to Thursday from a Sabbath.
        var firstbornFast = TzomEarlier(HebrewMonth.Nisan, 14, out var moved14);
        add(HolidayId.TaanitBechorot, "Fast of the Firstborn", "תענית בכורות", "Fast of firstborn sons, dawn to nightfall", HolidayCategory.Fast, firstbornFast, 1, false, null, moved14);

        var pesach = D(y, HebrewMonth.Nisan, 15);
        // Outside Israel 8 days with the first two and last two as rest days; in Israel 7 days
        // with the first and last.
        add(HolidayId.Passover, "Passover", "פסח", "Festival of Freedom; the Exodus from Egypt", HolidayCategory.Major, pesach, everyDay ? 8 : 7, true, everyDay ? [pesach, pesach.AddDays(1), pesach.AddDays(6), pesach.AddDays(7)] : [pesach, pesach.AddDays(6)]);
        add(HolidayId.PesachSheni, "Pesach Sheni", "פסח שני", "Second Passover", HolidayCategory.Minor, D(y, HebrewMonth.Iyar, 14), 1, true);
        add(HolidayId.LagBaOmer, "Lag BaOmer", "ל״ג בעומר", "33rd day of the Omer count", HolidayCategory.Minor, D(y, HebrewMonth.Iyar, 18), 1, true);

        // ------------------------------------------------------------------- Shavuot: 6 Sivan
        var sivan6 = D(y, HebrewMonth.Sivan, 6);
        add(HolidayId.Shavuot, "Shavuot", "שבועות", "Feast of Weeks; the giving of the Torah", HolidayCategory.Major, sivan6, everyDay ? 2 : 1, true, everyDay ? [sivan6, sivan6.AddDays(1)] : [sivan6]);

        // ------------------------------------------------------------------ 17 Tammuz and Tisha B'Av
        var shivaAsarBTammuz = Tzom(HebrewMonth.Tammuz, 17, out var movedT);
        add(HolidayId.ShivaAsarBTammuz, "Shiva Asar B'Tammuz", "שבעה עשר בתמוז", "Fast of the 17th of Tammuz, dawn to nightfall", HolidayCategory.Fast, shivaAsarBTammuz, 1, false, null, movedT);

        var tishaBAv = Tzom(HebrewMonth.Av, 9, out var movedA);
        add(HolidayId.TishaBAv, "Tisha B'Av", "תשעה באב", "Ninth of Av; a 25-hour fast", HolidayCategory.Fast, tishaBAv, 1, true, null, movedA);
        add(HolidayId.TuBAv, "Tu B'Av", "ט״ו באב", "Day of love", HolidayCategory.Minor, D(y, HebrewMonth.Av, 15), 1, true);

        // ------------------------------------------------------------------ Modern Israeli
        AddModern(y, add);

        // ------------------------------------------------------------------ Rosh Chodesh
        AddRoshChodesh(y, add);

        return list;
    }

    // Modern Israeli days, from the year each was instituted.

    private static void AddModern(int y, Adder add)
    {
        // Yom HaShoah moves off Friday and Sunday.
        if (y >= 5711)
        {
            // Moved to Thursday from Friday and to Monday from Sunday, so it does not touch the
            // Sabbath.
            var shoah = D(y, HebrewMonth.Nisan, 27);
            var shoahMoved = true;
            if (shoah.DayOfWeek is DayOfWeek.Friday)
            {
                shoah = shoah.AddDays(-1);
            }
            else if (shoah.DayOfWeek is DayOfWeek.Sunday)
            {
                shoah = shoah.AddDays(1);
            }
            else
            {
                shoahMoved = false;
            }

            add(HolidayId.YomHaShoah, "Yom HaShoah", "יום השואה", "Holocaust Remembrance Day", HolidayCategory.Modern, shoah, 1, true, null, shoahMoved);
        }

        // Yom HaZikaron and Yom HaAtzmaut, which move together: Atzmaut moves off Friday and
        // Shabbat to the Thursday.
        if (y >= 5708)
        {
            // Memorial Day is always the day before Independence Day, so only the latter is moved
            // and the former follows it.
            var atzmaut = D(y, HebrewMonth.Iyar, 5);
            var moved = true;
            if (atzmaut.DayOfWeek is DayOfWeek.Friday)
            {
                atzmaut = atzmaut.AddDays(-1);
            }
            else if (atzmaut.DayOfWeek is DayOfWeek.Saturday)
            {
                atzmaut = atzmaut.AddDays(-2);
            }
            else if (atzmaut.DayOfWeek is DayOfWeek.Monday && y >= 5764)
            {
                // From 5764 a Monday moves both a day later, so that Zikaron is not on a Sunday.
                atzmaut = atzmaut.AddDays(1);
            }
            else
            {
                moved = false;
            }

            // Both are marked moved together, because the day before moves whenever Atzmaut does.
            add(HolidayId.YomHaZikaron, "Yom HaZikaron", "יום הזיכרון", "Memorial Day", HolidayCategory.Modern, atzmaut.AddDays(-1), 1, true, null, moved);
            add(HolidayId.YomHaAtzmaut, "Yom HaAtzmaut", "יום העצמאות", "Independence Day", HolidayCategory.Modern, atzmaut, 1, true, null, moved);
        }

        // Yom Yerushalayim is not moved.
        if (y >= 5728)
        {
            add(HolidayId.YomYerushalayim, "Yom Yerushalayim", "יום ירושלים", "Jerusalem Day", HolidayCategory.Modern, D(y, HebrewMonth.Iyar, 28), 1, true);
        }
    }

    // Each new month of the year after Tishrei. When the month before has thirty days, its last
    // day is the first of two days of Rosh Chodesh.

    private static void AddRoshChodesh(int y, Adder add)
    {
        var months = HebrewDate.MonthsOf(y);
        // Starts at index 1: Tishrei is the first of the list, and its new month is Rosh Hashanah,
        // not a Rosh Chodesh.
        for (var i = 1; i < months.Length; i++)
        {
            var month = months[i];
            var previous = months[i - 1];
            var start = D(y, month, 1);
            // A 30-day month before means two days of Rosh Chodesh: its 30th and the 1st of the
            // new month.
            var thirty = HebrewDate.DaysInMonth(y, previous) == 30;

            add(HolidayId.RoshChodesh, "Rosh Chodesh " + HebrewDate.GetMonthName(y, month), "ראש חודש " + HebrewDate.GetHebrewMonthName(y, month), "New month", HolidayCategory.RoshChodesh, thirty ? start.AddDays(-1) : start, thirty ? 2 : 1, true, null, false, month);
        }
    }
}
