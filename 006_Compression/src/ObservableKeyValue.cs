/*
 * Holds a key and a value, and raises the changed event with fresh empty EventArgs every time
 * either one is set. Handlers are added and removed through a lock-free compare-exchange loop, and
 * the IChangeSource members a and b forward to that loop.
 */
using System;
using System.Threading;

internal class ObservableKeyValue : IChangeSource
{
	private ChangeHandler changed;

	private string key = string.Empty;

	private string value = string.Empty;

	public ObservableKeyValue(string key, string value)
	{
		this.key = key;
		this.value = value;
	}

	private void OnChanged()
	{
		if (changed != null)
		{
			changed(this, new EventArgs());
		}
	}

	public string Key
	{
		get
		{
			return key;
		}
		set
		{
			key = value;
			OnChanged();
		}
	}

	public string Value
	{
		get
		{
			return value;
		}
		set
		{
			this.value = value;
			OnChanged();
		}
	}

	public void AddChanged(ChangeHandler handler)
	{
		ChangeHandler current;
		ChangeHandler previous = changed;
		do
		{
			current = previous;
			// CompareExchange installs the combined delegate only if no other thread changed the
			// field in the meantime; otherwise it returns the newer delegate and the loop retries
			// on it.
			previous = Interlocked.CompareExchange(ref changed, (ChangeHandler)Delegate.Combine(current, handler), current);
		}
		while ((object)previous != current);
	}

	void IChangeSource.a(ChangeHandler handler)
	{
		AddChanged(handler);
	}

	public void RemoveChanged(ChangeHandler handler)
	{
		ChangeHandler current;
		ChangeHandler previous = changed;
		do
		{
			current = previous;
			previous = Interlocked.CompareExchange(ref changed, (ChangeHandler)Delegate.Remove(current, handler), current);
		}
		while ((object)previous != current);
	}

	void IChangeSource.b(ChangeHandler handler)
	{
		RemoveChanged(handler);
	}
}
