/*
 * Implements spreadsheet-style functions that each take the raw argument text, split it into names
 * with SplitNames, resolve cells or expressions through Evaluate, ExpandReferences,
 * ParseNumericValues or ResolveNode, and return the result as a string. Numeric functions parse
 * evaluated text with double.TryParse, and most report wrong argument counts or unparsable input
 * by returning an entry of ErrorMessages rather than throwing. Text results from FormatDate are
 * wrapped in delimiter, and delimiter is stripped from cell text before parsing.
 */
using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
  /// <summary>
  /// Multiplies cells position by position across every range argument and sums the products. For
  /// example, A1:A2 holding 2 and 3 with B1:B2 holding 4 and 5 gives slots 8 and 15, so the result
  /// is 23. Processing stops at the first argument without a colon.
  /// </summary>
  public string WeightedSum(string A_0)
  {
    double total = 0d;
    int count = 0;
    double[] products = null;
    this.Normalize(ref A_0);
    string[] names = SplitNames(A_0);
    for (int n = 0; n < names.Length; n++)
    {
      string name = names[n];
      if (name.IndexOf(':') <= -1)
      {
        break;
      }
      // index first holds the separator position between the range's two corners, and is reused
      // below as the slot counter.
      int index = name.IndexOf(Module.Decode("", 15));
      int firstRow = this.ParseIndex(name.Substring(0, index));
      int firstColumn = ColumnNumber(name.Substring(0, index));
      int lastRow = this.ParseIndex(name.Substring(index + 1));
      int lastColumn = ColumnNumber(name.Substring(index + 1));
      // The first range fixes the number of slots, and each slot starts at 1 so that the first
      // multiplication stores the cell value itself.
      if (products == null)
      {
        count = (lastRow - firstRow + 1) * (lastColumn - firstColumn + 1);
        products = new double[count];
        for (index = 0; index < count; index++)
        {
          products[index] = 1d;
        }
      }
      SymbolTables tables = GetContext(CurrentNode);
      string sheet = UnescapeReference(name);
      IDocumentWriter writer;
      // With no sheet qualifier the current node is read, otherwise the named sheet is looked up
      // in NestedNames.
      if (sheet == null || sheet.Length == 0)
      {
        writer = CurrentNode;
      }
      else
      {
        writer = (IDocumentWriter)tables.NestedNames[sheet];
      }
      index = 0;
      for (int row = firstRow; row <= lastRow; row++)
      {
        for (int column = firstColumn; column <= lastColumn; column++)
        {
          double value;
          if (double.TryParse(this.ResolveNode(writer, row, column).Replace(delimiter, ""), NumberStyles.Any, null, out value))
          {
            products[index] *= value;
          }
          else
          {
            // A cell that does not parse as a number forces its whole slot to zero, whatever the
            // other ranges hold at that position.
            products[index] = 0d;
          }
          index++;
        }
      }
    }
    for (int i = 0; i < count; i++)
    {
      total += products[i];
    }
    return total.ToString();
  }

  /// <summary>
  /// Adds the square of every numeric value among single expressions and expanded ranges, skipping
  /// empty or non-numeric results. For example, 3 and -4 give 25.
  /// </summary>
  public string SumOfSquares(string A_0)
  {
    // Unlike NumberStyles.Any, these styles leave out currency symbols and parentheses, so such
    // text is skipped here.
    const NumberStyles styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite
      | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint
      | NumberStyles.AllowThousands | NumberStyles.AllowExponent;
    double sum = 0d;
    double value;
    string text;
    this.Normalize(ref A_0);
    string[] names = SplitNames(A_0);
    for (int i = 0; i < names.Length; i++)
    {
      string name = names[i];
      if (name.IndexOf(':') <= -1)
      {
        try
        {
          text = this.Evaluate(name);
        }
        catch (Exception ex)
        {
          // An evaluation failure either rethrows the stored error, when rethrowErrors is set and
          // one exists, or ends the whole function and returns the exception message.
          if (rethrowErrors && this.LastError() != null)
          {
            throw this.LastError();
          }
          return ex.Message;
        }
        if (text.Length > 0 && double.TryParse(text, styles, null, out value))
        {
          sum += value * value;
        }
      }
      else
      {
        string[] cells = ExpandReferences(name);
        for (int j = 0; j < cells.Length; j++)
        {
          try
          {
            text = this.Evaluate(cells[j]);
          }
          catch (Exception ex)
          {
            if (rethrowErrors && this.LastError() != null)
            {
              throw this.LastError();
            }
            return ex.Message;
          }
          if (text.Length > 0 && double.TryParse(text, styles, null, out value))
          {
            sum += value * value;
          }
        }
      }
    }
    return sum.ToString();
  }

  /// <summary>
  /// Needs exactly two ranges of equal cell count and sums x squared minus y squared over paired
  /// cells. For example, pairs (3,1) and (2,2) give 8 + 0 = 8. A pair is skipped if either side
  /// fails to parse.
  /// </summary>
  public string SumOfSquaredDifferences(string A_0)
  {
    string[] names = SplitNames(A_0);
    if (names.GetLength(0) != 2)
    {
      // A wrong argument count returns the range error, while unequal range sizes return the parse
      // error.
      return ErrorMessages[RangeErrorIndex];
    }
    string[] first = ExpandReferences(names[0]);
    string[] second = ExpandReferences(names[1]);
    int count = first.GetLength(0);
    if (count != second.GetLength(0))
    {
      return ErrorMessages[ParseErrorIndex];
    }
    double sum = 0d;
    double x = 0d;
    double y = 0d;
    for (int i = 0; i < count; i++)
    {
      if (double.TryParse(this.Evaluate(first[i]), NumberStyles.Any, null, out x)
        && double.TryParse(this.Evaluate(second[i]), NumberStyles.Any, null, out y))
      {
        sum += x * x - y * y;
      }
    }
    return sum.ToString();
  }

  /// <summary>
  /// Same pairing rules as SumOfSquaredDifferences, but adds x squared plus y squared. For example,
  /// the pair (3,1) contributes 10.
  /// </summary>
  public string SumOfSquaredSums(string A_0)
  {
    string[] names = SplitNames(A_0);
    if (names.GetLength(0) != 2)
    {
      return ErrorMessages[RangeErrorIndex];
    }
    string[] first = ExpandReferences(names[0]);
    string[] second = ExpandReferences(names[1]);
    int count = first.GetLength(0);
    if (count != second.GetLength(0))
    {
      return ErrorMessages[ParseErrorIndex];
    }
    double sum = 0d;
    double x = 0d;
    double y = 0d;
    for (int i = 0; i < count; i++)
    {
      if (double.TryParse(this.Evaluate(first[i]), NumberStyles.Any, null, out x)
        && double.TryParse(this.Evaluate(second[i]), NumberStyles.Any, null, out y))
      {
        sum += x * x + y * y;
      }
    }
    return sum.ToString();
  }

  /// <summary>
  /// Same pairing rules, adding the squared gap of each pair. For example, (5,2) contributes 9.
  /// </summary>
  public string SumOfSquaredDeviations(string A_0)
  {
    string[] names = SplitNames(A_0);
    if (names.GetLength(0) != 2)
    {
      return ErrorMessages[RangeErrorIndex];
    }
    string[] first = ExpandReferences(names[0]);
    string[] second = ExpandReferences(names[1]);
    int count = first.GetLength(0);
    if (count != second.GetLength(0))
    {
      return ErrorMessages[ParseErrorIndex];
    }
    double sum = 0d;
    double x = 0d;
    double y = 0d;
    for (int i = 0; i < count; i++)
    {
      if (double.TryParse(this.Evaluate(first[i]), NumberStyles.Any, null, out x)
        && double.TryParse(this.Evaluate(second[i]), NumberStyles.Any, null, out y))
      {
        sum += Math.Pow(x - y, 2d);
      }
    }
    return sum.ToString();
  }

  /// <summary>
  /// Takes exactly four numbers, read in order as cost, salvage, life and period, and applies the
  /// sum-of-years'-digits depreciation formula.
  /// </summary>
  public string RankCorrelation(string A_0)
  {
    double cost;
    double salvage;
    double life;
    double period;
    string[] args = SplitNames(A_0);
    int count = args.GetLength(0);
    if (count != 4)
    {
      return ErrorMessages[NumErrorIndex];
    }
    for (int i = 0; i < count; i++)
    {
      args[i] = this.Evaluate(args[i]);
    }
    if (double.TryParse(args[0], NumberStyles.Any, null, out cost)
      && double.TryParse(args[1], NumberStyles.Any, null, out salvage)
      && double.TryParse(args[2], NumberStyles.Any, null, out life)
      && double.TryParse(args[3], NumberStyles.Any, null, out period))
    {
      // For example, cost 1000, salvage 100, life 5 and period 1 give 900 × 5 × 2 / 30 = 300.
      double result = (cost - salvage) * (life - period + 1d) * 2d / (life * (life + 1d));
      return result.ToString();
    }
    return ErrorMessages[ParseErrorIndex];
  }

  /// <summary>
  /// The argument is passed to Compute with Math.Tan, so it is taken in radians.
  /// </summary>
  public string Tangent(string A_0)
  {
    return this.Compute(A_0, new UnaryFunction(Math.Tan)).ToString();
  }

  public string HyperbolicTangent2(string A_0)
  {
    return this.Compute(A_0, new UnaryFunction(Math.Tanh)).ToString();
  }

  /// <summary>
  /// A numeric first argument is formatted with the second. If the format contains a date letter,
  /// the value is read as an OLE Automation date serial; otherwise a composite format built around
  /// the format text is applied to the number.
  /// </summary>
  public string FormatDate(string A_0)
  {
    double value;
    string[] args = SplitNames(A_0);
    string text = args[0];
    string format = args[1].Replace(delimiter, "");
    text = this.Evaluate(text);
    if (double.TryParse(text, NumberStyles.Any, null, out value))
    {
      if (format.Length > 0 && format.ToUpper().IndexOfAny(new char[] { 'M', 'D', 'Y', 'S', 'T' }) > -1)
      {
        // Lowercase m is raised to M, which .NET reads as month, and Y and D are lowered to the
        // .NET year and day specifiers.
        format = format.Replace('m', 'M').Replace('Y', 'y').Replace('D', 'd');
        DateTime date = DateTime.FromOADate(value);
        text = date.ToString(format);
      }
      else
      {
        text = string.Format(string.Format(Module.Decode("", 15), format), value);
      }
    }
    // Non-numeric input passes through unchanged, and either way the result is wrapped in
    // delimiter so it is treated as text.
    return delimiter + text + delimiter;
  }

  /// <summary>
  /// Converts hours, minutes and seconds into a fraction of a day. For example, 6, 30 and 0 give
  /// 6.5 / 24 ≈ 0.2708. If any argument fails to parse, the fraction stays 0 and is still returned
  /// formatted.
  /// </summary>
  public string ToDayFraction(string A_0)
  {
    double hours;
    double minutes;
    double seconds;
    string[] args = SplitNames(A_0);
    int count = args.GetLength(0);
    if (count != 3)
    {
      return ErrorMessages[NumErrorIndex];
    }
    double fraction = 0d;
    for (int i = 0; i < count; i++)
    {
      args[i] = this.Evaluate(args[i]);
    }
    if (double.TryParse(args[0], NumberStyles.Any, null, out hours)
      && double.TryParse(args[1], NumberStyles.Any, null, out minutes)
      && double.TryParse(args[2], NumberStyles.Any, null, out seconds))
    {
      fraction = (hours + (minutes + seconds / 60d) / 60d) / 24d;
    }
    return fraction.ToString(Module.Decode("", 14));
  }

  /// <summary>
  /// Parses evaluated text as a time with DateTime.Parse and returns its clock time as a fraction
  /// of a day, ignoring any date part. Input that cannot be parsed returns the parse error.
  /// </summary>
  public string ParseTimeOfDay(string A_0)
  {
    double fraction = 0d;
    DateTime time = DateTime.Now;
    A_0 = this.Evaluate(A_0);
    try
    {
      if (A_0.IndexOf(delimiter) > -1)
      {
        A_0 = A_0.Replace(delimiter, "");
      }
      time = DateTime.Parse(A_0);
      fraction = (time.Hour + (time.Minute + time.Second / 60d) / 60d) / 24d;
    }
    catch
    {
      return ErrorMessages[ParseErrorIndex];
    }
    return fraction.ToString(Module.Decode("", 6));
  }

  /// <summary>
  /// Ignores its argument and builds a serial from today's local year, month and day.
  /// </summary>
  public string TodayAsSerial(string A_0)
  {
    DateTime now = DateTime.Now;
    return this.ComposeSerial(now.Year, now.Month, now.Day).ToString();
  }

  public string TrimQuotes(string A_0)
  {
    string evaluated = this.Evaluate(A_0);
    string text = evaluated.Trim(new char[] { '"', ' ' });
    int length = 0;
    while (text.Length != length)
    {
      length = text.Length;
      text = text.Replace(Module.Decode("", 19), Module.Decode("", 19));
    }
    return text;
  }

  /// <summary>
  /// Averages the sorted values after dropping the same number from each end. For example, percent
  /// 0.2 over 10 values gives trim (int)(2) / 2 = 1, so the mean of the middle 8 is returned.
  /// </summary>
  public string Percentile2(string A_0)
  {
    double percent;
    string[] args = SplitNames(A_0);
    if (args.GetLength(0) != 2)
    {
      return ErrorMessages[NumErrorIndex];
    }
    if (!double.TryParse(this.Evaluate(args[1]), NumberStyles.Any, null, out percent))
    {
      return ErrorMessages[ParseErrorIndex];
    }
    double[] values = ParseNumericValues(args[0]);
    int count = values.GetLength(0);
    int trim = (int)(percent * count);
    trim /= 2;
    // The trim must remove at least one value from each end and leave at least one value,
    // otherwise the parse error is returned.
    if (trim < 1 || 2 * trim >= count)
    {
      return ErrorMessages[ParseErrorIndex];
    }
    Array.Sort<double>(values);
    double sum = 0d;
    count -= trim;
    for (int i = trim; i < count; i++)
    {
      sum += values[i];
    }
    double mean = sum / (count - trim);
    return mean.ToString();
  }

  public string GetDecimalSeparator(string A_0)
  {
    return TrueText;
  }

  /// <summary>
  /// Cuts the number toward zero at the given count of decimals instead of rounding. For example,
  /// 2.678 with 2 digits gives floor(267.8) / 100 = 2.67, and -2.678 gives -2.67.
  /// </summary>
  public string FormatRoundedNumber(string A_0)
  {
    double value;
    string[] args = SplitNames(A_0);
    int count = args.GetLength(0);
    double digits = 0d;
    if (count == 2)
    {
      // A missing or non-integer digit argument leaves digits at 0, because TryParse writes 0 on
      // failure.
      double.TryParse(this.Evaluate(args[1]), NumberStyles.Integer, null, out digits);
    }
    A_0 = this.Evaluate(args[0]);
    if (!double.TryParse(A_0, NumberStyles.Any, null, out value))
    {
      return Module.Decode("", 2);
    }
    string format;
    if (digits == 0d)
    {
      format = Module.Decode("", 2);
    }
    else
    {
      format = Module.Decode("", 2) + new string('0', (int)digits);
    }
    double scale = Math.Pow(10d, digits);
    double sign = value < 0d ? -1d : 1d;
    double result = sign * Math.Floor(scale * Math.Abs(value)) / scale;
    return result.ToString(format);
  }

  public string ToUpperText(string A_0)
  {
    return this.Evaluate(A_0).ToUpper();
  }

  public string CopyText(string A_0)
  {
    return this.Evaluate(A_0);
  }

  /// <summary>
  /// Returns SampleVariance over the numeric cell values, not an average.
  /// </summary>
  public string AverageOfCells(string A_0)
  {
    double[] values = ParseNumericValues(A_0);
    return this.SampleVariance(values).ToString();
  }

  public string AverageOfValues(string A_0)
  {
    double[] values = ParseValues(A_0);
    return this.SampleVariance(values).ToString();
  }

  /// <summary>
  /// Scales SampleVariance by (n − 1) / n. For example, four values with a sample result of 2 give
  /// 3 × 2 / 4 = 1.5.
  /// </summary>
  public string PopulationVarianceOfCells(string A_0)
  {
    double[] values = ParseNumericValues(A_0);
    int count = values.GetLength(0);
    return ((count - 1) * this.SampleVariance(values) / count).ToString();
  }

  /// <summary>
  /// Same scaling as PopulationVarianceOfCells, but the numbers come from ParseValues instead of
  /// ParseNumericValues.
  /// </summary>
  public string PopulationVarianceOfValues(string A_0)
  {
    double[] values = ParseValues(A_0);
    int count = values.GetLength(0);
    return ((count - 1) * this.SampleVariance(values) / count).ToString();
  }
}
