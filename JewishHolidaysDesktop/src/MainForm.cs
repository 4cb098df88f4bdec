using System.Drawing;
using System.Globalization;

namespace JewishHolidays.Desktop;

/// <summary>
/// The program's one window: today, the coming holidays, the date converter and a year's
/// holidays. Its controls are built in code in the current interface language, so choosing
/// another language closes it and Program opens a new one in that language.
/// </summary>
internal sealed class MainForm : Form
{
    /// <summary>How many holidays COMING UP lists.</summary>
    private const int UpcomingCount = 6;

    /// <summary>The category check boxes, in the order they are shown, with their labels' keys.</summary>
    private static readonly (HolidayCategory Category, string Key)[] CategoryChoices =
    [
        (HolidayCategory.Major, "CatMajor"), (HolidayCategory.Minor, "CatMinor"), (HolidayCategory.Fast, "CatFast"),
        (HolidayCategory.RoshChodesh, "CatRoshChodesh"), (HolidayCategory.Modern, "CatModern"),
    ];

    // Windows mirrors a right-to-left form by itself (RightToLeftLayout); Mono's layout ignores
    // RightToLeft, so there the rows and the side column are turned by hand. Read each time: a
    // language change within one run builds the next form in the new language.
    private static bool MirrorByHand => Localizer.IsRightToLeft && Type.GetType("Mono.Runtime") != null;

    // Loaded once: every later change is made to this instance and saved from it.
    private readonly AppSettings settings = AppSettings.Load();
    private readonly ToolTip tips = new();

    internal readonly ComboBox languageBox = DropDown(130);
    internal readonly ToolStripStatusLabel statusLabel = new() { Spring = true, TextAlign = ContentAlignment.MiddleLeft };

    internal readonly Label todayText = new() { AutoSize = true };
    internal readonly ListView comingList = NewList(3);

    internal readonly DateTimePicker gregorianPicker = new() { Format = DateTimePickerFormat.Long, Width = 250 };
    internal readonly ComboBox hebrewDay = DropDown(50);
    internal readonly ComboBox hebrewMonth = DropDown(100);
    internal readonly TextBox hebrewYear = new() { Width = 55 };
    internal readonly CheckBox afterSunset = new() { AutoSize = true };
    internal readonly Label hebrewResult = new() { AutoSize = true, Cursor = Cursors.Hand, Font = new Font(DefaultFont.FontFamily, 13f) };
    internal readonly Label gregorianResult = new() { AutoSize = true, Cursor = Cursors.Hand, Font = new Font(DefaultFont.FontFamily, 11f) };
    internal readonly Label onThisDay = new() { AutoSize = true };

    internal readonly Label holidaysTitle = Heading("");
    internal readonly Button prevYear = new() { AutoSize = true };
    internal readonly Button nextYear = new() { AutoSize = true };
    internal readonly Button thisYear = new() { AutoSize = true };
    internal readonly ComboBox calendarBox = DropDown(150);
    internal readonly CheckBox[] categoryBoxes = CategoryChoices.Select(_ => new CheckBox { AutoSize = true }).ToArray();
    internal readonly ListView holidayList = NewList(4);
    internal readonly Label nothingToShow = new() { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

    // The months offered for the Hebrew year last filled in, in calendar order, and that year.
    private HebrewMonth[] months = [];
    private int monthsYear;
    // Set while one side of the converter writes the other, so that the other's events are ignored.
    private bool converting;
    private int year = DateTime.Today.Year;
    private IReadOnlyList<Holiday> listed = [];

    public MainForm()
    {
        Text = Localizer.Translate("WindowTitle");
        RightToLeft = Localizer.IsRightToLeft ? RightToLeft.Yes : RightToLeft.No;
        RightToLeftLayout = Localizer.IsRightToLeft;
        ClientSize = new Size(1180, 720);
        MinimumSize = new Size(900, 600);
        FormClosed += (_, _) => tips.Dispose();

        // Header: the tagline, and the language drop-down with each language in its own name.
        foreach (var (_, name) in Localizer.Languages)
        {
            languageBox.Items.Add(name);
        }

        languageBox.SelectedIndex = Array.FindIndex(Localizer.Languages, l => l.Code == Localizer.Current);
        languageBox.SelectedIndexChanged += (_, _) => ChangeLanguage(Localizer.Languages[languageBox.SelectedIndex].Code);
        var header = Row(new Label { AutoSize = true, Text = Localizer.Translate("Tagline"), Margin = new Padding(3, 7, 30, 3) }, Caption("Language"), languageBox);
        header.Padding = new Padding(6);

        var status = new StatusStrip();
        status.Items.Add(statusLabel);

        // The converter: a Gregorian date picker, and the day, month and year of a Hebrew date.
        var todayButton = new Button { AutoSize = true, Text = Localizer.Translate("TodayButton") };
        todayButton.Click += (_, _) => ShowInConverter(DateTime.Today);
        afterSunset.Text = Localizer.Translate("AfterSunset");
        tips.SetToolTip(afterSunset, Localizer.Translate("AfterSunsetTip"));
        gregorianPicker.ValueChanged += (_, _) => ConvertFromGregorian(gregorianPicker.Value.Date);
        afterSunset.CheckedChanged += (_, _) => ConvertFromGregorian(gregorianPicker.Value.Date);
        hebrewDay.SelectedIndexChanged += (_, _) => ConvertFromHebrew();
        hebrewMonth.SelectedIndexChanged += (_, _) => ConvertFromHebrew();
        hebrewYear.TextChanged += (_, _) => ConvertFromHebrew();
        foreach (var result in new[] { hebrewResult, gregorianResult })
        {
            tips.SetToolTip(result, Localizer.Translate("ClickToCopy"));
            result.Click += (_, _) =>
            {
                // Clipboard.SetText refuses empty text, as the Gregorian result is while a year is out of range.
                if (result.Text.Length > 0)
                {
                    Clipboard.SetText(result.Text);
                    statusLabel.Text = Localizer.Translate("Copied", result.Text);
                }
            };
        }

        var left = new Panel { Dock = MirrorByHand ? DockStyle.Right : DockStyle.Left, Width = 470, AutoScroll = true, Padding = new Padding(6, 0, 6, 0) };
        comingList.Height = 120;
        Stack(left,
            Heading(Localizer.Translate("TodayTitle")), todayText, Heading(Localizer.Translate("ComingUp")), comingList,
            Heading(Localizer.Translate("ConvertTitle")), new Label { AutoSize = true, Text = Localizer.Translate("ConvertHint") },
            Row(Caption("Gregorian"), gregorianPicker, todayButton),
            Row(Caption("Hebrew"), Caption("Day"), hebrewDay, Caption("Month"), hebrewMonth, Caption("Year"), hebrewYear),
            Row(afterSunset), hebrewResult, gregorianResult, onThisDay);

        // HOLIDAYS: the year and its buttons, the calendar and categories, the list and the export.
        prevYear.Text = Localizer.Translate("PrevYear");
        nextYear.Text = Localizer.Translate("NextYear");
        thisYear.Text = Localizer.Translate("ThisYear");
        prevYear.Click += (_, _) => ShowYear(year - 1);
        nextYear.Click += (_, _) => ShowYear(year + 1);
        thisYear.Click += (_, _) => ShowYear(DateTime.Today.Year);
        var export = new Button { AutoSize = true, Text = Localizer.Translate("Export") };
        tips.SetToolTip(export, Localizer.Translate("ExportTip"));
        export.Click += (_, _) => AskAndExport();

        calendarBox.Items.AddRange([Localizer.Translate("Diaspora"), Localizer.Translate("Israel")]);
        calendarBox.SelectedIndex = settings.Israel ? 1 : 0;
        tips.SetToolTip(calendarBox, Localizer.Translate("CalendarTip"));
        calendarBox.SelectedIndexChanged += (_, _) =>
        {
            settings.Israel = calendarBox.SelectedIndex == 1;
            SettingsChanged();
        };
        for (var i = 0; i < categoryBoxes.Length; i++)
        {
            var (category, key) = CategoryChoices[i];
            var box = categoryBoxes[i];
            box.Text = Localizer.Translate(key);
            box.Checked = (settings.Categories & category) != 0;
            if (category == HolidayCategory.Modern)
            {
                tips.SetToolTip(box, Localizer.Translate("CatModernTip"));
            }

            box.CheckedChanged += (_, _) =>
            {
                settings.Categories = box.Checked ? settings.Categories | category : settings.Categories & ~category;
                SettingsChanged();
            };
        }

        // Mono gives a list without a header strip no horizontal scroll bar, and the notes need one.
        holidayList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        tips.SetToolTip(holidayList, Localizer.Translate("ListTip"));
        holidayList.SelectedIndexChanged += (_, _) =>
        {
            if (holidayList.SelectedItems.Count > 0)
            {
                ShowInConverter(((Holiday)holidayList.SelectedItems[0].Tag).Start);
            }
        };
        nothingToShow.Text = Localizer.Translate("NothingToShow");

        var listArea = new Panel { Dock = DockStyle.Fill };
        holidayList.Dock = DockStyle.Fill;
        listArea.Controls.AddRange([holidayList, nothingToShow]);
        var right = new Panel { Dock = DockStyle.Fill, Padding = new Padding(6, 0, 6, 6) };
        right.Controls.Add(listArea);
        Stack(right, Row(holidaysTitle, prevYear, thisYear, nextYear, export), Row(Caption("Calendar"), calendarBox), Row(categoryBoxes));

        Controls.AddRange([right, left, status]);
        Stack(this, header);

        ShowToday();
        ShowComingUp();
        ShowInConverter(DateTime.Today);
        ShowYear(year);
        statusLabel.Text = StatusText();
    }

    /// <summary>Whether the form closed because another language was chosen, so Program opens it again.</summary>
    public bool LanguageChanged { get; private set; }

    /// <summary>The normal bounds when the language was changed, also when the window was maximized.</summary>
    public Rectangle LastBounds { get; private set; }

    /// <summary>Whether the window was normal or maximized when the language was changed.</summary>
    public FormWindowState LastState { get; private set; }

    private void ChangeLanguage(string code)
    {
        Localizer.Save(code);
        LastBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
        LastState = WindowState;
        LanguageChanged = true;
        Close();
    }

    /// <summary>
    /// Saves a change of calendar or categories and refreshes every panel that shows holidays.
    /// </summary>
    private void SettingsChanged()
    {
        settings.Save();
        ShowYear(year);
        ShowComingUp();
        ShowToday();
        ConvertFromGregorian(gregorianPicker.Value.Date);
        statusLabel.Text = StatusText();
    }

    private string StatusText() => Localizer.Translate("Status", Localizer.Translate(settings.Israel ? "Israel" : "Diaspora"));

    /// <summary>The options of the HOLIDAYS list and COMING UP: exactly the ticked categories.</summary>
    private HolidayOptions ListOptions() => new() { Israel = settings.Israel, Categories = settings.Categories };

    private void ShowToday()
    {
        var today = DateTime.Today;
        var options = settings.ToOptions();
        var lines = new List<string> { LongDate(today), Both(HebrewDate.Today) };
        var holidays = HolidayCalendar.GetHolidaysOn(today, options);
        lines.AddRange(holidays.Select(h => h.Days > 1 ? Localizer.Translate("DayOf", HolidayName(h), h.DayNumber(today), h.Days) : HolidayName(h)));
        if (holidays.Count == 0)
        {
            lines.Add(Localizer.Translate("NoHolidayToday"));
        }

        lines.Add(Localizer.Translate("Tonight", Both(HebrewDate.FromDateTime(today, afterSunset: true))));
        var tonight = HolidayCalendar.GetHolidaysBeginningAtSunset(today, options);
        if (tonight.Count > 0)
        {
            lines.Add(Localizer.Translate("BeginsTonight", string.Join(", ", tonight.Select(HolidayName))));
        }

        todayText.Text = string.Join(Environment.NewLine, lines);
    }

    private void ShowComingUp()
    {
        var today = DateTime.Today;
        FillList(comingList, HolidayCalendar.GetUpcoming(today, UpcomingCount, ListOptions()).Select(h =>
        {
            var days = (int)(h.Start - today).TotalDays;
            var tag = days switch
            {
                < 0 => Localizer.Translate("NowTag"),
                0 => Localizer.Translate("TodayTag"),
                1 => Localizer.Translate("TomorrowTag"),
                _ => Localizer.Translate("InDays", days),
            };
            return new ListViewItem([HolidayName(h), LongDate(h.Start), tag]);
        }));
    }

    private void ShowInConverter(DateTime day)
    {
        converting = true;
        ShowInPicker(day);
        converting = false;
        ConvertFromGregorian(day);
    }

    /// <summary>
    /// The picker holds the years 1753 to 9998 only; a date outside them is still converted, and
    /// the picker keeps its last date.
    /// </summary>
    private void ShowInPicker(DateTime day)
    {
        if (day >= gregorianPicker.MinDate && day <= gregorianPicker.MaxDate)
        {
            gregorianPicker.Value = day;
        }
    }

    private void ConvertFromGregorian(DateTime day)
    {
        if (converting)
        {
            return;
        }

        converting = true;
        if (day.Year is < HolidayCalendar.MinYear or > HolidayCalendar.MaxYear)
        {
            ShowOutOfRange(HolidayCalendar.MinYear, HolidayCalendar.MaxYear);
        }
        else
        {
            // An evening already belongs to the next Hebrew day.
            var date = HebrewDate.FromDateTime(day, afterSunset.Checked);
            hebrewYear.Text = date.Year.ToString(CultureInfo.InvariantCulture);
            FillHebrewInputs(date.Year, date.Month, date.Day);
            ShowConverted(date, day);
        }

        converting = false;
    }

    private void ConvertFromHebrew()
    {
        if (converting)
        {
            return;
        }

        converting = true;
        if (!int.TryParse(hebrewYear.Text, NumberStyles.None, CultureInfo.InvariantCulture, out var hebrewYearValue)
            || hebrewYearValue is < HebrewDate.MinYear or > HebrewDate.MaxYear)
        {
            ShowOutOfRange(HebrewDate.MinYear, HebrewDate.MaxYear);
        }
        else
        {
            var date = FillHebrewInputs(hebrewYearValue, months[hebrewMonth.SelectedIndex], hebrewDay.SelectedIndex + 1);
            // After sunset, the Hebrew date began on the evening of the Gregorian day before.
            var day = date.ToDateTime().AddDays(afterSunset.Checked ? -1 : 0);
            ShowInPicker(day);
            ShowConverted(date, day);
        }

        converting = false;
    }

    /// <summary>
    /// Offers the months of the year and the days of the month, and selects the date; a day past
    /// the month's end becomes its last, and Adar II in a common year becomes Adar.
    /// </summary>
    private HebrewDate FillHebrewInputs(int hebrewYearValue, HebrewMonth month, int day)
    {
        if (hebrewYearValue != monthsYear)
        {
            months = HebrewDate.MonthsOf(hebrewYearValue);
            monthsYear = hebrewYearValue;
            hebrewMonth.Items.Clear();
            hebrewMonth.Items.AddRange(months.Select(m => (object)(InHebrew
                ? HebrewDate.GetHebrewMonthName(hebrewYearValue, m)
                : HebrewDate.GetMonthName(hebrewYearValue, m))).ToArray());
        }

        if (Array.IndexOf(months, month) < 0)
        {
            month = HebrewMonth.Adar;
        }

        hebrewMonth.SelectedIndex = Array.IndexOf(months, month);
        var length = HebrewDate.DaysInMonth(hebrewYearValue, month);
        if (hebrewDay.Items.Count != length)
        {
            hebrewDay.Items.Clear();
            hebrewDay.Items.AddRange(Enumerable.Range(1, length).Select(d => (object)d).ToArray());
        }

        day = Math.Min(day, length);
        hebrewDay.SelectedIndex = day - 1;
        return new HebrewDate(hebrewYearValue, month, day);
    }

    private void ShowConverted(HebrewDate date, DateTime day)
    {
        hebrewResult.Text = date.ToHebrewString();
        gregorianResult.Text = LongDate(day);
        var holidays = HolidayCalendar.GetHolidaysOn(day, settings.ToOptions());
        onThisDay.Text = holidays.Count == 0
            ? Localizer.Translate("NoHolidayThisDay")
            : Localizer.Translate("OnThisDay", string.Join(", ", holidays.Select(HolidayName)));
    }

    private void ShowOutOfRange(int min, int max)
    {
        hebrewResult.Text = Localizer.Translate("OutOfRange", min, max);
        gregorianResult.Text = "";
        onThisDay.Text = "";
    }

    private void ShowYear(int shown)
    {
        year = shown;
        holidaysTitle.Text = Localizer.Translate("HolidaysTitle") + " " + year;
        prevYear.Enabled = year > HolidayCalendar.MinYear;
        nextYear.Enabled = year < HolidayCalendar.MaxYear;
        listed = HolidayCalendar.GetHolidays(year, ListOptions());
        nothingToShow.Visible = settings.Categories == HolidayCategory.None;
        holidayList.Visible = !nothingToShow.Visible;
        FillList(holidayList, listed.Select(h =>
        {
            var notes = new List<string>();
            if (h.Days > 1)
            {
                notes.Add(Localizer.Translate("Days", h.Days));
            }

            notes.Add(h.EveningBefore is { } evening ? Localizer.Translate("BeginsAtSunset", LongDate(evening)) : Localizer.Translate("DawnToNightfall"));
            if (h.IsShifted)
            {
                notes.Add(Localizer.Translate("Moved"));
            }

            var days = h.Days > 1 ? LongDate(h.Start) + " – " + LongDate(h.End) : LongDate(h.Start);
            return new ListViewItem([days, HolidayName(h), Both(h.HebrewStart), string.Join(" · ", notes)]) { Tag = h };
        }));
    }

    private void AskAndExport()
    {
        using var dialog = new SaveFileDialog
        {
            Filter = Localizer.Translate("ExportFilter"),
            FileName = Localizer.Translate("ExportName", year),
            DefaultExt = "ics",
        };
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
            Export(dialog.FileName);
        }
    }

    /// <summary>Writes the listed holidays to an .ics file and tells the outcome in the status line.</summary>
    internal void Export(string path)
    {
        try
        {
            IcsCalendar.Save(listed, path);
            statusLabel.Text = Localizer.Translate("Exported", path);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            statusLabel.Text = Localizer.Translate("ExportFailed");
        }
    }

    private static bool InHebrew => Localizer.Current == "he";

    private static string HolidayName(Holiday holiday) => InHebrew ? holiday.HebrewName : holiday.Name;

    private static string LongDate(DateTime day) => day.ToString("D", Localizer.Culture);

    /// <summary>A Hebrew date in Latin letters and in Hebrew letters.</summary>
    private static string Both(HebrewDate date) => date + " · " + date.ToHebrewString();

    private static void FillList(ListView list, IEnumerable<ListViewItem> items)
    {
        list.BeginUpdate();
        list.Items.Clear();
        list.Items.AddRange(items.ToArray());
        list.EndUpdate();
        list.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    }

    private static ListView NewList(int columns)
    {
        var list = new ListView { View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        for (var i = 0; i < columns; i++)
        {
            list.Columns.Add("");
        }

        return list;
    }

    private static ComboBox DropDown(int width) => new() { DropDownStyle = ComboBoxStyle.DropDownList, Width = width };

    private static Label Heading(string text) => new()
    {
        AutoSize = true,
        Text = text,
        Font = new Font(DefaultFont, FontStyle.Bold),
        Padding = new Padding(0, 10, 0, 4),
    };

    private static Label Caption(string key) => new() { AutoSize = true, Text = Localizer.Translate(key), Margin = new Padding(3, 7, 3, 3) };

    private static FlowLayoutPanel Row(params Control[] controls)
    {
        var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, FlowDirection = MirrorByHand ? FlowDirection.RightToLeft : FlowDirection.LeftToRight };
        row.Controls.AddRange(controls);
        return row;
    }

    /// <summary>Docks the controls one under the other at the top of the parent, in the order given.</summary>
    private static void Stack(Control parent, params Control[] controls)
    {
        // Docking places the last added first, so they are added from the bottom up.
        foreach (var control in controls.Reverse())
        {
            // Mono keeps a docked label at the width of its text, so a row puts it on the right.
            var docked = control;
            if (MirrorByHand && control is Label label)
            {
                label.TextAlign = ContentAlignment.TopRight;
                docked = Row(label);
            }

            docked.Dock = DockStyle.Top;
            parent.Controls.Add(docked);
        }
    }
}
