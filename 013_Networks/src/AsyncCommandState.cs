using System;

/// <summary>
/// Asynchronous command of a session made of several operations (a flush, a read): it completes
/// when every operation added and the initial hold are done, or at once on an error.
/// </summary>
internal class AsyncCommandState : AsyncResultBase
{
    private int pending = 1;
    private object result;

    internal AsyncCommandState(MailSession session, AsyncCallback callback, object state)
        : base(session, state, callback)
    {
    }

    internal MailSession Session
    {
        get { return (MailSession)this.Owner; }
    }

    internal object Result
    {
        get { return this.result; }
    }

    internal void SetResult(object value)
    {
        this.result = value;
    }

    internal void SetError(Exception exception)
    {
        this.result = exception;
        this.End();
    }

    internal void AddOperation()
    {
        lock (this)
            this.pending++;
    }

    internal void CompleteOperation()
    {
        this.Release();
    }

    /// <summary>
    /// Drops one hold; the last one completes the command.
    /// </summary>
    internal void Release()
    {
        bool done;
        lock (this)
            done = --this.pending == 0;
        if (done)
            this.End();
    }

    internal static object WaitForResult(IAsyncResult asyncResult)
    {
        AsyncCommandState state = (AsyncCommandState)asyncResult;
        state.Wait();
        return state.Result;
    }
}
