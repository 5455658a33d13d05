/*
 * Implements spreadsheet-style functions that each take one raw argument string and return their
 * result, or an error message, as text. Most split the string with SplitNames or ExpandReferences,
 * resolve each piece through Evaluate, and parse the results as doubles. A failed check returns an
 * entry from ErrorMessages. The random function keeps one Random instance across calls.
 */
using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable {
   /// <summary>
   /// Expects exactly three arguments: event count, mean, and a flag compared against TrueText to
   /// pick the cumulative form.
   /// </summary>
   public string PoissonProbability(string arguments) {
      var parts = SplitNames(arguments);
      var count = parts.GetLength(0);
      if (count != 3)
         return ErrorMessages[NumErrorIndex];
      var result = 0.0;
      for (var i = 0; i < count; i++)
         parts[i] = Evaluate(parts[i]);
      double x, mean;
      // If either number fails to parse, the result is the string form of 0 rather than an error
      // message.
      if (!double.TryParse(parts[0], NumberStyles.Any, null, out x) || !double.TryParse(parts[1], NumberStyles.Any, null, out mean))
         return result.ToString();
      var cumulative = parts[2] == TrueText;
      // The cast truncates toward zero, so 2.9 events counts as 2.
      var events = (int)x;
      // Sums mean^n/n! for n = 0..events, updating both terms incrementally. With x=2 and mean=1
      // the terms are 1, 1 and 0.5, and 2.5 times e^-1 gives about 0.92.
      if (cumulative) {
         var factorial = 1.0;
         var power = 1.0;
         for (var n = 0; n <= events; n++) {
            result += power / factorial;
            factorial *= n + 1;
            power *= mean;
         }

         result = Math.Exp(-mean) * result;
      }

      else {
         // Builds events! by direct product, so 0 and 1 both give 1. With x=2 and mean=3 the
         // result is e^-3 * 9 / 2, about 0.224.
         var factorial = 1.0;
         for (var n = 2; n <= events; n++)
            factorial *= n;
         result = Math.Exp(-mean) * Math.Pow(mean, events) / factorial;
      }

      return result.ToString();
   }
   public string ComputePower(string arguments) {
      var result = 0.0;
      // Non-empty input that starts with a non-letter and contains neither the list separator nor
      // ':' is rejected before expansion.
      if (arguments.Length > 0 && !char.IsLetter(arguments[0]) && arguments.IndexOfAny(new char[] { GetListSeparator(), ':' }) == -1)
         return ErrorMessages[RangeErrorIndex];
      var parts = ExpandReferences(arguments);
      if (parts.GetLength(0) != 2)
         return ErrorMessages[RangeErrorIndex];
      string baseText, exponentText;
      try {
         baseText = Evaluate(parts[0]);
         exponentText = Evaluate(parts[1]);
      } catch (Exception ex) {
         // When rethrowErrors is set and a last error is recorded, that error propagates;
         // otherwise the exception message becomes the returned text.
         if (rethrowErrors && GetLastError() != null) throw GetLastError();
         var message = ex.Message;
         return message;
      }

      double number, exponent;
      // If either operand fails to parse, the result stays 0. For example "2" and "10" give 1024.
      if (double.TryParse(baseText, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out number)) {
         if (double.TryParse(exponentText, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null, out exponent)) {
            result = Math.Pow(number, exponent);
         }
      }

      return result.ToString();
   }
   /// <summary>
   /// Takes four to six arguments: rate, period, periods, present value, then optional future value
   /// and type, both defaulting to 0.
   /// </summary>
   public string ComputeLoanPayment(string arguments) {
      var parts = SplitNames(arguments);
      var count = parts.GetLength(0);
      if (count != 4 && count != 5 && count != 6)
         return ErrorMessages[NumErrorIndex];
      double rate, period, periods, presentValue;
      var futureValue = 0.0;
      var type = 0.0;
      for (var i = 0; i < count; i++)
         parts[i] = Evaluate(parts[i]);
      if (!double.TryParse(parts[0], NumberStyles.Any, null, out rate)) return ErrorMessages[ParseErrorIndex];
      if (!double.TryParse(parts[1], NumberStyles.Any, null, out period)) return ErrorMessages[ParseErrorIndex];
      if (!double.TryParse(parts[2], NumberStyles.Any, null, out periods)) return ErrorMessages[ParseErrorIndex];
      if (!double.TryParse(parts[3], NumberStyles.Any, null, out presentValue)) return ErrorMessages[ParseErrorIndex];
      if (count > 4 && !double.TryParse(parts[4], NumberStyles.Any, null, out futureValue)) return ErrorMessages[ParseErrorIndex];
      if (count > 5 && !double.TryParse(parts[5], NumberStyles.Any, null, out type)) return ErrorMessages[ParseErrorIndex];
      // Type becomes 0 when its magnitude is at most 0.5 and 1 otherwise, so 0.4 counts as 0 and
      // -0.7 as 1.
      if (Math.Abs(type) <= 0.5) {
         type = 0;
      }
      else type = 1;
      var growth = Math.Pow(1 + rate, periods);
      // Standard annuity payment. With rate 0.1, 2 periods, present value 100 and no future value,
      // growth is 1.21 and the payment is 12.1 / -0.21, about -57.62.
      var payment = (rate * (futureValue + presentValue * growth)) / ((1 + rate * type) * (1 - growth));
      var interest = 0.0;
      // The raw argument string is passed on unchanged, and a value that fails to parse leaves
      // interest at 0.
      double.TryParse(CalculateBondValue(arguments), NumberStyles.Any, null, out interest);
      var principal = payment - interest;
      return principal.ToString();
   }
   /// <summary>
   /// Arguments are the value list, a matching list of weights, a lower bound and an optional upper
   /// bound that defaults to the lower one.
   /// </summary>
   public string SumWeightedSeries(string arguments) {
      var parts = SplitNames(arguments);
      var count = parts.GetLength(0);
      var lower = 0.0;
      if (count == 3 || count == 4) {
         var lowerText = Evaluate(parts[2]);
         if (double.TryParse(lowerText, NumberStyles.Any, null, out lower)) {
            var upper = lower;
            if (count == 4) {
               // A failed parse here sets upper to 0, because TryParse clears its out value on
               // failure.
               double.TryParse(Evaluate(parts[3]), NumberStyles.Any, null, out upper);
            }

            var probabilities = ParseNumericValues(parts[1]);
            var values = ParseNumericValues(parts[0]);
            var length = values.GetLength(0);
            if (length != probabilities.GetLength(0)) return ErrorMessages[NumErrorIndex];
            var sum = 0.0;
            for (var i = 0; i < length; i++) {
               var value = values[i];
               // Both bounds are inclusive. Values 1,2,3 with weights 0.2,0.3,0.5 and bounds 2..3
               // sum to 0.8.
               if (value >= lower && value <= upper)
                  sum += probabilities[i];
            }

            return sum.ToString();
         }

         else return ErrorMessages[ParseErrorIndex];
      }
      else return ErrorMessages[NumErrorIndex];
   }
   /// <summary>
   /// Multiplies every numeric cell across all arguments, expanding any argument containing ':'
   /// into its cells. Inputs 2, 3 and 4 give 24.
   /// </summary>
   public string CompoundGrowth(string arguments) {
      var product = 1.0;
      var isEmpty = true;
      Normalize(ref arguments);
      var items = SplitNames(arguments);
      for (var i = 0; i < items.Length; i++) {
         var item = items[i];
         var cells = item.IndexOf(':') > -1 ? ExpandReferences(item) : new string[] { item };
         for (var j = 0; j < cells.Length; j++) {
            string text;
            try {
               // The first evaluation exception ends the whole call and returns its message.
               text = Evaluate(cells[j]);
            } catch (Exception ex) {
               var message = ex.Message;
               return message;
            }

            double number;
            // Empty and non-numeric cells are skipped, and they do not count toward clearing
            // isEmpty.
            if (text.Length > 0 && double.TryParse(text, NumberStyles.Any, null, out number)) {
               product *= number;
               isEmpty = false;
            }
         }
      }

      if (isEmpty)
         return Module.Decode("", 3);
      return product.ToString();
   }
   /// <summary>
   /// Takes three to five arguments: rate, periods, payment, then optional future value and type.
   /// </summary>
   public string SolvePeriodicPayment(string arguments) {
      var parts = SplitNames(arguments);
      var count = parts.GetLength(0);
      if (count != 5 && count != 4 && count != 3)
         return ErrorMessages[NumErrorIndex];
      double rate, periods;
      var payment = 0.0;
      var futureValue = 0.0;
      var type = 0.0;
      for (var i = 0; i < count; i++)
         parts[i] = Evaluate(parts[i]);
      if (!double.TryParse(parts[0], NumberStyles.Any, null, out rate)) return ErrorMessages[ParseErrorIndex];
      if (!double.TryParse(parts[1], NumberStyles.Any, null, out periods)) return ErrorMessages[ParseErrorIndex];
      if (!double.TryParse(parts[2], NumberStyles.Any, null, out payment)) return ErrorMessages[ParseErrorIndex];
      if (count > 3 && !double.TryParse(parts[3], NumberStyles.Any, null, out futureValue)) return ErrorMessages[ParseErrorIndex];
      if (count > 4 && !double.TryParse(parts[4], NumberStyles.Any, null, out type)) return ErrorMessages[ParseErrorIndex];
      if (Math.Abs(type) <= 0.5) {
         type = 0;
      }
      else type = 1;
      var growth = Math.Pow(1 + rate, periods);
      // Solves the annuity equation for present value, inverting the payment formula above. With
      // rate 0.1, 2 periods and payment -57.62 it returns about 100.
      var presentValue = (payment * (1 + rate * type) * (1 - growth) - rate * futureValue) / (rate * growth);
      return presentValue.ToString();
   }
   public string FormatQuarterValue(string arguments) {
      var parts = SplitNames(arguments);
      if (parts.GetLength(0) != 2)
         return ErrorMessages[NumErrorIndex];
      double quarter;
      // NumberStyles.Integer rejects a fractional quarter such as "1.5".
      if (!double.TryParse(Evaluate(parts[1]), NumberStyles.Integer, null, out quarter))
         return ErrorMessages[ParseErrorIndex];
      if (quarter < 0 || quarter > 4)
         return ErrorMessages[ParseErrorIndex];
      // Maps quarter 0..4 to a fraction in 0..1, for example 3 to 0.75, which is appended to the
      // data argument for EvaluatePercentile.
      var fraction = quarter * 0.25;
      return EvaluatePercentile(string.Concat(parts[0], GetListSeparator(), fraction.ToString()));
   }
   public string ToRadians(string arguments) {
      double degrees;
      var radians = 0.0;
      if (double.TryParse(Evaluate(arguments), NumberStyles.Any, null, out degrees)) {
         radians = Math.PI * degrees / 180;
         return radians.ToString();
      }

      return ErrorMessages[ParseErrorIndex];
   }
   public string NextRandomValue(string arguments) {
      // Created on first use and then reused, so later calls continue the same sequence. The
      // arguments are ignored.
      if (randomSource == null)
         randomSource = new Random();
      var value = randomSource.NextDouble();
      return value.ToString(Module.Decode("", 15));
   }
   /// <summary>
   /// Counts values in the range that rank ahead of the first argument: larger ones, or smaller
   /// ones when the optional third argument is 1. It then adds one if an equal value was found.
   /// </summary>
   public string CountInRange(string arguments) {
      var parts = SplitNames(arguments);
      var count = parts.GetLength(0);
      if (count != 2 && count != 3)
         return ErrorMessages[NumErrorIndex];
      var rank = 0;
      double number;
      if (!double.TryParse(Evaluate(parts[0]), NumberStyles.Any, null, out number))
         return rank.ToString();
      var order = 0.0;
      if (count == 3)
         double.TryParse(Evaluate(parts[2]), NumberStyles.Integer, null, out order);
      var range = parts[1];
      var found = false;
      if (range.IndexOf(':') <= -1)
         return rank.ToString();
      var cells = ExpandReferences(range);
      for (var i = 0; i < cells.Length; i++) {
         string text;
         try {
            text = Evaluate(cells[i]);
         } catch (Exception ex) {
            if (rethrowErrors && GetLastError() != null) throw GetLastError();
            var message = ex.Message;
            return message;
         }

         double value;
         // Cells that do not parse as numbers take no part in the count.
         if (!double.TryParse(text, NumberStyles.Any, null, out value))
            continue;
         // For number 5, cells 3, 5 and 8, and default order, only 8 is larger, giving 1. The
         // equal cell then raises the count to 2.
         if (order != 1 ? value > number : value < number)
            rank++;
         else if (value == number)
            found = true;
      }

      if (found)
         rank++;
      return rank.ToString();
   }
}
