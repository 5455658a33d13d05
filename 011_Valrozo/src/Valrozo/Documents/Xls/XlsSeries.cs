using System;

namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// Represents the series in the chart.
	/// </summary>
	public class XlsSeries
	{
		private SeriesItem m_ser;

		internal SeriesItem GetInnerSeries()
		{
			return m_ser;
		}

		internal XlsSeries(
			SeriesItem ser)
		{
			m_ser = ser;
		}

		/// <summary>
		/// Gets a collection of data points of the series.
		/// Use the methods defined by the XlsChartPointCollection class to insert the data points.
		/// </summary>
		public XlsChartPointCollection DataPoints
		{
			get
			{
				return new XlsChartPointCollection(m_ser.GetPoints());
			}
		}
		/// <summary>
		/// Gets or sets the name of the data series, for example "YTD 2003".
		/// </summary>
		public string Name
		{
			get
			{
				return m_ser.GetName();
			}
			set
			{
				m_ser.SetName(value);
			}
		}
		/// <summary>
		/// Gets or sets the type of the series.
		/// </summary>
		public XlsChartType Type
		{
			get
			{
				return (XlsChartType)this.m_ser.GetChartType();
			}
			set
			{
				m_ser.SetChartType((RecordKind)(value));
			}
		}
		/// <summary>
		/// Gets the collection of trendlines.
		/// </summary>
		public XlsTrendLineCollection TrendLines
		{
			get
			{
				return new XlsTrendLineCollection(m_ser.GetTrendLines());
			}
		}

		/// <summary>
		/// Gets or sets the Values of the series.
		/// </summary>
		/// <example>The below code shows an example of using this property.
		/// <code>
		/// // Open the book
		/// XlsWorkbook wb=new XlsWorkbook("xls-samples.xls");
		/// 
		/// // Access the first worksheet
		/// XlsWorksheet ws=wb.Worksheets[0];
		/// 
		/// // Create a chart
		/// XlsChart chart=ws.Charts.Add();
		/// 
		/// // Add a series by value to the chart
		/// // This value may be "A1:H10"
		/// chart.NSeries.Add("A1:H10");
		/// 
		/// // Get the added series
		/// XlsSeries ser=chart.NSeries[0];
		/// 
		/// // Modify the values of the series
		/// // In this example, we replace the values of the series
		/// // with the second range in the worksheet
		/// ser.Values="A11:H20";
		/// 
		/// // Save workbook
		/// wb.Save("output.xls");
		/// </code>
		/// </example>
		public string Values
		{
			get
			{
				return m_ser.GetValuesRange().GetAddress();
			}
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					m_ser.SetValuesRange(m_ser.GetParent().GetWorksheet().GetCells().GetRange(value));
				}
			}
		}
	}
}
