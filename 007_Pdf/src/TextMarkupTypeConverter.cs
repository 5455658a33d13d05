using System;

/// <summary>
/// This class provides conversion operations for the <see cref="TextMarkupType"/> enum.
/// </summary>
internal static class TextMarkupTypeConverter
{
    #region Methods (2)

    /// <summary>
    /// Converts the specified <see cref="TextMarkupType"/> to a <see cref="System.String"/>.
    /// </summary>
    public static string ToMarkupName(TextMarkupType value)
    {
        // Maps each markup type to the subtype name of its annotation; any other value throws.
        switch (value)
        {
            case TextMarkupType.Highlight:
                return "Highlight";
            case TextMarkupType.Underline:
                return "Underline";
            case TextMarkupType.Squiggly:
                return "Squiggly";
            case TextMarkupType.StrikeOut:
                return "StrikeOut";
            default:
                throw new ArgumentException();
        }
    }
    /// <summary>
    /// Converts the specified <see cref="System.String"/> to a <see cref="TextMarkupType"/>.
    /// </summary>
    public static TextMarkupType ParseMarkupName(string value)
    {
        // Case-insensitive; names not matched fall out of the switch to the throw below, and null
        // throws from ToLower.
        switch (value.ToLower())
        {
            case "highlight":
                return TextMarkupType.Highlight;
            case "underline":
                return TextMarkupType.Underline;
            case "squiggly":
                return TextMarkupType.Squiggly;
            case "strikeout":
                return TextMarkupType.StrikeOut;
        }

        throw new ArgumentException();
    }

    #endregion Methods
}
