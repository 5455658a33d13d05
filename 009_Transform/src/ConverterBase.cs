using System;
using System.IO;

/// <summary>
/// Base of the converters: its settings, the pairs of reader and writer it builds for each kind of
/// input and output, and the conversion of one stream into another.
/// </summary>
internal abstract class ConverterBase : IEncodingChangeListener
{
	/// <summary>
	/// Test mode: the converters use their smallest buffers.
	/// </summary>
	internal bool TestMode;

	/// <summary>
	/// Set once a converter has been built; the settings may not change after that.
	/// </summary>
	internal bool Locked;

	private int inputBufferSize = 4096;

	/// <summary>
	/// Throws when the settings may no longer change.
	/// </summary>
	internal void CheckNotLocked()
	{
		if (this.Locked)
		{
			throw new InvalidOperationException("ParametersCannotBeChangedAfterConverterObjectIsUsed");
		}
	}

	/// <summary>
	/// Size of the buffer the readers fill from their input.
	/// </summary>
	internal int GetInputBufferSize()
	{
		return this.inputBufferSize;
	}

	internal void SetInputBufferSize(int size)
	{
		this.CheckNotLocked();
		this.inputBufferSize = size;
	}

	internal abstract ParserBase ReadFromStream(Stream input, IDataSink sink);

	internal abstract ParserBase ReadFromStreamEncoded(Stream input, ChunkSource source);

	internal abstract ParserBase ReadFromText(TextReader reader, IDataSink sink);

	internal abstract ParserBase ReadFromTextEncoded(TextReader reader, ChunkSource source);

	internal abstract ParserBase WriteToStream(ChunkSource source, Stream output);

	internal abstract ParserBase WriteToText(ChunkSource source, TextWriter output);

	internal abstract ParserBase WriteConvertedStream(ConverterTarget target, Stream output);

	internal abstract ParserBase WriteConvertedText(ConverterTarget target, TextWriter output);

	/// <summary>
	/// A reader or writer reports a setting it found (such as the encoding of the input).
	/// </summary>
	internal virtual void ApplyOption(ChangeKind kind, object value)
	{
	}

	void IEncodingChangeListener.ApplyOption(ChangeKind kind, object value)
	{
		this.ApplyOption(kind, value);
	}

	/// <summary>
	/// Converts all of input into output.
	/// </summary>
	internal void __WriteStream(Stream input, Stream output)
	{
		using (ChunkSource source = new ChunkSource(input))
		{
			ParserBase parser = this.WriteToStream(source, output);
			try
			{
				while (!parser.HasMore())
				{
				}
			}
			finally
			{
				IDisposable disposable = parser as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}
	}
}
