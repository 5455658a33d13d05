/*
 * Wraps one ChartArea record as a chart point, passing Index and data labels straight through to
 * that record.
 */
using System;

namespace Valrozo.Documents.Xls
{
	public class XlsChartPoint
	{
		private ChartArea area;

		/// <summary>
		/// Lets the owning collection reach the wrapped record when it adds, inserts or removes
		/// this point.
		/// </summary>
		internal ChartArea GetPointRecord()
		{
			return this.area;
		}

		internal XlsChartPoint(ChartArea area)
		{
			this.area = area;
		}

		public XlsDataLabels DataLabels
		{
			get
			{
				// Each read builds a new wrapper around the record's current data labels.
				return new XlsDataLabels(this.area.GetDataLabels());
			}
		}

		public int Index
		{
			get
			{
				return this.area.GetIndex();
			}
		}
	}
}
