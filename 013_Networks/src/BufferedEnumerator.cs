/*
 * Wraps an IEnumerator<T> so callers can look ahead and undo reads. A linked-list buffer holds
 * pushed-back values at its front, and MoveNext drains it before pulling from the wrapped source;
 * the peek and match helpers all read through MoveNext and return unwanted values with PushBack. A
 * Checkpoint copies the buffer when created and, while in the owner's list, receives every value
 * later pulled from the source, so Rollback can rebuild the buffer and replay those reads.
 * Checkpoints are removed by the index they got at creation, so they must be finished in reverse
 * order of creation.
 */
using System;
using System.Collections.Generic;

internal partial class BufferedEnumerator<T> : IEnumerator<T>
{
    #region Checkpoint 嵌套类

    /// <summary>
    /// Holds what must be replayed to return the owner to the read position it had when this
    /// checkpoint was made.
    /// </summary>
    public class Checkpoint<TI> : IDisposable
    {
        /// <summary>
        /// Index in the owner's checkpoint list, equal to the list count just before
        /// CreateCheckpoint adds it; e.g. with two open checkpoints a third gets 2.
        /// </summary>
        private int _position;

        /// <summary>
        /// Buffered values copied at creation, followed by each value since pulled from the source,
        /// in read order; null once Commit or Rollback has run.
        /// </summary>
        private LinkedList<TI> _popupValues;

        private BufferedEnumerator<TI> _owner;

        /// <summary>
        /// The buffer is copied item by item, so later PushBack or MoveNext calls on the owner do
        /// not change the snapshot; adding to the owner's list is left to CreateCheckpoint.
        /// </summary>
        public Checkpoint(BufferedEnumerator<TI> owner)
        {
            this.SetItems(new LinkedList<TI>());
            foreach (var item in owner.GetBuffer())
            {
                this.GetItems().AddLast(item);
            }

            this.SetOwner(owner);
            this._position = owner.GetCheckpoints().Count;
        }

        #region 属性

        public LinkedList<TI> GetItems()
        {
            return _popupValues;
        }

        private void SetItems(LinkedList<TI> value)
        {
            _popupValues = value;
        }

        private BufferedEnumerator<TI> GetOwner()
        {
            return _owner;
        }

        private void SetOwner(BufferedEnumerator<TI> value)
        {
            _owner = value;
        }
        #endregion


        /// <summary>
        /// Keeps the current read position: the buffer is untouched and the saved values are
        /// dropped.
        /// </summary>
        public void Commit()
        {
            this.GetOwner().GetCheckpoints().RemoveAt(this._position);

            this.SetItems(null);
        }

        /// <summary>
        /// Replaces the whole buffer, including values pushed back since creation, with the
        /// snapshot followed by the recorded source values; e.g. buffer [a] at creation, then
        /// reading a, b, c leaves [a, b, c] after rollback.
        /// </summary>
        public void Rollback()
        {
            this.GetOwner().GetBuffer().Clear();

            // 重置所有弹出数据 
            foreach (var item in this.GetItems())
            {
                this.GetOwner().GetBuffer().AddLast(item);
            }

            // This index points at this checkpoint only while every later checkpoint has already
            // been removed.
            this.GetOwner().GetCheckpoints().RemoveAt(this._position);
            this.SetItems(null);
        }

        /// <summary>
        /// Undoes the reads unless Commit or Rollback already ran and set the items to null.
        /// </summary>
        public void Dispose()
        {
            if (this.GetItems() != null)
                Rollback();
        }

        /// <summary>
        /// 添加一个附加值
        /// </summary>
        /// <param name="value"></param>
        public void Record(TI value)
        {
            // Called by the owner's MoveNext only for values pulled from the wrapped source.
            this.GetItems().AddLast(value);
        }
    }
    #endregion

    /// <summary>
    /// 内置枚举器
    /// </summary>
    private IEnumerator<T> _enumerator;

    /// <summary>
    /// Last value given by MoveNext, from the buffer or the source; both Current properties return
    /// it.
    /// </summary>
    private T _current;

    /// <summary>
    /// Values to read before the source resumes; the front is read next.
    /// </summary>
    private LinkedList<T> _popups;

    private List<Checkpoint<T>> _popupEnumerators;

    /// <summary>
    /// 弹出数据
    /// </summary>
    public LinkedList<T> GetBuffer()
    {
        return _popups;
    }

    private void SetBuffer(LinkedList<T> value)
    {
        _popups = value;
    }

    /// <summary>
    /// 附加枚举器
    /// </summary>
    internal List<Checkpoint<T>> GetCheckpoints()
    {
        return _popupEnumerators;
    }

    private void SetCheckpoints(List<Checkpoint<T>> value)
    {
        _popupEnumerators = value;
    }

    public BufferedEnumerator(IEnumerator<T> enumerator)
    {
        this._enumerator = enumerator;
        this.SetBuffer(new LinkedList<T>());
        this.SetCheckpoints(new List<Checkpoint<T>>());
    }

    /// <summary>
    /// 弹出一个值
    /// </summary>
    /// <param name="valueToBePopuped"></param>
    public void PushBack(T valueToBePopuped)
    {
        // Adds at the front, so the last value pushed back is read first.
        GetBuffer().AddFirst(valueToBePopuped);
    }
    /// <summary>
    /// 创建一个附加枚举器
    /// </summary>
    /// <returns>新枚举器</returns>
    public Checkpoint<T> CreateCheckpoint()
    {
        // Position is taken as the current count before Add, so it matches the index Add gives it.
        Checkpoint<T> checkpoint = new Checkpoint<T>(this);

        this.GetCheckpoints().Add(checkpoint);
        return checkpoint;
    }



    public bool TryNext(out T result)
    {
        if (MoveNext())
        {
            // Read and pushed straight back, so the next MoveNext returns the same value from the
            // buffer.
            result = GetWithoutMove();
            PushBack(result);
            return true;
        }
        else
        {
            result = default(T);
            return false;
        }
    }

    public bool PeekMatches(Func<T, bool> action)
    {
        if (MoveNext())
        {
            T temp = GetWithoutMove();
            PushBack(temp);
            return action(temp);
        }
        else
        {
            return false;
        }
    }

    public T Next()
    {
        if (MoveNext())
        {
            return GetWithoutMove();
        }

        // End of input throws instead of returning a default value.
        throw new IndexOutOfRangeException();
    }

    /// <summary>
    /// Consumes one value only if it satisfies the condition; a failing value is pushed back, and
    /// empty input gives false.
    /// </summary>
    public bool AllMatch(Func<T, bool> conditional)
    {
        if (MoveNext())
        {
            T temp = GetWithoutMove();

            if (!conditional(temp))
            {
                PushBack(temp);
                return false;
            }

            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Consumes values that skip accepts until one satisfies match, which is consumed too; match is
    /// tested first. The first value failing both is pushed back and gives false; e.g. match '}'
    /// and skip spaces on ' ', ' ', '}' returns true with all three consumed.
    /// </summary>
    public bool MatchPair(Func<T, bool> match, Func<T, bool> skip)
    {
        while (MoveNext())
        {
            T temp = GetWithoutMove();

            if (match(temp))
            {
                return true;
            }

            if (!skip(temp))
            {
                PushBack(temp);
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Collects consecutive passing values; the first failing one is pushed back so it is read
    /// next.
    /// </summary>
    public List<T> TakeWhile(Func<T, bool> func)
    {
        List<T> result = new List<T>();

        while (MoveNext())
        {
            T temp = GetWithoutMove();

            if (!func(temp))
            {
                PushBack(temp);
                return result;
            }
            else
            {
                result.Add(temp);
            }
        }

        return result;
    }

    public void SkipWhile(Func<T, bool> func)
    {
        while (MoveNext())
        {
            T temp = GetWithoutMove();

            if (!func(temp))
            {
                PushBack(temp);
                return;
            }
        }
    }

    #region IEnumerator<T> 成员

    T IEnumerator<T>.Current
    {
        get
        {
            return _current;
        }
    }
    #endregion

    #region IDisposable 成员

    public void Dispose()
    {
        // Only the wrapped source is disposed; the buffer and open checkpoints are left as they
        // are.
        if (_enumerator != null)
            _enumerator.Dispose();
    }

    #endregion

    #region IEnumerator 成员

    object System.Collections.IEnumerator.Current
    {
        get { return _current; }
    }

    /// <summary>
    /// Buffered values are served first and are not passed to checkpoints; only values pulled from
    /// the source are recorded.
    /// </summary>
    public bool MoveNext()
    {
        if (GetBuffer().Count > 0)
        {
            _current = GetBuffer().First.Value;

            GetBuffer().RemoveFirst();
            return true;
        }
        else
        {
            if (_enumerator.MoveNext())
            {
                _current = _enumerator.Current;


                // 变更附加枚举器的位置 
                foreach (var item in this.GetCheckpoints())
                {
                    item.Record(this._current);
                }

                return true;
            }
            else
            {
                return false;
            }
        }
    }


    /// <summary>
    /// 将最后一项重新加入到队列
    /// </summary>
    public void PushSource()
    {
        // Uses the source's Current rather than _current, so after a buffered read this pushes
        // back the last value taken from the source.
        GetBuffer().AddFirst(_enumerator.Current);
    }
    #endregion

    public void Reset()
    {
        throw new NotImplementedException();
    }
}
