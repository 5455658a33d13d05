/// <summary>
/// Treats two numbers as equal when their absolute difference is below 0.0001, for float and double
/// alike.
/// </summary>
internal static class ApproximateComparison {
    public static bool AreEqual(float A_0, float A_1) {
        return System.Math.Abs(A_0 - A_1) < 0.0001;
    }
 
    public static bool AreEqual(double A_0, double A_1) {
        return System.Math.Abs(A_0 - A_1) < 0.0001;
    }
}
