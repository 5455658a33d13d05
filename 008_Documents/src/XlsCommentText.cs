using Valrozo.Documents.Spreadsheets;

/// <summary>The text of a comment read from a sheet, as the model's rich text.</summary>
internal partial class CommentSource
{
	public RichText GetCommentText()
	{
		return new RichText(this.Text ?? string.Empty);
	}
}
