/*
 * Tests the library's public calls for Hebrew dates, numerals, holiday lists, lookups, ICS export
 * and the rules that move fasts and modern days. The tests share no state. Expected dates are
 * either written out or computed through Reference, and FromReference bridges the library's
 * HebrewMonth values to .NET's month numbers. The ICS test writes a temporary file and deletes it
 * before checking the bytes it read.
 */
using System.Globalization;
using System.Text;
using Xunit;

namespace JewishHolidays.Tests;

/// <summary>
/// The library's jobs through its public calls. Expected values come from the calendar itself:
/// known dates, or .NET's own HebrewCalendar, whose months count from Tishrei as MonthsOf does.
/// </summary>
public sealed class LibraryTests
{
    /// <summary>
    /// .NET's HebrewCalendar numbers months from 1 starting at Tishrei, so in a leap year Adar II
    /// is month 7 and every later month is one higher than in a common year.
    /// </summary>
    private static readonly HebrewCalendar Reference = new();

    /// <summary>
    /// The .NET month number is the month's index in MonthsOf plus one. For example, 5787 is a leap
    /// year, so Nisan has index 7 and is .NET month 8.
    /// </summary>
    private static DateTime FromReference(int year, HebrewMonth month, int day) =>
        Reference.ToDateTime(year, Array.IndexOf(HebrewDate.MonthsOf(year), month) + 1, day, 0, 0, 0, 0);

    /// <summary>
    /// Single throws unless exactly one holiday has the id, so every lookup also checks that the
    /// holiday occurs once.
    /// </summary>
    private static Holiday Only(IEnumerable<Holiday> holidays, HolidayId id) => holidays.Single(h => h.Id == id);

    [Fact]
    public void DatesConvertBothWaysAsDotNetDoes()
    {
        // Walks every day of ten Gregorian years, so both leap and common Hebrew years and every
        // month length are crossed.
        for (var day = new DateTime(2020, 1, 1); day < new DateTime(2030, 1, 1); day = day.AddDays(1))
        {
            var date = HebrewDate.FromDateTime(day);
            // The month is compared as its position in MonthsOf plus one, matching .NET's
            // numbering.
            Assert.Equal(
                (Reference.GetYear(day), Reference.GetMonth(day), Reference.GetDayOfMonth(day)),
                (date.Year, Array.IndexOf(HebrewDate.MonthsOf(date.Year), date.Month) + 1, date.Day));
            Assert.Equal(day, date.ToDateTime());
        }

        var passover = new HebrewDate(5786, HebrewMonth.Nisan, 15);
        // With afterSunset the evening of 1 April already belongs to the next Hebrew day, 15
        // Nisan, whose daytime is 2 April.
        Assert.Equal(passover, HebrewDate.FromDateTime(new DateTime(2026, 4, 1, 21, 0, 0), afterSunset: true));
        var elul29 = new HebrewDate(5786, HebrewMonth.Elul, 29);
        // Adding one day to 29 Elul crosses into the next Hebrew year.
        var roshHashanah = elul29.AddDays(1);
        Assert.Equal(new DateTime(2026, 9, 12), roshHashanah.ToDateTime());
        Assert.Equal(new HebrewDate(5787, HebrewMonth.Tishrei, 1), roshHashanah);
        Assert.Equal(elul29, roshHashanah.AddDays(-1));
        // DaysSince counts whole days between the daytime dates: 2 April to 12 September 2026 is
        // 28 + 31 + 30 + 31 + 31 + 12 = 163 days.
        Assert.Equal((new DateTime(2026, 9, 12) - new DateTime(2026, 4, 2)).Days, roshHashanah.DaysSince(passover));
        Assert.True(passover < roshHashanah && roshHashanah > passover && elul29 <= roshHashanah && roshHashanah >= elul29 && passover != roshHashanah);
        // Under the IComparable convention, any instance compares greater than null.
        Assert.True(((IComparable)passover).CompareTo(null) > 0 && ((IComparable)passover).CompareTo(roshHashanah) < 0);
    }

    [Fact]
    public void YearFactsAgreeWithDotNet()
    {
        // Thirty-one years cover every position of the 19-year leap cycle at least once.
        for (var year = 5770; year <= 5800; year++)
        {
            Assert.Equal(Reference.IsLeapYear(year), HebrewDate.IsLeapYear(year));
            Assert.Equal(Reference.GetMonthsInYear(year), HebrewDate.MonthsInYear(year));
            Assert.Equal(Reference.GetDaysInYear(year), HebrewDate.DaysInYear(year));
            var months = HebrewDate.MonthsOf(year);
            Assert.Equal(HebrewMonth.Tishrei, months[0]);
            Assert.Equal(HebrewMonth.Elul, months[months.Length - 1]);
            Assert.Equal(HebrewDate.IsLeapYear(year), months.Contains(HebrewMonth.AdarII));
            for (var i = 0; i < months.Length; i++)
            {
                // For months[i], the matching .NET month number is i + 1.
                Assert.Equal(Reference.GetDaysInMonth(year, i + 1), HebrewDate.DaysInMonth(year, months[i]));
            }
        }

        Assert.Equal(("Adar", "אדר"), (HebrewDate.GetMonthName(5786, HebrewMonth.Adar), HebrewDate.GetHebrewMonthName(5786, HebrewMonth.Adar)));
        Assert.Equal(("Adar I", "אדר א׳"), (HebrewDate.GetMonthName(5787, HebrewMonth.Adar), HebrewDate.GetHebrewMonthName(5787, HebrewMonth.Adar)));
        Assert.Equal(("Adar II", "אדר ב׳"), (HebrewDate.GetMonthName(5787, HebrewMonth.AdarII), HebrewDate.GetHebrewMonthName(5787, HebrewMonth.AdarII)));
    }

    [Fact]
    public void NumbersAreWrittenInHebrewLetters()
    {
        // The values 786 and 900 exercise the hundreds.
        Assert.Equal(["ה׳", "י״ד", "ט״ו", "ט״ז", "תשפ״ו", "תת״ק"], new[] { 5, 14, 15, 16, 786, 900 }.Select(HebrewNumerals.Format));
        Assert.Equal("תשפ״ז", HebrewNumerals.FormatYear(5787));
        // FormatYear leaves out the thousands, so 5000 prints the same letters as 5.
        Assert.Equal("ה׳", HebrewNumerals.FormatYear(5000));
        Assert.Equal("ט״ו בניסן תשפ״ו", new HebrewDate(5786, HebrewMonth.Nisan, 15).ToHebrewString());
        // Format accepts no number above 999, and FormatYear rejects zero.
        Assert.Throws<ArgumentOutOfRangeException>(() => HebrewNumerals.Format(1000));
        Assert.Throws<ArgumentOutOfRangeException>(() => HebrewNumerals.FormatYear(0));
    }

    [Fact]
    public void AYearsHolidaysOutsideIsraelAndInIsrael()
    {
        // The default options give the Diaspora calendar, and the later assertion shows they leave
        // out the Modern category.
        var diaspora = HolidayCalendar.GetHolidays(2026);
        var israel = HolidayCalendar.GetHolidays(2026, new HolidayOptions { Israel = true });

        Assert.Equal(diaspora.OrderBy(h => h.Start).Select(h => h.Start), diaspora.Select(h => h.Start));
        // Passover lasts 8 days from 2 April 2026 outside Israel, and 7 days in Israel.
        Assert.Equal((new DateTime(2026, 4, 2), 8), (Only(diaspora, HolidayId.Passover).Start, Only(diaspora, HolidayId.Passover).Days));
        Assert.Equal(7, Only(israel, HolidayId.Passover).Days);
        Assert.Equal((2, 1), (Only(diaspora, HolidayId.Shavuot).Days, Only(israel, HolidayId.Shavuot).Days));
        Assert.Equal(new DateTime(2026, 9, 12), Only(diaspora, HolidayId.RoshHashanah).Start);
        Assert.Equal(new DateTime(2026, 12, 5), Only(diaspora, HolidayId.Chanukah).Start);
        // Outside Israel, Simchat Torah is the day after Shemini Atzeret; in Israel, both fall on
        // the same day.
        Assert.Equal(Only(diaspora, HolidayId.SheminiAtzeret).Start.AddDays(1), Only(diaspora, HolidayId.SimchatTorah).Start);
        Assert.Equal(Only(israel, HolidayId.SheminiAtzeret).Start, Only(israel, HolidayId.SimchatTorah).Start);
        Assert.DoesNotContain(diaspora, h => h.Category == HolidayCategory.Modern);

        var fasts = HolidayCalendar.GetHolidays(2026, new HolidayOptions { Categories = HolidayCategory.Fast });
        Assert.All(fasts, h => Assert.Equal(HolidayCategory.Fast, h.Category));
        // A Fast-only filter returns exactly the fasts in the default list, so the defaults
        // include fasts.
        Assert.Equal(diaspora.Count(h => h.Category == HolidayCategory.Fast), fasts.Count);

        var hebrewYear = HolidayCalendar.GetHolidaysForHebrewYear(5787);
        Assert.Equal(HolidayId.RoshHashanah, hebrewYear[0].Id);
        Assert.Equal(FromReference(5787, HebrewMonth.Nisan, 15), Only(hebrewYear, HolidayId.Passover).Start);
        // 5787 is a leap year, so Purim falls in Adar II.
        Assert.Equal(FromReference(5787, HebrewMonth.AdarII, 14), Only(hebrewYear, HolidayId.Purim).Start);
    }

    [Fact]
    public void HolidaysInARangeOnADayAndBeginningAtSunset()
    {
        // The range 5 to 20 April still returns Passover, which began on 2 April, so a holiday
        // that overlaps the range counts.
        var passover = Only(HolidayCalendar.GetHolidays(new DateTime(2026, 4, 5), new DateTime(2026, 4, 20)), HolidayId.Passover);
        Assert.Equal(new DateTime(2026, 4, 2), passover.Start);
        // An afternoon time still yields the holidays of that civil date.
        Assert.Equal([HolidayId.Passover], HolidayCalendar.GetHolidaysOn(new DateTime(2026, 4, 5, 15, 0, 0)).Select(h => h.Id));
        // The Fast of the Firstborn is on 1 April itself and begins at dawn, so only Passover begins that evening.
        Assert.Equal([HolidayId.Passover], HolidayCalendar.GetHolidaysBeginningAtSunset(new DateTime(2026, 4, 1)).Select(h => h.Id));
        // 3 April lies inside Passover, and no holiday begins that evening, so a continuing
        // holiday is not reported as beginning at sunset.
        Assert.Empty(HolidayCalendar.GetHolidaysBeginningAtSunset(new DateTime(2026, 4, 3)));
    }

    [Fact]
    public void UpcomingFindAndFindNext()
    {
        var upcoming = HolidayCalendar.GetUpcoming(new DateTime(2026, 4, 5), 3);
        // Passover, already in progress on 5 April, is still first among the upcoming holidays.
        Assert.Equal(HolidayId.Passover, upcoming[0].Id);
        Assert.Equal(3, upcoming.Count);
        Assert.Equal(upcoming.OrderBy(h => h.Start).Select(h => h.Id), upcoming.Select(h => h.Id));

        // Find and FindNext find a holiday whose category the default options leave out.
        Assert.Equal(FromReference(5786, HebrewMonth.Iyar, 5).Year, HolidayCalendar.Find(HolidayId.YomHaAtzmaut, 2026)!.Start.Year);
        // Chanukah 5787 began on 5 December 2026, before the 13 December start, so the next one is
        // 25 Kislev 5788.
        Assert.Equal(FromReference(5788, HebrewMonth.Kislev, 25), HolidayCalendar.FindNext(HolidayId.Chanukah, new DateTime(2026, 12, 13))!.Start);
        Assert.Equal(HolidayId.YomHaShoah, HolidayCalendar.FindNext(HolidayId.YomHaShoah, new DateTime(2026, 12, 13))!.Id);
    }

    [Fact]
    public void AHolidayCoversItsDaysAndKnowsItsRestDays()
    {
        var passover = Only(HolidayCalendar.GetHolidays(2026), HolidayId.Passover);

        // 1 April is only the evening before Passover; the holiday covers 2 to 9 April.
        Assert.Equal([false, true, true, false], new[] { 1, 2, 9, 10 }.Select(d => passover.Covers(new DateTime(2026, 4, d))));
        // DayNumber counts from 1 at Start and gives 0 before it, so 5 April is day 4.
        Assert.Equal([0, 1, 4, 8], new[] { 1, 2, 5, 9 }.Select(d => passover.DayNumber(new DateTime(2026, 4, d))));
        // Outside Israel, the first two and last two days (2, 3, 8 and 9 April) are rest days,
        // while 5 April is an intermediate day.
        Assert.Equal([true, true, false, true, true], new[] { 2, 3, 5, 8, 9 }.Select(d => passover.IsRestDay(new DateTime(2026, 4, d, 12, 0, 0))));
        Assert.Equal(new DateTime(2026, 4, 1), passover.EveningBefore);
    }

    [Fact]
    public void IcsHasAnAllDayEventPerHolidayWithFoldedEscapedLines()
    {
        var holidays = HolidayCalendar.GetHolidays(2026);
        // The name holds a comma, a semicolon and a backslash, all of which RFC 5545 text values
        // escape with a backslash.
        var ics = IcsCalendar.Create(holidays, "Feasts, fasts; and more\\");
        var lines = ics.Split(["\r\n"], StringSplitOptions.None);

        Assert.Equal(holidays.Count, lines.Count(l => l == "BEGIN:VEVENT"));
        Assert.Contains("X-WR-CALNAME:Feasts\\, fasts\\; and more\\\\", lines);
        Assert.Contains("DTSTART;VALUE=DATE:20260402", lines);
        // DTEND is exclusive: an 8-day holiday starting 2 April ends on 10 April.
        Assert.Contains("DTEND;VALUE=DATE:20260410", lines);
        // RFC 5545 limits lines to 75 octets, so UTF-8 bytes are counted, and a continuation line
        // starts with a space.
        Assert.All(lines, l => Assert.True(Encoding.UTF8.GetByteCount(l) <= 75, l));
        Assert.Contains(lines, l => l.StartsWith(" "));

        var path = Path.GetTempFileName();
        IcsCalendar.Save(holidays, path);
        var bytes = File.ReadAllBytes(path);
        // The file is deleted before the assertion, so a failure leaves no temporary file behind.
        File.Delete(path);
        // Matching the first 15 bytes also shows that the file starts without a byte order mark.
        Assert.Equal("BEGIN:VCALENDAR", Encoding.UTF8.GetString(bytes, 0, 15));
    }

    [Fact]
    public void FastsOnShabbatMove()
    {
        // Move is the number of days a fast shifts when its date is a Saturday: +1 to Sunday, or
        // -2 back to Thursday for the Fast of the Firstborn and Esther.
        var fasts = new (HolidayId Id, HebrewMonth Month, int Day, int Move)[]
        {
            (HolidayId.TzomGedaliah, HebrewMonth.Tishrei, 3, 1), (HolidayId.ShivaAsarBTammuz, HebrewMonth.Tammuz, 17, 1),
            (HolidayId.TishaBAv, HebrewMonth.Av, 9, 1), (HolidayId.TaanitBechorot, HebrewMonth.Nisan, 14, -2),
        };
        var moved = new HashSet<HolidayId>();
        for (var year = 5770; year <= 5800; year++)
        {
            var holidays = HolidayCalendar.GetHolidaysForHebrewYear(year);
            var adar = HebrewDate.IsLeapYear(year) ? HebrewMonth.AdarII : HebrewMonth.Adar;
            // Esther is appended per year because its month, Adar or Adar II, depends on whether
            // the year is a leap year.
            foreach (var (id, month, day, move) in fasts.Append((HolidayId.TaanitEsther, adar, 13, -2)))
            {
                var date = FromReference(year, month, day);
                var shabbat = date.DayOfWeek == DayOfWeek.Saturday;
                var fast = Only(holidays, id);
                Assert.Equal((shabbat ? date.AddDays(move) : date, shabbat), (fast.Start, fast.IsShifted));
                if (shabbat)
                {
                    moved.Add(id);
                }
            }
        }

        // All five fasts fell on Shabbat at least once in these years, so every move was
        // exercised.
        Assert.Equal(5, moved.Count);
    }

    [Fact]
    public void ModernDaysMoveAndBeginInTheirYears()
    {
        var all = new HolidayOptions { Categories = HolidayCategory.All };
        for (var year = 5740; year <= 5800; year++)
        {
            var holidays = HolidayCalendar.GetHolidaysForHebrewYear(year, all);
            var shoah = FromReference(year, HebrewMonth.Nisan, 27);
            // Yom HaShoah moves from Friday back to Thursday, and from Sunday forward to Monday.
            var shoahMove = shoah.DayOfWeek switch { DayOfWeek.Friday => -1, DayOfWeek.Sunday => 1, _ => 0 };
            Assert.Equal(shoah.AddDays(shoahMove), Only(holidays, HolidayId.YomHaShoah).Start);

            var atzmaut = FromReference(year, HebrewMonth.Iyar, 5);
            // Yom HaAtzmaut moves from Friday or Saturday back to Thursday, and from Monday to
            // Tuesday, but that last move applies only from 5764 on.
            var atzmautMove = atzmaut.DayOfWeek switch
            {
                DayOfWeek.Friday => -1,
                DayOfWeek.Saturday => -2,
                DayOfWeek.Monday when year >= 5764 => 1,
                _ => 0,
            };
            Assert.Equal((atzmaut.AddDays(atzmautMove), atzmautMove != 0), (Only(holidays, HolidayId.YomHaAtzmaut).Start, Only(holidays, HolidayId.YomHaAtzmaut).IsShifted));
            // Yom HaZikaron is always the day before Yom HaAtzmaut, including when Yom HaAtzmaut
            // has moved.
            Assert.Equal(Only(holidays, HolidayId.YomHaAtzmaut).Start.AddDays(-1), Only(holidays, HolidayId.YomHaZikaron).Start);
        }

        HolidayId[] Modern(int year) => HolidayCalendar.GetHolidaysForHebrewYear(year, all).Where(h => h.Category == HolidayCategory.Modern).Select(h => h.Id).ToArray();
        // Modern days begin in their own years: none exist in 5707, the first two appear by 5710,
        // and Yom HaShoah and Yom Yerushalayim appear only from 5728 among these years.
        Assert.Empty(Modern(5707));
        Assert.Equal([HolidayId.YomHaZikaron, HolidayId.YomHaAtzmaut], Modern(5710));
        Assert.DoesNotContain(HolidayId.YomYerushalayim, Modern(5727));
        Assert.Equal([HolidayId.YomHaShoah, HolidayId.YomHaZikaron, HolidayId.YomHaAtzmaut, HolidayId.YomYerushalayim], Modern(5728));
    }

    [Fact]
    public void RoshChodeshIsTwoDaysAfterAThirtyDayMonth()
    {
        var options = new HolidayOptions { Categories = HolidayCategory.RoshChodesh };
        foreach (var year in new[] { 5786, 5787 })
        {
            var months = HebrewDate.MonthsOf(year);
            var roshChodesh = HolidayCalendar.GetHolidaysForHebrewYear(year, options);
            // There is one Rosh Chodesh per month after Tishrei, in the order of MonthsOf.
            Assert.Equal(months.Skip(1), roshChodesh.Select(h => h.Month!.Value));
            foreach (var h in roshChodesh)
            {
                var first = FromReference(year, h.Month!.Value, 1);
                // The month's index equals the .NET number of the month before it. For Cheshvan,
                // index 1 is .NET month 1, Tishrei, which has 30 days, so Rosh Chodesh Cheshvan
                // spans 30 Tishrei and 1 Cheshvan.
                var thirty = Reference.GetDaysInMonth(year, Array.IndexOf(months, h.Month.Value)) == 30;
                Assert.Equal((thirty ? first.AddDays(-1) : first, thirty ? 2 : 1), (h.Start, h.Days));
            }
        }
    }

    [Fact]
    public void OutOfRangeAndImpossibleArgumentsThrow()
    {
        Assert.Throws<ArgumentOutOfRangeException>(() => new HebrewDate(3761, HebrewMonth.Nisan, 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => new HebrewDate(5786, HebrewMonth.AdarII, 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => new HebrewDate(5786, HebrewMonth.Iyar, 30));
        Assert.Throws<ArgumentOutOfRangeException>(() => HebrewDate.DaysInMonth(5786, HebrewMonth.AdarII));
        Assert.Throws<ArgumentOutOfRangeException>(() => HebrewDate.FromDateTime(new DateTime(6239, 12, 1)));
        Assert.Throws<ArgumentOutOfRangeException>(() => HolidayCalendar.GetHolidays(HolidayCalendar.MaxYear + 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => HolidayCalendar.GetHolidays(HolidayCalendar.MinYear - 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => HolidayCalendar.GetHolidaysForHebrewYear(10000));
        // A range whose end comes before its start throws ArgumentException, and a negative count
        // throws ArgumentOutOfRangeException.
        Assert.Throws<ArgumentException>(() => HolidayCalendar.GetHolidays(new DateTime(2026, 4, 2), new DateTime(2026, 4, 1)));
        Assert.Throws<ArgumentOutOfRangeException>(() => HolidayCalendar.GetUpcoming(DateTime.Today, -1));
    }
}
