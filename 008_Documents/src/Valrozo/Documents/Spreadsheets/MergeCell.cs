/*
 * Stores one merged range as a reference string, which is neither parsed nor validated here.
 */
namespace Valrozo.Documents.Spreadsheets
{
	public class MergeCell
	{
		private string reference;

		public MergeCell ()
		{
		}

		public string Reference {
			get { return this.reference; }
			set { this.reference = value; }
		}
	}
}
