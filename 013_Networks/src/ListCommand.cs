/// <summary>
/// Sends LIST and turns the reply into a collection of messages, each with a number and a size;
/// Fetch passes the static Parse to the inherited LoadWith.
/// </summary>
internal class ListCommand : ProviderLoader {
    public ListCommand() {
    }
    private static Valrozo.Networks.Pop3.Pop3MessageCollection Parse(EntryList response, string argument) {
        Entry[] entries = response.Items();
        Valrozo.Networks.Pop3.Pop3MessageCollection messages = new Valrozo.Networks.Pop3.Pop3MessageCollection();
        // Null, empty and non-Ok replies, and replies with only a first and last entry, all return
        // null rather than the empty collection built above.
        if (entries == null || entries.Length == 0 || entries[0].GetRank() != EntryKind.Ok || entries.Length <= 2) {
            if (TraceLog<Pop3Trace>.IsEnabled()) {
                TraceLog<Pop3Trace>.Write("{2C4B8D74-609A-4889-8343-C7F1147A8915}#0", "Parse", "Invalid server response:" + response.ToString());
            }
            return null;
        }
        // Each entry between the first and the last is one listing line; for example "3 1200"
        // becomes message 3 of size 1200 with a null string.
        for (int i = 1; i < entries.Length - 1; i++) {
            AuthTokenEnumerator tokens = new AuthTokenEnumerator(entries[i].GetCode());
            string[] parts = new string[2];
            // A line for which ReadTokens does not return 2 is traced and skipped, so the rest of
            // the listing is still read.
            if (2 != tokens.ReadTokens(2, parts)) {
                if (TraceLog<Pop3Trace>.IsEnabled()) {
                    TraceLog<Pop3Trace>.Write("{2C4B8D74-609A-4889-8343-C7F1147A8915}#0", "Parse", "Invalid server response:" + entries[i].GetCode());
                }
                continue;
            }
            try {
                long number = long.Parse(parts[0]);
                long size = long.Parse(parts[1]);
                messages.Add(new Valrozo.Networks.Pop3.Pop3Message((int)number, (string)null, size));
            } catch {
                if (TraceLog<Pop3Trace>.IsEnabled()) {
                    TraceLog<Pop3Trace>.Write("{2C4B8D74-609A-4889-8343-C7F1147A8915}#0", "Parse", "Invalid server response:" + entries[i].GetCode());
                }
                throw new Valrozo.Networks.Pop3.Pop3Exception(string.Format("Pop3 server returned an invalid response. {0}", entries[i].GetCode()));
            }
        }
        return messages;
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("LIST");
        if (!string.IsNullOrEmpty(argument)) {
            session.Buffer().Append(' ').Append(argument);
        }
        session.Buffer().Commit();
        return "LIST";
    }
    public Valrozo.Networks.Pop3.Pop3MessageCollection Fetch(Pop3Session session, string argument) {
        return this.LoadWith<Valrozo.Networks.Pop3.Pop3MessageCollection>(session, argument, new System.Func<EntryList, string, Valrozo.Networks.Pop3.Pop3MessageCollection>(ListCommand.Parse));
    }
}
