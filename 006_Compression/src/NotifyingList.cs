/*
 * Keeps a list of objects that raises one change notification for each insert, removal,
 * replacement or clear, and again whenever HandleChildChanged is invoked by a contained item. Each
 * item implementing IChangeSource is handed a handler bound to this list through a when it enters
 * and through b when it leaves. Handler registration on the list itself is lock-free, using
 * compare-and-swap loops over one delegate field.
 */
using System;
using System.Threading;

internal class NotifyingList : ObjectListBase, IChangeSource
{
    /// <summary>
    /// Multicast delegate of subscribers; null when there are none, which PendChanges checks before
    /// invoking.
    /// </summary>
    private ChangeHandler changed;

    internal NotifyingList()
    {
    }

    internal NotifyingList(NotifyingList template) : base(template)
    {
    }

    void PendChanges()
    {
        if (changed != null) changed(this, new EventArgs());
    }

    protected override void OnClearing(ref bool handled)
    {
        // Runs before ClearAll drops the items, so every current item can still be reached; unused
        // slots past Count are null and fail the cast.
        foreach (Object obj in GetItemsArray())
        {
            IChangeSource child = obj as IChangeSource;
            if (child != null) child.b(new ChangeHandler(HandleChildChanged));
        }

        PendChanges();
    }

    protected override void OnInserted(int index, Object value)
    {
        IChangeSource child = value as IChangeSource;
        if (child != null) child.a(new ChangeHandler(HandleChildChanged));

        PendChanges();
    }

    internal void HandleChildChanged(Object sender, EventArgs e) {
        PendChanges();
    }

    protected override void OnRemoved(int index, Object value)
    {
        IChangeSource child = value as IChangeSource;
        if (child != null) child.b(new ChangeHandler(HandleChildChanged));

        PendChanges();
    }

    protected override void OnReplaced(int index, object oldValue, object newValue)
    {
        IChangeSource child;

        child = oldValue as IChangeSource;
        if (child != null) child.b(new ChangeHandler(HandleChildChanged));

        child = newValue as IChangeSource;
        if (child != null) child.a(new ChangeHandler(HandleChildChanged));

        PendChanges();
    }

    #region IChangeSource Members

    public void AddHandler(ChangeHandler handler)
    {
        ChangeHandler current = changed;
        ChangeHandler original;
        do
        {
            original = current;
            ChangeHandler combined = (ChangeHandler)Delegate.Combine(original, handler);
            // Publishes combined only if changed still holds original; otherwise current receives
            // the newer value and the loop retries, so a concurrent add or remove is not lost.
            current = Interlocked.CompareExchange(ref changed, combined, original);
        }
        while ((object)current != (object)original);
    }

    void IChangeSource.a(ChangeHandler handler)
    {
        AddHandler(handler);
    }

    public void RemoveHandler(ChangeHandler handler)
    {
        ChangeHandler current = changed;
        ChangeHandler original;
        do
        {
            original = current;
            ChangeHandler reduced = (ChangeHandler)Delegate.Remove(original, handler);
            current = Interlocked.CompareExchange(ref changed, reduced, original);
        }
        while ((object)current != (object)original);
    }

    void IChangeSource.b(ChangeHandler handler)
    {
        RemoveHandler(handler);
    }

    #endregion
}
