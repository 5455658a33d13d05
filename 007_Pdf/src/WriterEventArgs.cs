/*
 * Event data carrying one IStreamWriter, rejected with ArgumentNullException when null, so Writer
 * never returns null.
 */
using System;

internal class WriterEventArgs : EventArgs
{
	public WriterEventArgs(IStreamWriter writer)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("writer");
		}
		this.writer = writer;
	}

	public IStreamWriter Writer()
	{
		return this.writer;
	}

	private IStreamWriter writer;
}
