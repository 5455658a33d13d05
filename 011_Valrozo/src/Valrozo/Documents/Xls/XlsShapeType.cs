/*
 * Lists shape kinds as integer codes 0 to 21 with no gaps, plus Mixed.
 */
namespace Valrozo.Documents.Xls
{
	/// <summary>The kind of a drawing shape.</summary>
	public enum XlsShapeType
	{
		/// <summary>
		/// The only negative value; a default XlsShapeType is None (0).
		/// </summary>
		Mixed = -2,
		None = 0,
		AutoShape = 1,
		Callout = 2,
		Chart = 3,
		Comment = 4,
		Freeform = 5,
		Group = 6,
		EmbeddedOleObject = 7,
		FormControl = 8,
		Line = 9,
		LinkedOleObject = 10,
		LinkedPicture = 11,
		OleControlObject = 12,
		Picture = 13,
		Placeholder = 14,
		TextEffect = 15,
		Media = 16,
		TextBox = 17,
		ScriptAnchor = 18,
		Table = 19,
		Canvas = 20,
		Diagram = 21,
	}
}
