/*
 * Implements spreadsheet-style lookup, maximum, minimum, median, substring and single-value
 * numeric functions over raw formula argument text. Each method splits its argument with
 * SplitNames and evaluates the parts through Evaluate; parts holding ':' are first expanded into
 * individual references by ExpandReferences. Results are parsed as doubles with a lenient
 * NumberStyles set and formatted back with ToString. Failures come back as strings (an
 * ErrorMessages entry, an empty string or an exception message), except that when rethrowErrors is
 * set and GetLastError holds an error, that error is thrown instead.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

internal partial class FormulaEvaluator : IDisposable
{
	/// <summary>
	/// Returns the 1-based position of the first argument's value within the cells of the second
	/// argument; an optional third argument selects the match mode.
	/// </summary>
	public string FindValue(string A_0)
	{
		string[] array = SplitNames(A_0);
		int num = array.GetLength(0);
		// Only two or three arguments are accepted; any other count yields the NumErrorIndex
		// message.
		bool flag = num == 3 || num == 2;
		if (!flag)
		{
			return ErrorMessages[NumErrorIndex];
		}
		string text2 = array[1];
		// The range text must contain the Module.Decode 15 string, the same string returned on no
		// match; otherwise the ParseErrorIndex message is returned.
		flag = text2.IndexOf(Module.Decode("", 15)) != -1;
		if (!flag)
		{
			return ErrorMessages[ParseErrorIndex];
		}
		int num2 = 1;
		flag = num == 3;
		if (flag)
		{
			double result;
			// The mode defaults to 1; a third argument that does not parse under
			// NumberStyles.Integer, such as "0.5", also gives 1.
			flag = double.TryParse(Evaluate(array[2]), NumberStyles.Integer, null, out result);
			num2 = flag ? (int)result : 1;
		}
		// Delimiters are removed and the text upper-cased, so quoted and unquoted text compare
		// without regard to case.
		string text = Evaluate(array[0]).Replace(delimiter, "").ToUpper();
		string[] array2 = ExpandReferences(text2);
		// num4 is the 1-based candidate position; text3 holds the previous cell's value and is
		// empty before the first cell.
		int num4 = 1;
		string text3 = "";
		for (int num5 = 0; num5 < array2.Length; num5++)
		{
			string text4 = Evaluate(array2[num5]).Replace(delimiter, "").ToUpper();
			if (text3 != "")
			{
				// In modes 1 and -1, a cell out of order relative to the previous one sets -1,
				// which ends as not found.
				flag = (num2 == 1 && CompareValues(text4, text3) < 0) || (num2 == -1 && CompareValues(text4, text3) > 0);
				if (flag)
				{
					num4 = -1;
					break;
				}
			}
			// Exact mode stops at the first equal cell, and num4 already holds its position.
			flag = num2 == 0 && text4 == text;
			if (flag)
			{
				break;
			}
			// Once the lookup ranks before (mode 1) or after (mode -1) the current cell, the
			// answer is the previous cell. Example: in mode 1 with cells 1, 3, 5 and lookup 4, if
			// CompareValues orders them numerically, num4 is 3 on reaching 5, then drops to 2.
			flag = (num2 == 1 && CompareValues(text, text4) < 0) || (num2 == -1 && CompareValues(text, text4) > 0);
			if (flag)
			{
				num4--;
				break;
			}
			num4++;
			text3 = text4;
		}
		// Running off the end in a non-zero mode picks the last cell. Modes other than 0, 1 and -1
		// always land here because no branch stops them.
		flag = num2 != 0 && num4 == array2.Length + 1;
		if (flag)
		{
			num4 = array2.Length;
		}
		// Position 0 (lookup before the first cell, or an empty range), -1 (unsorted cells) or
		// length+1 (exact mode without a match) all return the Module.Decode 15 string.
		flag = num4 <= 0 || num4 > array2.Length;
		if (flag)
		{
			return Module.Decode("", 15);
		}
		return num4.ToString();
	}

	/// <summary>
	/// Applies A_1 to the numeric value of the first argument. The argument is handled in one of
	/// three ways: as a literal, as an expression or as a reference.
	/// </summary>
	private string Compute(string A_0, FormulaEvaluator.UnaryFunction A_1)
	{
		string text = null;
		double num = 0.0;
		double result = 0.0;
		bool flag = A_0.Length > 0;
		if (flag)
		{
			A_0 = SplitNames(A_0)[0];
		}
		flag = A_0.Length > 0;
		if (flag)
		{
			// flag stays true unless the text starts with a letter, '!' or char code 146; of
			// those, only 'u' followed by a digit still counts as a literal.
			if (char.IsLetter(A_0[0]) || A_0[0] == '!' || A_0[0] == 146)
			{
				flag = A_0[0] == 'u' && char.IsDigit(A_0[1]);
			}
			if (flag)
			{
				char[] array2 = new char[2]
				{
					GetListSeparator(),
					':'
				};
				// A literal must also contain neither the list separator nor ':'.
				flag = A_0.IndexOfAny(array2) == -1;
			}
		}
		if (flag)
		{
			// In a literal 'u' stands for a minus sign, so "u2.5" parses as -2.5; the
			// Module.Decode 3 string is stripped before parsing.
			A_0 = A_0.Replace('u', '-').Replace(Module.Decode("", 3), "");
			flag = double.TryParse(A_0, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out result);
			if (flag)
			{
				num = A_1(result);
				return num.ToString();
			}
			return ErrorMessages[EmptyIndex];
		}
		// Text starting with char 146, 'u' or 'n', or containing any character of delimiters, goes
		// to Evaluate2 with braces turned into parentheses.
		flag = A_0.Length > 0 && (A_0[0] == 146 || A_0[0] == 'u' || A_0[0] == 'n' || A_0.IndexOfAny(delimiters) > -1);
		if (flag)
		{
			A_0 = A_0.Replace('{', '(');
			A_0 = A_0.Replace('}', ')');
			try
			{
				text = Evaluate2(A_0);
			}
			catch (Exception ex)
			{
				flag = rethrowErrors && GetLastError() != null;
				if (flag)
				{
					throw GetLastError();
				}
				return ex.Message;
			}
			flag = double.TryParse(text, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out result);
			if (flag)
			{
				num = A_1(result);
				return num.ToString();
			}
			return ErrorMessages[EmptyIndex];
		}
		// Any other text is treated as a reference, and only the first expanded reference is
		// evaluated. If there is none, or its result is not numeric, "0" is returned without
		// calling A_1.
		A_0 = A_0.Replace('u', '-');
		string[] array = ExpandReferences(A_0);
		flag = array.Length > 0;
		if (flag)
		{
			try
			{
				text = Evaluate(array[0]);
			}
			catch (Exception ex2)
			{
				flag = rethrowErrors && GetLastError() != null;
				if (flag)
				{
					throw GetLastError();
				}
				return ex2.Message;
			}
			flag = text.Length > 0 && double.TryParse(text, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out result);
			if (flag)
			{
				num = A_1(result);
			}
		}
		return num.ToString();
	}

	/// <summary>
	/// Returns the largest numeric value among all arguments, expanding ranges cell by cell; empty
	/// or non-numeric results are skipped.
	/// </summary>
	public string MaxValue(string A_0)
	{
		// double.MinValue serves as the "nothing found" marker, so "" is returned if it is
		// unchanged, including when the only value is exactly double.MinValue.
		double num4 = double.MinValue;
		Normalize(ref A_0);
		string[] array = SplitNames(A_0);
		string text;
		string text2;
		double result = 0.0;
		bool flag;
		for (int num5 = 0; num5 < array.Length; num5++)
		{
			text = array[num5];
			flag = text.IndexOf(':') > -1;
			if (flag)
			{
				string[] array2 = ExpandReferences(text);
				for (int num3 = 0; num3 < array2.Length; num3++)
				{
					try
					{
						text2 = Evaluate(array2[num3]);
					}
					catch (Exception ex)
					{
						flag = rethrowErrors && GetLastError() != null;
						if (flag)
						{
							throw GetLastError();
						}
						// The first evaluation error ends the whole call and returns its message.
						return ex.Message;
					}
					flag = text2.Length > 0 && double.TryParse(text2, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out result);
					if (flag)
					{
						num4 = Math.Max(num4, result);
					}
				}
			}
			else
			{
				try
				{
					// An empty argument is not evaluated; the Module.Decode 16 string is used in
					// its place.
					text2 = text != "" ? Evaluate(text) : Module.Decode("", 16);
				}
				catch (Exception ex2)
				{
					flag = rethrowErrors && GetLastError() != null;
					if (flag)
					{
						throw GetLastError();
					}
					return ex2.Message;
				}
				flag = text2.Length > 0 && double.TryParse(text2, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out result);
				if (flag)
				{
					num4 = Math.Max(num4, result);
				}
			}
		}
		flag = num4 == double.MinValue;
		if (flag)
		{
			return "";
		}
		return num4.ToString();
	}

	/// <summary>
	/// Works like MaxValue, but text also counts. A result equal to TrueText counts as 1, and any
	/// other non-empty unparsable result counts as 0, because TryParse sets result to 0 on failure.
	/// For example, cells "abc" and "-2" give 0.
	/// </summary>
	public string MaxMatching(string A_0)
	{
		double num3 = double.MinValue;
		Normalize(ref A_0);
		string[] array = SplitNames(A_0);
		string text;
		string text2;
		double result;
		bool flag;
		for (int num4 = 0; num4 < array.Length; num4++)
		{
			text = array[num4];
			flag = text.IndexOf(':') > -1;
			if (flag)
			{
				string[] array2 = ExpandReferences(text);
				for (int num2 = 0; num2 < array2.Length; num2++)
				{
					try
					{
						text2 = Evaluate(array2[num2]);
					}
					catch (Exception ex)
					{
						flag = rethrowErrors && GetLastError() != null;
						if (flag)
						{
							throw GetLastError();
						}
						return ex.Message;
					}
					flag = text2.Length > 0;
					if (flag)
					{
						// TrueText is compared against the upper-cased result.
						flag = text2.ToUpper() == TrueText;
						if (flag)
						{
							result = 1.0;
						}
						else
						{
							double.TryParse(text2, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out result);
						}
						num3 = Math.Max(num3, result);
					}
				}
			}
			else
			{
				try
				{
					// Unlike MaxValue, an empty non-range argument is passed to Evaluate as it is.
					text2 = Evaluate(text);
				}
				catch (Exception ex2)
				{
					flag = rethrowErrors && GetLastError() != null;
					if (flag)
					{
						throw GetLastError();
					}
					return ex2.Message;
				}
				flag = text2.Length > 0;
				if (flag)
				{
					flag = text2.ToUpper() == TrueText;
					if (flag)
					{
						result = 1.0;
					}
					else
					{
						double.TryParse(text2, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out result);
					}
					num3 = Math.Max(num3, result);
				}
			}
		}
		flag = num3 == double.MinValue;
		if (flag)
		{
			return "";
		}
		return num3.ToString();
	}

	/// <summary>
	/// Sorts the values from ParseNumericValues and takes the middle one. For example, 3, 1, 2
	/// sorts to 1, 2, 3, and index 1 gives "2".
	/// </summary>
	public string Median(string A_0)
	{
		double[] array = ParseNumericValues(A_0);
		Array.Sort(array);
		int num = array.GetLength(0) / 2;
		bool flag = array.GetLength(0) % 2 == 1;
		if (flag)
		{
			return array[num].ToString();
		}
		// With an even count the two middle values are averaged. For example, 1, 2, 3, 4 gives (3
		// + 2) / 2 = 2.5.
		return ((array[num] + array[num - 1]) / 2.0).ToString();
	}

	/// <summary>
	/// Returns the substring of the first argument from a 1-based start (second argument) with a
	/// given length (third argument), keeping surrounding delimiters.
	/// </summary>
	public string Slice(string A_0)
	{
		string[] array = SplitNames(A_0);
		bool flag2 = array.GetLength(0) == 3;
		if (!flag2)
		{
			return ErrorMessages[NumErrorIndex];
		}
		string text = array[0];
		text = Evaluate(text);
		bool flag = text.StartsWith(delimiter) && text.EndsWith(delimiter);
		// int.Parse throws on a non-integer length or start, and nothing here catches it.
		int num = int.Parse(Evaluate(array[2]));
		// A start argument containing the Module.Decode 18 string returns that string unchanged.
		flag2 = array[1].IndexOf(Module.Decode("", 18)) > -1;
		if (flag2)
		{
			return Module.Decode("", 18);
		}
		// Unquoted text subtracts 1 to make the start 0-based; in quoted text the leading
		// delimiter fills index 0, so the start is used as is. Both "hello" and quoted "hello"
		// with start 2 and length 3 take "ell".
		int num5 = flag ? 0 : -1;
		int num2 = int.Parse(Evaluate(array[1])) + num5;
		// The bounds check counts the delimiters of quoted text; an out-of-range slice returns the
		// ParseErrorIndex message.
		flag2 = num2 >= 0 && num >= 0 && num2 + num <= text.Length;
		if (!flag2)
		{
			return ErrorMessages[ParseErrorIndex];
		}
		text = text.Substring(num2, num);
		// Only missing delimiters are added back, so a slice that already reaches a delimiter does
		// not get it doubled.
		if (flag)
		{
			flag2 = text.StartsWith(delimiter);
			if (!flag2)
			{
				text = delimiter + text;
			}
			flag2 = text.EndsWith(delimiter);
			if (!flag2)
			{
				text += delimiter;
			}
		}
		return text;
	}

	/// <summary>
	/// Mirrors MaxValue for the smallest value, with double.MaxValue as the "nothing found" marker;
	/// an empty non-range argument uses the Module.Decode 15 string instead.
	/// </summary>
	public string MinValue(string A_0)
	{
		double num = double.MaxValue;
		Normalize(ref A_0);
		string[] array = SplitNames(A_0);
		string text;
		string text2;
		double result = 0.0;
		bool flag;
		for (int num2 = 0; num2 < array.Length; num2++)
		{
			text = array[num2];
			flag = text.IndexOf(':') > -1;
			if (flag)
			{
				string[] array2 = ExpandReferences(text);
				for (int num3 = 0; num3 < array2.Length; num3++)
				{
					try
					{
						text2 = Evaluate(array2[num3]);
					}
					catch (Exception ex)
					{
						flag = rethrowErrors && GetLastError() != null;
						if (flag)
						{
							throw GetLastError();
						}
						return ex.Message;
					}
					flag = text2.Length > 0 && double.TryParse(text2, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out result);
					if (flag)
					{
						num = Math.Min(num, result);
					}
				}
			}
			else
			{
				try
				{
					text2 = text != "" ? Evaluate(text) : Module.Decode("", 15);
				}
				catch (Exception ex2)
				{
					flag = rethrowErrors && GetLastError() != null;
					if (flag)
					{
						throw GetLastError();
					}
					return ex2.Message;
				}
				flag = text2.Length > 0 && double.TryParse(text2, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out result);
				if (flag)
				{
					num = Math.Min(num, result);
				}
			}
		}
		flag = num == double.MaxValue;
		if (flag)
		{
			return "";
		}
		return num.ToString();
	}
}
