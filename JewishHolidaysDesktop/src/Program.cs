/*
 * Runs the main form in a loop, rebuilding it with the previous window bounds and state whenever
 * the closed form reports a language change, and exits otherwise.
 */
using System.Drawing;

namespace JewishHolidays.Desktop;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        ApplicationConfiguration.Initialize();

        Rectangle? lastBounds = null;
        var lastState = FormWindowState.Normal;

        while (true)
        {
            var mainForm = new MainForm();
            if (lastBounds != null)
            {
                // Without Manual start position, the assigned Bounds location would be replaced by
                // the default placement.
                mainForm.StartPosition = FormStartPosition.Manual;
                mainForm.Bounds = lastBounds.Value;
                mainForm.WindowState = lastState;
            }

            Application.Run(mainForm);

            if (!mainForm.LanguageChanged)
                break;

            lastBounds = mainForm.LastBounds;
            lastState = mainForm.LastState;
        }
    }
}
