namespace JewishHolidays;

/// <summary>
/// The name of a holiday.
/// </summary>
public enum HolidayId
{
    /// <summary>Rosh Hashanah, the Jewish New Year, two days.</summary>
    RoshHashanah = 0,

    /// <summary>Yom Kippur, the Day of Atonement, a fast.</summary>
    YomKippur,

    /// <summary>Sukkot, beginning on the fifteenth of Tishrei.</summary>
    Sukkot,

    /// <summary>Hoshana Rabbah, the last day of Sukkot proper.</summary>
    HoshanaRabbah,

    /// <summary>Shemini Atzeret, the eighth day, on which the prayer for rain is said.</summary>
    SheminiAtzeret,

    /// <summary>Simchat Torah, normally the same day as Shemini Atzeret.</summary>
    SimchatTorah,

    /// <summary>Chanukah, eight days from the twenty fifth of Kislev.</summary>
    Chanukah,

    /// <summary>Tu BiShvat, the New Year for trees.</summary>
    TuBiShvat,

    /// <summary>Purim, the fourteenth of Adar in a common year and of Adar II in a leap year.</summary>
    Purim,

    /// <summary>Shushan Purim, the fifteenth, kept in Jerusalem and in Shushan itself.</summary>
    ShushanPurim,

    /// <summary>Pesach, beginning on the fifteenth of Nisan, on which melacha is forbidden.</summary>
    Passover,

    /// <summary>Pesach Sheni, a minor festival thirty days after the first day of Pesach.</summary>
    PesachSheni,

    /// <summary>Lag BaOmer, the thirty third day of the count of the Omer.</summary>
    LagBaOmer,

    /// <summary>Shavuot, fifty days from the second day of Pesach.</summary>
    Shavuot,

    /// <summary>Tu B'Av, a day of rejoicing in Av.</summary>
    TuBAv,

    /// <summary>Tzom Gedaliah, a fast on the day after Rosh Hashanah.</summary>
    TzomGedaliah,

    /// <summary>Asara B'Tevet, a fast on the tenth of Tevet.</summary>
    AsaraBTevet,

    /// <summary>Taanit Esther, the thirteenth of Adar, the day before Purim.</summary>
    TaanitEsther,

    /// <summary>Taanit Bechorot, a fast kept on the eve of Pesach by first born sons.</summary>
    TaanitBechorot,

    /// <summary>Shiva Asar B'Tammuz, a fast on the seventeenth of Tammuz.</summary>
    ShivaAsarBTammuz,

    /// <summary>Tish'a B'Av, a fast on the ninth of Av.</summary>
    TishaBAv,

    /// <summary>Rosh Chodesh, the first of the month.</summary>
    RoshChodesh,

    /// <summary>Yom HaShoah, Holocaust Remembrance Day, the twenty seventh of Nisan.</summary>
    YomHaShoah,

    /// <summary>Yom HaZikaron, Memorial Day for Israel's soldiers and civilians, the fourth of Iyar.</summary>
    YomHaZikaron,

    /// <summary>Yom HaAtzmaut, Israeli Independence Day, the fifth of Iyar.</summary>
    YomHaAtzmaut,

    /// <summary>Yom Yerushalayim, the twenty eighth of Iyar.</summary>
    YomYerushalayim,
}
