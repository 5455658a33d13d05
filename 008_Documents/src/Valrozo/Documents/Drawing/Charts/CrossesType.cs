/*
 * Where an axis crosses its partner axis: auto zero, maximum or minimum.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum CrossesType
{
	AutoZero = 0,
	Maximum = 1,
	Minimum = 2,
}
