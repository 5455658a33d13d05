/*
 * Pairs an optional band index with shape properties.
 */
#region

using System;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class BandFormat
	{
		public int? Index { get; set; }
		public ShapeProperties ChartShapeProperties { get; set; }
	}
}
