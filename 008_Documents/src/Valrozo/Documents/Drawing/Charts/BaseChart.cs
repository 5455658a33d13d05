/*
 * Root of the chart types: holds axis IDs, data labels and color variation, and each subclass must
 * convert itself to an XML node.
 */
#region

using System.Collections.Generic;
using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public abstract class BaseChart
	{
		internal abstract XmlNode ConvertTo(WriteContext context);

		public BaseChart()
		{
			AxisIds = new List<int>();
			DataLabels = new DataLabels();
		}

		public virtual List<int> AxisIds { get; protected set; }
		public DataLabels DataLabels { get; set; }
		public bool? VaryColors { get; set; }
	}
}
