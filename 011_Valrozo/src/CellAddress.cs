/// <summary>
/// Get and set pairs for two int values (Left and Right) and a ushort, a separate ushort checksum
/// setter, and three getters returning a RecordKind2.
/// </summary>
internal interface CellAddress
{
	void RightValue(int value);
	ushort ShortValue();
	void SetChecksum(ushort value);
	void LeftValue(int value);
	RecordKind2 Kind();
	RecordKind2 ek();
	RecordKind2 GetKind();
	int LeftValue();
	int RightValue();
	void ShortValue(ushort value);
}
