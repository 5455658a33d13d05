/*
 * Runs a tagged IMAP command either synchronously or through the Begin/End asynchronous pattern.
 * BeginExecute starts flushing the session's buffered command and, without waiting, prepares the
 * reader for the tag and starts reading responses. Both operations report into one
 * AsyncCommandState, either inline when they finish synchronously or through the two cached static
 * callbacks. EndExecute waits on that state and returns the responses or rethrows the stored
 * exception.
 */
using System;

internal class AsyncCommandHelper
{
    /// <summary>
    /// Created once and shared by every call; per-call data travels in the AsyncState of each
    /// IAsyncResult.
    /// </summary>
    private static AsyncCallback readCompletedCallback = new AsyncCallback(OnReadCompleted);
    private static AsyncCallback flushCompletedCallback = new AsyncCallback(OnFlushCompleted);

    internal AsyncCommandHelper()
    {
    }

    internal static IAsyncResult BeginExecute(ImapSession session, string tag, AsyncCallback callback, object state)
    {
        AsyncCommandState asyncState = new AsyncCommandState(session, callback, state);
        // Each AddOperation is matched by a CompleteOperation, either in the synchronous branch
        // below or in the matching callback.
        asyncState.AddOperation();

        IAsyncResult flushResult = session.BeginFlush(flushCompletedCallback, asyncState);

        if (flushResult.CompletedSynchronously)
        {
            session.EndFlush(flushResult);
            asyncState.CompleteOperation();
        }

        ImapTransport transport = session.Reader.Prepare(tag);
        asyncState.AddOperation();

        IAsyncResult readResult = transport.BeginReadResponses(readCompletedCallback, asyncState);

        if (readResult.CompletedSynchronously)
        {
            Job[] responses = session.Reader.Transport.EndReadResponses(readResult);

            // An error already stored, for example by the flush callback, is kept rather than
            // replaced by the responses.
            if (!(asyncState.Result is Exception))
            {
                asyncState.SetResult(responses);
            }

            asyncState.CompleteOperation();
        }

        asyncState.Release();
        return asyncState;
    }

    internal static Job[] EndExecute(IAsyncResult asyncResult)
    {
        object result = AsyncCommandState.WaitForResult(asyncResult);

        if (result is Exception)
        {
            throw (Exception)result;
        }

        return (Job[])result;
    }

    private static void OnReadCompleted(IAsyncResult asyncResult)
    {
        // BeginExecute ends synchronous completions itself, so the callback leaves that work to
        // it.
        if (asyncResult.CompletedSynchronously)
        {
            return;
        }

        AsyncCommandState asyncState = (AsyncCommandState)asyncResult.AsyncState;

        try
        {
            ImapSession session = (ImapSession)asyncState.Session;
            Job[] responses = session.Reader.Transport.EndReadResponses(asyncResult);

            if (!(asyncState.Result is Exception))
            {
                asyncState.SetResult(responses);
            }

            asyncState.CompleteOperation();
        }
        catch (Exception ex)
        {
            // The failure is stored on the state for EndExecute to rethrow.
            asyncState.SetError(ex);
        }
    }

    private static void OnFlushCompleted(IAsyncResult asyncResult)
    {
        if (asyncResult.CompletedSynchronously)
        {
            return;
        }

        AsyncCommandState asyncState = (AsyncCommandState)asyncResult.AsyncState;

        try
        {
            ImapSession session = (ImapSession)asyncState.Session;
            session.EndFlush(asyncResult);
            asyncState.CompleteOperation();
        }
        catch (Exception ex)
        {
            asyncState.SetError(ex);
        }
    }

    /// <summary>
    /// Sends the buffered command line before reading the tagged responses; ExecuteCommandSync
    /// reads without flushing, so its line must already be sent.
    /// </summary>
    internal static Job[] ExecuteCommand(ImapSession session, string tag)
    {
        session.Flush();
        return session.Reader.Prepare(tag).ReadResponses();
    }

    internal static Job[] ExecuteCommandSync(ImapSession session, string tag)
    {
        return session.Reader.Prepare(tag).ReadResponses();
    }
}
