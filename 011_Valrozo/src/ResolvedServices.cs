/// <summary>
/// Holds the StyleDescriptor, EventSink and IFillHost given to the constructor and returns them.
/// Through IWorkbookLink, GetSecondary yields the EventSink and GetTertiary the IFillHost, the
/// reverse of the public methods with those names.
/// </summary>
internal class ResolvedServices : IWorkbookLink {

private StyleDescriptor style;

private IFillHost fillHost;

private EventSink eventSink;

public ResolvedServices(StyleDescriptor style, EventSink eventSink, IFillHost fillHost) {
			this.style = style;
		this.eventSink = eventSink;
		this.fillHost = fillHost;
}

public StyleDescriptor GetPrimary() {
		return style;
}

public IFillHost GetSecondary() {
		return fillHost;
}

IFillHost IWorkbookLink.GetTertiary() {
		return this.GetSecondary();
}
public EventSink GetTertiary() {
		return eventSink;
}

EventSink IWorkbookLink.GetSecondary() {
		return this.GetTertiary();
}

}
