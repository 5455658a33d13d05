/// <summary>
/// Sends CAPA and turns the reply into an array of capability lines: Fetch hands the static Parse
/// to the inherited LoadWith, which gives it the response entries.
/// </summary>
internal class CapaCommand : ProviderLoader {
    public CapaCommand() {
    }
    private static string[] Parse(EntryList response, string argument) {
        Entry[] entries = response.Items();
        if (entries == null || entries.Length < 1) {
            if (TraceLog<Pop3Trace>.IsEnabled()) {
                TraceLog<Pop3Trace>.Write("{97D2B07E-E346-4870-B298-D74085CFD64C}#0", "Parse", "Invalid server response: invalid size.");
            }
            throw new Valrozo.Networks.Pop3.Pop3Exception("Pop3 server returned an invalid response.");
        }
        // A non-Ok status, or a reply with no entry between the first and the last, yields null
        // rather than an exception.
        if (entries[0].GetRank() != EntryKind.Ok || entries.Length <= 2) {
            if (TraceLog<Pop3Trace>.IsEnabled()) {
                TraceLog<Pop3Trace>.Write("{97D2B07E-E346-4870-B298-D74085CFD64C}#0", "Parse", "Invalid server response:" + response.ToString());
            }
            return null;
        }
        // The first entry and the last are left out; for example five entries give three
        // capabilities, taken from entries 1 to 3.
        string[] capabilities = new string[entries.Length - 2];
        for (int i = 1; i < entries.Length - 1; i++) {
            capabilities[i - 1] = entries[i].GetCode();
        }
        return capabilities;
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("CAPA").Commit();
        return "CAPA";
    }
    public string[] Fetch(Pop3Session session, string argument) {
        return this.LoadWith<string[]>(session, argument, new System.Func<EntryList, string, string[]>(CapaCommand.Parse));
    }
}
