/// <summary>
/// Name record fields: platform, encoding, language and name ids, length, offset and a string.
/// </summary>
internal struct NameTable
{
	public ushort PlatformId;
	public ushort EncodingId;
	public ushort LanguageId;
	public ushort NameId;
	public ushort Length;
	public ushort Offset;
	public string Value;
}
