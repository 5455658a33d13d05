/*
 * Wraps an enumerator so that items can be pushed back and read again, and so that reading can be
 * rewound. MoveNext serves pushed-back items first, front to back, and only then pulls from the
 * source, and each open checkpoint records every item pulled from the source. The peek,
 * conditional-read and scan helpers all consume through MoveNext and undo with Unread.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal class PushbackEnumerator<T0> : IEnumerator<T0>, IDisposable, IEnumerator
{
	/// <summary>
	/// A checkpoint copies the owner's pushback list when created and then collects each item later
	/// pulled from the source; Commit makes that collection the owner's new pushback, so those
	/// items are read again, while Cancel drops it. For example, with pushback [x], reading x, y
	/// and z and then committing leaves pushback [x, y, z].
	/// </summary>
	public class Checkpoint<T1> : IDisposable
	{
		private int index;

		private LinkedList<T1> buffer;

		private PushbackEnumerator<T1> owner;

		public Checkpoint(PushbackEnumerator<T1> enumerator)
		{
			SetBuffer(new LinkedList<T1>());
			foreach (T1 item in enumerator.GetPushback())
			{
				GetBuffer().AddLast(item);
			}
			SetOwner(enumerator);
			// The stored position is used by RemoveAt, so checkpoints must be closed in reverse
			// order of creation for each to remove itself.
			index = enumerator.GetCheckpoints().Count;
		}

		public LinkedList<T1> GetBuffer()
		{
			return buffer;
		}

		private void SetBuffer(LinkedList<T1> value)
		{
			buffer = value;
		}

		private PushbackEnumerator<T1> GetOwner()
		{
			return owner;
		}

		private void SetOwner(PushbackEnumerator<T1> value)
		{
			owner = value;
		}

		public void Cancel()
		{
			GetOwner().GetCheckpoints().RemoveAt(index);
			SetBuffer(null);
		}

		public void Commit()
		{
			GetOwner().GetPushback().Clear();
			foreach (T1 item in GetBuffer())
			{
				GetOwner().GetPushback().AddLast(item);
			}
			GetOwner().GetCheckpoints().RemoveAt(index);
			SetBuffer(null);
		}

		public void Record(T1 item)
		{
			GetBuffer().AddLast(item);
		}

		/// <summary>
		/// Commits unless Cancel or Commit already cleared the buffer.
		/// </summary>
		public void Dispose()
		{
			if (GetBuffer() != null)
			{
				Commit();
			}
		}
	}

	private IEnumerator<T0> source;

	private T0 current;

	private LinkedList<T0> pushback;

	private List<Checkpoint<T0>> checkpoints;

	public LinkedList<T0> GetPushback()
	{
		return pushback;
	}

	private void SetPushback(LinkedList<T0> value)
	{
		pushback = value;
	}

	internal List<Checkpoint<T0>> GetCheckpoints()
	{
		return checkpoints;
	}

	private void SetCheckpoints(List<Checkpoint<T0>> value)
	{
		checkpoints = value;
	}

	public PushbackEnumerator(IEnumerator<T0> source)
	{
		this.source = source;
		SetPushback(new LinkedList<T0>());
		SetCheckpoints(new List<Checkpoint<T0>>());
	}

	/// <summary>
	/// Adds at the front, so items unread one after another come back in reverse order.
	/// </summary>
	public void Unread(T0 item)
	{
		GetPushback().AddFirst(item);
	}

	public Checkpoint<T0> CreateCheckpoint()
	{
		Checkpoint<T0> checkpoint = new Checkpoint<T0>(this);
		GetCheckpoints().Add(checkpoint);
		return checkpoint;
	}

	public bool TryRead(out T0 item)
	{
		if (MoveNext())
		{
			item = Current;
			Unread(item);
			return true;
		}
		item = default(T0);
		return false;
	}

	public bool PeekMatches(Func<T0, bool> predicate)
	{
		if (MoveNext())
		{
			T0 item = Current;
			Unread(item);
			return predicate(item);
		}
		return false;
	}

	public T0 Next()
	{
		if (MoveNext())
		{
			return Current;
		}
		throw new IndexOutOfRangeException();
	}

	public bool TryReadIf(Func<T0, bool> predicate)
	{
		if (MoveNext())
		{
			T0 item = Current;
			if (predicate(item))
			{
				return true;
			}
			Unread(item);
			return false;
		}
		return false;
	}

	/// <summary>
	/// Consumes items that the match or skip test accepts; the first item that is neither is pushed
	/// back, and false is also returned at the end of input.
	/// </summary>
	public bool FindFirst(Func<T0, bool> match, Func<T0, bool> skip)
	{
		while (MoveNext())
		{
			T0 item = Current;
			if (match(item))
			{
				return true;
			}
			if (!skip(item))
			{
				Unread(item);
				return false;
			}
		}
		return false;
	}

	public List<T0> Unread(Func<T0, bool> predicate)
	{
		List<T0> list = new List<T0>();
		while (MoveNext())
		{
			T0 item = Current;
			if (predicate(item))
			{
				list.Add(item);
				continue;
			}
			Unread(item);
			return list;
		}
		return list;
	}

	public void SkipWhile(Func<T0, bool> predicate)
	{
		while (MoveNext())
		{
			T0 item = Current;
			if (!predicate(item))
			{
				Unread(item);
				break;
			}
		}
	}

	public T0 Current
	{
		get
		{
			return current;
		}
	}

	public void Dispose()
	{
		if (source != null)
		{
			source.Dispose();
		}
	}

	object IEnumerator.Current
	{
		get
		{
			return current;
		}
	}

	public bool MoveNext()
	{
		if (GetPushback().Count > 0)
		{
			current = GetPushback().First.Value;
			GetPushback().RemoveFirst();
			return true;
		}
		if (source.MoveNext())
		{
			current = source.Current;
			foreach (Checkpoint<T0> checkpoint in GetCheckpoints())
			{
				checkpoint.Record(current);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Pushes the source's own current item, which differs from Current when the last item came
	/// from the pushback list.
	/// </summary>
	public void PushSourceCurrent()
	{
		GetPushback().AddFirst(source.Current);
	}

	public void Reset()
	{
		throw new NotSupportedException();
	}
}
