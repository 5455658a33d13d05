/// <summary>
/// Pairs a k1 field called Style with a d0 field called Font.
/// </summary>
internal struct FontEntry
{
	public k1 Style;
	public d0 Font;
}
