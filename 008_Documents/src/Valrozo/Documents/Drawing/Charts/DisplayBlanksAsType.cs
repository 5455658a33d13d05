/*
 * How charts show blank cells: spanned over, left as gaps, or zero.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum DisplayBlanksAsType
{
	Span = 0,
	Gap = 1,
	Zero = 2,
}
