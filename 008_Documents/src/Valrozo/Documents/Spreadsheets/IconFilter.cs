/*
 * Filter criterion naming an icon set and the id of one icon in it; both are nullable, so either
 * may be left unset.
 */
namespace Valrozo.Documents.Spreadsheets
{
	public class IconFilter
	{
		private int? iconId;
		private IconSetType? iconSet;

		public int? IconId {
			get { return this.iconId; }
			set { this.iconId = value; }
		}

		public IconSetType? IconSet {
			get { return this.iconSet; }
			set { this.iconSet = value; }
		}
	}
}
