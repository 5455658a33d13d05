/*
 * A ChartLayoutCore subtype that carries an OptionSet2 and renders it into a frame. Each
 * constructor creates a fresh option set and then runs Initialize. ImportOptions may replace that
 * set with one read by the builder, Copy gives the copy options.Clone(), and GetTargetProxy and
 * SetEnabled act on whichever set is current. BuildContent places the set in an element list
 * between the access chain and the status block, and attaches attributes from GetAttributes, which
 * adds four fixed mask values to the base list.
 */
using System;
using System.Collections;

internal class ExtendedRequest : ChartLayoutCore, IDeepCopyable 
{
private const int BaseMask = 131072;

private const int ExtendedMask = 17039620;

private const int SharedMask = 524288;

internal const int AllAccessMask = 524296;

private OptionSet2 options;

public ExtendedRequest(OwnerContext owner, object source) : base(owner, source) {
		options = new OptionSet2();
	Initialize();
}

public ExtendedRequest(OwnerContext owner, object source, Record record) : base(owner, source, record, ControlSite.a) {
		options = new OptionSet2();
	Initialize();
}

public ExtendedRequest(OwnerContext owner, object source, FrameElement frame) : base(owner, source, frame) {
		options = new OptionSet2();
	Initialize();
}

public ExtendedRequest(OwnerContext owner, object source, Record[] records, int index) : base(owner, source, records, index) {
		options = new OptionSet2();
	Initialize();
}

public override IDeepCopyable Copy(object owner, Hashtable copied, IDictionary map, bool deep) {
		ExtendedRequest copy = (ExtendedRequest)base.Copy(owner, copied, map, deep);
	// Sets the copy's options from options.Clone() rather than sharing this instance's field
	// value.
	copy.options = (OptionSet2)options.Clone();
	return copy;
}

private void Initialize() {
		base.a(CommandId2.h);
	ei().a(true);
}

internal override void InitializeAppearance() {
	// Returns early once shapeRecord is set, so repeat calls keep the first record.
	if (shapeRecord != null) {
		return;
	}
	shapeRecord = (BitFlagRecord)ElementFactory.a(CommandId.z);
	shapeRecord.j(201);
	shapeRecord.SetPersistent(true);
	shapeRecord.SetDefault(true);
}

internal override void ImportOptions(ObjectBuilder builder, ControlSite site) {
		if (builder == null) {
		throw new ArgumentNullException(Module.Decode("qjI 33%\u000e8\"++wxw()d`a foo7,x%\"wfS", 2));
}
base.ImportOptions(builder, site);
ArrayList arrayList = fk().Items();
// Each element of kind EventKind.t replaces options, so the last match wins; if there is none, the
// existing set stays.
for (int i = 0; i < arrayList.Count; i++) {
	Element2 element = (Element2)arrayList[i];
	if (element.l() != EventKind.t) {
		continue;
	}
	options = (OptionSet2)element;
}
}

internal override AttributeList GetAttributes(Record record) {
		// Reuses y while propertiesChanged is false and y is set.
		if (!propertiesChanged && this.y != null) {
	return this.y;
}
AttributeList attributes = base.GetAttributes(record);
a(attributes, AttributeKeys.x, ExtendedMask);
a(attributes, AttributeKeys.am, AllAccessMask);
a(attributes, AttributeKeys.z, SharedMask);
a(attributes, AttributeKeys.e, 131072);
attributes.i(3);
attributes.j(2);
return attributes;
}

internal override void BuildContent(RenderContext context) {
		FrameElement frame = new FrameElement(context);
new LayoutRecord(frame);
ObjectBuilder builder = new ObjectBuilder(frame);
ElementList2 elements = (ElementList2)RecordFactory2.Create(RecordKind2.ds);
LineFormat lineFormat = new LineFormat();
lineFormat.a(ItemType.u);
lineFormat.c(false);
lineFormat.e(true);
lineFormat.d(true);
lineFormat.b(false);
lineFormat.a(true);
LineFormat lineFormat2 = lineFormat;
// A nonzero fm() is used directly; when fm() is 0, fj().dn() supplies the value instead, and both
// are cast to ushort.
ushort num = fm() == 0 ? (ushort)fj().dn() : (ushort)fm();
lineFormat2.a(num);
// Copies the 12 bytes of DefaultPayload to the start of lineFormat.c().
DefaultPayload.CopyTo(lineFormat.c(), 0);
AccessChain accessChain = new AccessChain();
StatusBlock statusBlock = new StatusBlock();
// Builds the list in the order line format, access chain, options, status block.
elements.Add(lineFormat);
elements.Add(accessChain);
elements.Add(options);
elements.Add(statusBlock);
builder.b(elements);
AttributeList attributes = GetAttributes(shapeRecord);
frame.a(shapeRecord);
frame.a(attributes);
ei().a(1);
frame.a(ei());
frame.a(builder);
context.a(frame);
}

public bool GetTargetProxy() {
		return this.options.c();
}

public void SetEnabled(bool enabled) {
		this.options.a(enabled);
}

private static readonly byte[] DefaultPayload = new byte[] { 0, 0, 0, 0, 108, 25, 42, 1, 0, 0, 0, 0 };

}
