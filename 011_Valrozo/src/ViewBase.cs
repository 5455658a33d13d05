using System;
using System.Collections.Generic;

/// <summary>A collection whose items can be removed; a derived class adds items in its own way.</summary>
[Serializable]
internal abstract class ViewBase<T> : ContainerBase<T>, ICollection<T>
{
	public abstract void Clear();

	public abstract bool Remove(T item);

	bool ICollection<T>.IsReadOnly
	{
		get { return false; }
	}
}
