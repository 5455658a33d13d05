/// <summary>
/// Sends TOP with its argument and rebuilds a mail message from the returned lines; Fetch passes
/// the static Parse to the inherited LoadWith.
/// </summary>
internal class TopCommand : ProviderLoader {
    public TopCommand() {
    }
    private static Valrozo.Networks.Mail.MailMessage Parse(EntryList response, string argument) {
        Entry[] entries = response.Items();
        // An absent or empty reply is an error here, not a null result.
        if (entries == null || entries.Length == 0) {
            if (TraceLog<Pop3Trace>.IsEnabled()) {
                TraceLog<Pop3Trace>.Write("{0887D4AB-C89D-4483-B3C6-9BB6FB94CC87}#0", "Parse", "Invalid server response: invalid size.");
            }
            throw new Valrozo.Networks.Pop3.Pop3Exception("Pop3 server returned an invalid response.");
        }
        // A non-Ok status, or a reply with no line between the first and last entry, also throws
        // and quotes the first entry.
        if (entries[0].GetRank() != EntryKind.Ok || entries.Length <= 2) {
            if (TraceLog<Pop3Trace>.IsEnabled()) {
                TraceLog<Pop3Trace>.Write("{0887D4AB-C89D-4483-B3C6-9BB6FB94CC87}#0", "Parse", "Invalid server response:" + response.ToString());
            }
            throw new Valrozo.Networks.Pop3.Pop3Exception(string.Format("Pop3 server returned an invalid response. {0}", entries[0].ToString()));
        }
        try {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            // Middle entries are joined with line breaks; for example four entries give the two
            // lines from entries 1 and 2.
            for (int i = 1; i < entries.Length - 1; i++) {
                text.AppendLine(entries[i].GetCode());
            }
            System.IO.Stream stream = new StringBuilderStream(text);
            return Valrozo.Networks.Mail.MailMessage.Load(stream);
        } catch (System.Exception error) {
            if (TraceLog<Pop3Trace>.IsEnabled()) {
                TraceLog<Pop3Trace>.Write("{0887D4AB-C89D-4483-B3C6-9BB6FB94CC87}#0", "Parse", "Invalid server response:" + response.ToString() + " exception:" + error.ToString());
            }
            throw new Valrozo.Networks.Pop3.Pop3Exception("Pop3 server returned an invalid response.", error);
        }
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("TOP").Append(' ').Append(argument).Commit();
        return "TOP";
    }
    public Valrozo.Networks.Mail.MailMessage Fetch(Pop3Session session, string argument) {
        return this.LoadWith<Valrozo.Networks.Mail.MailMessage>(session, argument, new System.Func<EntryList, string, Valrozo.Networks.Mail.MailMessage>(TopCommand.Parse));
    }
}
