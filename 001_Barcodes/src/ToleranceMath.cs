/*
 * Treats two floats or two doubles as equal when they differ by less than 0.0001.
 */
using System;
internal static class ToleranceMath {
    public static bool AlmostEqual(float first, float second)
    {
        return (Math.Abs((float) (first - second)) < 0.0001);
    }

    public static bool AlmostEqual(double first, double second)
    {
        return (Math.Abs(first - second) < 0.0001);
    }
}
