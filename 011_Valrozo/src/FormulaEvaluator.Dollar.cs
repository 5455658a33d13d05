/*
 * Formats an expression as currency by splitting it into a number part and an optional
 * decimal-count part, evaluating and parsing each, then formatting the number with a copy of the
 * current culture's number settings.
 */
using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable
{
    public string FormatCurrency(string value)
    {
        double number, decimals;
        string[] parts;
        string numberText;
        string decimalsText;
        parts = SplitNames(value);
        numberText = parts[0];
        decimalsText = Module.Decode("", 11);
        if (parts.GetLength(0) == 2)
        {

            decimalsText = parts[1];

        }

        numberText = this.Evaluate(numberText);
        decimalsText = this.Evaluate(decimalsText);
        // A failed parse leaves number at zero.
        double.TryParse(numberText, NumberStyles.Any, null, out number);
        if (!double.TryParse(decimalsText, NumberStyles.Any, null, out decimals))
        {
            // Unparseable decimals fall back to two digits.
            decimals = 2d;
        }
        // The copy is writable and leaves the shared culture unchanged.
        NumberFormatInfo format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
        // The cast truncates, so 2.7 gives 2 digits.
        format.CurrencyDecimalDigits = (int)decimals;
        return string.Format(format, Module.Decode("", 11), number);
    }
}
