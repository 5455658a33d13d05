using System.Runtime.CompilerServices;

/// <summary>
/// One read-only string, Label, with no matching setter.
/// </summary>
internal interface INamed
{
	[SpecialName]
	string Label();
}
