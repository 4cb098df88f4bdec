/*
 * Drives a real MainForm and compares what its controls show with answers computed directly from
 * HolidayCalendar, HebrewDate and Localizer. xUnit makes a new instance for each test, so every
 * test starts from English and default settings and ends with the user's earlier settings
 * restored. The tests set control values and then read the other controls at once, so they rely on
 * the form reacting to each change before the setter returns.
 */
using JewishHolidays.Desktop;
using Xunit;

namespace JewishHolidays.Tests;

/// <summary>
/// The main window's jobs, on a real MainForm shown on the X display. They are one class so that
/// they never run at once: they share Localizer's language and the settings file.
/// </summary>
public sealed class MainFormTests : IDisposable
{
    /// <summary>
    /// This field initializer runs before the constructor body, so it captures the stored settings
    /// before the defaults overwrite them; Dispose writes them back.
    /// </summary>
    private readonly AppSettings saved = AppSettings.Load();
    private readonly MainForm form;

    public MainFormTests()
    {
        // Language and default settings are written before the form is built, because the form
        // reads both while it is constructed.
        Localizer.Save("en");
        new AppSettings().Save();
        form = new MainForm();
        form.Show();
    }

    public void Dispose()
    {
        // Tests change the stored language, so it is set back to English after the settings are
        // restored.
        form.Dispose();
        saved.Save();
        Localizer.Save("en");
    }

    /// <summary>
    /// This is the long date pattern in the active culture, the text the form is expected to print
    /// for a date.
    /// </summary>
    private static string LongDate(DateTime day) => day.ToString("D", Localizer.Culture);

    private static IEnumerable<ListViewItem> Rows(ListView list) => list.Items.Cast<ListViewItem>();

    [Fact]
    public void ChoosingALanguageStoresItAndClosesTheForm()
    {
        var bounds = form.Bounds;
        // Setting the index raises the form's change handler at once, so the assertions below see
        // its effects.
        form.languageBox.SelectedIndex = Array.FindIndex(Localizer.Languages, l => l.Code == "de");

        Assert.True(form.LanguageChanged);
        Assert.Equal("de", Localizer.Current);
        Assert.True(form.IsDisposed);
        Assert.Equal(bounds, form.LastBounds);
        // The new form reads the language stored by the selection above, so its title comes out in
        // German.
        using var german = new MainForm();
        Assert.Equal(Localizer.Translate("WindowTitle"), german.Text);
        Assert.Equal(RightToLeft.No, german.RightToLeft);

        Localizer.Save("he");
        using var hebrew = new MainForm();
        Assert.Equal(RightToLeft.Yes, hebrew.RightToLeft);
        // Mono doesn't mirror a form by itself, so there each new form turns its side column by hand.
        var mono = Type.GetType("Mono.Runtime") != null;
        Assert.Equal(mono ? DockStyle.Right : DockStyle.Left, SideColumn(hebrew).Dock);

        Localizer.Save("en");
        using var english = new MainForm();
        Assert.Equal(DockStyle.Left, SideColumn(english).Dock);

        // Single throws unless exactly one panel is docked to a side, so this also checks that
        // there is only one side column.
        static Panel SideColumn(MainForm form) => form.Controls.OfType<Panel>().Single(p => p.Dock is DockStyle.Left or DockStyle.Right);
    }

    [Fact]
    public void ANewStartReadsTheStoredLanguage()
    {
        Localizer.Save("fr");
        // The new domain starts with fresh static state, so Localizer there reads the stored file
        // the way a restart would.
        var domain = AppDomain.CreateDomain("restart", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            // The value crosses the domain boundary through SetData and GetData, because the two
            // domains share no statics.
            domain.DoCallBack(ReadLanguage);
            Assert.Equal("fr", domain.GetData("language"));
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    /// <summary>
    /// It is static so the callback captures no test instance and can run in the other domain.
    /// </summary>
    private static void ReadLanguage() => AppDomain.CurrentDomain.SetData("language", Localizer.Current);

    [Fact]
    public void TodayShowsTheLibrarysAnswerForToday()
    {
        var today = DateTime.Today;
        // Default settings give the same options the constructor stored for the form.
        var options = new AppSettings().ToOptions();
        var text = form.todayText.Text;

        Assert.Contains(LongDate(today), text);
        Assert.Contains(HebrewDate.Today.ToHebrewString(), text);
        Assert.Contains("From sunset: " + HebrewDate.FromDateTime(today, afterSunset: true), text);
        var holidays = HolidayCalendar.GetHolidaysOn(today, options);
        foreach (var h in holidays)
        {
            // A multi-day holiday shows which day it is, for example "Passover, day 2 of 8".
            Assert.Contains(h.Days > 1 ? $"{h.Name}, day {h.DayNumber(today)} of {h.Days}" : h.Name, text);
        }

        // The message must appear exactly when the list is empty.
        Assert.Equal(holidays.Count == 0, text.Contains("No holiday today"));
        var tonight = HolidayCalendar.GetHolidaysBeginningAtSunset(today, options);
        Assert.Equal(tonight.Count > 0, text.Contains("Begins tonight: " + string.Join(", ", tonight.Select(h => h.Name))));
    }

    [Fact]
    public void ComingUpListsTheNextHolidaysWithTheirTags()
    {
        var today = DateTime.Today;
        var upcoming = HolidayCalendar.GetUpcoming(today, 6);

        Assert.Equal(upcoming.Select(h => h.Name), Rows(form.comingList).Select(r => r.SubItems[0].Text));
        Assert.Equal(upcoming.Select(h => LongDate(h.Start)), Rows(form.comingList).Select(r => r.SubItems[1].Text));
        // Both dates are at midnight, so the day count is whole: a holiday that began 2 days ago
        // gives -2 and reads "now", and one 5 days ahead reads "in 5 days".
        Assert.Equal(
            upcoming.Select(h => (int)(h.Start - today).TotalDays switch { < 0 => "now", 0 => "today", 1 => "tomorrow", var n => $"in {n} days" }),
            Rows(form.comingList).Select(r => r.SubItems[2].Text));
    }

    [Fact]
    public void ConverterTurnsAGregorianDateIntoHebrewAndBack()
    {
        // 2 April 2026 is 15 Nisan 5786, the first day of Passover.
        form.gregorianPicker.Value = new DateTime(2026, 4, 2);
        Assert.Equal(["15", "Nisan", "5786"], new[] { form.hebrewDay.Text, form.hebrewMonth.Text, form.hebrewYear.Text });
        Assert.Equal("ט״ו בניסן תשפ״ו", form.hebrewResult.Text);
        Assert.Equal("On this day: Passover", form.onThisDay.Text);

        // 5787 is a leap year, so Adar II is offered; each field change converts again, and only
        // the final state is checked.
        form.hebrewYear.Text = "5787";
        form.hebrewMonth.SelectedItem = "Adar II";
        form.hebrewDay.SelectedItem = 14;
        Assert.Equal(new DateTime(2027, 3, 23), form.gregorianPicker.Value);
        Assert.Equal(LongDate(new DateTime(2027, 3, 23)), form.gregorianResult.Text);
        Assert.Equal("On this day: Purim", form.onThisDay.Text);
    }

    [Fact]
    public void AfterSunsetMeansTheEveningBeforeTheHebrewDay()
    {
        // With the evening option on, 1 April already counts as 15 Nisan, so choosing 16 gives 2
        // April.
        form.gregorianPicker.Value = new DateTime(2026, 4, 1);
        form.afterSunset.Checked = true;
        Assert.Equal("15", form.hebrewDay.Text);

        form.hebrewDay.SelectedItem = 16;
        Assert.Equal(new DateTime(2026, 4, 2), form.gregorianPicker.Value);
    }

    [Fact]
    public void YearsOutsideTheRangeNameTheRange()
    {
        // 15 Nisan 5000 is in range, but before the picker's first year: it converts, and the
        // picker keeps its date.
        form.gregorianPicker.Value = new DateTime(2026, 4, 2);
        form.hebrewYear.Text = "5000";
        Assert.Equal(LongDate(new HebrewDate(5000, HebrewMonth.Nisan, 15).ToDateTime()), form.gregorianResult.Text);
        Assert.Equal(new DateTime(2026, 4, 2), form.gregorianPicker.Value);

        // The year is out of range, so the Hebrew result shows the supported range instead of a
        // date.
        form.hebrewYear.Text = "10000";
        Assert.Equal("Years 3762 to 9999 are supported.", form.hebrewResult.Text);

        form.gregorianPicker.Value = new DateTime(6239, 1, 1);
        Assert.Equal("Years 2 to 6238 are supported.", form.hebrewResult.Text);
    }

    [Fact]
    public void HolidayListFollowsTheCalendarAndCategories()
    {
        var year = DateTime.Today.Year;
        AssertListed(new HolidayOptions());
        var passover = Rows(form.holidayList).Single(r => r.SubItems[1].Text == "Passover");
        var start = ((Holiday)passover.Tag).Start;
        // The range ends 7 days after the first day, and the holiday begins at sunset on the
        // evening before.
        Assert.Equal($"{LongDate(start)} – {LongDate(start.AddDays(7))}", passover.SubItems[0].Text);
        Assert.Equal($"8 days · Begins at sunset on {LongDate(start.AddDays(-1))}", passover.SubItems[3].Text);

        form.calendarBox.SelectedIndex = 1;
        AssertListed(new HolidayOptions { Israel = true });
        Assert.StartsWith("Israel ·", form.statusLabel.Text);

        // The fifth box, added to the boxes checked by default, gives every category.
        form.categoryBoxes[4].Checked = true;
        AssertListed(new HolidayOptions { Israel = true, Categories = HolidayCategory.All });
        // A new form reads the calendar and categories that the first form stored.
        using (var again = new MainForm())
        {
            Assert.Equal(1, again.calendarBox.SelectedIndex);
            Assert.True(again.categoryBoxes[4].Checked);
        }

        foreach (var box in form.categoryBoxes)
        {
            box.Checked = false;
        }

        // With no category chosen, a notice takes the place of the list.
        Assert.True(form.nothingToShow.Visible);
        Assert.False(form.holidayList.Visible);

        // This compares names and start dates in order, so both the order and the content must
        // match.
        void AssertListed(HolidayOptions options) => Assert.Equal(
            HolidayCalendar.GetHolidays(year, options).Select(h => (h.Name, h.Start)),
            Rows(form.holidayList).Select(r => (r.SubItems[1].Text, ((Holiday)r.Tag).Start)));
    }

    [Fact]
    public void ChoosingAHolidayShowsItInTheConverter()
    {
        var purim = Rows(form.holidayList).Single(r => r.SubItems[1].Text == "Purim");
        // Selecting a row moves the converter to that holiday's first day.
        purim.Selected = true;

        Assert.Equal(((Holiday)purim.Tag).Start, form.gregorianPicker.Value);
        Assert.Equal("On this day: Purim", form.onThisDay.Text);
    }

    [Fact]
    public void ExportWritesTheListedHolidaysOrSaysItFailed()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ics");
        form.Export(path);
        // SUMMARY lines hold each iCalendar event's title; Substring(8) drops the "SUMMARY:"
        // prefix.
        var events = File.ReadAllLines(path).Where(l => l.StartsWith("SUMMARY:")).Select(l => l.Substring(8));
        File.Delete(path);
        Assert.Equal(Rows(form.holidayList).Select(r => r.SubItems[1].Text), events);
        Assert.Equal("Calendar saved: " + path, form.statusLabel.Text);

        // The .ics file was deleted above and no folder exists at that path, so nothing can be
        // written below it; Export reports the error in the status bar instead of throwing.
        form.Export(Path.Combine(path, "missing", "holidays.ics"));
        Assert.Equal(Localizer.Translate("ExportFailed"), form.statusLabel.Text);
    }
}
