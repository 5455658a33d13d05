/*
 * Keeps one subtotal cell's settings and writes into the worksheet when the operation or custom
 * value is set. A non-zero operation writes an R1C1 SUBTOTAL formula from the operation number,
 * document text and rangeName; zero clears the cell.
 */
namespace Valrozo.Documents.Xls
{
	internal class SubtotalFormula : FormulaBase
	{
		private const string SubtotalFormat = "=SUBTOTAL({0}{1}[{2}])";

		private int offset;

		private OptionSet options;

		private string rangeName;

		private string customValue;

		private Operation operation;

		private string tag;

		public SubtotalFormula(string rangeName, int offset, OptionSet options)
		{
			this.rangeName = rangeName;
			this.offset = offset;
			this.options = options;
		}

		public int Offset()
		{
			return offset;
		}

		public void SetOffset(int value)
		{
			offset = value;
		}

		public string RangeName()
		{
			return rangeName;
		}

		public void SetRangeName(string value)
		{
			rangeName = value;
		}

		public string Tag()
		{
			return tag;
		}

		public void SetTag(string value)
		{
			tag = value;
		}

		private CellRange GetCell()
		{
			CellRange range = options.h();
			// The cell is on the range's first row, and offset is 1-based: with a range starting
			// at column 3, offset 1 targets column 3 and offset 2 column 4.
			return range.GetWorksheet().GetRangeByPoint(range.GetRowStart(), range.FirstColumn() + offset - 1);
		}

		public Operation GetOperation()
		{
			return operation;
		}

		public void SetOperation(Operation value)
		{
			operation = value;
			CellRange cell;
			Document2 document = (cell = GetCell()).GetWorksheet().GetWorkbook();
			string text = document.cf();
			if (value != 0)
			{
				// The value from GetRecalculation is saved before g(false) and handed back to g
				// once the formula is written.
				bool previous = document.GetRecalculation();
				document.g(false);
				cell.SetFormulaR1C1(string.Format(Module.Decode("", 14), (int)value, text, rangeName));
				document.g(previous);
			}
			else
			{
				cell.SetValueText(string.Empty);
			}
		}

		public string GetCustomValue()
		{
			return customValue;
		}

		public void SetCustomValue(string value)
		{
			customValue = value;
			// Writes into the same cell; the operation field is left as it was.
			GetCell().SetValueText(value);
		}
	}
}
