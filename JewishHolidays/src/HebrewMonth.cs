namespace JewishHolidays;

/// <summary>
/// The months of the Hebrew calendar.
/// </summary>
public enum HebrewMonth
{
    /// <summary>Nisan, the month of Pesach.</summary>
    Nisan = 1,

    /// <summary>Iyar.</summary>
    Iyar = 2,

    /// <summary>Sivan, the month in which Shavuot falls.</summary>
    Sivan = 3,

    /// <summary>Tammuz.</summary>
    Tammuz = 4,

    /// <summary>Av, the month of Tisha B'Av.</summary>
    Av = 5,

    /// <summary>Elul, the month before Rosh Hashanah.</summary>
    Elul = 6,

    /// <summary>Tishrei, from which the Hebrew year is counted, and which holds Rosh Hashanah, Yom Kippur and Sukkot.</summary>
    Tishrei = 7,

    /// <summary>Cheshvan.</summary>
    Cheshvan = 8,

    /// <summary>Kislev, the month of Chanukah.</summary>
    Kislev = 9,

    /// <summary>Tevet.</summary>
    Tevet = 10,

    /// <summary>Shevat, the month of Tu BiShvat.</summary>
    Shevat = 11,

    /// <summary>Adar, the month of Purim in a common year.</summary>
    Adar = 12,

    /// <summary>Adar II, the second Adar of a leap year. Purim falls here.</summary>
    AdarII = 13,
}
