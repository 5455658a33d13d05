using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads the replies of the POP3 session: the status line ("+OK", "-ERR" or a "+ " continuation)
/// and, for a multi-line reply, its lines up to the "." terminator with dot-stuffing undone.
/// </summary>
internal class ResponseReader2 : LineReader
{
    private readonly Pop3Session session;

    internal ResponseReader2(Stream stream, Pop3Session session)
        : base(stream)
    {
        this.session = session;
    }

    internal EntryList ReadResponse(string command)
    {
        return this.ReadResponse(command, false);
    }

    /// <summary>
    /// The entries are the status line, then for a positive multi-line reply each line and the
    /// terminator ".".
    /// </summary>
    internal EntryList ReadResponse(string command, bool multiLine)
    {
        List<Entry> entries = new List<Entry>();
        string status = this.ReadLine();
        EntryKind kind;
        if (status.StartsWith("+OK", StringComparison.OrdinalIgnoreCase))
            kind = EntryKind.Ok;
        else if (status.StartsWith("+", StringComparison.Ordinal))
            kind = EntryKind.Continue;
        else
            kind = EntryKind.Error;
        entries.Add(new Entry(command, kind, status));
        if (multiLine && kind == EntryKind.Ok)
        {
            while (true)
            {
                string line = this.ReadLine();
                if (line == ".")
                {
                    entries.Add(new Entry(command, EntryKind.Ok, line));
                    break;
                }
                if (line.StartsWith(".", StringComparison.Ordinal))
                    line = line.Substring(1);
                entries.Add(new Entry(command, EntryKind.Ok, line));
            }
        }
        return new EntryList(command, entries.ToArray());
    }

    protected override bool OnDataReceiving(ReadBufferedStream stream, byte[] buffer, int offset, int count, ref int read)
    {
        return this.session.RaiseDataReceiving(stream, buffer, offset, count, ref read);
    }

    protected override void OnDataReceived(byte[] buffer, int offset, int count)
    {
        this.session.RaiseDataReceived(buffer, offset, count);
    }
}
