using System;

namespace JewishHolidays;

/// <summary>
/// The character of a holiday, as flags for filtering.
/// </summary>
[Flags]
public enum HolidayCategory
{
    /// <summary>No category at all; useful as a filter that matches nothing.</summary>
    None = 0,

    /// <summary>A major holiday, on which melacha is forbidden.</summary>
    Major = 1 << 0,

    /// <summary>A minor holiday, on which melacha is permitted.</summary>
    Minor = 1 << 1,

    /// <summary>A fast day.</summary>
    Fast = 1 << 2,

    /// <summary>A day of Rosh Chodesh.</summary>
    RoshChodesh = 1 << 3,

    /// <summary>A day of Israeli remembrance or celebration.</summary>
    Modern = 1 << 4,

    /// <summary>Every category except <see cref="Modern"/>.</summary>
    Default = Major | Minor | Fast | RoshChodesh,

    /// <summary>Every category.</summary>
    All = Major | Minor | Fast | RoshChodesh | Modern,
}
