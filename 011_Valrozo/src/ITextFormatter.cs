/// <summary>
/// Turns a text into another form, such as a file path into a path within an archive.
/// </summary>
internal interface ITextFormatter
{
	string Format(string text);
}
