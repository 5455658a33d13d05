/// <summary>
/// Sends STAT and reads the mailbox message count and total size from the first reply entry; the
/// session Fetch hands the parsing Fetch overload to the inherited LoadWith.
/// </summary>
internal class StatCommand : Pop3SimpleCommand {
    public StatCommand() {
    }
    public Valrozo.Networks.Pop3.Pop3Mailbox Fetch(EntryList response, string argument) {
        Entry status = response.Items()[0];
        long size = -1L;
        long count = -1L;
        if (status.GetRank() == EntryKind.Ok) {
            AuthTokenEnumerator tokens = new AuthTokenEnumerator(status.GetCode());
            // The first token is skipped, so for tokens A 2 4096 the count is 2 and the size is
            // 4096.
            tokens.MoveNext();
            string[] parts = new string[2];
            if (2 == tokens.ReadTokens(2, parts)) {
                try {
                    count = long.Parse(parts[0]);
                    size = long.Parse(parts[1]);
                    return new Valrozo.Networks.Pop3.Pop3Mailbox((int)count, size);
                } catch (System.Exception) {
                    if (TraceLog<Pop3Trace>.IsEnabled()) {
                        TraceLog<Pop3Trace>.Write("{EA8E372C-B654-41E8-9D19-9AD080F95728}#0", "Parse", "Invalid server response:" + status.ToString());
                    }
                    // A token that is not a number surfaces as a Pop3Exception carrying the status
                    // text.
                    throw new Valrozo.Networks.Pop3.Pop3Exception(string.Format("Pop3 server returned an invalid response. {0}", status.ToString()));
                }
            }
        }
        // Reached for a non-Ok status or a wrong token count; both end in the same exception.
        if (TraceLog<Pop3Trace>.IsEnabled()) {
            TraceLog<Pop3Trace>.Write("{EA8E372C-B654-41E8-9D19-9AD080F95728}#0", "Parse", "Invalid server response:" + status.ToString());
        }
        throw new Valrozo.Networks.Pop3.Pop3Exception(string.Format("Pop3 server returned an invalid response. {0}", status.ToString()));
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("STAT").Commit();
        return "STAT";
    }
    public Valrozo.Networks.Pop3.Pop3Mailbox Fetch(Pop3Session session, string argument) {
        // The delegate binds to the EntryList overload, the only Fetch that matches the Func
        // signature.
        return this.LoadWith<Valrozo.Networks.Pop3.Pop3Mailbox>(session, argument, new System.Func<EntryList, string, Valrozo.Networks.Pop3.Pop3Mailbox>(this.Fetch));
    }
}
