/*
 * Treats two floats or two doubles as equal when they differ by less than 0.0001. For example,
 * 1.00005 and 1.0 count as equal.
 */
using System;

internal static class FloatMath
{
	public static bool IsNearlyEqual(float first, float second)
	{
		return Math.Abs(first - second) < 0.0001;
	}

	public static bool IsNearlyEqualDouble(double first, double second)
	{
		return Math.Abs(first - second) < 0.0001;
	}
}
