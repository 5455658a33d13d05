/// <summary>
/// Reader side of a converter that writes characters: it takes what an EncodingTextWriter
/// produces.
/// </summary>
internal interface IDataSink
{
	void Attach(EncodingTextWriter writer);

	/// <summary>
	/// Space for the writer to put characters in.
	/// </summary>
	void GetSpace(out char[] chars, out int index, out int count);

	/// <summary>
	/// The writer put count characters in the space.
	/// </summary>
	void Commit(int count);

	/// <summary>
	/// The writer has written everything.
	/// </summary>
	void Complete();
}
