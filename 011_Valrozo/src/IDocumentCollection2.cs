using System.Collections;

/// <summary>The shapes of a worksheet (<see cref="ShapeCollection"/>) as the sheet part hands them out.</summary>
internal interface IDocumentCollection2 : IEnumerable
{
	/// <summary>Adds a comment with the given text.</summary>
	CommentCore GetSheet(string name);
}
