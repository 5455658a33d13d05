using System.Runtime.CompilerServices;

/// <summary>
/// Eight read-only string labels: title, header, footer, prefix, suffix, caption, tooltip and hint;
/// none has a setter.
/// </summary>
internal interface IStringResources
{
	[SpecialName]
	string TitleLabel();

	[SpecialName]
	string HeaderLabel();

	[SpecialName]
	string FooterLabel();

	[SpecialName]
	string PrefixLabel();

	[SpecialName]
	string SuffixLabel();

	[SpecialName]
	string CaptionLabel();

	[SpecialName]
	string TooltipLabel();

	[SpecialName]
	string HintLabel();
}
