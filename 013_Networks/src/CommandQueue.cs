using System.Threading;

/// <summary>
/// Hands out the IMAP command tags of one session: A0001, A0002, ...
/// </summary>
internal class CommandQueue
{
    private int counter;

    public string NextTag()
    {
        return "A" + Interlocked.Increment(ref this.counter).ToString("D4");
    }
}
