using System.Runtime.CompilerServices;

/// <summary>
/// Read-only access to a fill, enabled and visible flags, an event sink and a style.
/// </summary>
internal interface IRowSource
{
	[SpecialName]
	FillCore Fill();

	[SpecialName]
	bool IsEnabled();

	[SpecialName]
	bool IsVisible();

	[SpecialName]
	EventSink Events();

	[SpecialName]
	StyleDescriptor Style();
}
