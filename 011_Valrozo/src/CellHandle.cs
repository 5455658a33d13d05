/// <summary>
/// A cloneable handle with get and set pairs for a ushort level, a ushort maximum size, a collapsed
/// flag, a hidden flag and a ushort section index. Each method carries SpecialName, the metadata
/// flag that property accessors also carry.
/// </summary>
internal interface CellHandle : System.ICloneable
{
	[System.Runtime.CompilerServices.SpecialName]
	ushort Level();
	[System.Runtime.CompilerServices.SpecialName]
	void SetLevel(ushort value);
	[System.Runtime.CompilerServices.SpecialName]
	ushort MaxSize();
	[System.Runtime.CompilerServices.SpecialName]
	void SetMaxSize(ushort value);
	[System.Runtime.CompilerServices.SpecialName]
	bool IsCollapsed();
	[System.Runtime.CompilerServices.SpecialName]
	void SetCollapsed(bool value);
	[System.Runtime.CompilerServices.SpecialName]
	bool IsHidden();
	[System.Runtime.CompilerServices.SpecialName]
	void SetHidden(bool value);
	[System.Runtime.CompilerServices.SpecialName]
	ushort SectionIndex();
	[System.Runtime.CompilerServices.SpecialName]
	void SetSectionIndex(ushort value);
}
