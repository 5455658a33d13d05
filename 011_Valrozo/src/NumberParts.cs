/*
 * Holds a fraction as a double numerator and denominator and finds the fraction closest to a value
 * whose denominator has at most a given number of digits. ApproximateFraction expands the value
 * term by term as a continued fraction. It rebuilds each convergent with FromTerms and keeps the
 * one with the smallest absolute error. FromTerms combines terms through Invert and Add, and Add
 * reduces by the greatest common divisor.
 */
using System;

internal class NumberParts
{
    private double m_dNumerator;
    private double m_dDenominator;

    internal NumberParts(double value) : this(value, 1)
    {
    }

    internal NumberParts(double value, double denominator)
    {
        // Only a zero denominator is rejected; signs are left as given.
        if (denominator == 0)
        {
            throw new ArgumentOutOfRangeException("denominator");
        }

        m_dNumerator = value;
        m_dDenominator = denominator;
    }

    /// <summary>
    /// For example, 0.75 with 1 digit gives the terms 0, 1 and 3, and so the convergents 0/1, 1/1
    /// and 3/4. 3/4 is exact, so the remainder falls below 1e-9 and 3/4 is returned. A digit limit
    /// below 1 throws, and one above 9 is capped at 9.
    /// </summary>
    internal static NumberParts ApproximateFraction(double value, int iMaximumDigits)
    {
        const int maximumDigits = 9;

        if (iMaximumDigits < 1)
        {
            throw new ArgumentOutOfRangeException("iMaximumDigits");
        }

        iMaximumDigits = Math.Min(iMaximumDigits, maximumDigits);

        double baseValue = value;

        var arlBaseList = new System.Collections.ArrayList();
        // On the empty list, the first term is floor(value) and no reciprocal is taken.
        value = Get_FractionalPartAfterDecimalPoint(arlBaseList, value);
        var fractionBase = FromTerms(arlBaseList);

        double doubleBase = Get_AbsoluteDifference(fractionBase, baseValue);
        var fractionResult = fractionBase;

        while (Math.Abs(value) > 1E-09)
        {
            value = Get_FractionalPartAfterDecimalPoint(arlBaseList, value);
            fractionBase = FromTerms(arlBaseList);

            // Stops at the first convergent whose denominator has too many digits and keeps the
            // best one found before it.
            if (fractionBase.DigitCount > iMaximumDigits)
            {
                break;
            }

            double doubleResult = Get_AbsoluteDifference(fractionBase, baseValue);

            if (doubleResult < doubleBase)
            {
                doubleBase = doubleResult;
                fractionResult = fractionBase;
            }
        }

        return fractionResult;
    }

    private static double Get_FractionalPartAfterDecimalPoint(System.Collections.ArrayList arlNumbers, double dBase)
    {
        double dWholeNumber;

        // A near-zero remainder ends the expansion instead of being inverted into a huge term.
        if (arlNumbers.Count != 0 && Math.Abs(dBase) < 1E-09)
        {
            return 0D;
        }

        if (arlNumbers.Count != 0)
        {
            dBase = 1D / dBase;
        }

        dWholeNumber = Math.Floor(dBase);
        arlNumbers.Add(dWholeNumber);
        return dBase - dWholeNumber;
    }

    /// <summary>
    /// Folds from the last term: r = t_last, then r = t_i + 1/r for each earlier term. An empty
    /// list returns null.
    /// </summary>
    public static NumberParts FromTerms(System.Collections.ArrayList arlNumbers)
    {
        if (arlNumbers == null)
            throw new ArgumentNullException("arlNumbers");

        NumberParts frResult = null;

        int iCount = arlNumbers.Count;

        if (iCount > 0)
        {
            frResult = new NumberParts((double)arlNumbers[iCount - 1], 1);

            for (int iIndex2 = iCount - 2; iIndex2 >= 0; iIndex2 -= 1)
            {
                double dNumerator = (double)arlNumbers[iIndex2];

                frResult = Add(frResult.Invert(), FromDouble(dNumerator));
            }
        }

        return frResult;
    }

    public static NumberParts FromDouble(double value)
    {
        return new NumberParts(value);
    }

    public static double ToDouble(NumberParts fraction)
    {
        return fraction.Numerator / fraction.Denominator;
    }

    private static double Get_AbsoluteDifference(NumberParts fractionResult, double baseValue)
    {
        double dAbsoluteDifference = Math.Abs(ToDouble(fractionResult) - baseValue);

        return dAbsoluteDifference;
    }

    /// <summary>
    /// Runs Euclid's algorithm on both values rounded to whole numbers. It returns 1 when the
    /// smaller value rounds to 0, so a zero numerator keeps its denominator.
    /// </summary>
    private static double GreatestCommonDivisor(double value1, double value2)
    {
        double dLarger = Math.Round(Math.Max(value1, value2));
        double dSmaller = Math.Round(Math.Min(value1, value2));
        double dRemainder = dLarger % dSmaller;

        if (dSmaller == 0D)
        {
            return 1D;
        }

        while (dRemainder != 0D)
        {
            dLarger = dSmaller;
            dSmaller = dRemainder;
            dRemainder = Math.Round(dLarger % dSmaller);
        }

        return dSmaller;
    }

    /// <summary>
    /// Cross-multiplies, then divides both parts by their common divisor; for example, 2/4 + 0/1
    /// gives 1/2.
    /// </summary>
    public static NumberParts Add(NumberParts fraction1, NumberParts fraction2)
    {
        double dNumerator = fraction1.Numerator * fraction2.Denominator + fraction1.Denominator * fraction2.Numerator;
        double dDenominator = fraction2.Denominator * fraction1.Denominator;
        double dDivisor = GreatestCommonDivisor(dNumerator, dDenominator);

        dNumerator /= dDivisor;

        var fractionSum = new NumberParts(dNumerator, dDenominator / dDivisor);

        return fractionSum;
    }

    /// <summary>
    /// Swaps the parts in place and returns the same instance, so the caller's fraction changes.
    /// </summary>
    internal NumberParts Invert()
    {
        double dTemp = Numerator;
        Numerator = Denominator;
        Denominator = dTemp;
        return this;
    }

    public override string ToString()
    {
        return Numerator.ToString() + "/" + Denominator.ToString();
    }

    internal double Denominator
    {
        get { return m_dDenominator; }
        set { m_dDenominator = value; }
    }

    /// <summary>
    /// The integer part of log10 plus one: 4 gives 1, while 10 and 99 give 2.
    /// </summary>
    internal int DigitCount
    {
        get
        {
            double dLog10 = Math.Log10(this.Denominator);
            return (int)dLog10 + 1;
        }
    }

    internal double Numerator
    {
        get { return m_dNumerator; }
        set { m_dNumerator = value; }
    }

    /// <summary>The fraction nearest to a value with at most <paramref name="maximumDigits"/> digits in its denominator.</summary>
    internal static NumberParts a(double value, int maximumDigits)
    {
        return ApproximateFraction(value, maximumDigits);
    }

    internal double c()
    {
        return this.Numerator;
    }

    internal double a()
    {
        return this.Denominator;
    }
}
