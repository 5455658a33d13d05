/*
 * Exposes a chart's data label flags, position and font by reading from and writing to a
 * DataLabelsRecord.
 */
namespace Valrozo.Documents.Xls
{
	public class XlsDataLabels
	{
		private DataLabelsRecord labels;

		internal XlsDataLabels(DataLabelsRecord labels)
		{
			this.labels = labels;
		}

		public bool IsCategoryNameShown
		{
			get
			{
				return this.labels.ShowCategory();
			}
			set
			{
				this.labels.ShowCategory(value);
			}
		}

		public bool IsLegendKeyShown
		{
			get
			{
				return this.labels.ShowLegendKey();
			}
			set
			{
				this.labels.ShowLegendKey(value);
			}
		}

		public bool IsPercentageShown
		{
			get
			{
				return this.labels.ShowPercent();
			}
			set
			{
				this.labels.ShowPercent(value);
			}
		}

		public bool IsValueShown
		{
			get
			{
				return this.labels.ShowValue();
			}
			set
			{
				this.labels.ShowValue(value);
			}
		}

		/// <summary>
		/// Converts between XlsLabelPositionType and FunctionKind by their underlying numeric
		/// value. The two enums must keep matching values.
		/// </summary>
		public XlsLabelPositionType Position
		{
			get
			{
				return (XlsLabelPositionType)this.labels.Function();
			}
			set
			{
				this.labels.Function((FunctionKind)value);
			}
		}

		public XlsFont Font
		{
			get
			{
				// Builds a new XlsFont over the same record on every read.
				return new XlsFont(this.labels);
			}
		}
	}
}
