/// <summary>
/// Wraps an IEnumerator&lt;T&gt; so callers can look ahead, put items back and later rewind to a
/// saved point. Every read goes through MoveNext. MoveNext first takes from the Pushback list and
/// only pulls from the source when that list is empty. Each item newly pulled from the source is
/// also appended to every open Checkpoint. A Checkpoint snapshots the pushback list when it is made
/// and collects later source items. On Rollback or Dispose it installs the snapshot plus those
/// items as the new pushback, so they are read again. Commit drops the checkpoint without
/// rewinding.
/// </summary>
internal class BacktrackingEnumerator<T> : global::System.Collections.Generic.IEnumerator<T> {
    private global::System.Collections.Generic.IEnumerator<T> source;
    private T current;
    /// <summary>
    /// Items waiting to be re-read. The first node is the next item MoveNext returns, so Unread and
    /// UnreadCurrent add at the front and Rollback rebuilds the list in read order.
    /// </summary>
    public global::System.Collections.Generic.LinkedList<T> Pushback {
        get;
        private set;
    }
    /// <summary>
    /// Open checkpoints in creation order; each one's index field is its position here when it was
    /// added.
    /// </summary>
    internal global::System.Collections.Generic.List<Checkpoint> Checkpoints {
        get;
        private set;
    }
    public BacktrackingEnumerator(global::System.Collections.Generic.IEnumerator<T> source) {
        this.source = source;
        this.Pushback = new global::System.Collections.Generic.LinkedList<T>();
        this.Checkpoints = new global::System.Collections.Generic.List<Checkpoint>();
    }
    /// <summary>
    /// Pushes to the front, so the last item unread is the first read again: unreading a then b
    /// yields b, then a.
    /// </summary>
    public void Unread(T item) {
        this.Pushback.AddFirst(item);
    }
    public Checkpoint CreateCheckpoint() {
        var checkpoint = new Checkpoint(this);
        this.Checkpoints.Add(checkpoint);
        return checkpoint;
    }
    /// <summary>
    /// Peeks without consuming, because the item read is put straight back. At the end of input,
    /// item is default(T) and the result is false.
    /// </summary>
    public bool TryRead(out T item) {
        if (this.MoveNext()) {
            item = this.Current;
            this.Unread(item);
            return true;
        } else {
            item = default(T);
            return false;
        }
    }
    /// <summary>
    /// Peeks like TryRead but reports only the predicate's verdict. The item stays unread whether
    /// or not it matches, and an exhausted stream gives false.
    /// </summary>
    public bool TryPeek(global::System.Func<T, bool> predicate) {
        if (this.MoveNext()) {
            var item = this.Current;
            this.Unread(item);
            return predicate(item);
        } else {
            return false;
        }
    }
    /// <summary>
    /// Consumes one item; at the end of input it throws IndexOutOfRangeException instead of
    /// returning a default.
    /// </summary>
    public T Read() {
        if (this.MoveNext()) {
            {
                return this.Current;
            }
        }
        throw new global::System.IndexOutOfRangeException();
    }
    /// <summary>
    /// Consumes the next item only when it matches; a non-match is put back, so a failed match
    /// leaves the position unchanged.
    /// </summary>
    public bool MatchNext(global::System.Func<T, bool> predicate) {
        if (this.MoveNext()) {
            var item = this.Current;
            if (predicate(item))
                return true;
            this.Unread(item);
            return false;
        }
        return false;
    }
    /// <summary>
    /// Consumes items accepted by skip until one satisfies predicate. Skipped items stay consumed
    /// even when the call returns false; only the first item that neither matches nor is skippable
    /// is put back. Predicate is tested before skip, so an item both accept counts as the match.
    /// </summary>
    public bool MatchPair(global::System.Func<T, bool> predicate, global::System.Func<T, bool> skip) {
        while (this.MoveNext()) {
            {
                var item = this.Current;
                if (predicate(item))
                    return true;
                if (!skip(item)) {
                    this.Unread(item);
                    return false;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Collects the run of matching items from the current position and puts back the first
    /// non-matching item; an empty list means nothing was consumed.
    /// </summary>
    public global::System.Collections.Generic.List<T> ReadWhile(global::System.Func<T, bool> predicate) {
        var items = new global::System.Collections.Generic.List<T>();
        while (this.MoveNext()) {
            {
                var item = this.Current;
                if (predicate(item)) {
                    items.Add(item);
                } else {
                    this.Unread(item);
                    break;
                }
            }
        }
        return items;
    }
    /// <summary>
    /// Discards the matching run; afterwards the next read gives the first rejected item, or the
    /// stream is at its end.
    /// </summary>
    public void SkipWhile(global::System.Func<T, bool> predicate) {
        while (this.MoveNext()) {
            {
                var item = this.Current;
                if (predicate(item))
                    continue;
                this.Unread(item);
                break;
            }
        }
    }
    public T Current {
        get {
            return this.current;
        }
    }
    public void Dispose() {
        if (this.source != null)
            this.source.Dispose();
    }
    object global::System.Collections.IEnumerator.Current {
        get {
            return this.current;
        }
    }
    public bool MoveNext() {
        // Pushback is served first, and items taken from it are not passed to checkpoints; only
        // items new from the source are recorded.
        if (this.Pushback.Count > 0) {
            this.current = this.Pushback.First.Value;
            this.Pushback.RemoveFirst();
            return true;
        }
        if (!this.source.MoveNext())
            return false;
        this.current = this.source.Current;
        foreach (var checkpoint in this.Checkpoints) {
            {
                checkpoint.Add2(this.current);
            }
        }
        return true;
    }
    /// <summary>
    /// Puts back the item MoveNext last returned, whether it came from the source or from pushback.
    /// </summary>
    public void UnreadCurrent() {
        this.Pushback.AddFirst(this.current);
    }
    public void Reset() {
        throw new global::System.NotImplementedException();
    }
    /// <summary>
    /// A position to return to. It must be created through CreateCheckpoint, so it is registered in
    /// Checkpoints and receives new items. In a using block it rolls back unless Commit ran first.
    /// </summary>
    public class Checkpoint : global::System.IDisposable {
        private int index;
        public Checkpoint(BacktrackingEnumerator<T> owner) {
            this.Items = new global::System.Collections.Generic.LinkedList<T>();
            foreach (var item in owner.Pushback)
                this.Items.AddLast(item);
            this.Owner = owner;
            // Read before CreateCheckpoint adds this instance, so it equals the position the
            // instance will take in Checkpoints.
            this.index = owner.Checkpoints.Count;
        }
        public global::System.Collections.Generic.LinkedList<T> Items {
            get;
            private set;
        }
        private BacktrackingEnumerator<T> Owner {
            get;
            set;
        }
        /// <summary>
        /// Keeps everything read since the checkpoint as consumed; setting Items to null stops
        /// Dispose from rolling back.
        /// </summary>
        public void Commit() {
            this.Owner.Checkpoints.RemoveAt(this.index);
            this.Items = null;
        }
        /// <summary>
        /// Replaces any current pushback with the snapshot followed by the source items read since,
        /// in read order. Example: if pushback was [x] at creation and y and z were then pulled
        /// from the source, the next reads give x, y, z.
        /// </summary>
        public void Rollback() {
            this.Owner.Pushback.Clear();
            using (var enumerator = this.Items.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    var item = enumerator.Current;
                    this.Owner.Pushback.AddLast(item);
                }
            }
            this.Owner.Checkpoints.RemoveAt(this.index);
            this.Items = null;
        }
        public void Add2(T item) {
            this.Items.AddLast(item);
        }
        /// <summary>
        /// Rolls back only if neither Commit nor Rollback has run, since both set Items to null.
        /// </summary>
        public void Dispose() {
            if (this.Items != null)
                this.Rollback();
        }
    }
}
