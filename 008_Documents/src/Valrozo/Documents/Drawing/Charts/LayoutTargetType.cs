/*
 * Whether a chart layout targets the inner or the outer area.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum LayoutTargetType
{
	Inner = 0,
	Outer = 1,
}
