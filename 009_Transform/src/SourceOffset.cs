/// <summary>
/// Flags of a run a tokenizer writes: Text marks a run of ordinary text.
/// </summary>
internal enum SourceOffset : uint
{
	None = 0,
	Text = 16777216
}
