/*
 * Settings of an icon-set rule: which IconSetType to use, plus Percent, Reverse and ShowValue
 * flags, each nullable so null leaves the setting unset rather than false.
 */
namespace Valrozo.Documents.Spreadsheets
{
	public class IconSet
	{
		private IconSetType? iconSetValue;
		private bool? percent;
		private bool? reverse;
		private bool? showValue;

		public IconSetType? IconSetValue {
			get { return this.iconSetValue; }
			set { this.iconSetValue = value; }
		}

		public bool? Percent {
			get { return this.percent; }
			set { this.percent = value; }
		}

		public bool? Reverse {
			get { return this.reverse; }
			set { this.reverse = value; }
		}

		public bool? ShowValue {
			get { return this.showValue; }
			set { this.showValue = value; }
		}
	}
}
