using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
	/// <summary>
	/// Evaluates each of three to five comma-separated arguments (rate, payment, present value,
	/// optional future value, optional type), then solves the annuity relation for the number of
	/// periods. Base-10 logarithms are used, and the base cancels in the ratio. Example: rate 0.1,
	/// payment -100, present value 500 and type 0 give log10(-100 / (-100 + 50)) / log10(1.1) =
	/// log10(2) / log10(1.1), about 7.27.
	/// </summary>
	public string ComputePeriods(string arguments)
	{
		double rate;
		double payment = 0;
		double presentValue = 0;
		double futureValue = 0;
		double type = 0;
		double periods;
		string[] values = this.SplitNames(arguments);
		int count = values.GetLength(0);
		if(count != 5 && count != 4 && count != 3)
			return this.ErrorMessages[this.NumErrorIndex];
		// Every argument is evaluated before parsing, so any of them may be a nested expression or
		// a cell reference.
		for(int i = 0; i < count; i++)
			values[i] = this.Evaluate(values[i]);
		if(!double.TryParse(values[0], NumberStyles.Any, null, out rate))
			return this.ErrorMessages[this.ParseErrorIndex];
		if(!double.TryParse(values[1], NumberStyles.Any, null, out payment))
			return this.ErrorMessages[this.ParseErrorIndex];
		if(!double.TryParse(values[2], NumberStyles.Any, null, out presentValue))
			return this.ErrorMessages[this.ParseErrorIndex];
		// With only three arguments, future value stays at its initial 0.
		if(count != 3 && !double.TryParse(values[3], NumberStyles.Any, null, out futureValue))
			return this.ErrorMessages[this.ParseErrorIndex];
		if(count > 4 && !double.TryParse(values[4], NumberStyles.Any, null, out type))
			return this.ErrorMessages[this.ParseErrorIndex];
		// Type becomes 1 (payment at period start) when its magnitude exceeds 0.5, and 0
		// otherwise, so it multiplies rate only in the start-of-period case.
		type = Math.Abs(type) > 0.5 ? 1 : 0;
		periods = Math.Log10((payment * (1 + rate * type) - futureValue * rate) / (payment * (1 + rate * type) + presentValue * rate)) / Math.Log10(1 + rate);
		return periods.ToString();
	}

	/// <summary>
	/// Takes the rate as the first argument and divides each later numeric value by one more power
	/// of (1 + rate), in the order met. Range arguments are expanded cell by cell. Example: rate
	/// 0.1 with values 110 and 121 gives 110/1.1 + 121/1.21 = 200.
	/// </summary>
	public string ComputeNetPresentValue(string arguments)
	{
		double rate;
		double total = 0;
		// After the k-th counted value, discount holds (1 + rate)^k. Cells that do not parse as
		// numbers are skipped and do not advance it.
		double discount = 1;
		double value;
		string[] items = this.SplitNames(arguments);
		int count = items.GetLength(0);
		if(count < 2)
			return this.ErrorMessages[this.NumErrorIndex];
		// The parse result is not checked, so an unparseable rate leaves rate at 0 and the values
		// are summed without discounting.
		double.TryParse(this.Evaluate(items[0]), NumberStyles.Any, null, out rate);
		for(int i = 1; i < count; i++)
		{
			string item = items[i];
			if(item.IndexOf(':') > -1)
			{
				string[] cells = this.ExpandReferences(item);
				for(int j = 0; j < cells.Length; j++)
				{
					if(double.TryParse(this.Evaluate(cells[j]), NumberStyles.Any, null, out value))
					{
						discount *= 1 + rate;
						total += value / discount;
					}
				}
			}
			else if(double.TryParse(this.Evaluate(item), NumberStyles.Any, null, out value))
			{
				discount *= 1 + rate;
				total += value / discount;
			}
		}
		return total.ToString();
	}

	/// <summary>
	/// Rounds the magnitude up to a whole number, then up to the next odd number, and restores the
	/// sign. Example: -2.3 becomes 3, which is odd, giving -3; 4 is even and gives 5. Zero has sign
	/// 0, so its result is 0.
	/// </summary>
	public string ComputeSignAdjusted(string arguments)
	{
		double number;
		double result;
		if(!double.TryParse(this.Evaluate(arguments), NumberStyles.Any, null, out number))
			return this.ErrorMessages[this.ParseErrorIndex];
		int sign = Math.Sign(number);
		number = Math.Abs(number);
		// The int cast truncates, so a mismatch means there is a fractional part and the magnitude
		// is rounded up.
		if((int)number != number)
			number = (int)(number + 1);
		if(number % 2 != 0)
			result = sign * number;
		else
			result = sign * (number + 1);
		return result.ToString();
	}

	/// <summary>
	/// Shifts a reference by row and column offsets. It either evaluates the single resulting cell
	/// or returns formatted range text with an optional explicit height and width. Offsets that
	/// fail to parse become -1.
	/// </summary>
	public string FormatRangeSummary(string arguments)
	{
		double value;
		string[] items = this.SplitNames(arguments);
		int count = items.GetLength(0);
		if(count != 3 && count != 5)
			return this.ErrorMessages[this.NumErrorIndex];
		string reference = items[0];
		int rowOffset = double.TryParse(this.Evaluate(items[1]), NumberStyles.Integer, null, out value) ? (int)value : -1;
		int columnOffset = double.TryParse(this.Evaluate(items[2]), NumberStyles.Integer, null, out value) ? (int)value : -1;
		int width = -1;
		int height = -1;
		if(count == 5)
		{
			// Height and width are stored as spans, one less than the count, with a default of 2
			// when unparseable. A height of 3 becomes a span of 2.
			height = (double.TryParse(this.Evaluate(items[3]), NumberStyles.Integer, null, out value) ? (int)value : 2) - 1;
			width = (double.TryParse(this.Evaluate(items[4]), NumberStyles.Integer, null, out value) ? (int)value : 2) - 1;
		}
		int separatorIndex = reference.IndexOf(Module.Decode("", 19));
		bool isSingleCell = separatorIndex == -1;
		// A lone cell is turned into a start and end pair, so both corners parse the same way
		// below.
		if(isSingleCell)
		{
			reference = reference + Module.Decode("", 19) + reference;
			separatorIndex = reference.IndexOf(Module.Decode("", 19));
		}
		// Only a single-cell reference without a span above zero yields an evaluated value instead
		// of range text.
		bool singleResult = isSingleCell && width <= 0 && height <= 0;
		string sheet = this.UnescapeReference(reference);
		int firstRow = this.ParseIndex(reference.Substring(0, separatorIndex)) + rowOffset;
		int firstColumn = this.ColumnNumber(reference.Substring(0, separatorIndex)) + columnOffset;
		int lastRow = this.ParseIndex(reference.Substring(separatorIndex + 1)) + rowOffset;
		int lastColumn = this.ColumnNumber(reference.Substring(separatorIndex + 1)) + columnOffset;
		// Without a positive explicit span, the span is the distance between the shifted corners.
		if(height < 1)
			height = Math.Abs(firstRow - lastRow);
		if(width < 1)
			width = Math.Abs(firstColumn - lastColumn);
		if(singleResult)
			return this.Evaluate2(string.Format(Module.Decode("", 19), CellRange3.ToColumnName(firstColumn), firstRow, sheet));
		// The end corner is the start corner plus the spans, so the returned range keeps its start
		// and its derived size.
		return string.Format(Module.Decode("", 19), CellRange3.ToColumnName(firstColumn), firstRow, CellRange3.ToColumnName(firstColumn + width), firstRow + height, sheet);
	}

	/// <summary>
	/// Returns the true text if any argument, or any cell of a valid range, evaluates to the true
	/// text or a nonzero number. On an evaluation exception, it rethrows the last recorded
	/// exception when rethrowErrors is set and one exists. Otherwise it returns the exception
	/// message as the result.
	/// </summary>
	public string EvaluateLogicalOr(string arguments)
	{
		bool result = false;
		string value;
		double number;
		this.Normalize(ref arguments);
		string[] items = this.SplitNames(arguments);
		for(int i = 0; i < items.Length; i++)
		{
			string item = items[i];
			if(item.IndexOf(':') > -1 && this.IsValidQualifiedName(item))
			{
				string[] cells = this.ExpandReferences(item);
				for(int j = 0; j < cells.Length; j++)
				{
					try
					{
						value = this.Evaluate(cells[j]);
					}
					catch(Exception ex)
					{
						if(this.rethrowErrors && this.GetLastException() != null)
							throw this.GetLastException();
						return ex.Message;
					}
					// Results accumulate with |= and there is no early exit, so every cell is
					// still evaluated after a true one.
					result |= value == this.TrueText || (double.TryParse(value, NumberStyles.Any, null, out number) && number != 0);
				}
			}
			else
			{
				try
				{
					value = this.Evaluate(item);
				}
				catch(Exception ex)
				{
					if(this.rethrowErrors && this.GetLastException() != null)
						throw this.GetLastException();
					return ex.Message;
				}
				result |= value == this.TrueText || (double.TryParse(value, NumberStyles.Any, null, out number) && number != 0);
			}
		}
		return result ? this.TrueText : this.FalseText;
	}

	/// <summary>
	/// Needs exactly two arguments whose numeric arrays have equal length and at least two values.
	/// Correlation receives them in reversed order, second first.
	/// </summary>
	public string EvaluateCorrelation(string arguments)
	{
		string[] items = this.SplitNames(arguments);
		if(items.GetLength(0) != 2)
			return this.ErrorMessages[this.NumErrorIndex];
		double[] first = this.ParseNumericValues(items[0]);
		double[] second = this.ParseNumericValues(items[1]);
		int count = second.GetLength(0);
		if(count < 2 || count != first.GetLength(0))
			return this.ErrorMessages[this.NumErrorIndex];
		double result = this.Correlation(second, first, count);
		return result.ToString();
	}

	/// <summary>
	/// Places the sorted values at evenly spaced positions i/(count-1), finds the interval holding
	/// the percentile and interpolates linearly. Example: values 10, 20, 30, 40 at 0.5 have step
	/// 1/3. At i = 1, 2/3 &gt; 0.5, so the fraction is (0.5 - 1/3) / (1/3) = 0.5 and the result is
	/// 20 + 0.5 * 10 = 25.
	/// </summary>
	public string EvaluatePercentile(string arguments)
	{
		double percentile;
		string[] items = this.SplitNames(arguments);
		if(items.GetLength(0) != 2)
			return this.ErrorMessages[this.NumErrorIndex];
		if(!double.TryParse(this.Evaluate(items[1]), NumberStyles.Any, null, out percentile) || percentile < 0 || percentile > 1)
			return this.ErrorMessages[this.ParseErrorIndex];
		double[] values = this.ParseNumericValues(items[0]);
		int count = values.GetLength(0);
		Array.Sort(values);
		double step = 1.0 / (count - 1);
		// The maximum is the default, used when no interval boundary exceeds the percentile, as at
		// percentile 1.
		double result = values[count - 1];
		for(int i = 0; i < count - 1; i++)
		{
			if((i + 1) * step > percentile)
			{
				percentile = (percentile - i * step) / step;
				result = values[i] + percentile * (values[i + 1] - values[i]);
				break;
			}
		}
		return result.ToString();
	}

	/// <summary>
	/// Computes the position of a value in the sorted data as a fraction of length - 1,
	/// interpolating between neighbours. Significance, 3 by default, sets the number of decimal
	/// places. Example: in 1, 2, 3, 4, value 2.5 stops at index 2 with rank 1/3. Then lower = 2/3,
	/// and the interpolation gives 2/3 + (1/3 - 2/3) * 0.5 = 0.5.
	/// </summary>
	public string EvaluatePercentRank(string arguments)
	{
		double value;
		double significance = 3;
		string[] items = this.SplitNames(arguments);
		int count = items.GetLength(0);
		if(count != 2 && count != 3)
			return this.ErrorMessages[this.NumErrorIndex];
		if(!double.TryParse(this.Evaluate(items[1]), NumberStyles.Any, null, out value))
			return this.ErrorMessages[this.ParseErrorIndex];
		if(count == 3 && (!double.TryParse(this.Evaluate(items[2]), NumberStyles.Integer, null, out significance) || significance < 1))
			return this.ErrorMessages[this.ParseErrorIndex];
		double[] values = this.ParseNumericValues(items[0]);
		int length = values.GetLength(0);
		Array.Sort(values);
		double rank = 1;
		// The loop runs one index past the end so that a value equal to the maximum is matched at
		// index == length.
		for(int index = 0; index <= length; index++)
		{
			if(index == length ? length > 1 && values[index - 1] == value : values[index] > value)
			{
				int ties = 0;
				// Steps back over entries equal to the value, so the rank comes from the first
				// equal position. For 1, 2, 2, 4 and value 2, this gives (3 - 1 - 1) / 3 = 1/3.
				while(index - ties > 1 && values[index - ties - 2] == value)
					ties++;
				rank = (double)(index - ties - 1) / (double)(length - 1);
				if(index > 0 && values[index - 1] < value)
				{
					double lower = (double)index / (double)(length - 1);
					rank = lower + (rank - lower) * (1 - (value - values[index - 1]) / (values[index] - values[index - 1]));
				}
				break;
			}
		}
		// The format ends with one '#' per requested digit, so trailing zeros are dropped.
		string format = Module.Decode("", 9) + new string('#', (int)significance);
		return rank.ToString(format);
	}

	/// <summary>
	/// Multiplies n down through n - k + 1, giving the count of ordered selections. Example: 5 and
	/// 2 give 4 * 5 = 20, and k = 0 leaves the loop empty with a result of 1.
	/// </summary>
	public string EvaluateSequenceProduct(string arguments)
	{
		double total;
		double chosen;
		string[] items = this.SplitNames(arguments);
		if(items.GetLength(0) != 2)
			return this.ErrorMessages[this.RangeErrorIndex];
		if(!double.TryParse(this.Evaluate(items[0]), NumberStyles.Any, null, out total))
			return this.ErrorMessages[this.ParseErrorIndex];
		if(!double.TryParse(this.Evaluate(items[1]), NumberStyles.Any, null, out chosen))
			return this.ErrorMessages[this.ParseErrorIndex];
		// Adding 0.1 before truncating turns values just below a whole number, such as 1.9999,
		// into that whole number.
		int k = (int)(chosen + 0.1);
		int n = (int)(total + 0.1);
		double product = 1;
		for(int factor = n - k + 1; factor <= n; factor++)
			product *= factor;
		return product.ToString();
	}

	/// <summary>
	/// The argument is ignored.
	/// </summary>
	public string EvaluatePi(string arguments)
	{
		return Math.PI.ToString();
	}

	/// <summary>
	/// Parses rate, periods, present value, optional future value and optional type the same way
	/// ComputePeriods does, then returns the closed-form periodic payment. Example: rate 0.1, 2
	/// periods and present value 100 give growth 1.21 and 0.1 * 121 / (1 - 1.21), about -57.62.
	/// </summary>
	public string ComputeRate(string arguments)
	{
		double rate;
		double periods = 0;
		double presentValue = 0;
		double futureValue = 0;
		double type = 0;
		double growth;
		double result;
		string[] values = this.SplitNames(arguments);
		int count = values.GetLength(0);
		if(count != 5 && count != 4 && count != 3)
			return this.ErrorMessages[this.NumErrorIndex];
		for(int i = 0; i < count; i++)
			values[i] = this.Evaluate(values[i]);
		if(!double.TryParse(values[0], NumberStyles.Any, null, out rate))
			return this.ErrorMessages[this.ParseErrorIndex];
		if(!double.TryParse(values[1], NumberStyles.Any, null, out periods))
			return this.ErrorMessages[this.ParseErrorIndex];
		if(!double.TryParse(values[2], NumberStyles.Any, null, out presentValue))
			return this.ErrorMessages[this.ParseErrorIndex];
		if(count != 3 && !double.TryParse(values[3], NumberStyles.Any, null, out futureValue))
			return this.ErrorMessages[this.ParseErrorIndex];
		if(count > 4 && !double.TryParse(values[4], NumberStyles.Any, null, out type))
			return this.ErrorMessages[this.ParseErrorIndex];
		type = Math.Abs(type) > 0.5 ? 1 : 0;
		// At zero rate, growth is 1 and the general formula would divide zero by zero. The total
		// is instead split evenly over the periods.
		if(rate == 0)
			return (-(presentValue + futureValue) / periods).ToString();
		growth = Math.Pow(1 + rate, periods);
		result = rate * (futureValue + presentValue * growth) / ((1 + rate * type) * (1 - growth));
		return result.ToString();
	}
}
