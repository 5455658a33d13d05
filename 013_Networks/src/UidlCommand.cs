/// <summary>
/// Sends UIDL and turns the reply into a collection of message numbers with their unique ids; Fetch
/// passes the static Parse to the inherited LoadWith.
/// </summary>
internal class UidlCommand : ProviderLoader {
    public UidlCommand() {
    }
    private static Valrozo.Networks.Pop3.Pop3MessageCollection Parse(EntryList response, string argument) {
        Entry[] entries = response.Items();
        if (entries == null || entries.Length < 2) {
            // Traced without the IsEnabled check, and an empty collection is returned.
            TraceLog<Pop3Trace>.Write("{BF9A2FD1-A446-4A4D-8902-1C314D4D68F5}#0", "Parse", "Invalid server response: invalid size.");
            return new Valrozo.Networks.Pop3.Pop3MessageCollection();
        }
        Valrozo.Networks.Pop3.Pop3MessageCollection messages = new Valrozo.Networks.Pop3.Pop3MessageCollection();
        // Every failure in this parser yields an empty collection, never null or an exception,
        // unlike LIST.
        if (entries[0].GetRank() != EntryKind.Ok) {
            if (TraceLog<Pop3Trace>.IsEnabled()) {
                TraceLog<Pop3Trace>.Write("{BF9A2FD1-A446-4A4D-8902-1C314D4D68F5}#0", "Parse", "Invalid server response:" + entries.ToString());
            }
            return messages;
        }
        // Two entries mean no listing lines between the first and the last, so the collection
        // stays empty.
        if (entries.Length <= 2) {
            return messages;
        }
        // Each middle line gives a number and an id; for example "2 abc" becomes message 2 with id
        // abc.
        for (int i = 1; i < entries.Length - 1; i++) {
            AuthTokenEnumerator tokens = new AuthTokenEnumerator(entries[i].GetCode());
            string[] parts = new string[2];
            // Short lines are traced and skipped.
            if (2 != tokens.ReadTokens(2, parts)) {
                if (TraceLog<Pop3Trace>.IsEnabled()) {
                    TraceLog<Pop3Trace>.Write("{BF9A2FD1-A446-4A4D-8902-1C314D4D68F5}#0", "Parse", "Invalid server response:" + entries.ToString());
                }
                continue;
            }
            try {
                long number = long.Parse(parts[0]);
                string uid = parts[1];
                messages.Add(new Valrozo.Networks.Pop3.Pop3Message((int)number, uid));
            } catch {
                if (TraceLog<Pop3Trace>.IsEnabled()) {
                    TraceLog<Pop3Trace>.Write("{BF9A2FD1-A446-4A4D-8902-1C314D4D68F5}#0", "Parse", "Invalid server response:" + entries.ToString());
                }
            }
        }
        return messages;
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("UIDL");
        // Only null suppresses the argument; an empty string still writes a trailing space.
        if (argument != null) {
            session.Buffer().Append(' ').Append(argument);
        }
        session.Buffer().Commit();
        return "UIDL";
    }
    public Valrozo.Networks.Pop3.Pop3MessageCollection Fetch(Pop3Session session, string argument) {
        return this.LoadWith<Valrozo.Networks.Pop3.Pop3MessageCollection>(session, argument, new System.Func<EntryList, string, Valrozo.Networks.Pop3.Pop3MessageCollection>(UidlCommand.Parse));
    }
}
