/*
 * Which sides error bars draw on: both, minus only or plus only.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum ErrorBarType
{
	Both = 0,
	Minus = 1,
	Plus = 2,
}
