/*
 * Capitalization applied to text: none, small capitals or all capitals.
 */
namespace Valrozo.Documents.Drawing;

public enum TextCapsType
{
	None = 0,
	Small = 1,
	All = 2,
}
