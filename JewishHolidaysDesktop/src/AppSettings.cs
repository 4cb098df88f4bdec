/*
 * Keeps the region flag and the holiday category choices as key=value lines in a text file under
 * the local application data folder. Load starts from defaults and overrides only the keys it can
 * read, Save rewrites the whole file, and ToOptions turns the current values into a
 * HolidayOptions.
 */
using System;
using System.Globalization;
using System.IO;

namespace JewishHolidays.Desktop;

internal sealed class AppSettings
{
    private static readonly string FilePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "JewishHolidays",
        "settings.txt");

    public bool Israel { get; set; }
    public HolidayCategory Categories { get; set; } = HolidayCategory.Default;

    /// <summary>
    /// Rosh Chodesh is always added, so clearing that bit in Categories has no effect on the
    /// options.
    /// </summary>
    public HolidayOptions ToOptions() => new()
    {
        Israel = Israel,
        Categories = Categories | HolidayCategory.RoshChodesh,
    };

    public static AppSettings Load()
    {
        AppSettings settings = new();
        try
        {
            if (!File.Exists(FilePath))
            {
                return settings;
            }

            // Unknown keys are ignored, and when a key repeats, the later line wins.
            foreach (string raw in File.ReadAllLines(FilePath))
            {
                int index = raw.IndexOf('=');
                // Skips lines with no '=' (index -1) and lines whose key would be empty (index 0).
                if (index <= 0)
                {
                    continue;
                }

                string key = raw.Substring(0, index).Trim();
                string value = raw.Substring(index + 1).Trim();
                switch (key)
                {
                    case "Israel":
                        // Anything other than exactly "1", such as "true", reads as false.
                        settings.Israel = value == "1";
                        break;
                    case "Categories":
                        if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int bits))
                        {
                            // Masking with All drops bits outside the defined categories; an
                            // unparseable value leaves the default.
                            settings.Categories = (HolidayCategory)(bits & (int)HolidayCategory.All);
                        }

                        break;
                }
            }
        }
        catch
        {
            // Fall through to defaults rather than blocking startup.
        }

        return settings;
    }

    public void Save()
    {
        try
        {
            string dir = Path.GetDirectoryName(FilePath)!;
            Directory.CreateDirectory(dir);
            // Uses invariant digits so that Load can parse the file under any culture.
            File.WriteAllLines(FilePath, new[]
            {
                "Israel=" + (Israel ? "1" : "0"),
                "Categories=" + ((int)Categories).ToString(CultureInfo.InvariantCulture),
            });
        }
        catch
        {
            // Best effort — an unsavable preference must never break the app.
        }
    }
}
