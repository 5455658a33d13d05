namespace Valrozo.Documents.Compression
{
	/// <summary>
	/// The methods a <see cref="CompressedStream"/> compresses with.
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>The data is not compressed.</summary>
		Stored,
		/// <summary>Deflate (RFC 1951).</summary>
		Deflated,
		/// <summary>Deflate64: deflate with a 64 KiB window.</summary>
		Deflated64,
		/// <summary>BZip2.</summary>
		BZip2,
		/// <summary>Burrows-Wheeler transform; no codec is available for it.</summary>
		BWT
	}

	/// <summary>
	/// The levels a <see cref="CompressedStream"/> compresses at.
	/// </summary>
	public enum CompressionLevel
	{
		/// <summary>No compression.</summary>
		None = 0,
		/// <summary>The fastest compression.</summary>
		Lowest = 1,
		/// <summary>The usual balance of speed and size.</summary>
		Normal = 6,
		/// <summary>The smallest output.</summary>
		Highest = 9
	}
}
