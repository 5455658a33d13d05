using System.Runtime.CompilerServices;

/// <summary>
/// Three read-only parts: a StyleDescriptor, an IFillHost and an EventSink.
/// </summary>
internal interface IWorkbookLink
{
	[SpecialName]
	StyleDescriptor GetPrimary();

	[SpecialName]
	IFillHost GetTertiary();

	[SpecialName]
	EventSink GetSecondary();
}
