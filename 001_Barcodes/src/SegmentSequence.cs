using System.Collections;
using System.Collections.Generic;
using Valrozo.Barcodes;

/// <summary>
/// Postnet / Planet bars of a code: '1' is a full bar, 'D' a short one. Each digit gives five
/// bars (Postnet: two full; Planet: two short), a mod-10 check digit follows the data and a full
/// frame bar stands at each end. Characters other than digits are skipped ("12345-6789").
/// </summary>
internal class SegmentSequence : IEnumerable<string>
{
    private static readonly string[] PostnetDigits = new string[]
    {
        "11DDD", "DDD11", "DD1D1", "DD11D", "D1DD1", "D1D1D", "D11DD", "1DDD1", "1DD1D", "1D1DD"
    };

    private readonly string digits;
    private readonly bool planet;

    internal SegmentSequence(string code, bool planet)
    {
        this.planet = planet;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        int sum = 0;
        foreach (char c in code)
        {
            if (char.IsDigit(c))
            {
                sb.Append(c);
                sum += c - '0';
            }
            else if (c != '-' && c != ' ')
                throw new BarcodeException("The character is illegal.");
        }
        if (sb.Length == 0)
            throw new BarcodeException("The code is empty.");
        digits = sb.ToString() + (10 - sum % 10) % 10;
    }

    public IEnumerator<string> GetEnumerator()
    {
        yield return "1";
        foreach (char c in digits)
        {
            string bars = PostnetDigits[c - '0'];
            yield return planet ? bars.Replace('1', 'x').Replace('D', '1').Replace('x', 'D') : bars;
        }
        yield return "1";
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
