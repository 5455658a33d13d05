using System;

internal abstract class EntityLoader<TSession, TList, TItem> where TSession : MailSession where TList : ItemList<TItem> where TItem : Item, new()
{
    /// <summary>
    /// Both overloads pass the resolved key, not the caller's, to Fetch.
    /// </summary>
    public virtual TList LoadResolved(TSession session, string key)
    {
        string text = this.ResolveKey(session, key);
        return this.Fetch(session, text);
    }

    public virtual TList Load(TSession session)
    {
        // A null key asks the subclass to pick its own default.
        string text = this.ResolveKey(session, null);
        return this.Fetch(session, text);
    }

    /// <summary>
    /// Unlike the other loaders, this writes the key to the session buffer and flushes it before
    /// reading, and the key is used as given with no resolving.
    /// </summary>
    public TList Refresh(TSession session, string key)
    {
        session.Buffer().Write2(key).Flush();
        return this.Fetch(session, key);
    }

    /// <summary>
    /// The selector gets the resolved key alongside the list, so callers can see what was actually
    /// used.
    /// </summary>
    public virtual TResult LoadWith<TResult>(TSession session, string key, Func<TList, string, TResult> selector)
    {
        string text = this.ResolveKey(session, key);
        TList t = this.Fetch(session, text);
        return selector(t, text);
    }

    public abstract string ResolveKey(TSession session, string key);

    public abstract TList Fetch(TSession session, string key);

    protected EntityLoader()
    {
    }
}
