/*
 * Keeps a name and value pair and notifies subscribers through the changed event each time either
 * setter runs, even when the new text equals the old.
 */
using System;
using System.Threading;

internal class ObservableNamedValue : IChangeSource
{
	private ChangeHandler changed;

	private string value = string.Empty;

	private string name = string.Empty;

	public ObservableNamedValue(string name, string value)
	{
		this.name = name;
		this.value = value;
	}

	private void OnChanged()
	{
		if (changed != null)
		{
			changed(this, new EventArgs());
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

	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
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
			// The loop repeats until the exchange finds the same delegate it combined from, so a
			// handler added at the same moment by another thread is not lost.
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
			// Delegate.Remove on a handler that is not in the chain leaves the chain unchanged,
			// and the loop still ends after one matching exchange.
			previous = Interlocked.CompareExchange(ref changed, (ChangeHandler)Delegate.Remove(current, handler), current);
		}
		while ((object)previous != current);
	}

	void IChangeSource.b(ChangeHandler handler)
	{
		RemoveChanged(handler);
	}
}
