/*
 * Each flag bit is tested in a fixed order and its IMAP name is appended, so the text order never
 * depends on the caller, and a value with none of these bits gives an empty string.
 */
using System.Text;
using Valrozo.Networks.Imap4;

/// <summary>
/// Writes message flags as IMAP system flags separated by spaces, for example "\Seen \Deleted".
/// </summary>
internal static class FlagFormatter
{
    internal static string ConvertToString(Imap4MessageFlags flags)
    {
        StringBuilder text = new StringBuilder();
        // Readed is written as the IMAP \Seen flag.
        Append(text, flags, Imap4MessageFlags.Readed, "\\Seen");
        Append(text, flags, Imap4MessageFlags.Answered, "\\Answered");
        Append(text, flags, Imap4MessageFlags.Flagged, "\\Flagged");
        Append(text, flags, Imap4MessageFlags.Deleted, "\\Deleted");
        Append(text, flags, Imap4MessageFlags.Draft, "\\Draft");
        Append(text, flags, Imap4MessageFlags.Recent, "\\Recent");
        return text.ToString();
    }

    internal static string Format(Imap4MessageFlags flags) => ConvertToString(flags);

    private static void Append(StringBuilder text, Imap4MessageFlags flags, Imap4MessageFlags flag, string name)
    {
        if ((flags & flag) == 0)
            return;
        // A space goes only between names, never before the first.
        if (text.Length > 0)
            text.Append(' ');
        text.Append(name);
    }
}
