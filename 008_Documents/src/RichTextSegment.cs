/*
 * Derives from RichText without adding or overriding any member.
 */
using Valrozo.Documents.Spreadsheets;

internal class RichTextSegment : RichText
{
}
