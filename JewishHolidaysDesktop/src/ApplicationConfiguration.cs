namespace JewishHolidays.Desktop;

/// <summary>
/// The application-wide settings that Program applies before its first form is created. Newer
/// frameworks generate this class from the project file; net48 does not, so it is written here.
/// </summary>
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
