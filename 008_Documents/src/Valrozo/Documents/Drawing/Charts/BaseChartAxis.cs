/*
 * An empty abstract base for chart axis types.
 */
#region

using System.Diagnostics.Contracts;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public abstract class BaseChartAxis
	{
	}
}
