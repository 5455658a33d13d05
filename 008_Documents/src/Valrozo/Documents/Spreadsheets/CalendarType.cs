namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The calendar that date filters use. The values match CalendarType2, which the converters cast to and from.
    /// </summary>
    public enum CalendarType
    {
        Gregorian = 1,
        GregorianArabic = 10,
        GregorianMeFrench = 9,
        GregorianXlitEnglish = 11,
        GregorianXlitFrench = 12,
        GregorianUs = 2,
        Hebrew = 8,
        Hijri = 6,
        Japan = 3,
        Korea = 5,
        None = 0,
        Taiwan = 4,
        Thai = 7
    }
}
