using System;

namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// Represents a trendline in the chart.
	/// </summary>
	public class XlsTrendLine
	{
		private ParameterItem m_trendLine;

		internal ParameterItem GetInnerTrendLine()
		{
			return m_trendLine;
		}

		internal XlsTrendLine(
			ParameterItem trend)
		{
			m_trendLine = trend;
		}

		/// <summary>
		/// Gets or sets the backward forecast of the trendline in units of measure as defined by the x-axis.
		/// </summary>
		public double Backward
		{
			get
			{
				return m_trendLine.Value;
			}
			set
			{
				m_trendLine.Value = value;
			}
		}
		/// <summary>
		/// Gets the border of the trendline.
		/// </summary>
		public XlsChartBorder Border
		{
			get
			{
				return new XlsChartBorder(m_trendLine.BinderRef);
			}
		}
		/// <summary>
		/// Gets or sets whether to display the regression equation of the trendline.
		/// </summary>
		public bool DisplayEquation
		{
			get
			{
				return m_trendLine.Locked;
			}
			set
			{
				m_trendLine.Locked = value;
			}
		}
		/// <summary>
		/// Gets or sets whether to display the R-squared value of the trendline.
		/// </summary>
		public bool DisplayRSquared
		{
			get
			{
				return m_trendLine.Enabled;
			}
			set
			{
				m_trendLine.Enabled = value;
			}
		}
		/// <summary>
		/// Gets or sets the forward forecast of the trendline in units of measure as defined by the x-axis.
		/// </summary>
		public double Forward
		{
			get
			{
				return m_trendLine.Limit;
			}
			set
			{
				m_trendLine.Limit = value;
			}
		}

		/// <summary>
		/// Gets or sets the value where the trendline crosses the y-axis.
		/// </summary>
		public double Intercept
		{
			get
			{
				return m_trendLine.Ratio;
			}
			set
			{
				m_trendLine.Ratio = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the name of the trendline.
		/// </summary>
		public string Name
		{
			get
			{
				return m_trendLine.DisplayName;
			}
			set
			{
				m_trendLine.DisplayName = value;
			}
		}
		/// <summary>
		/// Gets or sets the type of the trendline.
		/// </summary>
		public XlsTrendLineType Type
		{
			get
			{
				return (XlsTrendLineType)m_trendLine.Mode;
			}
			set
			{
				m_trendLine.Mode = (IValueNode)value;
			}
		}
	}
}
