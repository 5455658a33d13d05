using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;

/// <summary>
/// Compression state of an <see cref="InflateState"/>: SharpZipLib's deflater for method 8,
/// <see cref="Deflate64Encoder"/> for method 9. Input is copied in as it comes, so the caller's
/// buffer is free again when a call returns; output the caller has no room for waits here.
/// </summary>
internal class DeflateConfig
{
	internal Deflater Deflater;
	internal Deflate64Encoder Encoder;
	internal MemoryStream Pending = new MemoryStream();
	internal bool Finishing;
}

/// <summary>
/// The deflate side of the zlib interface over <see cref="DeflateConfig"/>.
/// </summary>
internal static class DeflateStreamFactory
{
	/// <summary>
	/// Initializes compression: method 8 is deflate, 9 Deflate64; negative bits mean raw data
	/// without the zlib header and trailer.
	/// </summary>
	public static InflateResult a(InflateState z, int level, int method, int bits, int memLevel, CompressionStrategy strategy)
	{
		DeflateConfig config = new DeflateConfig();
		if (method == 9)
			config.Encoder = new Deflate64Encoder(level);
		else
			config.Deflater = new Deflater(level < 0 ? Deflater.DEFAULT_COMPRESSION : Math.Min(level, 9), bits < 0);
		z.Mode = config;
		z.TotalIn = 0UL;
		z.TotalOut = 0UL;
		return InflateResult.Ok;
	}

	public static InflateResult a(InflateState z, int level, CompressionStrategy strategy)
	{
		if (z.Mode.Deflater != null)
			z.Mode.Deflater.SetLevel(level);
		return InflateResult.Ok;
	}

	/// <summary>
	/// Takes all the input and gives as much output as fits. Finish returns StreamEnd once the
	/// last byte is out, Ok while output waits; SyncFlush ends the output on a byte boundary.
	/// </summary>
	public static InflateResult a(InflateState z, FlushMode flush)
	{
		DeflateConfig config = z.Mode;
		if (config == null)
			return InflateResult.DataError;
		if (z.BlockCount > 0)
		{
			if (config.Encoder != null)
				config.Encoder.Write(z.Input, (int)z.InputOffset, (int)z.BlockCount);
			else
				config.Pending.Write(z.Input, (int)z.InputOffset, (int)z.BlockCount);
			z.InputOffset += z.BlockCount;
			z.TotalIn += z.BlockCount;
			z.BlockCount = 0;
		}
		if (flush == FlushMode.Finish)
			config.Finishing = true;
		if (config.Encoder != null)
			return Encode(z, config, flush);

		Deflater deflater = config.Deflater;
		bool requested = false;
		while (z.Status > 0)
		{
			if (deflater.IsNeedingInput && config.Pending.Length > 0)
			{
				deflater.SetInput(config.Pending.ToArray());
				config.Pending.SetLength(0L);
			}
			// The deflater finishes or flushes only once it holds all the input.
			if (config.Pending.Length == 0 && !requested)
			{
				requested = true;
				if (config.Finishing)
					deflater.Finish();
				else if (flush == FlushMode.SyncFlush)
					deflater.Flush();
			}
			int count = deflater.Deflate(z.Output, (int)z.OutputOffset, (int)z.Status);
			z.OutputOffset += (uint)count;
			z.Status -= (uint)count;
			z.TotalOut += (ulong)count;
			if (count == 0 && !(deflater.IsNeedingInput && config.Pending.Length > 0))
				break;
		}
		if (config.Finishing && deflater.IsFinished)
			return InflateResult.StreamEnd;
		return InflateResult.Ok;
	}

	private static InflateResult Encode(InflateState z, DeflateConfig config, FlushMode flush)
	{
		if (config.Finishing)
			config.Encoder.Finish();
		else if (flush == FlushMode.SyncFlush)
			config.Encoder.Flush();
		int count = config.Encoder.Read(z.Output, (int)z.OutputOffset, (int)z.Status);
		z.OutputOffset += (uint)count;
		z.Status -= (uint)count;
		z.TotalOut += (ulong)count;
		if (config.Finishing && config.Encoder.IsFinished)
			return InflateResult.StreamEnd;
		return InflateResult.Ok;
	}

	public static InflateResult b(InflateState z)
	{
		if (z.Mode == null)
			return InflateResult.DataError;
		if (z.Mode.Deflater != null)
			z.Mode.Deflater.Reset();
		else
			z.Mode.Encoder = new Deflate64Encoder(z.Mode.Encoder.Level);
		z.Mode.Pending.SetLength(0L);
		z.Mode.Finishing = false;
		z.TotalIn = 0UL;
		z.TotalOut = 0UL;
		return InflateResult.Ok;
	}

	public static InflateResult c(InflateState z)
	{
		z.Mode = null;
		return InflateResult.Ok;
	}
}
