using System;

/// <summary>
/// Base of the compound file: a container of storages and streams that is disposed after use.
/// </summary>
internal abstract class StorageBase : IDisposable
{
	public abstract void Dispose();
}
