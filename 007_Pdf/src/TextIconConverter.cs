using System;

/// <summary>
/// This class provides conversion operations for the <see cref="TextIcon"/> enum.
/// </summary>
internal static class TextIconConverter
{

    #region Methods (2)

    // Public Static Methods (2) 

    /// <summary>
    /// Converts the specified <see cref="TextIcon"/> to a <see cref="System.String"/>.
    /// </summary>
    /// <param name="value">The <see cref="TextIcon"/> that must be converted.</param>
    /// <returns>The <see cref="System.String"/> representing the input value.</returns>
    public static string ToIconName(TextIcon value)
    {
        // Returns the icon names of text annotations; members outside the list throw
        // ArgumentException.
        switch (value)
        {
            case TextIcon.Comment:
                return "Comment";
            case TextIcon.Help:
                return "Help";
            case TextIcon.Insert:
                return "Insert";
            case TextIcon.Key:
                return "Key";
            case TextIcon.NewParagraph:
                return "NewParagraph";
            case TextIcon.Note:
                return "Note";
            case TextIcon.Paragraph:
                return "Paragraph";
            default:
                throw new ArgumentException();
        }
    }
    /// <summary>
    /// Converts the specified <see cref="System.String"/> to a <see cref="TextIcon"/>.
    /// </summary>
    /// <param name="value">The <see cref="System.String"/> that must be converted.</param>
    /// <returns>The <see cref="TextIcon"/> representing the input value.</returns>
    public static TextIcon ParseIconName(string value)
    {
        // Case-insensitive parse that mirrors ToIconName, so every produced name reads back to the
        // same icon; null throws from ToLowerInvariant.
        switch (value.ToLowerInvariant())
        {
            case "comment":
                return TextIcon.Comment;
            case "help":
                return TextIcon.Help;
            case "insert":
                return TextIcon.Insert;
            case "key":
                return TextIcon.Key;
            case "newparagraph":
                return TextIcon.NewParagraph;
            case "note":
                return TextIcon.Note;
            case "paragraph":
                return TextIcon.Paragraph;
            // An unknown icon name throws instead of selecting a default icon.
            default:
                throw new ArgumentException();
        }
    }

    #endregion Methods

}
