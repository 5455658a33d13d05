/*
 * Runs the factory once, on the first request, and caches its result. Double-checked locking lets
 * later reads skip the lock.
 */
using System.Threading;

internal class LazyValue<T>
{
	public LazyValue(ValueFactory<T> factory)
	{
		this.syncRoot = new object();
		this.factory = factory;
	}

	public T Value()
	{
		if (!this.created)
		{
			object lockObject;
			Monitor.Enter(lockObject = this.syncRoot);
			try
			{
				// A thread that waited on the lock sees created set here and does not run the
				// factory again. If the factory throws, created stays false, so the next call
				// retries.
				if (!this.created)
				{
					this.value = this.factory();
				}
				this.created = true;
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
		}
		return this.value;
	}

	private ValueFactory<T> factory;

	private bool created;

	private T value;

	private object syncRoot;
}
