using System;
using Valrozo.Documents.Compression;

/// <summary>
/// Base of the arguments a job hands to its host; carries the user data from call to call.
/// </summary>
internal class IResultSink : EventArgs
{
	private object userData;

	public void a(object value) { this.userData = value; }

	public object f() { return this.userData; }
}

/// <summary>
/// A current and a total count of a job.
/// </summary>
internal class ProgressCounter
{
	private long current;
	private long total;

	public void SetCurrent(long value) { this.current = value; }
	public long Total() { return this.total; }
	public void SetTotal(long value) { this.total = value; }
	public long Current() { return this.current; }

	/// <summary>
	/// Percentage done; 100 when the total is unknown.
	/// </summary>
	public int Percent()
	{
		if (this.total <= 0L)
			return 100;
		return (int)Math.Min(100L, this.current * 100L / this.total);
	}
}

/// <summary>
/// Arguments of the event raised for each item a job handles.
/// </summary>
internal class ItemWriter : IResultSink
{
	private ProgressCounter counter;
	private CompressedItem source;
	private CompressedItem target;

	public ItemWriter(ProgressCounter counter) { this.counter = counter; }

	public ProgressCounter a() { return this.counter; }
	public void a(CompressedItem item) { this.source = item; }
	public void b(CompressedItem item) { this.target = item; }
}

/// <summary>
/// Arguments of the progress event: bytes done of the current file and of the whole job.
/// </summary>
internal class ProgressReporter : IResultSink
{
	private ProgressCounter file;
	private ProgressCounter total;
	private CompressedItem source;
	private CompressedItem target;

	public ProgressReporter(ProgressCounter file, ProgressCounter total)
	{
		this.file = file;
		this.total = total;
	}

	public void a(CompressedItem item) { this.source = item; }
	public void b(CompressedItem item) { this.target = item; }
}

/// <summary>
/// Arguments of the event raised for each folder a job handles.
/// </summary>
internal class DirectoryWriter : IResultSink
{
	private CompressedItem folder;

	public void a(CompressedItem item) { this.folder = item; }
}

/// <summary>
/// Arguments of the error event; the host sets the choice, a to stop or b to retry.
/// </summary>
internal class ErrorState : IResultSink
{
	private CompressedItem source;
	private CompressedItem target;
	private ResultKind choice;
	private Exception error;

	public void a(CompressedItem item) { this.source = item; }
	public void b(CompressedItem item) { this.target = item; }
	public void a(ResultKind value) { this.choice = value; }
	public void a(Exception value) { this.error = value; }
	public ResultKind b() { return this.choice; }
	public Exception a() { return this.error; }
}
