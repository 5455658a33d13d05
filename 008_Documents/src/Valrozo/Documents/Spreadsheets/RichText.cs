/*
 * Holds text either as one plain string or as a list of runs. GetPlainText prefers the string and
 * otherwise joins the runs. Equals compares strings when both sides have one and compares run by
 * run when neither does.
 */
using System;
using System.Text;

namespace Valrozo.Documents.Spreadsheets
{
	public class RichText
	{
		private RichTextRuns runs;
		private string text;

		public RichText ()
		{
			Runs = new RichTextRuns ();
		}

		public RichText (string text)
		{
			Runs = new RichTextRuns ();
			Text = text;
		}

		public RichTextRuns Runs {
			get { return this.runs; }
			private set { this.runs = value; }
		}

		public string Text {
			get { return this.text; }
			set { this.text = value; }
		}

		/// <summary>
		/// A null string converts to a null RichText, not to an empty one.
		/// </summary>
		public static implicit operator RichText (string text)
		{
			if (text == null)
				return null;
			RichText richText = new RichText ();
			richText.Text = text;
			return richText;
		}

		public string GetPlainText ()
		{
			if (this.Text != null)
				return this.Text;
			if (this.Runs != null) {
				StringBuilder sb = new StringBuilder ();
				// Runs "Hello" and " world" give "Hello world", and an empty run list gives an
				// empty string.
				foreach (RichTextRun item in this.Runs)
					sb.Append (item.Text);
				return sb.ToString ();
			}
			return null;
		}

		public override bool Equals (object obj)
		{
			RichText other = obj as RichText;
			if (other != null) {
				// Text set on only one side makes the two unequal, whatever their runs hold.
				if (other.Text != null && Text == null)
					return false;

				if (other.Text == null && Text != null)
					return false;

				// Equal texts decide equality at once; differing texts are unequal.
				if (other.Text != null && Text != null)
					return string.Compare (other.Text, Text) == 0;

				// Run lists must match in count and pass IsSameRun at each index, so two instances
				// with no Text and no runs compare equal.
				if (other.Runs != null && Runs != null && other.Runs.Count == Runs.Count) {
					for (int i = 0; i < other.Runs.Count; i++) {
						if (!other.Runs [i].IsSameRun (Runs [i]))
							return false;
					}

					return true;
				}

				return false;
			}

			return false;
		}
	}
}
