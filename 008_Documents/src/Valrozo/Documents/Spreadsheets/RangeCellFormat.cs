/*
 * Format for a whole range: it starts from the default prototype, takes the overrides of the given
 * format, then installs ApplyToCells as its handler. From then on, each change that fires the
 * handler copies its overrides onto every cell in Range.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
	public class RangeCellFormat : CellFormat
	{
		Range range;

		public RangeCellFormat(Range range, CellFormat cellformat)
			: base()
		{
			this.Range = range;
			// The overrides are copied before the handler is attached, so this copy does not push
			// anything to the cells.
			SheetXmlConverter.CopyCellFormatOverrides(cellformat, this);
			((IChangeNotifier) this).a(new ChangeHandler(ApplyToCells));
		}

		public Range Range
		{
			get { return this.range; }
			set { this.range = value; }
		}

		private void ApplyToCells()
		{
			// Range is read on every call, so assigning a new Range redirects later changes.
			foreach ( Cell cell in this.Range.GetCells() )
			{
				SheetXmlConverter.CopyCellFormatOverrides(this, cell.CellFormat);
			}
		}
	}
}
