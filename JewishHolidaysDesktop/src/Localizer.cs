/*
 * Chooses, remembers and applies the interface language of the desktop app. The first touch of the
 * class runs its static initializers in the order written. The settings path is resolved once by
 * test-writing into the exe's folder, and Current is then loaded from that file or set to "en".
 * After that, Save is the only way Current changes. Translate, IsRightToLeft and Culture all read
 * Current on every call, so a change takes effect on the next lookup with no refresh step here.
 * Culture keeps a one-entry cache keyed by the code it was built for.
 */
using System.Globalization;

namespace JewishHolidays.Desktop;

/// <summary>
/// Interface language. The choice is remembered in a small file next to the exe, or in the
/// user's local settings folder when the exe's folder isn't writable.
///
/// English is the fallback for any string a language doesn't define, so translating a
/// label can never leave it blank.
/// </summary>
static class Localizer
{
    /// <summary>
    /// The accepted language codes, each paired with its name in that language. IsSupported checks
    /// against this array, so both Detect and Save reject any code not listed here, compared
    /// exactly and case-sensitively. The codes are also the inner keys of Text, and a code missing
    /// from an entry gets the English string for it. Culture passes Current straight to
    /// CultureInfo.GetCultureInfo, so each code here must be a culture name that call accepts.
    /// Adding a language means adding it here, or Save will ignore it.
    /// </summary>
    public static readonly (string Code, string Name)[] Languages =
    {
        ("en","English"),("es","Español"),("fr","Français"),("pt","Português"),
        ("ru","Русский"),("de","Deutsch"),("it","Italiano"),("pl","Polski"),
        ("uk","Українська"),("nl","Nederlands"),("he","עברית")
    };

    // Beside the exe if that folder is writable — makes a portable bundle fully
    // self-contained — otherwise this user's own settings folder, writable by definition.
    static readonly string SettingsFile = ResolveSettingsFile();

    /// <summary>
    /// Current starts as whatever Detect returns and afterwards changes only through Save, which
    /// accepts listed codes only. It is declared after Languages and SettingsFile, which Detect
    /// reads: static fields are initialized in the order they are written.
    /// </summary>
    public static string Current { get; private set; } = Detect();

    /// <summary>
    /// Runs once, from the SettingsFile initializer, so the location stays fixed for the whole
    /// process even if the folder's writability changes later. Detect reads only this one path and
    /// Save writes only to it. A choice stored under the other possible location is therefore not
    /// seen.
    /// </summary>
    static string ResolveSettingsFile()
    {
        // Any exception while finding or probing the exe folder drops through to the per-user
        // location below. Without this, the exception would fail type initialization, and every
        // later use of Localizer would throw.
        try
        {
            // GetDirectoryName can return null for a root path, or empty when there is no
            // directory part. The next line rejects both, instead of combining them into a path
            // relative to the working directory.
            string? exeDir = Path.GetDirectoryName(Application.ExecutablePath);
            // The exe folder is chosen only when a real write there succeeds. A read-only or
            // protected folder makes IsWritable return false, and the per-user fallback below is
            // used instead.
            if (!string.IsNullOrEmpty(exeDir) && IsWritable(exeDir))
                return Path.Combine(exeDir, "JewishHolidays.lang");
        }
        catch { }
        // Reached when the exe folder is unknown, not writable, or any step above threw. This
        // folder under LocalApplicationData is not created here. Save creates it before writing,
        // and on a first run Detect simply finds no file.
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                            "JewishHolidays", "language.txt");
    }

    /// <summary>
    /// Tests writability by actually writing, which answers the question for this user and these
    /// permissions rather than inspecting attributes or access rules. It returns true only if both
    /// the create and the delete succeed. Any exception from either step gives false.
    /// </summary>
    static bool IsWritable(string dir)
    {
        try
        {
            // The probe has a fixed name inside dir. WriteAllText creates it, or truncates a file
            // of that name, and writes zero bytes.
            string probe = Path.Combine(dir, ".jh_write_probe");
            File.WriteAllText(probe, string.Empty);
            // Removing the probe at once leaves the folder as it was. If the delete throws, the
            // catch reports the folder as not writable even though the write itself worked.
            File.Delete(probe);
            return true;
        }
        catch { return false; }
    }

    /// <summary>
    /// Supplies Current's starting value. Every failure path ends at "en": no file, an unreadable
    /// file, or contents that are not a listed code. The file is never rewritten here, so a bad
    /// file stays as it is until the next Save.
    /// </summary>
    static string Detect()
    {
        // Catching every exception means a locked or damaged settings file can only cost the saved
        // choice, never startup. An exception escaping here would fail Localizer's type
        // initialization.
        try
        {
            // File.Exists returns false rather than throwing when the path is missing or
            // inaccessible, so a first run goes straight to the default.
            if (File.Exists(SettingsFile))
            {
                // Trim strips surrounding whitespace and line breaks, so "he\r\n" from a
                // hand-edited file becomes "he". Save itself writes the bare code with no newline.
                var saved = File.ReadAllText(SettingsFile).Trim();
                // Only an exact listed code is accepted. "he" passes, while "HE", "en-US" or an
                // empty file all fall through to English.
                if (IsSupported(saved)) return saved;
            }
        }
        catch { }
        // English is also Translate's fallback, and every entry in Text defines "en", so the
        // default language has a string for every key.
        return "en";
    }

    /// <summary>
    /// Linear scan of the eleven entries, using ordinal, case-sensitive equality on Code. A null
    /// argument matches no code and returns false.
    /// </summary>
    static bool IsSupported(string code) => Array.Exists(Languages, l => l.Code == code);

    /// <summary>
    /// Switches the interface language and tries to persist it. A code not in Languages is ignored
    /// without any error, leaving both Current and the file as they were. Saving the code already
    /// in use changes nothing except rewriting the same text to the file.
    /// </summary>
    public static void Save(string code)
    {
        if (!IsSupported(code)) return;
        // Current changes before the write and whether or not the write succeeds. The running
        // interface therefore switches language even when the choice cannot be stored, and the
        // next launch returns to the previously stored code or "en". The change also invalidates
        // the Culture cache, because _cultureCode no longer matches Current.
        Current = code;
        try
        {
            // Needed for the per-user location, whose JewishHolidays folder may not exist yet;
            // CreateDirectory does nothing when the folder already exists. Both paths built by
            // ResolveSettingsFile come from Path.Combine with a directory segment, so
            // GetDirectoryName does not return null here.
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile)!);
            // The file holds just the code, such as "fr", with no newline, and WriteAllText
            // replaces any earlier content. A failed write is swallowed because the new language
            // already applies for this session.
            File.WriteAllText(SettingsFile, code);
        }
        catch { }
    }

    /// <summary>
    /// Looks up in two steps: first the key's entry in Text, then Current's string within that
    /// entry. For example, "Language" with Current "de" gives "Sprache". Keys are matched with the
    /// dictionary's default ordinal, case-sensitive comparison.
    /// </summary>
    public static string Translate(string key)
    {
        // Text is the last static field to be initialized. Nothing above it calls Translate during
        // initialization, and any initializer placed above Text that did would find it still null.
        if (Text.TryGetValue(key, out var byLanguage))
        {
            // A language missing from the entry falls to the English lookup below. For example,
            // "CatModernTip" defines only "en" and "he", so with Current "fr" it returns the
            // English list.
            if (byLanguage.TryGetValue(Current, out var s)) return s;
            // Every entry in Text defines "en", so for any key present in Text this line returns,
            // and the final return is never reached.
            if (byLanguage.TryGetValue("en", out var en)) return en;
        }
        // Reached only for keys absent from Text. The key comes back unchanged, so an unknown key
        // "Foo" shows as "Foo" rather than as blank text.
        return key;
    }

    /// <summary>
    /// RTL only for Hebrew. Deliberately not "anything that isn't left-to-right": Ukrainian
    /// and Russian are Cyrillic scripts yet read left-to-right.
    /// </summary>
    public static bool IsRightToLeft => Current == "he";

    // Cached rather than rebuilt on every access; rebuilt only when the language changes.
    static CultureInfo? _culture;
    /// <summary>
    /// Records which language code _culture was built for. Comparing it with Current is how the
    /// getter notices a change made by Save, without Save touching the cache.
    /// </summary>
    static string? _cultureCode;

    /// <summary>
    /// The culture of the interface language, with its calendar forced to the Gregorian
    /// where the culture defaults to another one, so dates stay Gregorian in every language.
    /// </summary>
    public static CultureInfo Culture
    {
        // Returns the cached culture while Current is unchanged and builds a new one otherwise.
        // Repeated reads for formatting therefore reuse one instance until the language changes.
        get
        {
            // On first use _culture is null. Later, a mismatch such as "fr" cached while Current
            // has become "he" forces a rebuild.
            if (_culture != null && _cultureCode == Current) return _culture;
            // GetCultureInfo returns a shared read-only instance, and assigning a calendar to it
            // would throw InvalidOperationException. Clone gives a writable copy, so the change
            // below affects only this class's culture. Current is always a listed code such as
            // "he", so it is used as the culture name.
            var c = (CultureInfo)CultureInfo.GetCultureInfo(Current).Clone();
            // The check is on the calendar's type, so a GregorianCalendar of any
            // GregorianCalendarType counts as Gregorian, and such cultures skip this block
            // untouched.
            if (c.DateTimeFormat.Calendar is not GregorianCalendar)
            {
                // Use the culture's own Gregorian calendar, if it offers one.
                var gregorian = c.OptionalCalendars.OfType<GregorianCalendar>().FirstOrDefault();
                // The Calendar setter accepts only a calendar from the culture's OptionalCalendars
                // and throws otherwise, which is why the replacement is taken from that list.
                // FirstOrDefault picks the first Gregorian variant listed. When none is offered,
                // the culture keeps its default calendar.
                if (gregorian != null)
                    c.DateTimeFormat.Calendar = gregorian;
            }
            // Recording the code together with the finished culture lets the next read with the
            // same Current hit the cache check above.
            _cultureCode = Current;
            // Stores and returns the new culture in one expression, replacing whatever was cached
            // before.
            return _culture = c;
        }
    }

    /// <summary>
    /// Translates the key, then fills its placeholders with string.Format. For example,
    /// Translate("DayOf", "Hanukkah", 3, 8) in English gives "Hanukkah, day 3 of 8". That
    /// string.Format overload formats numbers or dates passed unformatted with the thread's current
    /// culture, not with Localizer.Culture. A call with only a key binds to the single-argument
    /// overload, so braces are substituted only when arguments are given. Fewer arguments than the
    /// highest placeholder needs throws FormatException, and an unknown key is used as the format
    /// itself.
    /// </summary>
    public static string Translate(string key, params object[] args) => string.Format(Translate(key), args);

    // Every string the interface uses, per language, in en, es, fr, pt, ru, de, it, pl,
    // uk, nl, he. English is the fallback for anything a language doesn't define.
    static readonly Dictionary<string, Dictionary<string, string>> Text = new()
    {
        ["WindowTitle"] = new() { ["en"] = "JewishHolidays — Jewish holidays and Hebrew dates", ["es"] = "JewishHolidays — fiestas judías y fechas hebreas", ["fr"] = "JewishHolidays — fêtes juives et dates hébraïques", ["pt"] = "JewishHolidays — feriados judaicos e datas hebraicas", ["ru"] = "JewishHolidays — еврейские праздники и даты еврейского календаря", ["de"] = "JewishHolidays — jüdische Feiertage und hebräische Daten", ["it"] = "JewishHolidays — festività ebraiche e date ebraiche", ["pl"] = "JewishHolidays — święta żydowskie i daty hebrajskie", ["uk"] = "JewishHolidays — єврейські свята та дати єврейського календаря", ["nl"] = "JewishHolidays — Joodse feestdagen en Hebreeuwse data", ["he"] = "JewishHolidays — חגים יהודיים ותאריכים עבריים" },
        ["Tagline"] = new() { ["en"] = "Every Jewish holiday with its Gregorian dates, and a two-way Hebrew date converter", ["es"] = "Todas las fiestas judías con sus fechas gregorianas y un conversor de fechas hebreas en ambos sentidos", ["fr"] = "Toutes les fêtes juives avec leurs dates grégoriennes, et un convertisseur de dates hébraïques dans les deux sens", ["pt"] = "Todos os feriados judaicos com as datas gregorianas e um conversor de datas hebraicas nos dois sentidos", ["ru"] = "Все еврейские праздники с григорианскими датами и двусторонний конвертер дат", ["de"] = "Alle jüdischen Feiertage mit gregorianischem Datum und ein Umrechner für hebräische Daten in beide Richtungen", ["it"] = "Tutte le festività ebraiche con le date gregoriane e un convertitore di date ebraiche nei due sensi", ["pl"] = "Wszystkie święta żydowskie z datami gregoriańskimi i dwukierunkowy konwerter dat hebrajskich", ["uk"] = "Усі єврейські свята з григоріанськими датами та двобічний конвертер дат", ["nl"] = "Alle Joodse feestdagen met hun gregoriaanse data, en een omrekenaar voor Hebreeuwse data in beide richtingen", ["he"] = "כל החגים היהודיים עם התאריכים הלועזיים שלהם, וממיר תאריכים עבריים בשני הכיוונים" },
        ["Language"] = new() { ["en"] = "Language", ["es"] = "Idioma", ["fr"] = "Langue", ["pt"] = "Idioma", ["ru"] = "Язык", ["de"] = "Sprache", ["it"] = "Lingua", ["pl"] = "Język", ["uk"] = "Мова", ["nl"] = "Taal", ["he"] = "שפה" },
        ["TodayTitle"] = new() { ["en"] = "TODAY", ["es"] = "HOY", ["fr"] = "AUJOURD'HUI", ["pt"] = "HOJE", ["ru"] = "СЕГОДНЯ", ["de"] = "HEUTE", ["it"] = "OGGI", ["pl"] = "DZIŚ", ["uk"] = "СЬОГОДНІ", ["nl"] = "VANDAAG", ["he"] = "היום" },
        ["NoHolidayToday"] = new() { ["en"] = "No holiday today", ["es"] = "Hoy no hay ninguna fiesta", ["fr"] = "Pas de fête aujourd'hui", ["pt"] = "Nenhum feriado hoje", ["ru"] = "Сегодня нет праздников", ["de"] = "Heute kein Feiertag", ["it"] = "Nessuna festività oggi", ["pl"] = "Dziś nie ma święta", ["uk"] = "Сьогодні немає свят", ["nl"] = "Vandaag geen feestdag", ["he"] = "אין חג היום" },
        ["DayOf"] = new() { ["en"] = "{0}, day {1} of {2}", ["es"] = "{0}, día {1} de {2}", ["fr"] = "{0}, jour {1} sur {2}", ["pt"] = "{0}, dia {1} de {2}", ["ru"] = "{0}, день {1} из {2}", ["de"] = "{0}, Tag {1} von {2}", ["it"] = "{0}, giorno {1} di {2}", ["pl"] = "{0}, dzień {1} z {2}", ["uk"] = "{0}, день {1} з {2}", ["nl"] = "{0}, dag {1} van {2}", ["he"] = "{0}, יום {1} מתוך {2}" },
        ["Tonight"] = new() { ["en"] = "From sunset: {0}", ["es"] = "Desde la puesta del sol: {0}", ["fr"] = "Dès le coucher du soleil : {0}", ["pt"] = "A partir do pôr do sol: {0}", ["ru"] = "После заката: {0}", ["de"] = "Ab Sonnenuntergang: {0}", ["it"] = "Dal tramonto: {0}", ["pl"] = "Od zachodu słońca: {0}", ["uk"] = "Після заходу сонця: {0}", ["nl"] = "Vanaf zonsondergang: {0}", ["he"] = "מהשקיעה: {0}" },
        ["BeginsTonight"] = new() { ["en"] = "Begins tonight: {0}", ["es"] = "Empieza esta noche: {0}", ["fr"] = "Commence ce soir : {0}", ["pt"] = "Começa hoje à noite: {0}", ["ru"] = "Начинается сегодня вечером: {0}", ["de"] = "Beginnt heute Abend: {0}", ["it"] = "Inizia stasera: {0}", ["pl"] = "Zaczyna się dziś wieczorem: {0}", ["uk"] = "Починається сьогодні ввечері: {0}", ["nl"] = "Begint vanavond: {0}", ["he"] = "מתחיל הערב: {0}" },
        ["ConvertTitle"] = new() { ["en"] = "CONVERT DATES", ["es"] = "CONVERTIR FECHAS", ["fr"] = "CONVERTIR DES DATES", ["pt"] = "CONVERTER DATAS", ["ru"] = "КОНВЕРТЕР ДАТ", ["de"] = "DATEN UMRECHNEN", ["it"] = "CONVERTI DATE", ["pl"] = "PRZELICZ DATY", ["uk"] = "КОНВЕРТЕР ДАТ", ["nl"] = "DATA OMREKENEN", ["he"] = "המרת תאריכים" },
        ["ConvertHint"] = new() { ["en"] = "Change either date and the other updates instantly.", ["es"] = "Cambia cualquiera de las dos fechas y la otra se actualiza al instante.", ["fr"] = "Modifiez l'une des deux dates : l'autre se met à jour aussitôt.", ["pt"] = "Altere qualquer uma das datas e a outra é atualizada na hora.", ["ru"] = "Измените любую из дат — вторая обновится сразу.", ["de"] = "Ändern Sie eines der beiden Daten – das andere wird sofort angepasst.", ["it"] = "Modifica una delle due date e l'altra si aggiorna subito.", ["pl"] = "Zmień dowolną datę, a druga zaktualizuje się od razu.", ["uk"] = "Змініть будь-яку з дат — інша оновиться одразу.", ["nl"] = "Wijzig een van beide data en de andere wordt meteen bijgewerkt.", ["he"] = "שנו אחד מהתאריכים, והשני יתעדכן מיד." },
        ["Gregorian"] = new() { ["en"] = "Gregorian", ["es"] = "Gregoriana", ["fr"] = "Grégorienne", ["pt"] = "Gregoriana", ["ru"] = "Григорианская", ["de"] = "Gregorianisch", ["it"] = "Gregoriana", ["pl"] = "Gregoriańska", ["uk"] = "Григоріанська", ["nl"] = "Gregoriaans", ["he"] = "לועזי" },
        ["Hebrew"] = new() { ["en"] = "Hebrew", ["es"] = "Hebrea", ["fr"] = "Hébraïque", ["pt"] = "Hebraica", ["ru"] = "Еврейская", ["de"] = "Hebräisch", ["it"] = "Ebraica", ["pl"] = "Hebrajska", ["uk"] = "Єврейська", ["nl"] = "Hebreeuws", ["he"] = "עברי" },
        ["AfterSunset"] = new() { ["en"] = "After sunset", ["es"] = "Después de la puesta del sol", ["fr"] = "Après le coucher du soleil", ["pt"] = "Depois do pôr do sol", ["ru"] = "После заката", ["de"] = "Nach Sonnenuntergang", ["it"] = "Dopo il tramonto", ["pl"] = "Po zachodzie słońca", ["uk"] = "Після заходу сонця", ["nl"] = "Na zonsondergang", ["he"] = "אחרי השקיעה" },
        ["AfterSunsetTip"] = new() { ["en"] = "The Hebrew day begins at sunset. Tick this for an evening time.", ["es"] = "El día hebreo empieza al ponerse el sol. Márcalo si se trata de la noche.", ["fr"] = "Le jour hébraïque commence au coucher du soleil. Cochez cette case pour une heure du soir.", ["pt"] = "O dia hebraico começa ao pôr do sol. Marque esta opção para um horário noturno.", ["ru"] = "Еврейский день начинается на закате. Отметьте, если речь о вечернем времени.", ["de"] = "Der hebräische Tag beginnt bei Sonnenuntergang. Für eine Abendzeit ankreuzen.", ["it"] = "Il giorno ebraico inizia al tramonto. Seleziona questa opzione per un orario serale.", ["pl"] = "Dzień hebrajski zaczyna się o zachodzie słońca. Zaznacz to pole dla pory wieczornej.", ["uk"] = "Єврейський день починається на заході сонця. Позначте, якщо йдеться про вечірній час.", ["nl"] = "De Hebreeuwse dag begint bij zonsondergang. Vink dit aan voor een tijd in de avond.", ["he"] = "היום העברי מתחיל בשקיעה. סמנו כאן לשעות הערב." },
        ["TodayButton"] = new() { ["en"] = "Today", ["es"] = "Hoy", ["fr"] = "Aujourd'hui", ["pt"] = "Hoje", ["ru"] = "Сегодня", ["de"] = "Heute", ["it"] = "Oggi", ["pl"] = "Dziś", ["uk"] = "Сьогодні", ["nl"] = "Vandaag", ["he"] = "היום" },
        ["OnThisDay"] = new() { ["en"] = "On this day: {0}", ["es"] = "Ese día: {0}", ["fr"] = "Ce jour-là : {0}", ["pt"] = "Neste dia: {0}", ["ru"] = "В этот день: {0}", ["de"] = "An diesem Tag: {0}", ["it"] = "In questo giorno: {0}", ["pl"] = "Tego dnia: {0}", ["uk"] = "Цього дня: {0}", ["nl"] = "Op deze dag: {0}", ["he"] = "ביום זה: {0}" },
        ["NoHolidayThisDay"] = new() { ["en"] = "No holiday on this day", ["es"] = "Ese día no hay ninguna fiesta", ["fr"] = "Pas de fête ce jour-là", ["pt"] = "Nenhum feriado neste dia", ["ru"] = "В этот день нет праздников", ["de"] = "An diesem Tag kein Feiertag", ["it"] = "Nessuna festività in questo giorno", ["pl"] = "Tego dnia nie ma święta", ["uk"] = "Цього дня немає свят", ["nl"] = "Geen feestdag op deze dag", ["he"] = "אין חג ביום זה" },
        ["OutOfRange"] = new() { ["en"] = "Years {0} to {1} are supported.", ["es"] = "Se admiten los años {0} a {1}.", ["fr"] = "Les années {0} à {1} sont prises en charge.", ["pt"] = "São aceitos os anos de {0} a {1}.", ["ru"] = "Поддерживаются годы с {0} по {1}.", ["de"] = "Unterstützt werden die Jahre {0} bis {1}.", ["it"] = "Sono supportati gli anni dal {0} al {1}.", ["pl"] = "Obsługiwane są lata od {0} do {1}.", ["uk"] = "Підтримуються роки з {0} по {1}.", ["nl"] = "De jaren {0} tot en met {1} worden ondersteund.", ["he"] = "אפשר לבחור שנים מ-{0} עד {1}." },
        ["ComingUp"] = new() { ["en"] = "COMING UP", ["es"] = "PRÓXIMAMENTE", ["fr"] = "À VENIR", ["pt"] = "EM BREVE", ["ru"] = "СКОРО", ["de"] = "DEMNÄCHST", ["it"] = "IN ARRIVO", ["pl"] = "WKRÓTCE", ["uk"] = "НЕЗАБАРОМ", ["nl"] = "BINNENKORT", ["he"] = "בקרוב" },
        ["HolidaysTitle"] = new() { ["en"] = "HOLIDAYS", ["es"] = "FIESTAS", ["fr"] = "FÊTES", ["pt"] = "FERIADOS", ["ru"] = "ПРАЗДНИКИ", ["de"] = "FEIERTAGE", ["it"] = "FESTIVITÀ", ["pl"] = "ŚWIĘTA", ["uk"] = "СВЯТА", ["nl"] = "FEESTDAGEN", ["he"] = "חגים" },
        ["PrevYear"] = new() { ["en"] = "Previous year", ["es"] = "Año anterior", ["fr"] = "Année précédente", ["pt"] = "Ano anterior", ["ru"] = "Предыдущий год", ["de"] = "Vorheriges Jahr", ["it"] = "Anno precedente", ["pl"] = "Poprzedni rok", ["uk"] = "Попередній рік", ["nl"] = "Vorig jaar", ["he"] = "השנה הקודמת" },
        ["NextYear"] = new() { ["en"] = "Next year", ["es"] = "Año siguiente", ["fr"] = "Année suivante", ["pt"] = "Próximo ano", ["ru"] = "Следующий год", ["de"] = "Nächstes Jahr", ["it"] = "Anno successivo", ["pl"] = "Następny rok", ["uk"] = "Наступний рік", ["nl"] = "Volgend jaar", ["he"] = "השנה הבאה" },
        ["ThisYear"] = new() { ["en"] = "This year", ["es"] = "Este año", ["fr"] = "Cette année", ["pt"] = "Este ano", ["ru"] = "Этот год", ["de"] = "Dieses Jahr", ["it"] = "Quest'anno", ["pl"] = "Bieżący rok", ["uk"] = "Цей рік", ["nl"] = "Dit jaar", ["he"] = "השנה" },
        ["Calendar"] = new() { ["en"] = "Calendar", ["es"] = "Calendario", ["fr"] = "Calendrier", ["pt"] = "Calendário", ["ru"] = "Календарь", ["de"] = "Kalender", ["it"] = "Calendario", ["pl"] = "Kalendarz", ["uk"] = "Календар", ["nl"] = "Kalender", ["he"] = "לוח" },
        ["Diaspora"] = new() { ["en"] = "Outside Israel", ["es"] = "Fuera de Israel", ["fr"] = "Hors d'Israël", ["pt"] = "Fora de Israel", ["ru"] = "Вне Израиля", ["de"] = "Außerhalb Israels", ["it"] = "Fuori da Israele", ["pl"] = "Poza Izraelem", ["uk"] = "Поза Ізраїлем", ["nl"] = "Buiten Israël", ["he"] = "חוץ לארץ" },
        ["Israel"] = new() { ["en"] = "Israel", ["es"] = "Israel", ["fr"] = "Israël", ["pt"] = "Israel", ["ru"] = "Израиль", ["de"] = "Israel", ["it"] = "Israele", ["pl"] = "Izrael", ["uk"] = "Ізраїль", ["nl"] = "Israël", ["he"] = "ישראל" },
        ["CalendarTip"] = new() { ["en"] = "Outside Israel, Passover lasts 8 days, Shavuot 2 days, and the first and last festival days are doubled.", ["es"] = "Fuera de Israel, Pésaj dura 8 días, Shavuot 2 días, y los primeros y últimos días de fiesta son dobles.", ["fr"] = "Hors d'Israël, Pessa'h dure 8 jours, Chavouot 2 jours, et les premiers et derniers jours de fête sont doublés.", ["pt"] = "Fora de Israel, o Pessach dura 8 dias, Shavuot 2 dias, e os primeiros e últimos dias de festa são duplos.", ["ru"] = "Вне Израиля Песах длится 8 дней, Шавуот — 2 дня, а первые и последние праздничные дни удваиваются.", ["de"] = "Außerhalb Israels dauert Pessach 8 Tage und Schawuot 2 Tage; der erste und letzte Festtag wird jeweils verdoppelt.", ["it"] = "Fuori da Israele, Pesach dura 8 giorni, Shavuot 2 giorni, e il primo e l'ultimo giorno di festa sono raddoppiati.", ["pl"] = "Poza Izraelem Pesach trwa 8 dni, Szawuot 2 dni, a pierwsze i ostatnie dni świąt są podwojone.", ["uk"] = "Поза Ізраїлем Песах триває 8 днів, Шавуот — 2 дні, а перші й останні святкові дні подвоюються.", ["nl"] = "Buiten Israël duurt Pesach 8 dagen en Sjavoeot 2 dagen, en de eerste en laatste feestdagen zijn dubbel.", ["he"] = "בחוץ לארץ פסח נמשך 8 ימים ושבועות יומיים, והימים הטובים בתחילת החג ובסופו כפולים." },
        ["CatMajor"] = new() { ["en"] = "Major holidays", ["es"] = "Fiestas principales", ["fr"] = "Grandes fêtes", ["pt"] = "Feriados principais", ["ru"] = "Главные праздники", ["de"] = "Hauptfeiertage", ["it"] = "Festività principali", ["pl"] = "Główne święta", ["uk"] = "Головні свята", ["nl"] = "Grote feestdagen", ["he"] = "חגים עיקריים" },
        ["CatMinor"] = new() { ["en"] = "Minor holidays", ["es"] = "Fiestas menores", ["fr"] = "Fêtes mineures", ["pt"] = "Feriados menores", ["ru"] = "Малые праздники", ["de"] = "Kleinere Feiertage", ["it"] = "Festività minori", ["pl"] = "Mniejsze święta", ["uk"] = "Малі свята", ["nl"] = "Kleine feestdagen", ["he"] = "חגים משניים" },
        ["CatFast"] = new() { ["en"] = "Fast days", ["es"] = "Días de ayuno", ["fr"] = "Jeûnes", ["pt"] = "Dias de jejum", ["ru"] = "Посты", ["de"] = "Fasttage", ["it"] = "Digiuni", ["pl"] = "Posty", ["uk"] = "Пости", ["nl"] = "Vastendagen", ["he"] = "תעניות" },
        ["CatRoshChodesh"] = new() { ["en"] = "New month (Rosh Chodesh)", ["es"] = "Luna nueva (Rosh Jodesh)", ["fr"] = "Néoménie (Roch 'Hodech)", ["pt"] = "Lua nova (Rosh Chodesh)", ["ru"] = "Новомесячье (Рош Ходеш)", ["de"] = "Neumond (Rosch Chodesch)", ["it"] = "Capomese (Rosh Chodesh)", ["pl"] = "Nów (Rosz Chodesz)", ["uk"] = "Новомісяччя (Рош Ходеш)", ["nl"] = "Nieuwe maand (Rosj Chodesj)", ["he"] = "ראש חודש" },
        ["CatModern"] = new() { ["en"] = "Modern observances", ["es"] = "Conmemoraciones modernas", ["fr"] = "Commémorations modernes", ["pt"] = "Datas modernas", ["ru"] = "Современные памятные дни", ["de"] = "Moderne Gedenktage", ["it"] = "Ricorrenze moderne", ["pl"] = "Współczesne obchody", ["uk"] = "Сучасні пам'ятні дні", ["nl"] = "Moderne gedenkdagen", ["he"] = "מועדים מודרניים" },
        ["CatModernTip"] = new() { ["en"] = "Yom HaShoah, Yom HaZikaron, Yom HaAtzmaut, Yom Yerushalayim", ["he"] = "יום השואה, יום הזיכרון, יום העצמאות, יום ירושלים" },
        ["Export"] = new() { ["en"] = "Export .ics", ["es"] = "Exportar .ics", ["fr"] = "Exporter en .ics", ["pt"] = "Exportar .ics", ["ru"] = "Экспорт в .ics", ["de"] = "Als .ics exportieren", ["it"] = "Esporta .ics", ["pl"] = "Eksportuj .ics", ["uk"] = "Експорт у .ics", ["nl"] = "Exporteren als .ics", ["he"] = "ייצוא לקובץ ics" },
        ["ExportTip"] = new() { ["en"] = "Save the listed holidays as a calendar file for Outlook, Google Calendar or Apple Calendar", ["es"] = "Guarda las fiestas de la lista en un archivo de calendario para Outlook, Google Calendar o Apple Calendar", ["fr"] = "Enregistrer les fêtes affichées dans un fichier de calendrier pour Outlook, Google Agenda ou Apple Calendrier", ["pt"] = "Salve os feriados da lista em um arquivo de calendário para Outlook, Google Agenda ou Apple Calendar", ["ru"] = "Сохранить праздники из списка в файл календаря для Outlook, Google Календаря или Apple Календаря", ["de"] = "Die angezeigten Feiertage als Kalenderdatei für Outlook, Google Kalender oder Apple Kalender speichern", ["it"] = "Salva le festività dell'elenco in un file di calendario per Outlook, Google Calendar o Calendario di Apple", ["pl"] = "Zapisz święta z listy w pliku kalendarza dla Outlooka, Kalendarza Google lub Kalendarza Apple", ["uk"] = "Зберегти свята зі списку у файл календаря для Outlook, Google Календаря або Apple Календаря", ["nl"] = "Sla de getoonde feestdagen op als agendabestand voor Outlook, Google Agenda of Apple Agenda", ["he"] = "שמירת החגים שברשימה כקובץ לוח שנה ל-Outlook, ל-Google Calendar או ל-Apple Calendar" },
        ["ExportFilter"] = new() { ["en"] = "Calendar files (*.ics)|*.ics", ["es"] = "Archivos de calendario (*.ics)|*.ics", ["fr"] = "Fichiers de calendrier (*.ics)|*.ics", ["pt"] = "Arquivos de calendário (*.ics)|*.ics", ["ru"] = "Файлы календаря (*.ics)|*.ics", ["de"] = "Kalenderdateien (*.ics)|*.ics", ["it"] = "File di calendario (*.ics)|*.ics", ["pl"] = "Pliki kalendarza (*.ics)|*.ics", ["uk"] = "Файли календаря (*.ics)|*.ics", ["nl"] = "Agendabestanden (*.ics)|*.ics", ["he"] = "קובצי לוח שנה (*.ics)|*.ics" },
        ["ExportName"] = new() { ["en"] = "Jewish holidays {0}", ["es"] = "Fiestas judías {0}", ["fr"] = "Fêtes juives {0}", ["pt"] = "Feriados judaicos {0}", ["ru"] = "Еврейские праздники {0}", ["de"] = "Jüdische Feiertage {0}", ["it"] = "Festività ebraiche {0}", ["pl"] = "Święta żydowskie {0}", ["uk"] = "Єврейські свята {0}", ["nl"] = "Joodse feestdagen {0}", ["he"] = "חגים יהודיים {0}" },
        ["Exported"] = new() { ["en"] = "Calendar saved: {0}", ["es"] = "Calendario guardado: {0}", ["fr"] = "Calendrier enregistré : {0}", ["pt"] = "Calendário salvo: {0}", ["ru"] = "Календарь сохранён: {0}", ["de"] = "Kalender gespeichert: {0}", ["it"] = "Calendario salvato: {0}", ["pl"] = "Kalendarz zapisany: {0}", ["uk"] = "Календар збережено: {0}", ["nl"] = "Agenda opgeslagen: {0}", ["he"] = "לוח השנה נשמר: {0}" },
        ["ExportFailed"] = new() { ["en"] = "Couldn't save the file. Check that you can write to that folder.", ["es"] = "No se pudo guardar el archivo. Comprueba que puedes escribir en esa carpeta.", ["fr"] = "Impossible d'enregistrer le fichier. Vérifiez que vous pouvez écrire dans ce dossier.", ["pt"] = "Não foi possível salvar o arquivo. Verifique se você pode gravar nessa pasta.", ["ru"] = "Не удалось сохранить файл. Проверьте, можно ли записывать в эту папку.", ["de"] = "Die Datei konnte nicht gespeichert werden. Prüfen Sie, ob Sie in diesen Ordner schreiben dürfen.", ["it"] = "Impossibile salvare il file. Controlla di poter scrivere in quella cartella.", ["pl"] = "Nie udało się zapisać pliku. Sprawdź, czy możesz zapisywać w tym folderze.", ["uk"] = "Не вдалося зберегти файл. Перевірте, чи можна записувати в цю папку.", ["nl"] = "Het bestand kon niet worden opgeslagen. Controleer of je in die map mag schrijven.", ["he"] = "לא ניתן לשמור את הקובץ. בדקו שיש לכם הרשאת כתיבה לתיקייה." },
        ["BeginsAtSunset"] = new() { ["en"] = "Begins at sunset on {0}", ["es"] = "Empieza al ponerse el sol el {0}", ["fr"] = "Commence au coucher du soleil le {0}", ["pt"] = "Começa ao pôr do sol de {0}", ["ru"] = "Начинается на закате: {0}", ["de"] = "Beginnt bei Sonnenuntergang am {0}", ["it"] = "Inizia al tramonto di {0}", ["pl"] = "Zaczyna się o zachodzie słońca: {0}", ["uk"] = "Починається на заході сонця: {0}", ["nl"] = "Begint bij zonsondergang op {0}", ["he"] = "מתחיל בשקיעה, {0}" },
        ["DawnToNightfall"] = new() { ["en"] = "From dawn to nightfall", ["es"] = "Desde el alba hasta el anochecer", ["fr"] = "De l'aube à la tombée de la nuit", ["pt"] = "Do amanhecer ao anoitecer", ["ru"] = "От рассвета до темноты", ["de"] = "Von der Morgendämmerung bis zur Nacht", ["it"] = "Dall'alba al calar della notte", ["pl"] = "Od świtu do zmroku", ["uk"] = "Від світанку до темряви", ["nl"] = "Van dageraad tot het donker wordt", ["he"] = "מעלות השחר עד צאת הכוכבים" },
        ["Moved"] = new() { ["en"] = "Moved because of Shabbat", ["es"] = "Trasladado por el Shabat", ["fr"] = "Déplacé à cause du Chabbat", ["pt"] = "Transferido por causa do Shabat", ["ru"] = "Перенесён из-за Шаббата", ["de"] = "Wegen des Schabbats verschoben", ["it"] = "Spostato a causa dello Shabbat", ["pl"] = "Przesunięty z powodu szabatu", ["uk"] = "Перенесено через Шабат", ["nl"] = "Verplaatst vanwege de sjabbat", ["he"] = "הוזז בגלל שבת" },
        ["Days"] = new() { ["en"] = "{0} days", ["es"] = "{0} días", ["fr"] = "{0} jours", ["pt"] = "{0} dias", ["ru"] = "{0} дн.", ["de"] = "{0} Tage", ["it"] = "{0} giorni", ["pl"] = "{0} dni", ["uk"] = "{0} дн.", ["nl"] = "{0} dagen", ["he"] = "{0} ימים" },
        ["TodayTag"] = new() { ["en"] = "today", ["es"] = "hoy", ["fr"] = "aujourd'hui", ["pt"] = "hoje", ["ru"] = "сегодня", ["de"] = "heute", ["it"] = "oggi", ["pl"] = "dziś", ["uk"] = "сьогодні", ["nl"] = "vandaag", ["he"] = "היום" },
        ["TomorrowTag"] = new() { ["en"] = "tomorrow", ["es"] = "mañana", ["fr"] = "demain", ["pt"] = "amanhã", ["ru"] = "завтра", ["de"] = "morgen", ["it"] = "domani", ["pl"] = "jutro", ["uk"] = "завтра", ["nl"] = "morgen", ["he"] = "מחר" },
        ["InDays"] = new() { ["en"] = "in {0} days", ["es"] = "dentro de {0} días", ["fr"] = "dans {0} jours", ["pt"] = "em {0} dias", ["ru"] = "через {0} дн.", ["de"] = "in {0} Tagen", ["it"] = "tra {0} giorni", ["pl"] = "za {0} dni", ["uk"] = "через {0} дн.", ["nl"] = "over {0} dagen", ["he"] = "בעוד {0} ימים" },
        ["NowTag"] = new() { ["en"] = "now", ["es"] = "ahora", ["fr"] = "en cours", ["pt"] = "agora", ["ru"] = "идёт сейчас", ["de"] = "jetzt", ["it"] = "in corso", ["pl"] = "trwa", ["uk"] = "триває", ["nl"] = "nu", ["he"] = "עכשיו" },
        ["Status"] = new() { ["en"] = "{0} · Holidays begin at sunset on the evening before the first day; the minor fasts begin at dawn.", ["es"] = "{0} · Las fiestas empiezan al ponerse el sol la víspera del primer día; los ayunos menores, al alba.", ["fr"] = "{0} · Les fêtes commencent au coucher du soleil la veille du premier jour ; les jeûnes mineurs, à l'aube.", ["pt"] = "{0} · Os feriados começam ao pôr do sol da véspera do primeiro dia; os jejuns menores, ao amanhecer.", ["ru"] = "{0} · Праздники начинаются на закате накануне первого дня; малые посты — на рассвете.", ["de"] = "{0} · Feiertage beginnen bei Sonnenuntergang am Vorabend des ersten Tages, die kleinen Fasttage bei Morgendämmerung.", ["it"] = "{0} · Le festività iniziano al tramonto della vigilia del primo giorno; i digiuni minori all'alba.", ["pl"] = "{0} · Święta zaczynają się o zachodzie słońca w przeddzień pierwszego dnia, a mniejsze posty o świcie.", ["uk"] = "{0} · Свята починаються на заході сонця напередодні першого дня; малі пости — на світанку.", ["nl"] = "{0} · Feestdagen beginnen bij zonsondergang op de avond vóór de eerste dag; de kleine vastendagen bij dageraad.", ["he"] = "{0} · החגים מתחילים בשקיעה, בערב שלפני היום הראשון; הצומות הקלים מתחילים בעלות השחר." },
        ["ListTip"] = new() { ["en"] = "Click a holiday to show it in the converter", ["es"] = "Haz clic en una fiesta para verla en el conversor", ["fr"] = "Cliquez sur une fête pour l'afficher dans le convertisseur", ["pt"] = "Clique em um feriado para vê-lo no conversor", ["ru"] = "Нажмите на праздник, чтобы показать его в конвертере", ["de"] = "Auf einen Feiertag klicken, um ihn im Umrechner anzuzeigen", ["it"] = "Clicca su una festività per vederla nel convertitore", ["pl"] = "Kliknij święto, aby pokazać je w konwerterze", ["uk"] = "Натисніть на свято, щоб показати його в конвертері", ["nl"] = "Klik op een feestdag om hem in de omrekenaar te tonen", ["he"] = "לחצו על חג כדי להציג אותו בממיר" },
        ["NothingToShow"] = new() { ["en"] = "Nothing to show: tick a category above.", ["es"] = "No hay nada que mostrar: marca una categoría arriba.", ["fr"] = "Rien à afficher : cochez une catégorie ci-dessus.", ["pt"] = "Nada para mostrar: marque uma categoria acima.", ["ru"] = "Нечего показать — отметьте категорию выше.", ["de"] = "Nichts anzuzeigen – oben eine Kategorie ankreuzen.", ["it"] = "Niente da mostrare: seleziona una categoria qui sopra.", ["pl"] = "Nic do pokazania — zaznacz kategorię powyżej.", ["uk"] = "Нічого показати — позначте категорію вище.", ["nl"] = "Niets om te tonen: vink hierboven een categorie aan.", ["he"] = "אין מה להציג: סמנו קטגוריה למעלה." },
        ["ClickToCopy"] = new() { ["en"] = "Click to copy", ["es"] = "Haz clic para copiar", ["fr"] = "Cliquez pour copier", ["pt"] = "Clique para copiar", ["ru"] = "Нажмите, чтобы скопировать", ["de"] = "Zum Kopieren klicken", ["it"] = "Clicca per copiare", ["pl"] = "Kliknij, aby skopiować", ["uk"] = "Натисніть, щоб скопіювати", ["nl"] = "Klik om te kopiëren", ["he"] = "לחצו להעתקה" },
        ["Copied"] = new() { ["en"] = "Copied: {0}", ["es"] = "Copiado: {0}", ["fr"] = "Copié : {0}", ["pt"] = "Copiado: {0}", ["ru"] = "Скопировано: {0}", ["de"] = "Kopiert: {0}", ["it"] = "Copiato: {0}", ["pl"] = "Skopiowano: {0}", ["uk"] = "Скопійовано: {0}", ["nl"] = "Gekopieerd: {0}", ["he"] = "הועתק: {0}" },
        ["Day"] = new() { ["en"] = "Day", ["es"] = "Día", ["fr"] = "Jour", ["pt"] = "Dia", ["ru"] = "День", ["de"] = "Tag", ["it"] = "Giorno", ["pl"] = "Dzień", ["uk"] = "День", ["nl"] = "Dag", ["he"] = "יום" },
        ["Month"] = new() { ["en"] = "Month", ["es"] = "Mes", ["fr"] = "Mois", ["pt"] = "Mês", ["ru"] = "Месяц", ["de"] = "Monat", ["it"] = "Mese", ["pl"] = "Miesiąc", ["uk"] = "Місяць", ["nl"] = "Maand", ["he"] = "חודש" },
        ["Year"] = new() { ["en"] = "Year", ["es"] = "Año", ["fr"] = "Année", ["pt"] = "Ano", ["ru"] = "Год", ["de"] = "Jahr", ["it"] = "Anno", ["pl"] = "Rok", ["uk"] = "Рік", ["nl"] = "Jaar", ["he"] = "שנה" },
    };
}
