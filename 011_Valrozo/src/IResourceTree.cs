/// <summary>
/// A disposable tree of named subtrees and ArchiveStream streams. It reports its own name and the
/// names of its children, and by name it checks, opens, creates, adds and removes subtrees and
/// streams. The name and listing methods carry the SpecialName flag.
/// </summary>
internal interface IResourceTree : System.IDisposable
{
	[System.Runtime.CompilerServices.SpecialName]
	string Name();
	[System.Runtime.CompilerServices.SpecialName]
	string[] TreeNames();
	[System.Runtime.CompilerServices.SpecialName]
	string[] StreamNames();
	bool Contains(string name);
	IResourceTree OpenTree(string name);
	ArchiveStream OpenStream(string name);
	void RemoveTree(string name);
	void RemoveStream(string name);
	void AddStream(ArchiveStream stream);
	void AddTree(IResourceTree tree);
	IResourceTree CreateTree(string name);
	ArchiveStream CreateStream(string name);
}
