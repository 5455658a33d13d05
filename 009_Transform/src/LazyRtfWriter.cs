/*
 * Defers picking an HTML writer until the input's opening runs have been examined. Release runs
 * DetectMode on the shared DocumentContext, and SelectMode asks the converter for the writer that
 * matches the mode found. After that, HasMore and Release pass straight through to that writer.
 */
using System;

internal class LazyRtfWriter : ParserBase, IDisposable
{
	private ParserBase inner;

	private int depth;

	private BufferedWriter writer;

	private DocumentContext context;

	private RtfToHtmlConverter options;

	public LazyRtfWriter(DocumentContext context, BufferedWriter writer, RtfToHtmlConverter options)
	{
		this.context = context;
		this.writer = writer;
		this.options = options;
	}

	/// <summary>
	/// With no writer yet, each call runs one detection pass and then reports false.
	/// </summary>
	public override bool HasMore()
	{
		if (this.inner != null)
		{
			return this.inner.HasMore();
		}
		this.Release();
		return false;
	}

	private void DetectMode()
	{
		while (true)
		{
			if (this.context.DetectNextRun())
			{
				RtfTokenKind kind = this.context.GetRunKind();
				if (kind == RtfTokenKind.f)
				{
					return;
				}
				if (kind == RtfTokenKind.a)
				{
					// Only the first a-kind run is passed over; any later one selects mode a.
					if (this.depth++ == 0)
					{
						return;
					}
					this.SelectMode(OutputMode.a);
					return;
				}
				if (kind != RtfTokenKind.g)
				{
					this.SelectMode(OutputMode.a);
					return;
				}
				// depth is tested before it grows, so once eleven a- or g-kind runs have been
				// counted, the next g-kind run selects mode a.
				if (this.depth++ > 10)
				{
					this.SelectMode(OutputMode.a);
					return;
				}
				if (this.context.GetKeyword() == 291)
				{
					if (this.context.GetParameter() < 1)
					{
						this.SelectMode(OutputMode.a);
						return;
					}
					this.SelectMode(OutputMode.c);
					return;
				}
				if (this.context.GetKeyword() == 328)
				{
					this.SelectMode(OutputMode.b);
				}
				return;
			}
			if (this.context.IsAtEnd())
			{
				this.SelectMode(OutputMode.a);
				return;
			}
			// With no further input, detection stops without a writer and resumes on a later
			// Release.
			if (!this.context.ReadMore(false))
			{
				return;
			}
		}
	}

	private void SelectMode(OutputMode mode)
	{
		this.context.Rewind();
		this.inner = this.options.CreateWriter(mode, this.context, this.writer);
	}

	public override void Release()
	{
		if (this.inner != null)
		{
			this.inner.Release();
			return;
		}
		this.DetectMode();
	}

	void IDisposable.Dispose()
	{
	    _Cleanup();
	    GC.SuppressFinalize(this);
	}
	
    private void _Cleanup()
    {
        if (this.context != null)
        {
            if (this.writer != null)
            {
                ((IDisposable)this.writer).Dispose();
            }
            if (this.context is IDisposable)
            {
                ((IDisposable)this.context).Dispose();
            }
            this.context = null;
            this.writer = null;
        }
    }
}
