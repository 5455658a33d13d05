namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The input method mode a data validation sets. The values match ImeMode2, which the converters cast to and from.
    /// </summary>
    public enum DataValidationImeModeType
    {
        NoControl,
        Off,
        On,
        Disabled,
        Hiragana,
        FullKatakana,
        HalfKatakana,
        FullAlpha,
        HalfAlpha,
        FullHangul,
        HalfHangul
    }
}
