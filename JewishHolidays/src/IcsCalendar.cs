using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace JewishHolidays;

/// <summary>
/// Writes a list of holidays as an iCalendar (<c>.ics</c>) feed, the format
/// every calendar application understands.
/// </summary>
/// <remarks>
/// <para>
/// The events are written as floating, all-day events without a time zone.
/// For a way of counting days that depends on the location, a floating event
/// means that a calendar application places each event on the right day in
/// its own idea of today, whereas an event pinned to a particular zone would
/// shift at day boundaries for anyone viewing it elsewhere.
/// </para>
/// <para>
/// Events are transparent, so subscribing to the feed does not mark anyone
/// as busy.
/// </para>
/// </remarks>
public static class IcsCalendar
{
    /// <summary>Builds the calendar text.</summary>
    public static string Create(
        IEnumerable<Holiday> holidays,
        string calendarName = "Jewish Holidays")
    {
        using (var writer = new StringWriter(CultureInfo.InvariantCulture))
        {
            Write(holidays, writer, calendarName);
            return writer.ToString();
        }
    }

    /// <summary>Writes the calendar to a file, overwriting any existing file.</summary>
    public static void Save(
        IEnumerable<Holiday> holidays,
        string path,
        string calendarName = "Jewish Holidays")
    {
        // UTF-8 is written without a byte order mark, since the mark would come before
        // BEGIN:VCALENDAR.
        File.WriteAllText(path, Create(holidays, calendarName), new UTF8Encoding(false));
    }

    /// <summary>Writes the calendar to a text writer.</summary>
    public static void Write(
        IEnumerable<Holiday> holidays,
        TextWriter writer,
        string calendarName = "Jewish Holidays")
    {
        if (holidays == null) throw new ArgumentNullException(nameof(holidays));
        if (writer == null) throw new ArgumentNullException(nameof(writer));

        // One stamp is taken for the whole feed, so every event carries the same DTSTAMP.
        string stamp = DateTime.UtcNow.ToString(
            "yyyyMMdd'T'HHmmss'Z'",
            CultureInfo.InvariantCulture);

        Line(writer, "BEGIN:VCALENDAR");
        Line(writer, "VERSION:2.0");
        Line(writer, "PRODID:-//Evvibex Software//JewishHolidays//EN");
        Line(writer, "CALSCALE:GREGORIAN");
        Line(writer, "METHOD:PUBLISH");
        Line(writer, "X-WR-CALNAME:" + Escape(calendarName));

        foreach (Holiday h in holidays)
        {
            var description = new StringBuilder();
            description.Append(h.HebrewName).Append(" · ").Append(h.Description).Append('.');
            if (h.EveningBefore.HasValue)
            {
                description.Append(" Begins at sunset on ")
                    .Append(h.EveningBefore.Value.ToString(
                        "dddd d MMMM yyyy", CultureInfo.InvariantCulture))
                    .Append('.');
            }
            if (h.IsShifted)
            {
                description.Append(" Moved from its usual date because of Shabbat.");
            }

            Line(writer, "BEGIN:VEVENT");
            // The UID joins the holiday id and its start date, so each occurrence stays distinct
            // and keeps the same UID from one export to the next; two holidays with the same id
            // and start would collide.
            Line(writer, "UID:" + h.Id.ToString() + "-" + Date(h.Start)
                + "@jewishholidays.tracysoftware");
            Line(writer, "DTSTAMP:" + stamp);
            Line(writer, "DTSTART;VALUE=DATE:" + Date(h.Start));
            // DTEND of an all-day event is exclusive, so the day after the last day is written; a
            // one-day holiday with Start equal to End gets DTEND one day after DTSTART.
            Line(writer, "DTEND;VALUE=DATE:" + Date(h.End.AddDays(1)));
            Line(writer, "SUMMARY:" + Escape(h.Name));
            Line(writer, "DESCRIPTION:" + Escape(description.ToString()));
            Line(writer, "CATEGORIES:" + h.Category.ToString());
            // Transparent events never mark the subscriber as busy.
            Line(writer, "TRANSP:TRANSPARENT");
            Line(writer, "END:VEVENT");
        }

        Line(writer, "END:VCALENDAR");
    }

    private static string Date(DateTime d)
    {
        return d.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
    }

    /// <summary>Escapes text for use in an ICS text property.</summary>
    private static string Escape(string text)
    {
        // The backslash is escaped first; escaping it later would double the backslashes added for
        // semicolons, commas and newlines. CRLF is replaced before a bare LF so it becomes a
        // single \n.
        return text
            .Replace("\\", "\\\\")
            .Replace(";", "\\;")
            .Replace(",", "\\,")
            .Replace("\r\n", "\\n")
            .Replace("\n", "\\n");
    }

    /// <summary>
    /// Writes one line, folded so that no physical line is longer than 75
    /// octets as RFC 5545 requires, and ended with CRLF.
    /// </summary>
    private static void Line(TextWriter writer, string text)
    {
        int used = 0;
        for (int i = 0; i < text.Length; i++)
        {
            // A surrogate pair is measured and written as one unit so that a fold never splits a
            // character in two; a lone high surrogate at the end is taken alone.
            int width = char.IsHighSurrogate(text[i]) && i + 1 < text.Length ? 2 : 1;
            int octets = Encoding.UTF8.GetByteCount(text.ToCharArray(i, width));

            // The limit is in UTF-8 octets, not characters, so a Hebrew letter counts as two and
            // the fold comes sooner for Hebrew text.
            if (used + octets > 75)
            {
                writer.Write("\r\n ");
                // A folded line begins with the single space, which counts toward the 75 octets,
                // so the new line starts with one octet already used.
                used = 1;
            }
            writer.Write(text.ToCharArray(i, width));
            used += octets;
            // Skips the low surrogate already written together with its high surrogate.
            i += width - 1;
        }
        writer.Write("\r\n");
    }
}
