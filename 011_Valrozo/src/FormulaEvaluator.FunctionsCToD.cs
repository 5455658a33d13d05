/*
 * Worksheet function handlers for blank counts, conditional counts, covariance, a probability
 * search, date building and parsing, 30/360 day counts, two depreciation schedules, degree
 * conversion and squared deviations. Each splits its argument text with SplitNames, evaluates the
 * parts and parses numbers with NumberStyles.Any, returning text or an ErrorMessages entry picked
 * by index on bad counts or values. The counting handlers expand ranges containing ':' through
 * ExpandReferences and evaluate cell by cell. On an evaluation exception they rethrow the recorded
 * error when rethrowErrors is set, and otherwise return the exception message as the result.
 */
using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
	public string CountEntries(string args)
	{
		int count = 0;
		// Two delimiters with nothing between them form an empty quoted string, which is counted
		// as blank just like an empty value.
		string emptyText = this.delimiter + this.delimiter;
		this.Normalize(ref args);
		string[] names = this.SplitNames(args);
		for (int i = 0; i < names.Length; i++)
		{
			string name = names[i];
			string value;
			if (name.IndexOf(':') <= -1)
			{
				try
				{
					value = this.Evaluate(name);
				}
				catch (Exception ex)
				{
					if (this.rethrowErrors && this.GetLastError() != null)
					{
						throw this.GetLastError();
					}
					return ex.Message;
				}
				if (value.Length == 0 || value == emptyText)
				{
					count++;
				}
			}
			else
			{
				string[] cells = ExpandReferences(name);
				for (int j = 0; j < cells.Length; j++)
				{
					string cell = cells[j];
					try
					{
						value = this.Evaluate(cell);
					}
					catch (Exception ex)
					{
						if (this.rethrowErrors && this.GetLastError() != null)
						{
							throw this.GetLastError();
						}
						return ex.Message;
					}
					if (value.Length == 0 || value == emptyText)
					{
						count++;
					}
				}
			}
		}
		return count.ToString();
	}

	public string ResolveName(string args)
	{
		string[] parts = this.SplitNames(args);
		if (parts.GetLength(0) != 2)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		string range = parts[0];
		string criteria = parts[1];
		// Quoted criteria whose second character is absent from the text Module.Decode("", 7) get
		// that text put in front. Any other criteria just have their delimiters dropped.
		if (criteria.Length > 1 && criteria[0] == this.delimiter[0] && Module.Decode("", 7).IndexOf(criteria[1]) == -1)
		{
			criteria = Module.Decode("", 7) + criteria;
		}
		else
		{
			criteria = criteria.Replace(this.delimiter, "");
		}
		string[] cells = ExpandReferences(range);
		int matches = 0;
		int cellCount = cells.GetLength(0);
		for (int i = 0; i < cellCount; i++)
		{
			// Each cell reference is joined to the criteria to form a comparison. Cell A1 and
			// criteria >5 give A1>5, which counts when it evaluates to TrueText.
			string expression = cells[i] + criteria;
			expression = this.ProcessTemplate(expression);
			if (Evaluate2(expression) == this.TrueText)
			{
				matches++;
			}
		}
		return matches.ToString();
	}

	public string Covariance(string args)
	{
		string[] parts = this.SplitNames(args);
		if (parts.GetLength(0) != 2)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		// The first argument fills ys and the second fills xs. The product of deviations is
		// symmetric, so the order doesn't change the result.
		double[] ys = this.ParseNumericValues(parts[0]);
		double[] xs = this.ParseNumericValues(parts[1]);
		int count = xs.GetLength(0);
		if (count <= 0 || count != ys.GetLength(0))
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		double meanX = 0.0;
		double meanY = 0.0;
		for (int i = 0; i < count; i++)
		{
			meanX += xs[i];
			meanY += ys[i];
		}
		meanX /= (double)count;
		meanY /= (double)count;
		double sum = 0.0;
		for (int j = 0; j < count; j++)
		{
			sum += (xs[j] - meanX) * (ys[j] - meanY);
		}
		// Divides by n, not n - 1: xs 1, 2, 3 and ys 2, 4, 6 give a sum of 4 and a result of
		// 1.333.
		double result = sum / (double)count;
		return result.ToString();
	}

	public string ComputePeriods2(string args)
	{
		string[] values = this.SplitNames(args);
		int count = values.GetLength(0);
		if (count != 3)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		double trials;
		double probability;
		double alpha = 0.0;
		int result = 0;
		for (int i = 0; i < count; i++)
		{
			values[i] = this.Evaluate(values[i]);
		}
		if (!double.TryParse(values[0], NumberStyles.Any, null, out trials)
			|| !double.TryParse(values[1], NumberStyles.Any, null, out probability)
			|| !double.TryParse(values[2], NumberStyles.Any, null, out alpha))
		{
			// Unparsable arguments return 0, not an error message.
			return result.ToString();
		}
		// Both probabilities must lie strictly between 0 and 1. Trials is truncated to int before
		// SearchDegree.
		if (probability <= 0.0 || probability >= 1.0 || alpha <= 0.0 || alpha >= 1.0)
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		result = this.SearchDegree((int)trials, probability, alpha);
		// SearchDegree signals that it found no answer by returning int.MaxValue.
		if (result == int.MaxValue)
		{
			return this.ErrorMessages[this.FormatErrorIndex];
		}
		return result.ToString();
	}

	public string FormatShortDate(string args)
	{
		string[] values = this.SplitNames(args);
		int count = values.GetLength(0);
		if (count != 3)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		double year = 0.0;
		double month = 0.0;
		double day = 0.0;
		int serial = 0;
		for (int i = 0; i < count; i++)
		{
			values[i] = this.Evaluate(values[i]);
		}
		if (double.TryParse(values[0], NumberStyles.Any, null, out year)
			&& double.TryParse(values[1], NumberStyles.Any, null, out month)
			&& double.TryParse(values[2], NumberStyles.Any, null, out day))
		{
			// Months above 12 roll into years: year 2020 with month 14 becomes 2021 with month 2.
			// Months of 0 or below pass through unchanged.
			while (month > 12.0)
			{
				month -= 12.0;
				year += 1.0;
			}
			serial = this.ComposeSerial((int)year, (int)month, (int)day);
		}
		// With IgnoreErrors, the parts are joined with the text Module.Decode("", 16). When
		// DateTime.TryParse accepts the result, it is returned as a short date in the current
		// culture. Otherwise the serial is returned, which is 0 if any part failed to parse.
		if (this.IgnoreErrors)
		{
			string[] parts = new string[5];
			parts[0] = year.ToString();
			parts[1] = Module.Decode("", 16);
			parts[2] = month.ToString();
			parts[3] = Module.Decode("", 16);
			parts[4] = day.ToString();
			DateTime date;
			if (DateTime.TryParse(string.Concat(parts), out date))
			{
				return date.ToShortDateString();
			}
		}
		return serial.ToString();
	}

	public string CountDaysSince(string args)
	{
		args = args.Replace(this.delimiter, "");
		DateTime date;
		try
		{
			date = DateTime.Parse(args);
		}
		catch
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		TimeSpan span = date - this.MinimumDate;
		// MinimumDate itself counts as day 1. Time of day is ignored because span.Days counts
		// whole days.
		int days = 1 + span.Days;
		if (FormulaEvaluator.Use1904DateSystem && days > 59)
		{
			// Under Use1904DateSystem any count above 59 gains one day, so 60 becomes 61.
			days++;
		}
		return days.ToString();
	}

	public string ExtractDay(string args)
	{
		double day = 1.0;
		DateTime date;
		if (DateTime.TryParse(this.Evaluate(args).Replace(this.delimiter, ""), out date))
		{
			day = date.Day;
			return day.ToString();
		}
		double serial;
		// Evaluates the argument a second time for the numeric reading. Serials below 1 give day
		// 0.
		if (!double.TryParse(this.Evaluate(args), NumberStyles.Any, null, out serial))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		if (serial < 1.0)
		{
			day = 0.0;
		}
		else
		{
			DateTime converted = this.SerialToDate((int)serial);
			day = converted.Day;
		}
		return day.ToString();
	}

	public string CalculateDayCount(string args)
	{
		string[] values = this.SplitNames(args);
		int count = values.GetLength(0);
		if (count != 2 && count != 3)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		bool european = false;
		double startSerial;
		double endSerial;
		if (!double.TryParse(this.Evaluate(values[0]), NumberStyles.Any, null, out startSerial)
			|| !double.TryParse(this.Evaluate(values[1]), NumberStyles.Any, null, out endSerial))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		if (count == 3)
		{
			// Compares the unevaluated third argument text. Anything other than TrueText, an
			// explicit false included, returns the parse error.
			european = values[2] == this.TrueText;
			if (!european)
			{
				return this.ErrorMessages[this.ParseErrorIndex];
			}
		}
		// Serials are truncated, so times of day are ignored.
		DateTime start = this.SerialToDate((int)startSerial);
		DateTime end = this.SerialToDate((int)endSerial);
		bool swapped = false;
		if (start.Day == 31)
		{
			start = start.AddDays(-1.0);
		}
		if (end.Day == 31)
		{
			if (european || start.Day >= 30)
			{
				end = end.AddDays(-1.0);
			}
			else
			{
				// An end on the 31st with a start before the 30th moves to the 1st of the next
				// month. Jan 15 to Mar 31 thus becomes Jan 15 to Apr 1, giving 1 - 15 + 30 * 3 =
				// 76.
				end = end.AddDays(1.0);
			}
		}
		if (end < start)
		{
			// When the start is later than the end, the count is taken for the ordered pair and
			// then negated.
			swapped = true;
			DateTime temp = start;
			start = end;
			end = temp;
		}
		int days = end.Day - start.Day;
		days += 30 * (end.Month - start.Month);
		days += 360 * (end.Year - start.Year);
		if (swapped)
		{
			days = -days;
		}
		return days.ToString();
	}

	public string ComputeDecliningRate(string args)
	{
		string[] values = this.SplitNames(args);
		int count = values.GetLength(0);
		if (count != 5 && count != 4)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		double months = 12.0;
		double depreciation = 0.0;
		for (int i = 0; i < count; i++)
		{
			values[i] = this.Evaluate(values[i]);
		}
		double cost;
		double salvage;
		double life;
		double period;
		if (!double.TryParse(values[0], NumberStyles.Any, null, out cost)
			|| !double.TryParse(values[1], NumberStyles.Any, null, out salvage)
			|| !double.TryParse(values[2], NumberStyles.Any, null, out life)
			|| !double.TryParse(values[3], NumberStyles.Any, null, out period))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		if (count != 4 && !double.TryParse(values[4], NumberStyles.Any, null, out months))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		// The rate is rounded to three decimals before use: cost 1000, salvage 100 and life 2 give
		// 1 - sqrt(0.1) = 0.684.
		double rate = Math.Round(1.0 - Math.Pow(salvage / cost, 1.0 / life), 3);
		double total = 0.0;
		// Walks periods from 1 up to period and returns only the last one's amount; a period below
		// 1 skips the loop and returns 0. Continuing the example with months 12, period 1 gives
		// 684 and period 2 gives (1000 - 684) * 0.684 = 216.144.
		for (int current = 1; (double)current <= period; current++)
		{
			if (current == 1)
			{
				// The first period is prorated by months / 12, and periods past life take the
				// remaining (12 - months) / 12.
				depreciation = cost * rate * months / 12.0;
			}
			else if ((double)current > life)
			{
				depreciation = (cost - total) * rate * (12.0 - months) / 12.0;
			}
			else
			{
				depreciation = (cost - total) * rate;
			}
			total += depreciation;
		}
		return depreciation.ToString();
	}

	public string ComputeAccumulatedDepreciation(string args)
	{
		string[] values = this.SplitNames(args);
		int count = values.GetLength(0);
		if (count != 5 && count != 4)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		double factor = 2.0;
		double depreciation = 0.0;
		for (int i = 0; i < count; i++)
		{
			values[i] = this.Evaluate(values[i]);
		}
		double cost;
		double salvage;
		double life;
		double period;
		if (!double.TryParse(values[0], NumberStyles.Any, null, out cost)
			|| !double.TryParse(values[1], NumberStyles.Any, null, out salvage)
			|| !double.TryParse(values[2], NumberStyles.Any, null, out life)
			|| !double.TryParse(values[3], NumberStyles.Any, null, out period))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		if (count != 4 && !double.TryParse(values[4], NumberStyles.Any, null, out factor))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		// The factor defaults to 2, so the rate is 2 / life.
		double rate = factor / life;
		double total = 0.0;
		for (int current = 1; (double)current <= period; current++)
		{
			if ((double)current != life)
			{
				depreciation = (cost - total) * rate;
			}
			else
			{
				// The period exactly equal to life takes whatever is left above salvage. Cost
				// 1000, salvage 100, life 5 and rate 0.4 give 400, 240, 144 and 86.4, then 1000 -
				// 100 - 870.4 = 29.6.
				depreciation = cost - salvage - total;
			}
			total += depreciation;
		}
		return depreciation.ToString();
	}

	public string RadiansToDegrees(string args)
	{
		double radians;
		double degrees = 0.0;
		if (double.TryParse(this.Evaluate(args), NumberStyles.Any, null, out radians))
		{
			// π radians give 180.
			degrees = 180.0 * radians / Math.PI;
			return degrees.ToString();
		}
		return this.ErrorMessages[this.ParseErrorIndex];
	}

	public string ComputeVariance(string args)
	{
		double[] values = this.ParseNumericValues(args);
		int count = values.GetLength(0);
		if (count <= 0)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		double mean = 0.0;
		for (int i = 0; i < count; i++)
		{
			mean += values[i];
		}
		mean /= (double)count;
		double sum = 0.0;
		for (int j = 0; j < count; j++)
		{
			double deviation = values[j] - mean;
			sum += deviation * deviation;
		}
		// Returns the sum of squared deviations itself, not divided by the count: values 1, 2, 3
		// give 2.
		return sum.ToString();
	}
}
