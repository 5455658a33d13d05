/*
 * Implements spreadsheet-style formula functions on the partial evaluator. Each function takes raw
 * argument text and returns its result as a string. Most split the arguments with SplitNames, pass
 * each piece through Evaluate to resolve nested expressions, and parse numbers with
 * NumberStyles.Any. Bad argument counts or unparsable input usually return an ErrorMessages entry
 * or 0 rather than throwing. LookupVariable alone reads and changes the shared deferred-lookup
 * state (isDeferred, pendingCount, depth, pendingNames).
 */
using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable {

	/// <summary>
	/// Rounds the magnitude up to a whole number, then up to the next even one, and keeps the sign:
	/// 2.3 becomes 3, then 4; 4 stays 4; -2.3 gives -4; 0 stays 0.
	/// </summary>
	public string SignedProductSeries(string text) {
		double number;
		if (!double.TryParse(this.Evaluate(text), NumberStyles.Any, null, out number)) {
			return ErrorMessages[ParseErrorIndex];
		}
		var sign = Math.Sign(number);
		number = Math.Abs(number);
		// The cast truncates, so adding 1 before casting rounds any fractional magnitude upward.
		if ((int)number != number) {
			number = (int)(number + 1);
		}
		double result;
		if (number % 2 != 1) {
			result = sign * number;
		} else {
			result = sign * (number + 1);
		}
		return result.ToString();
	}

	/// <summary>
	/// Numeric operands are re-rendered through ToString so that, for example, "1.0" and "1"
	/// compare equal. Other text is compared as exact strings.
	/// </summary>
	public string EvaluateInterval(string text) {
		this.Normalize(ref text);
		var parts = SplitNames(text);
		if (parts.GetLength(0) != 2) {
			return ErrorMessages[RangeErrorIndex];
		}
		var left = this.Evaluate(parts[0]);
		var right = this.Evaluate(parts[1]);
		double number;
		if (double.TryParse(left, out number)) {
			left = number.ToString();
		}
		if (double.TryParse(right, out number)) {
			right = number.ToString();
		}
		if (left == right) {
			return TrueText;
		}
		return FalseText;
	}

	/// <summary>
	/// Compute applies Math.Exp through the UnaryFunction delegate.
	/// </summary>
	public string ApplyExponential(string text) {
		return this.Compute(text, new UnaryFunction(Math.Exp)).ToString();
	}

	/// <summary>
	/// Arguments are x, lambda and a cumulative flag. With x=1 and lambda=2, the CDF 1-e^-2 is
	/// about 0.8647 and the density 2e^-2 is about 0.2707.
	/// </summary>
	public string ExponentialDistribution(string text) {
		var parts = SplitNames(text);
		var count = parts.GetLength(0);
		if (count != 3) {
			return ErrorMessages[NumErrorIndex];
		}
		var result = 0d;
		for (var i = 0; i < count; i++) {
			parts[i] = this.Evaluate(parts[i]);
		}
		double x, lambda;
		if (!double.TryParse(parts[0], NumberStyles.Any, null, out x) ||
			!double.TryParse(parts[1], NumberStyles.Any, null, out lambda)) {
			return result.ToString();
		}
		// Only text equal to TrueText selects the CDF; anything else, including the number 1,
		// selects the density.
		var cumulative = parts[2] == TrueText ? 1d : 0d;
		if (cumulative != 0) {
			result = 1 - Math.Exp(-lambda * x);
		} else {
			result = lambda * Math.Exp(-lambda * x);
		}
		return result.ToString();
	}

	/// <summary>
	/// Fractional input is truncated (5.9 gives 5). Up to 12 the factorials table is read directly;
	/// beyond it the product continues from 12!, so 14 gives 12!·13·14.
	/// </summary>
	public string FactorialProduct(string text) {
		double number;
		if (!double.TryParse(this.Evaluate(text), NumberStyles.Any, null, out number) || number < 0) {
			return ErrorMessages[ParseErrorIndex];
		}
		var n = (int)number;
		double result;
		if (n <= 12) {
			result = factorials[n];
		} else {
			result = factorials[12];
			for (var i = 13; i <= n; i++) {
				result *= i;
			}
		}
		return result.ToString();
	}

	public string GetUndefinedValue(string text) {
		return FalseText;
	}

	/// <summary>
	/// The scale is the F-density normalising factor Γ((d1+d2)/2)/(Γ(d1/2)Γ(d2/2))·(d1/d2)^(d1/2),
	/// summed in log space so large gamma values do not overflow. The degrees stay fractional here
	/// but are truncated when passed to IntegrateKernel. Any parse failure returns 0.
	/// </summary>
	public string BetaCdfComplement(string text) {
		var parts = SplitNames(text);
		var count = parts.GetLength(0);
		if (count != 3) {
			return ErrorMessages[NumErrorIndex];
		}
		var result = 0d;
		for (var i = 0; i < count; i++) {
			parts[i] = this.Evaluate(parts[i]);
		}
		double x, degrees1, degrees2;
		if (double.TryParse(parts[0], NumberStyles.Any, null, out x) &&
			double.TryParse(parts[1], NumberStyles.Any, null, out degrees1) &&
			double.TryParse(parts[2], NumberStyles.Any, null, out degrees2)) {
			var scale = Math.Exp(this.LogGamma((degrees1 + degrees2) / 2) - this.LogGamma(degrees1 / 2) - this.LogGamma(degrees2 / 2) + degrees1 / 2 * Math.Log(degrees1 / degrees2));
			result = 1 - scale * this.IntegrateKernel(x, (int)degrees1, (int)degrees2);
		}
		return result.ToString();
	}

	/// <summary>
	/// Positions are 1-based on input and output: searching "b" in "abcb" from 3 calls IndexOf at
	/// index 2, finds 3, and returns 4.
	/// </summary>
	public string FindSubstringPosition(string text) {
		var parts = SplitNames(text);
		if (parts.Length != 2 && parts.Length != 3) {
			return ErrorMessages[NumErrorIndex];
		}
		var search = this.TrimWrapper(this.Evaluate(parts[0]));
		var within = this.TrimWrapper(this.Evaluate(parts[1]));
		var start = 1;
		// An unparsable third argument falls back to starting at the first character.
		if (parts.Length == 3 && !int.TryParse(this.Evaluate(parts[2]), out start)) {
			start = 1;
		}
		if (start <= 0 || start > within.Length) {
			return Module.Decode("", 7);
		}
		var position = within.IndexOf(search, start - 1);
		if (position < 0) {
			return Module.Decode("", 7);
		}
		return (position + 1).ToString();
	}

	/// <summary>
	/// Probability must lie strictly between 0 and 1. A failed check leaves result at 0, which the
	/// non-positive test below turns into the ErrorIndexSign message.
	/// </summary>
	public string IncompleteBetaValue(string text) {
		var parts = SplitNames(text);
		var count = parts.GetLength(0);
		if (count != 3) {
			return ErrorMessages[NumErrorIndex];
		}
		var result = 0d;
		for (var i = 0; i < count; i++) {
			parts[i] = this.Evaluate(parts[i]);
		}
		double probability, degrees1, degrees2;
		if (double.TryParse(parts[0], NumberStyles.Any, null, out probability) &&
			probability > 0 && probability < 1 &&
			double.TryParse(parts[1], NumberStyles.Any, null, out degrees1) &&
			double.TryParse(parts[2], NumberStyles.Any, null, out degrees2)) {
			result = this.SolveScale(probability, (int)degrees1, (int)degrees2);
		}
		if (result <= 0) {
			return ErrorMessages[ErrorIndexSign];
		}
		return result.ToString();
	}

	/// <summary>
	/// x must lie strictly inside (-1, 1), otherwise 0 is returned; x=0.5 gives 0.5·ln 3, about
	/// 0.5493.
	/// </summary>
	public string FisherZTransform(string text) {
		var parts = SplitNames(text);
		if (parts.GetLength(0) != 1) {
			return ErrorMessages[NumErrorIndex];
		}
		var result = 0d;
		double x;
		if (double.TryParse(this.Evaluate(parts[0]), NumberStyles.Any, null, out x) && x > -1 && x < 1) {
			result = 0.5 * Math.Log((1 + x) / (1 - x));
		}
		return result.ToString();
	}

	public string HyperbolicTangent(string text) {
		var parts = SplitNames(text);
		if (parts.GetLength(0) != 1) {
			return ErrorMessages[NumErrorIndex];
		}
		var result = 0d;
		double x;
		if (double.TryParse(this.Evaluate(parts[0]), NumberStyles.Any, null, out x)) {
			// Uses tanh x = (e^2x - 1)/(e^2x + 1); x=0 gives 0.
			var e = Math.Exp(2 * x);
			result = (e - 1) / (e + 1);
		}
		return result.ToString();
	}

	/// <summary>
	/// Arguments are value, decimal digits and a no-grouping flag. Unparsable digits default to 2,
	/// and an unparsable value formats as 0.
	/// </summary>
	public string FormatWithDigits(string text) {
		var parts = SplitNames(text);
		var value = parts[0];
		var digits = Module.Decode("", 13);
		var noSeparator = Module.Decode("", 13);
		var count = parts.GetLength(0);
		if (count > 1) {
			digits = parts[1];
		}
		if (count > 2) {
			noSeparator = parts[2];
		}
		value = this.Evaluate(value);
		digits = this.Evaluate(digits);
		noSeparator = this.Evaluate(noSeparator);
		double number, decimals, flag;
		double.TryParse(value, NumberStyles.Any, null, out number);
		if (!double.TryParse(digits, NumberStyles.Any, null, out decimals)) {
			decimals = 2;
		}
		bool omitGroups;
		// A nonzero number or TrueText (compared upper-cased) turns grouping off. Any other
		// unrecognised text ends formatting early.
		if (double.TryParse(noSeparator, NumberStyles.Any, null, out flag)) {
			omitGroups = flag != 0;
		} else if (noSeparator.ToUpper() == FalseText) {
			omitGroups = false;
		} else if (noSeparator.ToUpper() == TrueText) {
			omitGroups = true;
		} else {
			return Module.Decode("", 13);
		}
		// Cloning gives a writable copy, so changing digits and separators does not touch the
		// shared culture object.
		var nfi = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
		nfi.NumberDecimalDigits = (int)decimals;
		if (omitGroups) {
			nfi.NumberGroupSeparator = "";
		}
		return string.Format(nfi, Module.Decode("", 13), number);
	}

	/// <summary>
	/// Arguments are number and significance. A zero number returns 0, while mixed signs or a zero
	/// significance return the parse error. The loops step the ceiling back toward zero: 7 and 3
	/// give 9, then 6. For -7 and -3 they give -9, then -6.
	/// </summary>
	public string ModuloInterval(string text) {
		var parts = SplitNames(text);
		if (parts.GetLength(0) != 2) {
			return ErrorMessages[NumErrorIndex];
		}
		var result = 0d;
		double number, significance;
		if (!double.TryParse(this.Evaluate(parts[0]), NumberStyles.Any, null, out number)) {
			return result.ToString();
		}
		if (!double.TryParse(this.Evaluate(parts[1]), NumberStyles.Any, null, out significance)) {
			return result.ToString();
		}
		if (number == 0) {
			return result.ToString();
		}
		if (number * significance <= 0) {
			return ErrorMessages[ParseErrorIndex];
		}
		result = Math.Ceiling(number / significance) * significance;
		if (significance <= 0) {
			while (result < number) {
				result -= significance;
			}
		} else {
			while (result > number) {
				result -= significance;
			}
		}
		return result.ToString();
	}

	/// <summary>
	/// Arguments are x, known Y values and known X values, and both lists must be non-empty and the
	/// same length. The least-squares slope is Σdx·dy/Σdx². For X 1,2,3 and Y 2,4,6 the means are 2
	/// and 4, the slope is 4/2=2 and the intercept is 0, so x=5 predicts 10.
	/// </summary>
	public string LinearRegressionPredict(string text) {
		var parts = SplitNames(text);
		if (parts.GetLength(0) != 3) {
			return ErrorMessages[NumErrorIndex];
		}
		double x;
		if (!double.TryParse(this.Evaluate(parts[0]), NumberStyles.Any, null, out x)) {
			return ErrorMessages[ParseErrorIndex];
		}
		var knownY = this.ParseNumericValues(parts[1]);
		var knownX = this.ParseNumericValues(parts[2]);
		var count = knownX.GetLength(0);
		if (count <= 0 || count != knownY.GetLength(0)) {
			return ErrorMessages[NumErrorIndex];
		}
		var meanX = 0d;
		var meanY = 0d;
		for (var i = 0; i < count; i++) {
			meanX += knownX[i];
			meanY += knownY[i];
		}
		meanX /= count;
		meanY /= count;
		var covariance = 0d;
		var variance = 0d;
		for (var i = 0; i < count; i++) {
			var deviation = knownX[i] - meanX;
			covariance += deviation * (knownY[i] - meanY);
			variance += deviation * deviation;
		}
		var slope = covariance / variance;
		var intercept = meanY - slope * meanX;
		var result = intercept + slope * x;
		return result.ToString();
	}

	public string LookupVariable(string text) {
		// In deferred mode, pendingNames tracks the cell keys entered during the current nested
		// lookup, and depth 0 starts a fresh list.
		if (isDeferred) {
			if (pendingCount > 0) {
				if (depth == 0) {
					pendingNames.Clear();
					pendingNames.Add(CellKey);
				} else if (pendingNames.IndexOf(CellKey) > -1) {
					if (!GetCellValues().ContainsKey(CellKey)) {
						GetCellValues().Add(CellKey, Module.Decode("", 5));
					}
					return GetCellValues()[CellKey].ToString();
				}
			} else {
				if (depth == 0) {
					pendingNames.Clear();
				} else if (pendingNames.IndexOf(CellKey) > -1) {
					depth = 0;
					pendingNames.Clear();
					throw new ArgumentException(ErrorMessages[errorIndex]);
				}
				pendingNames.Add(CellKey);
			}
		}
		var value = this.Evaluate2(text);
		// The length check keeps Substring's count non-negative; a value that is exactly two
		// delimiters becomes empty.
		if (IsModified() && value.Length > 1 && value[0] == delimiter[0] && value[value.Length - 1] == delimiter[0]) {
			value = value.Substring(1, value.Length - 2);
		}
		return value;
	}
}
