using System;

/// <summary>
/// Holds a batch update open on an object, if there is one, until disposed.
/// </summary>
internal sealed class BatchUpdateLock : IDisposable
{
	private IBatchUpdateable target;

	public BatchUpdateLock(IBatchUpdateable target)
	{
		this.target = target;
		if (target != null)
			target.BeginUpdate();
	}

	public void Dispose()
	{
		if (this.target != null)
		{
			this.target.EndUpdate();
			this.target = null;
		}
	}
}
