using System;
using System.Threading;

/// <summary>
/// State of one asynchronous operation: End marks it complete and calls the callback, Set completes
/// it with an error that Wait throws.
/// </summary>
internal class AsyncResultBase : IAsyncResult
{
    private readonly object owner;
    private readonly object state;
    private readonly AsyncCallback callback;
    private readonly int startThread;
    private ManualResetEvent waitHandle;
    private Exception error;
    private bool completed;
    private bool completedSynchronously;

    internal AsyncResultBase(object owner, object state, AsyncCallback callback)
    {
        this.owner = owner;
        this.state = state;
        this.callback = callback;
        this.startThread = Thread.CurrentThread.ManagedThreadId;
    }

    internal object Owner
    {
        get { return this.owner; }
    }

    public object AsyncState
    {
        get { return this.state; }
    }

    public bool CompletedSynchronously
    {
        get { return this.completedSynchronously; }
    }

    public bool IsCompleted
    {
        get { return this.completed; }
    }

    public WaitHandle AsyncWaitHandle
    {
        get
        {
            lock (this)
            {
                if (this.waitHandle == null)
                    this.waitHandle = new ManualResetEvent(this.completed);
                return this.waitHandle;
            }
        }
    }

    /// <summary>
    /// An operation that is already complete cannot take another error, so that error must be
    /// thrown instead.
    /// </summary>
    internal bool IsFatal()
    {
        return this.completed;
    }

    internal void Set(Exception exception)
    {
        this.error = exception;
        this.End();
    }

    /// <summary>
    /// Completes the operation once; it counts as synchronous when it ends on the thread that began it.
    /// </summary>
    internal void End()
    {
        lock (this)
        {
            if (this.completed)
                return;
            this.completed = true;
            this.completedSynchronously = Thread.CurrentThread.ManagedThreadId == this.startThread;
            if (this.waitHandle != null)
                this.waitHandle.Set();
        }
        if (this.callback != null)
            this.callback(this);
    }

    internal void Wait()
    {
        if (!this.completed)
            this.AsyncWaitHandle.WaitOne();
        if (this.error != null)
            throw this.error;
    }
}
