/// <summary>
/// Sends the buffered POP3 command and reads its reply. CAPA, TOP and RETR always answer with
/// several lines, LIST and UIDL only when sent without an argument.
/// </summary>
internal static class CommandResponseFactory
{
    internal static EntryList Create(Pop3Session session, string command)
    {
        bool multiLine = IsMultiLine(command, session.Buffer().GetLength());
        session.Flush();
        return session.Reader.ReadResponse(command, multiLine);
    }


    /// <summary>
    /// length is that of the buffered line, CRLF included: "LIST\r\n" is 6.
    /// </summary>
    private static bool IsMultiLine(string command, int length)
    {
        switch (command)
        {
            case "CAPA":
            case "TOP":
            case "RETR":
                return true;
            case "LIST":
            case "UIDL":
                return length == command.Length + 2;
            default:
                return false;
        }
    }
}
