/// <summary>
/// An inclusive range of channel levels, as CurvesFilter tests each level against it.
/// </summary>
public class ChannelRange {
    public ChannelRange(int min, int max) {
        this.min = min;
        this.max = max;
    }
    public int Min {
        get { return min; }
    }
    public int Max {
        get { return max; }
    }
    private readonly int min;
    private readonly int max;
}
