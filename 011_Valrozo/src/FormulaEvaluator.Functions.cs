/*
 * Worksheet function handlers that each take the raw argument text, split it with SplitNames,
 * evaluate parts through Evaluate and parse numbers with NumberStyles.Any. Each returns its result
 * as text, or an ErrorMessages entry chosen by an index field when arguments are missing or
 * unparsable. The lookup handler temporarily points CurrentNode at another sheet and restores it
 * before returning. The date handlers share ReadDate, which accepts either date text or a day
 * serial.
 */
using System;
using System.Collections;
using System.Globalization;

/// <summary>
/// The worksheet functions RegisterHandlers registers that no piece holds, written like their
/// neighbours in the list: VLOOKUP (the column twin of ResolveReference), MIRR, PRODUCT, WEEKDAY, YEAR,
/// WEIBULL and ZTEST.
/// </summary>
internal partial class FormulaEvaluator : IDisposable
{
	/// <summary>VLOOKUP(value, range, column[, approximate]).</summary>
	public string EvaluateReference(string A_0)
	{
		string[] parts = this.SplitNames(A_0);
		// Quote delimiters are stripped and the case is folded, so matching ignores case; cell
		// texts are folded the same way in the loop.
		string lookup = this.Evaluate(parts[0]).Replace(this.delimiter, "").ToUpper();
		string range = parts[1].Replace("$", "");
		double number;
		if (!double.TryParse(this.Evaluate(parts[2]), NumberStyles.Any, null, out number))
		{
			// A column offset that isn't numeric gives an empty result rather than an error
			// message.
			return "";
		}
		int offset = (int)number;
		// Approximate matching is on unless a fourth argument is given and evaluates to something
		// other than TrueText.
		bool approximate = parts.GetLength(0) != 4 || this.Evaluate(parts[3]) == this.TrueText;
		double lookupNumber = 0;
		bool numeric = approximate && double.TryParse(lookup, NumberStyles.Any, null, out lookupNumber);
		int separator = range.IndexOf(':');
		if (separator == -1)
		{
			// A single cell becomes a one-cell range: A2 turns into A2:A2.
			range = range + ":" + range;
			separator = range.IndexOf(':');
		}
		IDocumentWriter previousNode = this.CurrentNode;
		int sheetEnd = range.Substring(0, separator).LastIndexOf(SheetSeparator);
		if (sheetEnd > -1)
		{
			// The key is the start text up to and including its last sheet separator. CurrentNode
			// switches to that sheet for the cell reads.
			this.CurrentNode = (IDocumentWriter)GetContext(this.CurrentNode).NestedNames[range.Substring(0, sheetEnd + 1)];
		}
		int firstRow = this.ParseIndex(range.Substring(0, separator));
		int column = this.ColumnNumber(range.Substring(0, separator));
		int lastRow = this.ParseIndex(range.Substring(separator + 1));
		int found = firstRow;
		string text = "";
		for (int row = firstRow; row <= lastRow; row++)
		{
			text = this.ResolveNode(this.CurrentNode, row, column).ToUpper().Replace("=", "");
			if (text == lookup)
			{
				found = row;
				break;
			}
			// In approximate mode the scan stops at the first cell greater than the lookup value,
			// comparing numerically when both parse and by string order otherwise, so found stays
			// on the previous row. With column values 10, 20, 30 and lookup 25, rows 1 and 2
			// become found and row 3 stops the scan, so row 2 answers. If the first row is already
			// greater, found stays on it.
			if (approximate && (numeric ? double.TryParse(text, NumberStyles.Any, null, out number) && number > lookupNumber : text.CompareTo(lookup) > 0))
			{
				break;
			}
			found = row;
		}
		string result = "";
		if (approximate || text == lookup)
		{
			// Offset 1 is the lookup column itself, so offset 2 reads the next column to the
			// right.
			result = this.ResolveNode(this.CurrentNode, found, column + offset - 1);
			if (result.Length > 0 && result[0] == this.AlternateDelimiter())
			{
				result = this.ConvertInput(result);
			}
			if (result.Length > 0 && result[0] != this.delimiter[0] && !double.TryParse(result, NumberStyles.Any, null, out number))
			{
				// Non-numeric text is wrapped in delimiters so later evaluation treats it as a
				// string literal.
				result = this.delimiter + result + this.delimiter;
			}
		}
		// Restores the caller's sheet after reading from another one.
		this.CurrentNode = previousNode;
		return result;
	}

	/// <summary>MIRR(values, finance rate, reinvest rate).</summary>
	public string DecayedValue(string A_0)
	{
		string[] parts = this.SplitNames(A_0);
		if (parts.GetLength(0) != 3)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		double financeRate;
		double reinvestRate;
		if (!double.TryParse(this.Evaluate(parts[1]), NumberStyles.Any, null, out financeRate)
			|| !double.TryParse(this.Evaluate(parts[2]), NumberStyles.Any, null, out reinvestRate))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		double[] values = this.ParseNumericValues(parts[0]);
		int count = values.Length;
		double positive = 0;
		double negative = 0;
		for (int i = 0; i < count; i++)
		{
			if (values[i] > 0)
			{
				// Positive flows are compounded to the last period at the reinvest rate. Zero and
				// negative flows are discounted to period 0 at the finance rate.
				positive += values[i] * Math.Pow(1 + reinvestRate, count - 1 - i);
			}
			else
			{
				negative += values[i] / Math.Pow(1 + financeRate, i);
			}
		}
		if (positive == 0 || negative == 0)
		{
			return this.ErrorMessages[this.DivZeroIndex];
		}
		// Flows -100 and 110 with both rates 0.1 give positive 110 and negative -100, so the
		// result is (110/100)^(1/1) - 1 = 0.1.
		return (Math.Pow(-positive / negative, 1.0 / (count - 1)) - 1).ToString();
	}

	/// <summary>PRODUCT(values...).</summary>
	public string AggregateRange(string A_0)
	{
		// Starts at 1, so with no numeric values the result is 1.
		double product = 1;
		foreach (double value in this.ParseNumericValues(A_0))
		{
			product *= value;
		}
		return product.ToString();
	}

	/// <summary>WEEKDAY(date[, type]): type 1 counts Sunday as 1, type 2 Monday as 1, type 3 Monday as 0.</summary>
	public string WeekdayOf(string A_0)
	{
		string[] parts = this.SplitNames(A_0);
		double type = 1;
		if (parts.GetLength(0) == 2 && !double.TryParse(this.Evaluate(parts[1]), NumberStyles.Any, null, out type))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		DateTime date;
		if (!this.ReadDate(parts[0], out date))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		int day = (int)date.DayOfWeek;
		if (type == 2)
		{
			// DayOfWeek counts Sunday as 0. Type 2 maps Monday to 1 and Sunday to 7, and type 3
			// maps Monday to 0 and Sunday to 6. Any other type, not only 1, counts Sunday as 1.
			day = (day + 6) % 7 + 1;
		}
		else if (type == 3)
		{
			day = (day + 6) % 7;
		}
		else
		{
			day++;
		}
		return day.ToString();
	}

	/// <summary>YEAR(date).</summary>
	public string ExtractYear(string A_0)
	{
		DateTime date;
		if (!this.ReadDate(A_0, out date))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		return date.Year.ToString();
	}

	/// <summary>A date argument given as date text or as a day number.</summary>
	private bool ReadDate(string argument, out DateTime date)
	{
		string text = this.Evaluate(argument);
		if (DateTime.TryParse(text.Replace(this.delimiter, ""), out date))
		{
			return true;
		}
		double serial;
		if (!double.TryParse(text, NumberStyles.Any, null, out serial))
		{
			return false;
		}
		// Day numbers below 1 give MinimumDate; otherwise the fraction is dropped before
		// SerialToDate.
		date = serial < 1.0 ? this.MinimumDate : this.SerialToDate((int)serial);
		return true;
	}

	/// <summary>WEIBULL(x, alpha, beta, cumulative).</summary>
	public string WeibullDistribution(string A_0)
	{
		string[] parts = this.SplitNames(A_0);
		if (parts.GetLength(0) != 4)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		double x;
		double alpha;
		double beta;
		if (!double.TryParse(this.Evaluate(parts[0]), NumberStyles.Any, null, out x)
			|| !double.TryParse(this.Evaluate(parts[1]), NumberStyles.Any, null, out alpha)
			|| !double.TryParse(this.Evaluate(parts[2]), NumberStyles.Any, null, out beta))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		// With x=1, alpha=1 and beta=1, power is e^-1, so the cumulative form is about 0.632.
		double power = Math.Exp(-Math.Pow(x / beta, alpha));
		if (this.Evaluate(parts[3]) == this.TrueText)
		{
			return (1 - power).ToString();
		}
		return (alpha / Math.Pow(beta, alpha) * Math.Pow(x, alpha - 1) * power).ToString();
	}

	/// <summary>ZTEST(values, x[, sigma]): the upper tail of the standard normal distribution at the mean's z value.</summary>
	public string ComplementaryNormalCdf(string A_0)
	{
		string[] parts = this.SplitNames(A_0);
		int count = parts.GetLength(0);
		if (count != 2 && count != 3)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		double[] values = this.ParseNumericValues(parts[0]);
		double x;
		if (!double.TryParse(this.Evaluate(parts[1]), NumberStyles.Any, null, out x))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		double mean;
		// CalcStdDevS also supplies the mean. A third argument then replaces only sigma.
		double sigma = this.CalcStdDevS(values, out mean);
		if (count == 3 && !double.TryParse(this.Evaluate(parts[2]), NumberStyles.Any, null, out sigma))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		// The z value of the mean against x uses the standard error sigma / sqrt(n).
		double z = (mean - x) / (sigma / Math.Sqrt(values.Length));
		return (1 - this.IntegrateRomberg(z, 0, 1)).ToString();
	}
}
