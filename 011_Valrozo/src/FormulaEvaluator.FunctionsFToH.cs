/*
 * Adds the spreadsheet-style functions of the evaluator that are shown here: financial,
 * statistical, lookup and time functions. Each one gets the raw argument text, splits it with
 * SplitNames and evaluates each piece with Evaluate. It then parses the results as doubles and
 * returns the answer as a string, or an entry from ErrorMessages when the argument count, parsing
 * or range checks fail. The mean functions also expand colon ranges through ExpandReferences.
 * ResolveReference briefly swaps CurrentNode to read cells from another node and puts it back
 * before returning.
 */
using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
	public string PresentValue(string A_0)
	{
		double num3;
		double num2;
		double num4;
		double num5;
		double num1;
		double num6;
		int i;
		string[] strArrs;
		// Takes three to five arguments: rate, period count, payment, an optional final value and
		// an optional timing flag; missing optional values stay 0.
		strArrs = this.SplitNames(A_0);
		int length = strArrs.GetLength(0);
		if (length != 5 && length != 4 && length != 3)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		num1 = 0;
		num4 = 0;
		num3 = 0;
		i = 0;
		while (i < length)
		{
			strArrs[i] = this.Evaluate(strArrs[i]);
			i++;
		}
		if (!double.TryParse(strArrs[0], NumberStyles.Any, null, out num2))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		if (!double.TryParse(strArrs[1], NumberStyles.Any, null, out num5))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		if (!double.TryParse(strArrs[2], NumberStyles.Any, null, out num1))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		if (length != 3)
		{
			if (!double.TryParse(strArrs[3], NumberStyles.Any, null, out num4))
			{
				return this.ErrorMessages[this.ParseErrorIndex];
			}
		}
		if (length > 4)
		{
			if (!double.TryParse(strArrs[4], NumberStyles.Any, null, out num3))
			{
				return this.ErrorMessages[this.ParseErrorIndex];
			}
		}
		// Any timing flag whose magnitude is above 0.5 counts as 1, so 0.7 and -1 both select 1
		// and 0.4 selects 0.
		if (Math.Abs(num3) > 0.5)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		// A zero rate would divide by zero below, so the linear form is used instead; rate 0, 2
		// periods, payment 100 and no final value gives -200.
		if (num2 == 0)
		{
			return (-num1 * num5 - num4).ToString();
		}
		num6 = Math.Pow(1 + num2, num5);
		// Example: rate 0.1, 2 periods, payment 100, final value 0, flag 0 gives growth 1.21 and
		// 100*(1-1.21)/0.1 = -210.
		return (num1 * (1 + num2 * num3) * (1 - num6) / num2 - num4 * num6).ToString();
	}

	public string PaymentAmount(string A_0)
	{
		double num;
		double num2;
		double num3;
		int i;
		double num1;
		double result;
		string[] strArrs;
		strArrs = this.SplitNames(A_0);
		int length = strArrs.GetLength(0);
		if (length != 4 && length != 3)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		num1 = 0;
		result = 0;
		i = 0;
		while (i < length)
		{
			strArrs[i] = this.Evaluate(strArrs[i]);
			i++;
		}
		// Parse failures here return "0" rather than an error text, unlike the other functions in
		// this file.
		if (!double.TryParse(strArrs[0], NumberStyles.Any, null, out num3))
		{
			return result.ToString();
		}
		if (!double.TryParse(strArrs[1], NumberStyles.Any, null, out num))
		{
			return result.ToString();
		}
		if (!double.TryParse(strArrs[2], NumberStyles.Any, null, out num2))
		{
			return result.ToString();
		}
		if (length != 3)
		{
			// A fourth argument equal to TrueText selects the integrated density; anything else,
			// or no fourth argument, selects the plain density.
			num1 = strArrs[3] == this.TrueText ? 1 : 0;
		}
		if (num1 != 0)
		{
			result = this.IntegrateGammaDensity(num, num2, num3);
		}
		else
		{
			result = this.GammaDensity(num, num2, num3);
		}
		return result.ToString();
	}

	public string Yield(string A_0)
	{
		double num2;
		double num;
		double num1;
		double result;
		int i;
		string[] strArrs;
		strArrs = this.SplitNames(A_0);
		int length = strArrs.GetLength(0);
		if (length != 3)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		result = 0;
		i = 0;
		while (i < length)
		{
			strArrs[i] = this.Evaluate(strArrs[i]);
			i++;
		}
		// The first value must lie strictly between 0 and 1; otherwise result stays 0 and the sign
		// error below is returned.
		if (double.TryParse(strArrs[0], NumberStyles.Any, null, out num2) && num2 > 0 && num2 < 1
			&& double.TryParse(strArrs[1], NumberStyles.Any, null, out num)
			&& double.TryParse(strArrs[2], NumberStyles.Any, null, out num1))
		{
			result = this.AdaptiveIntegrate(num2, num, num1);
		}
		// Any non-positive result, including every failed parse, is reported as the sign error.
		if (result <= 0)
		{
			return this.ErrorMessages[this.ErrorIndexSign];
		}
		return result.ToString();
	}

	public string GeometricFactor(string A_0)
	{
		double num;
		double num1;
		// Unparseable input is set to 0 so that it fails the positivity test together with
		// negative values.
		if (!double.TryParse(this.Evaluate(A_0), NumberStyles.Any, null, out num))
		{
			num = 0;
		}
		if (!(num > 0))
		{
			return this.ErrorMessages[this.ParseErrorIndex];
		}
		num1 = this.LogGamma(num);
		return num1.ToString();
	}

	public string GeometricMean(string A_0)
	{
		string str;
		string str1;
		string str2;
		double num1;
		string[] strArrs;
		string[] strArrs1;
		double num;
		int i;
		int j;
		int count;
		this.Normalize(ref A_0);
		strArrs = this.SplitNames(A_0);
		// The running product starts at 1 so that, when no argument yields a number, the function
		// returns "1".
		num = 1;
		count = 0;
		i = 0;
		while (i < strArrs.Length)
		{
			str = strArrs[i];
			// Arguments without a colon are single expressions; arguments with a colon are ranges
			// whose cells are each evaluated.
			if (str.IndexOf(':') <= -1)
			{
				try
				{
					str2 = this.Evaluate(str);
				}
				catch (Exception exception)
				{
					// With rethrowErrors set, a pending exception propagates to the caller;
					// otherwise the message of the caught exception becomes the result.
					if (this.rethrowErrors && this.GetPendingException() != null)
					{
						throw this.GetPendingException();
					}
					return exception.Message;
				}
				// Empty or non-numeric results are skipped and do not count toward the root.
				if (str2.Length > 0 && double.TryParse(str2, NumberStyles.Any, null, out num1))
				{
					count++;
					num = num * num1;
				}
			}
			else
			{
				strArrs1 = this.ExpandReferences(str);
				j = 0;
				while (j < strArrs1.Length)
				{
					str1 = strArrs1[j];
					try
					{
						str2 = this.Evaluate(str1);
					}
					catch (Exception exception1)
					{
						if (this.rethrowErrors && this.GetPendingException() != null)
						{
							throw this.GetPendingException();
						}
						return exception1.Message;
					}
					if (str2.Length > 0 && double.TryParse(str2, NumberStyles.Any, null, out num1))
					{
						count++;
						num = num * num1;
					}
					j++;
				}
			}
			i++;
		}
		if (count > 0)
		{
			// Takes the count-th root of the product: values 2 and 8 give 16^(1/2) = 4.
			num = Math.Pow(num, 1d / count);
		}
		return num.ToString();
	}

	public string HarmonicMean(string A_0)
	{
		string str;
		string str1;
		string str2;
		int i;
		double num1;
		string[] strArrs;
		string[] strArrs1;
		double num;
		int j;
		int k;
		this.Normalize(ref A_0);
		strArrs = this.SplitNames(A_0);
		num = 0;
		k = 0;
		for (i = 0; i < strArrs.Length; i++)
		{
			str = strArrs[i];
			if (str.IndexOf(':') <= -1)
			{
				try
				{
					str2 = this.Evaluate(str);
				}
				catch (Exception exception)
				{
					if (this.rethrowErrors && this.GetPendingException() != null)
					{
						throw this.GetPendingException();
					}
					return exception.Message;
				}
				// Zeros are skipped so that 1/value never divides by zero.
				if (str2.Length > 0 && double.TryParse(str2, NumberStyles.Any, null, out num1) && num1 != 0)
				{
					k = k + 1;
					num = num + 1 / num1;
				}
			}
			else
			{
				strArrs1 = this.ExpandReferences(str);
				for (j = 0; j < strArrs1.Length; j++)
				{
					str1 = strArrs1[j];
					try
					{
						str2 = this.Evaluate(str1);
					}
					catch (Exception exception1)
					{
						if (this.rethrowErrors && this.GetPendingException() != null)
						{
							throw this.GetPendingException();
						}
						return exception1.Message;
					}
					if (str2.Length > 0 && double.TryParse(str2, NumberStyles.Any, null, out num1) && num1 != 0)
					{
						k = k + 1;
						num = num + 1 / num1;
					}
				}
			}
		}
		if (k > 0)
		{
			// Count over the sum of reciprocals: values 1 and 4 give 2/1.25 = 1.6; with no usable
			// values the result stays "0".
			num = k / num;
		}
		return num.ToString();
	}

	public string ResolveReference(string A_0)
	{
		int length;
		bool flag;
		bool flag2;
		bool flag3;
		int num6;
		int num7;
		IDocumentWriter previousNode;
		SymbolTables symbolTables;
		int j;
		int num9;
		int lastColumn;
		string str;
		int num;
		string str5;
		double num3;
		int num1;
		// Arguments are the key, a range, a row offset and an optional approximate-match flag that
		// defaults to true.
		string[] strArrs = this.SplitNames(A_0);
		string str2 = this.Evaluate(strArrs[0]).Replace(this.delimiter, "").ToUpper();
		string str3 = strArrs[1].Replace("$", "");
		string str4 = this.Evaluate(strArrs[2]).Replace("$", "");
		double num5 = 0;
		if (!double.TryParse(str4, NumberStyles.Any, null, out num5))
		{
			return "";
		}
		length = (int)num5;
		flag = true;
		if (strArrs.GetLength(0) == 4)
		{
			flag = this.Evaluate(strArrs[3]) == this.TrueText;
		}
		if (flag)
		{
			// In approximate mode a numeric key switches the stop test below from string order to
			// numeric order.
			flag2 = double.TryParse(str2, NumberStyles.Any, null, out num5);
		}
		else
		{
			flag2 = false;
		}
		num6 = str3.IndexOf("$");
		// A single cell with no dollar sign is turned into a range from that cell to itself, so
		// the split below always finds a separator.
		if (num6 == -1)
		{
			str3 = string.Concat(str3, "$", str3);
			num6 = str3.IndexOf("$");
		}
		num7 = str3.Substring(0, num6).LastIndexOf('!');
		previousNode = this.CurrentNode;
		symbolTables = GetContext(this.CurrentNode);
		// A prefix ending in '!' names another node, which becomes CurrentNode for the cell reads
		// until it is restored at the end.
		if (num7 > -1)
		{
			this.CurrentNode = (IDocumentWriter)symbolTables.NestedNames[str3.Substring(0, num7 + 1)];
		}
		j = this.ParseIndex(str3.Substring(0, num6));
		num9 = this.ColumnNumber(str3.Substring(0, num6));
		this.ParseIndex(str3.Substring(num6 + 1));
		lastColumn = this.ColumnNumber(str3.Substring(num6 + 1));
		num = num9;
		str5 = "";
		num1 = num9;
		// Scans the first row of the range column by column. In approximate mode it stops at the
		// first cell greater than the key and keeps the previous column. Example: cells 10, 20, 30
		// with key 25 leave num at the column holding 20.
		while (num1 <= lastColumn)
		{
			str5 = this.ResolveNode(this.CurrentNode, j, num1).ToString().ToUpper().Replace("=", "");
			if (str5 == str2)
			{
				num = num1;
				break;
			}
			if (flag)
			{
				if (flag2)
				{
					flag3 = double.TryParse(str5, NumberStyles.Any, null, out num3) && num3.CompareTo(num5) > 0;
				}
				else
				{
					flag3 = str5.CompareTo(str2) > 0;
				}
				if (flag3)
				{
					break;
				}
			}
			num = num1;
			num1++;
		}
		// In exact mode a key that was never matched gives an empty result.
		if (!flag && str5 != str2)
		{
			str = "";
		}
		else
		{
			// The offset counts from the range's first row, so an offset of 1 reads the row that
			// was searched.
			str = this.ResolveNode(this.CurrentNode, length + j - 1, num).ToString();
			if (str.Length > 0 && str[0] == this.AlternateDelimiter())
			{
				str = this.ConvertInput(str);
			}
			// Non-numeric text not already delimited is wrapped in the delimiter, presumably so
			// that later evaluation treats it as a string.
			if (str.Length > 0 && str[0] != this.delimiter[0] && !double.TryParse(str, NumberStyles.Any, null, out num5))
			{
				str = this.delimiter + str + this.delimiter;
			}
		}
		this.CurrentNode = previousNode;
		return str;
	}

	public string ExtractHour(string A_0)
	{
		DateTime now;
		double num;
		int i;
		now = DateTime.Now;
		A_0 = this.Evaluate(A_0);
		// Undelimited input is tried as a date string first and then as a numeric date serial. If
		// both fail, the current time is used, so for example 0.75 gives hour 18.
		if (A_0.IndexOf(this.delimiter) <= -1)
		{
			try
			{
				now = DateTime.Parse(A_0);
			}
			catch
			{
				if (double.TryParse(A_0, NumberStyles.Any, null, out num))
				{
					now = DateTime.FromOADate(num);
				}
			}
		}
		else
		{
			// Delimited input is stripped and parsed directly; a parse failure here is not caught.
			A_0 = A_0.Replace(this.delimiter, "");
			now = DateTime.Parse(A_0);
		}
		i = now.Hour;
		return i.ToString();
	}

	public string HypergeometricProbability(string A_0)
	{
		double num1;
		double num;
		double num5;
		double num4;
		double num6;
		int i;
		int i1;
		int i2;
		int i3;
		int i4;
		string[] strArrs;
		int length;
		strArrs = this.SplitNames(A_0);
		length = strArrs.GetLength(0);
		if (length != 4)
		{
			return this.ErrorMessages[this.NumErrorIndex];
		}
		num1 = 0;
		num = 0;
		num5 = 0;
		num4 = 0;
		num6 = 0;
		i = 0;
		while (i < length)
		{
			strArrs[i] = this.Evaluate(strArrs[i]);
			i++;
		}
		// NumberStyles.Integer rejects decimals such as 2.5, and any failed parse returns "0".
		if (!double.TryParse(strArrs[0], NumberStyles.Integer, null, out num1))
		{
			return num6.ToString();
		}
		if (!double.TryParse(strArrs[1], NumberStyles.Integer, null, out num))
		{
			return num6.ToString();
		}
		if (!double.TryParse(strArrs[2], NumberStyles.Integer, null, out num5))
		{
			return num6.ToString();
		}
		if (!double.TryParse(strArrs[3], NumberStyles.Integer, null, out num4))
		{
			return num6.ToString();
		}
		i1 = (int)num1;
		i2 = (int)num;
		i3 = (int)num5;
		i4 = (int)num4;
		// All four values must be non-negative, with the first not above the second and the third
		// not above the fourth.
		if (i1 < 0 || i2 < i1 || i3 < 0 || i4 < i3)
		{
			return this.ErrorMessages[this.EmptyIndex];
		}
		// The first value may not exceed the third and the second may not exceed the fourth;
		// either case returns the empty-index error.
		if (i1 > i3 || i2 > i4)
		{
			return this.ErrorMessages[this.EmptyIndex];
		}
		// Divides the product of two Combinations results by a third, using the differences of the
		// second and first values and of the fourth and third values.
		num6 = this.Combinations(i1, i3) * this.Combinations(i2 - i1, i4 - i3) / this.Combinations(i2, i4);
		return num6.ToString();
	}
}
