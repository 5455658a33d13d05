using System;
using System.Runtime.CompilerServices;
#nullable enable

internal class ReferenceCounted : IDisposableResource, IValueConverter
{
	private int refCount;

	public virtual void AddRef()
	{
		this.Reset();
	}

	/// <summary>Begins a change: the count goes up. Subclasses hook in here and call the base.</summary>
	public virtual void Reset()
	{
		this.refCount++;
	}

	public virtual object Convert(object value)
	{
		return this.MemberwiseClone();
	}

	public virtual void Resume()
	{
		this.Refresh();
	}

	/// <summary>Ends a change: the count goes down. Subclasses hook in here and call the base.</summary>
	public virtual void Refresh()
	{
		if (this.refCount > 0)
		{
			this.refCount--;
		}
	}

	/// <summary>Ends a change made through a part's own members; the parts that keep their text elsewhere hook in here.</summary>
	public virtual void Finish()
	{
		this.Resume();
	}

	internal int GetRefCount()
	{
		return this.refCount;
	}
}
