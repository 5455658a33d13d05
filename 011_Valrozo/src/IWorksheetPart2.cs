/// <summary>
/// A context provider for a worksheet part, with Load, Update and Unload plus rows, documents,
/// active and read-only state, name, alignment, a tab colour setter, index, state and its owning
/// Document2.
/// </summary>
internal interface IWorksheetPart2 : IContextProvider
{
	void Load();
	void Update();
	void Unload();
	IRowCollection Rows();
	bool IsActive();
	void IsActive(bool value);
	bool IsReadOnly();
	string Name();
	void Name(string value);
	IDocumentCollection2 Documents();
	Alignment2 Alignment();
	void Alignment(Alignment2 value);
	void TabColor(System.Drawing.Color value);
	int Index();
	EntryFlag State();
	void State(EntryFlag value);
	Document2 Document();
}
