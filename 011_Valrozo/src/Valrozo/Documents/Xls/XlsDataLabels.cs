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
				return this.labels.IsCategoryNameShown();
			}
			set
			{
				this.labels.SetCategoryNameShown(value);
			}
		}

		public bool IsLegendKeyShown
		{
			get
			{
				return this.labels.IsLegendKeyShown();
			}
			set
			{
				this.labels.SetLegendKeyShown(value);
			}
		}

		public bool IsPercentageShown
		{
			get
			{
				return this.labels.IsPercentageShown();
			}
			set
			{
				this.labels.SetPercentageShown(value);
			}
		}

		public bool IsValueShown
		{
			get
			{
				return this.labels.IsValueShown();
			}
			set
			{
				this.labels.SetValueShown(value);
			}
		}

		public XlsLabelPositionType Position
		{
			get
			{
				return (XlsLabelPositionType)this.labels.GetPosition();
			}
			set
			{
				this.labels.SetPosition((FunctionKind)value);
			}
		}

		public XlsFont Font
		{
			get
			{
				return new XlsFont(this.labels);
			}
		}
	}
}
