using System.Collections.Generic;

/// <summary>
/// The fields of SUPBOOK (StringTableSection) [MS-XLS 2.4.271]: the sheet count (ctab), the path length or the
/// self-reference and add-in marks (cch), the path, the sheet names, and where the CONTINUE headers stand.
/// </summary>
internal partial class StringTableSection
{
	// a self-reference (cch 0x0401)
	private bool eux;
	// an add-in reference (cch 0x3A01)
	private bool d;
	private ushort eva;
	private ushort evb;
	private string euy;
	private string euz;
	private List<string> euw;
	private List<int> ecb;
}
