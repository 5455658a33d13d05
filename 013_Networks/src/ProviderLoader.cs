internal abstract class ProviderLoader : EntityLoader<Pop3Session, EntryList, Entry>
{
    /// <summary>
    /// Every POP3 command reads its reply through the same shared response parser, which turns it
    /// into an entry list.
    /// </summary>
    public override EntryList Fetch(Pop3Session session, string key)
    {
        return CommandResponseFactory.Create(session, key);
    }

    protected ProviderLoader()
    {
    }
}
