/// <summary>
/// Solver variant whose only difference from PatternSolver is the fixed flag value it reports.
/// </summary>
internal class DataBarTruncatedDecoder : PatternSolver {

    internal override long GetFlags() {
        return 68719476736L;
    }

    public DataBarTruncatedDecoder() {
    }
}
