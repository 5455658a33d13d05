/*
 * Wraps one CellFormula record as a defined name. Name, Value and Visible pass straight through to
 * the record, and RefersTo parses a reference against a worksheet.
 */
namespace Valrozo.Documents.Xls
{
	public class XlsName
	{
		private CellFormula formula;

		private bool IsLocal
		{
			get
			{
				return this.formula.IsLocal();
			}
		}

		public string Name
		{
			get
			{
				return this.formula.GetName();
			}
			set
			{
				this.formula.SetName(value);
			}
		}

		public string RefersTo
		{
			get
			{
				// Gets the record's range as sheet-qualified text.
				return this.formula.GetRange().SheetQualifiedRange();
			}
			set
			{
				// A name already bound to a sheet parses the new reference on that sheet.
				if (this.formula.GetSheet() != null)
				{
					this.formula.SetRefersTo(this.formula.GetSheet().ParseExpression(value));
					return;
				}
				string text = value;
				// The text is passed by reference, so after this call it holds whatever
				// SplitSheetReference leaves, and that is what gets parsed.
				string sheetName = CellRange2.SplitSheetReference(ref text);
				Worksheet sheet = null;
				if (sheetName != null)
				{
					sheet = this.formula.GetWorkbook().GetWorksheets().FindSheet(sheetName);
				}
				// If no sheet name was split off, or the workbook has no sheet by that name, the
				// setter returns without changing the record.
				if (sheet != null)
				{
					this.formula.SetRefersTo(sheet.ParseExpression(text));
				}
			}
		}

		public string Value
		{
			get
			{
				// Convert.ToString returns an empty string when the stored value is null.
				return System.Convert.ToString(this.formula.GetValue());
			}
			set
			{
				this.formula.SetValue(value);
			}
		}

		public bool Visible
		{
			get
			{
				return this.formula.IsVisible();
			}
			set
			{
				this.formula.SetVisible(value);
			}
		}

		internal CellFormula GetNameRecord()
		{
			return this.formula;
		}

		internal XlsName(CellFormula formula)
		{
			this.formula = formula;
		}
	}
}
