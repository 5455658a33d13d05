/*
 * Appends a computed check digit to the text and yields it as bar patterns: a start pattern, one
 * five-character pattern per digit, then a stop pattern.
 */
using Valrozo.Barcodes;
using System.Collections;
using System.Collections.Generic;

internal class CheckedPatternEncoder : IEnumerable<string> {
    private string text;
    internal CheckedPatternEncoder(string text) {
        this.text = text + ComputeCheckDigit(text);
    }
    internal bool IsAllDigits() {
        foreach (char ch in text) {
            if (!char.IsDigit(ch)) {
                return false;
            }
        }
        return true;
    }
    private static int ToDigit(char ch) {
        int digit = -1;
        if (char.IsDigit(ch)) {
            digit = ch - 48;
        } else {
            throw new BarcodeException("The character is illegal.");
        }
        return digit;
    }
    /// <summary>
    /// Weights digits from the right alternately 1 and 3 and returns what brings the sum to a
    /// multiple of 10. Example: "12" gives 2 + 1 × 3 = 5, so the check digit is 5; an empty string
    /// gives 0.
    /// </summary>
    protected static string ComputeCheckDigit(string text) {
        int sum = 0;
        int index = text.Length - 1;
        for (; index > 0; index -= 2) {
            sum += text[index] - 48 + (text[index - 1] - 48) * 3;
        }
        if (index == 0) {
            sum += text[0] - 48;
        }
        sum = (10 - sum % 10) % 10;
        return sum.ToString();
    }
    /// <summary>
    /// Non-digits pass the constructor but make ToDigit throw BarcodeException midway through
    /// enumeration.
    /// </summary>
    public IEnumerator<string> GetEnumerator() {
        yield return Patterns[10];
        foreach (char ch in text) {
            yield return Patterns[ToDigit(ch)];
        }
        yield return Patterns[11];
    }
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    /// <summary>
    /// Entries 0–9 are the digit patterns, each with two '1's among five; entries 10 and 11 are
    /// start and stop.
    /// </summary>
    private static string[] Patterns = new string[]{"00110", "10001", "01001", "11000", "00101", "10100", "01100", "00011", "10010", "01010", "11011010", "1101011"};
}
