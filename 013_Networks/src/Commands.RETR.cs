/*
 * Builds a RETR command with optional arguments and turns the server's multi-line reply into
 * CRLF-joined text. ResolveKey writes the command into the session's command builder, and Fetch
 * passes Parse to the inherited LoadWith as the reply handler.
 */
using System;
using System.Text;
using Valrozo.Networks.Pop3;

internal class A4Provider : ProviderLoader
{
    internal A4Provider() { }

    private static StringBuilder Parse(EntryList list, string Response)
    {
        Entry[] segments = list.GetEntries();
        if (segments == null || segments.Length < 1)
        {
            if (TraceLog<Pop3Trace>.IsEnabled())
                TraceLog<Pop3Trace>.Append("{5D1F778E-7CAB-4E58-AD38-5E8C139B7C99}#0", "Parse", "Invalid server response: invalid size.");
            throw new Pop3Exception("Pop3 server returned an invalid response.");
        }
        // The first entry must be an OK status, and there must be at least three entries so that
        // at least one body line sits between the status and the last entry.
        if (segments[0].GetRank() != EntryKind.Ok || segments.Length <= 2)
        {
            if (TraceLog<Pop3Trace>.IsEnabled())
                TraceLog<Pop3Trace>.Append("{5D1F778E-7CAB-4E58-AD38-5E8C139B7C99}#0", "Parse", "Invalid server response:" + list.ToString());
            throw new Pop3Exception(string.Format("Pop3 server returned an invalid response. {0}", list.ToString()));
        }
        var sb = new StringBuilder();
        // Skips the first and the last entry. For example, five entries yield entries 1 to 3, each
        // followed by CRLF.
        for (int i = 1; i < segments.Length - 1; i++)
        {
            sb.Append(segments[i].GetText()).Append("\r\n");
        }
        return sb;
    }

    public override string ResolveKey(Pop3Session session, string Arguments)
    {
        session.GetCommandBuilder().Append("RETR");
        // With null or empty arguments the command is plain RETR, with no trailing space.
        if (!string.IsNullOrEmpty(Arguments)) session.GetCommandBuilder().Append(' ').Append(Arguments);
        session.GetCommandBuilder().End();
        return "RETR";
    }

    public StringBuilder Fetch(Pop3Session session, string Arguments)
    {
        return this.LoadWith<StringBuilder>(session, Arguments, new Func<EntryList, string, StringBuilder>(A4Provider.Parse));
    }
}
