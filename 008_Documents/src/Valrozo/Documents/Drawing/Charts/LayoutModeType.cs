/*
 * Interprets manual chart layout values as edge positions or as factors.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum LayoutModeType
{
	Edge = 0,
	Factor = 1,
}
