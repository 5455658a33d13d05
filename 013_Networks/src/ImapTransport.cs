using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Reads the replies to one IMAP command: untagged "*" lines (Data), up to and including the
/// tagged completion line (Status) or a "+" continuation request (d). A line that announces a
/// literal ({n}) takes the n bytes that follow as its note and goes on after them.
/// </summary>
internal class ImapTransport
{
    private static readonly Regex Literal = new Regex(@"\{(\d+)\+?\}$");
    private readonly ResponseReader reader;
    private readonly string tag;

    internal ImapTransport(ResponseReader reader, string tag)
    {
        this.reader = reader;
        this.tag = tag;
    }

    internal Job[] ReadResponses()
    {
        List<Job> jobs = new List<Job>();
        while (true)
        {
            Job job = this.b();
            jobs.Add(job);
            if (job.GetState() != AuthStatus.Data)
                return jobs.ToArray();
        }
    }

    /// <summary>
    /// Reads one reply line. "* OK" lines, tagged OK lines and continuations carry code Ok, all
    /// others No. A second literal on the same line is put into the text as a quoted string.
    /// </summary>
    internal Job b()
    {
        string text = this.reader.ReadLine();
        string note = null;
        Match match;
        while ((match = Literal.Match(text)).Success)
        {
            string literal = this.reader.ReadBytes(int.Parse(match.Groups[1].Value));
            if (note == null)
            {
                note = literal;
                text += this.reader.ReadLine();
            }
            else
            {
                text = text.Substring(0, match.Index) + "\"" + literal.Replace("\"", "'") + "\"" + this.reader.ReadLine();
            }
        }
        if (text.StartsWith("*", StringComparison.Ordinal))
        {
            ImapErrorCode code = text.StartsWith("* OK", StringComparison.OrdinalIgnoreCase) ? ImapErrorCode.Ok : ImapErrorCode.No;
            return new Job("*", AuthStatus.Data, code, text, note);
        }
        if (text.StartsWith("+", StringComparison.Ordinal))
            return new Job("+", AuthStatus.d, ImapErrorCode.Ok, text, note);
        string[] parts = text.Split(new char[] { ' ' }, 3);
        bool ok = parts.Length > 1 && string.Equals(parts[1], "OK", StringComparison.OrdinalIgnoreCase);
        return new Job(parts[0], AuthStatus.Status, ok ? ImapErrorCode.Ok : ImapErrorCode.No, text, note);
    }

    internal IAsyncResult BeginReadResponses(AsyncCallback callback, object state)
    {
        AsyncCommandState result = new AsyncCommandState(this.reader.Session, callback, state);
        try
        {
            result.SetResult(this.ReadResponses());
        }
        catch (Exception ex)
        {
            result.SetError(ex);
            return result;
        }
        result.Release();
        return result;
    }

    internal Job[] EndReadResponses(IAsyncResult asyncResult)
    {
        object result = AsyncCommandState.WaitForResult(asyncResult);
        if (result is Exception)
            throw (Exception)result;
        return (Job[])result;
    }
}
