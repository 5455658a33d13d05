/*
 * Carries error information as event arguments: the sender, an arbitrary payload, a message string
 * and an optional inner ErrorDetail, so details can form a chain walked through Inner. The
 * constructor sets every field once and the getters only read them; the inner link is the one
 * value that can later be dropped, through ClearInner.
 */
using System.Diagnostics;

[DebuggerStepThrough()]
internal class ErrorDetail : System.EventArgs
{
    private object payload;
    private ErrorDetail inner;
    private object source;
    private string message;
    /// <summary>
    /// Shared instance with every field null, handed out by Empty; the private constructor stops
    /// other callers from building such blank instances.
    /// </summary>
    private static ErrorDetail empty = new ErrorDetail();
    private ErrorDetail()
    {
    }
    internal static ErrorDetail Empty
    {
        [DebuggerStepThrough()]
        get
        {
            return ErrorDetail.empty;
        }
    }
    public ErrorDetail(object sender, object content, string logicName)
        : this(sender, content, logicName, null)
    {
    }
    public ErrorDetail(object sender, object content, string logicName, ErrorDetail innerLog)
    {
        this.source = sender;
        this.payload = content;
        this.message = logicName;
        this.inner = innerLog;
    }
    public string Message
    {
        [DebuggerStepThrough()]
        get
        {
            return this.message;
        }
    }
    public object Payload
    {
        [DebuggerStepThrough()]
        get
        {
            return this.payload;
        }
    }
    public ErrorDetail Inner
    {
        [DebuggerStepThrough()]
        get
        {
            return this.inner;
        }
    }
    public ErrorDetail ClearInner
    {
        // The assigned value is ignored: assigning anything, even a non-null detail, only cuts the
        // chain at this node.
        set
        {
            this.inner = null;
        }
    }
    public object Source
    {
        [DebuggerStepThrough()]
        get
        {
            return this.source;
        }
    }
}
