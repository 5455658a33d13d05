using System;
using System.Runtime.CompilerServices;
#nullable enable

internal class ReferenceCounted : IDisposableResource, IValueConverter
{
	private int refCount;

	public virtual void AddRef()
	{
		this.refCount++;
	}

	public virtual object Convert(object value)
	{
		return this.MemberwiseClone();
	}

	public virtual void Resume()
	{
		if (this.refCount > 0)
		{
			this.refCount--;
		}
	}

	internal int GetRefCount()
	{
		return this.refCount;
	}
}
