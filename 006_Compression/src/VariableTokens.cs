/// <summary>
/// Holds eleven pairs of string constants and no state or logic. Each pair gives one placeholder
/// two spellings: a public tag wrapped in angle brackets, such as "&lt;TempFolder&gt;", and an
/// internal two-character key that starts with a percent sign, such as "%t". Constants are reached
/// through the class name, so an instance from the empty constructor carries nothing extra.
/// </summary>
internal sealed class VariableTokens
{
	public const string DestinationFileTag = "<DestinationFile>";

	internal const string DestinationFileShortKey = "%f";

	public const string DestinationFolderTag = "<DestinationFolder>";

	internal const string DestinationFolderShortKey = "%d";

	public const string DiskNumberTag = "<DiskNumber>";

	internal const string DiskNumberShortKey = "%n";

	public const string ErrorNumberTag = "<ErrorNumber>";

	internal const string ErrorNumberShortKey = "%e";

	public const string ProgramFilesFolderTag = "<ProgramFilesFolder>";

	internal const string ProgramFilesFolderShortKey = "%p";

	public const string RandomFolderTag = "<RandomFolder>";

	internal const string RandomFolderShortKey = "%r";

	public const string SfxFolderTag = "<SfxFolder>";

	internal const string SfxFolderShortKey = "%x";

	public const string SystemDriveTag = "<SystemDrive>";

	internal const string SystemDriveShortKey = "%v";

	public const string SystemFolderTag = "<SystemFolder>";

	internal const string SystemFolderShortKey = "%s";

	public const string TempFolderTag = "<TempFolder>";

	internal const string TempFolderShortKey = "%t";

	public const string WindowsFolderTag = "<WindowsFolder>";

	internal const string WindowsFolderShortKey = "%w";

	public VariableTokens()
	{
	}
}
