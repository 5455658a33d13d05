/*
 * Converts integers to base-8 digit strings by recursion: each call converts the quotient by eight
 * first, then appends the remainder as the last digit.
 */
using System;

internal sealed class OctalConverter
{
    public static String ToOctal(Int32 value)
    {
        if (value < 8)
        {
            return value.ToString();
        }
        else
        {
            // For example, 83 gives ToOctal(10) plus "3", and 10 gives "1" plus "2", so the result
            // is "123".
            return ToOctal(Convert.ToInt32(value / 8)) + (value % 8);
        }
    }
    public static String ToOctal(Int64 value)
    {
        if (value < 8)
        {
            return value.ToString();
        }
        else
        {
            return ToOctal(Convert.ToInt64(value / 8)) + (value % 8);
        }
    }
    public static String ToOctal(UInt32 value)
    {
        if (value < 8)
        {
            return value.ToString();
        }
        else
        {
            return ToOctal(Convert.ToUInt32(value / 8)) + (value % 8);
        }
    }
}
