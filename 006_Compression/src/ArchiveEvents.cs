using System;
using System.Threading;
using Valrozo.Documents.Compression;

/// <summary>
/// Host of the events of compression jobs. A job raises an event only while a handler is
/// attached; write access is serialized through CheckWriteAccess and ReleaseWriteAccess.
/// </summary>
internal class ArchiveEvents
{
	private static readonly ArchiveEvents instance = new ArchiveEvents();
	private readonly object writeLock = new object();

	/// <summary>
	/// Raised with the job's user data and the arguments of the step.
	/// </summary>
	internal event EventHandler<IResultSink> Raised;

	public static ArchiveEvents Create()
	{
		return new ArchiveEvents();
	}

	public static ArchiveEvents Instance
	{
		get { return instance; }
	}

	public CompressionJob CreateJob(CompressedItem item, object userData)
	{
		return new CompressionJob(this, userData, null);
	}

	public CompressionJob a(CompressedItem item, object state)
	{
		return this.CreateJob(item, state);
	}

	/// <summary>Whether item events are wanted.</summary>
	public bool b() { return this.Raised != null; }

	/// <summary>Whether progress events are wanted.</summary>
	public bool c() { return this.Raised != null; }

	/// <summary>Whether error events are wanted.</summary>
	public bool d() { return this.Raised != null; }

	/// <summary>Whether folder events are wanted.</summary>
	public bool e() { return this.Raised != null; }

	public void a(object state, IResultSink args)
	{
		EventHandler<IResultSink> handler = this.Raised;
		if (handler != null)
			handler(state, args);
	}

	public void CheckWriteAccess()
	{
		Monitor.Enter(this.writeLock);
	}

	public void ReleaseWriteAccess()
	{
		Monitor.Exit(this.writeLock);
	}
}
