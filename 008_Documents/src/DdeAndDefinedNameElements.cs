/*
 * Defines a set of XML element types. Each one maps its attribute names to typed value holders and
 * its nested element names to child element classes. While markup is read, CreateChild or
 * CreateAttribute picks a value class for an attribute in namespace 0, and CreateNestedChild picks
 * an element class for a tag in namespace 22, returning null for any other tag. The typed
 * properties read and write slots of GetAttributes() by position, and those positions follow the
 * order of each class's static name array. Every class reports TypeCode 22 and uses the same
 * two-bit SupportsVersion test; DdeLink, DdeItems, DdeItem and DdeValueList form one chain,
 * DefinedNamesElement and DefinedNameElement another.
 */
using System.Collections.Generic;

/// <summary>
/// Date-grouping element whose seven attributes are all simple values; it does not override
/// CreateNestedChild, so only attribute names are resolved here.
/// </summary>
internal class DateGroupItem : ContainerElement {
	/// <summary>
	/// Resolves an attribute name to a fresh value holder: year through second each get a
	/// UShortConverter, and dateTimeGrouping gets an EnumConverter over DateUnit. Every match also
	/// requires namespaceId 0, so "month" with namespaceId 1 fails all seven checks and goes to the
	/// base class.
	/// </summary>
	internal override ChildElement CreateChild(byte namespaceId, string name) {
		if (namespaceId == 0 && "year" == name) {
			return new UShortConverter();
		}
		if (namespaceId == 0 && "month" == name) {
			return new UShortConverter();
		}
		if (namespaceId == 0 && "day" == name) {
			return new UShortConverter();
		}
		if (namespaceId == 0 && "hour" == name) {
			return new UShortConverter();
		}
		if (namespaceId == 0 && "minute" == name) {
			return new UShortConverter();
		}
		if (namespaceId == 0 && "second" == name) {
			return new UShortConverter();
		}
		if (namespaceId == 0 && "dateTimeGrouping" == name) {
			return new EnumConverter<DateUnit>();
		}
		// Names not listed above, or listed but in another namespace, are left to
		// ContainerElement.
		return base.CreateChild(namespaceId, name);
	}

	public override XmlNode CloneNode(bool deep) {
		return base.CloneAs<DateGroupItem>(deep);
	}

	/// <summary>
	/// Enabled when either of the two lowest bits of options is set: a value of 1 gives 3 &amp; 1 =
	/// 1 and passes, 4 gives 0 and fails, and 6 gives 2 and passes. Every class here uses the same
	/// test.
	/// </summary>
	internal override bool SupportsVersion(Options options) {
		return (3 & (int)options) > 0;
	}

	internal override byte[] ChildKinds {
		get {
			return DateGroupItem.childKinds;
		}
	}

	internal override string[] ChildNames {
		get {
			return DateGroupItem.childNames;
		}
	}

	/// <summary>
	/// Slot 6 is the position of "dateTimeGrouping" in childNames; the explicit cast means the slot
	/// must hold an EnumConverter&lt;DateUnit&gt; or null.
	/// </summary>
	public EnumConverter<DateUnit> DateTimeGrouping {
		get {
			return (EnumConverter<DateUnit>)this.GetAttributes()[6];
		}
		set {
			this.GetAttributes()[6] = value;
		}
	}

	/// <summary>
	/// Each accessor indexes GetAttributes() by the position of its name in childNames: year 0,
	/// month 1, day 2, hour 3, minute 4, second 5.
	/// </summary>
	public UShortConverter Day {
		get {
			return (UShortConverter)this.GetAttributes()[2];
		}
		set {
			this.GetAttributes()[2] = value;
		}
	}

	internal override int TypeId {
		get {
			return 11466;
		}
	}

	public UShortConverter Hour {
		get {
			return (UShortConverter)this.GetAttributes()[3];
		}
		set {
			this.GetAttributes()[3] = value;
		}
	}

	public override string ElementName {
		get {
			return "dateGroupItem";
		}
	}

	public UShortConverter Minute {
		get {
			return (UShortConverter)this.GetAttributes()[4];
		}
		set {
			this.GetAttributes()[4] = value;
		}
	}

	public UShortConverter Month {
		get {
			return (UShortConverter)this.GetAttributes()[1];
		}
		set {
			this.GetAttributes()[1] = value;
		}
	}

	internal override byte TypeCode {
		get {
			return 22;
		}
	}

	public UShortConverter Second {
		get {
			return (UShortConverter)this.GetAttributes()[5];
		}
		set {
			this.GetAttributes()[5] = value;
		}
	}

	public UShortConverter Year {
		get {
			return (UShortConverter)this.GetAttributes()[0];
		}
		set {
			this.GetAttributes()[0] = value;
		}
	}

	public DateGroupItem() {
	}

	/// <summary>
	/// Seven zero entries, one per name in childNames; zero is also the namespaceId that
	/// CreateChild requires for each of those names.
	/// </summary>
	private static byte[] childKinds = new byte[7];

	/// <summary>
	/// This order fixes the slot indices the properties use; reordering the array without changing
	/// those indices would pair names with the wrong values.
	/// </summary>
	private static string[] childNames = new string[] { "year", "month", "day", "hour", "minute", "second", "dateTimeGrouping" };
}

/// <summary>
/// Element named "d" with five attributes and one possible nested "x" element.
/// </summary>
internal class DdeData : CompositeSchemaElement {
	public DdeData() {
	}

	public DdeData(params XmlNode[] children) : base(children) {
	}

	public DdeData(IEnumerable<XmlNode> children) : base(children) {
	}

	public DdeData(string outerXml) : base(outerXml) {
	}

	/// <summary>
	/// Maps v to a DateTimeValue, u and f to BoolValue, c to StringValue and cp to UIntValue, each
	/// only in namespace 0; other names fall through to the base.
	/// </summary>
	internal override ChildElement CreateAttribute(byte namespaceId, string name) {
		if (namespaceId == 0 && "v" == name) {
			return new DateTimeValue();
		}
		if (namespaceId == 0 && "u" == name) {
			return new BoolValue();
		}
		if (namespaceId == 0 && "f" == name) {
			return new BoolValue();
		}
		if (namespaceId == 0 && "c" == name) {
			return new StringValue();
		}
		if (namespaceId == 0 && "cp" == name) {
			return new UIntValue();
		}
		return base.CreateAttribute(namespaceId, name);
	}

	public override XmlNode CloneNode(bool deep) {
		return base.CloneAs<DdeData>(deep);
	}

	/// <summary>
	/// Only "x" in namespace 22 yields a child, an ExtraNode; any other tag or namespace returns
	/// null instead of deferring to the base.
	/// </summary>
	internal override XmlNode CreateNestedChild(byte namespaceId, string name) {
		if (22 == namespaceId && "x" == name) {
			return new ExtraNode();
		}
		return null;
	}

	internal override bool SupportsVersion(Options options) {
		return (3 & (int)options) > 0;
	}

	internal override byte[] ChildKinds {
		get {
			return DdeData.childKinds;
		}
	}

	internal override string[] ChildNames {
		get {
			return DdeData.childNames;
		}
	}

	/// <summary>
	/// Slots follow childNames: v is 0 (Value), u 1 (Unit), f 2 (Formula), c 3 (Comment), cp 4
	/// (ContentPart).
	/// </summary>
	public BoolValue Formula {
		get {
			return (BoolValue)this.GetAttributes()[2];
		}
		set {
			this.GetAttributes()[2] = value;
		}
	}

	public StringValue Comment {
		get {
			return (StringValue)this.GetAttributes()[3];
		}
		set {
			this.GetAttributes()[3] = value;
		}
	}

	internal override int TypeId {
		get {
			return 11080;
		}
	}

	public override string ElementName {
		get {
			return "d";
		}
	}

	internal override byte TypeCode {
		get {
			return 22;
		}
	}

	public UIntValue ContentPart {
		get {
			return (UIntValue)this.GetAttributes()[4];
		}
		set {
			this.GetAttributes()[4] = value;
		}
	}

	public BoolValue Unit {
		get {
			return (BoolValue)this.GetAttributes()[1];
		}
		set {
			this.GetAttributes()[1] = value;
		}
	}

	public DateTimeValue Value {
		get {
			return (DateTimeValue)this.GetAttributes()[0];
		}
		set {
			this.GetAttributes()[0] = value;
		}
	}

	/// <summary>
	/// Five zero entries, one per attribute name below.
	/// </summary>
	private static byte[] childKinds = new byte[5];

	private static string[] childNames = new string[] { "v", "u", "f", "c", "cp" };
}

/// <summary>
/// Carries four attributes plus a DdeValueList element reached through Values.
/// </summary>
internal class DdeItem : CompositeSchemaElement {
	public DdeItem() {
	}

	public DdeItem(params XmlNode[] children) : base(children) {
	}

	public DdeItem(IEnumerable<XmlNode> children) : base(children) {
	}

	public DdeItem(string outerXml) : base(outerXml) {
	}

	/// <summary>
	/// name becomes a StringValue, and ole, advise and preferPic become BoolValue, each only in
	/// namespace 0.
	/// </summary>
	internal override ChildElement CreateAttribute(byte namespaceId, string name) {
		if (namespaceId == 0 && "name" == name) {
			return new StringValue();
		}
		if (namespaceId == 0 && "ole" == name) {
			return new BoolValue();
		}
		if (namespaceId == 0 && "advise" == name) {
			return new BoolValue();
		}
		if (namespaceId == 0 && "preferPic" == name) {
			return new BoolValue();
		}
		return base.CreateAttribute(namespaceId, name);
	}

	public override XmlNode CloneNode(bool deep) {
		return base.CloneAs<DdeItem>(deep);
	}

	/// <summary>
	/// A nested "values" tag in namespace 22 becomes a DdeValueList; anything else returns null.
	/// </summary>
	internal override XmlNode CreateNestedChild(byte namespaceId, string name) {
		if (22 == namespaceId && "values" == name) {
			return new DdeValueList();
		}
		return null;
	}

	internal override bool SupportsVersion(Options options) {
		return (3 & (int)options) > 0;
	}

	public BoolValue Advise {
		get {
			return (BoolValue)this.GetAttributes()[2];
		}
		set {
			this.GetAttributes()[2] = value;
		}
	}

	internal override byte[] ChildKinds {
		get {
			return DdeItem.childKinds;
		}
	}

	internal override string[] ChildNames {
		get {
			return DdeItem.childNames;
		}
	}

	/// <summary>
	/// Here AttributeKinds and AttributeNames list the nested element rather than the attributes:
	/// one entry, kind 22 for "values", the same namespace id that CreateNestedChild checks.
	/// </summary>
	internal override byte[] AttributeKinds {
		get {
			return DdeItem.attributeKinds;
		}
	}

	internal override string[] AttributeNames {
		get {
			return DdeItem.attributeNames;
		}
	}

	internal override int TypeId {
		get {
			return 11279;
		}
	}

	public override string ElementName {
		get {
			return "ddeItem";
		}
	}

	public StringValue Name {
		get {
			return (StringValue)this.GetAttributes()[0];
		}
		set {
			this.GetAttributes()[0] = value;
		}
	}

	internal override byte TypeCode {
		get {
			return 22;
		}
	}

	/// <summary>
	/// Reports Quadrant2.Default; DdeLink returns the same, while the other classes here do not
	/// override Mode.
	/// </summary>
	internal override Quadrant2 Mode {
		get {
			return Quadrant2.Default;
		}
	}

	public BoolValue Ole {
		get {
			return (BoolValue)this.GetAttributes()[1];
		}
		set {
			this.GetAttributes()[1] = value;
		}
	}

	public BoolValue PreferPic {
		get {
			return (BoolValue)this.GetAttributes()[3];
		}
		set {
			this.GetAttributes()[3] = value;
		}
	}

	/// <summary>
	/// Reads and writes element position 0, which corresponds to the single "values" entry in
	/// attributeNames.
	/// </summary>
	public DdeValueList Values {
		get {
			return base.GetElement<DdeValueList>(0);
		}
		set {
			base.SetElement<DdeValueList>(0, value);
		}
	}

	/// <summary>
	/// Four zero entries matching name, ole, advise and preferPic; that order gives Name slot 0,
	/// Ole 1, Advise 2 and PreferPic 3.
	/// </summary>
	private static byte[] childKinds = new byte[4];

	private static string[] childNames = new string[] { "name", "ole", "advise", "preferPic" };

	private static readonly byte[] attributeKinds = new byte[]
	{
		22
	};

	private static readonly string[] attributeNames = new string[]
	{
		"values"
	};
}

/// <summary>
/// Container for DdeItem children; it declares no attributes of its own and overrides none of the
/// name arrays.
/// </summary>
internal class DdeItems : CompositeSchemaElement {
	public DdeItems() {
	}

	public DdeItems(params XmlNode[] children) : base(children) {
	}

	public DdeItems(IEnumerable<XmlNode> children) : base(children) {
	}

	public DdeItems(string outerXml) : base(outerXml) {
	}

	public override XmlNode CloneNode(bool deep) {
		return base.CloneAs<DdeItems>(deep);
	}

	/// <summary>
	/// Accepts ddeItem tags in namespace 22, each as a new DdeItem; other tags give null.
	/// </summary>
	internal override XmlNode CreateNestedChild(byte namespaceId, string name) {
		if (22 == namespaceId && "ddeItem" == name) {
			return new DdeItem();
		}
		return null;
	}

	internal override bool SupportsVersion(Options options) {
		return (3 & (int)options) > 0;
	}

	internal override int TypeId {
		get {
			return 11278;
		}
	}

	public override string ElementName {
		get {
			return "ddeItems";
		}
	}

	internal override byte TypeCode {
		get {
			return 22;
		}
	}
}

/// <summary>
/// Top of the link chain: two string attributes for service and topic plus a DdeItems element.
/// </summary>
internal class DdeLink : CompositeSchemaElement {
	public DdeLink() {
	}

	public DdeLink(params XmlNode[] children) : base(children) {
	}

	public DdeLink(IEnumerable<XmlNode> children) : base(children) {
	}

	public DdeLink(string outerXml) : base(outerXml) {
	}

	/// <summary>
	/// ddeService and ddeTopic in namespace 0 both become StringValue; the slot order, Service 0
	/// and Topic 1, follows childNames.
	/// </summary>
	internal override ChildElement CreateAttribute(byte namespaceId, string name) {
		if (namespaceId == 0 && "ddeService" == name) {
			return new StringValue();
		}
		if (namespaceId == 0 && "ddeTopic" == name) {
			return new StringValue();
		}
		return base.CreateAttribute(namespaceId, name);
	}

	public override XmlNode CloneNode(bool deep) {
		return base.CloneAs<DdeLink>(deep);
	}

	/// <summary>
	/// Only ddeItems in namespace 22 produces a child element.
	/// </summary>
	internal override XmlNode CreateNestedChild(byte namespaceId, string name) {
		if (22 == namespaceId && "ddeItems" == name) {
			return new DdeItems();
		}
		return null;
	}

	internal override bool SupportsVersion(Options options) {
		return (3 & (int)options) > 0;
	}

	internal override byte[] ChildKinds {
		get {
			return DdeLink.childKinds;
		}
	}

	internal override string[] ChildNames {
		get {
			return DdeLink.childNames;
		}
	}

	/// <summary>
	/// Element position 0 matches the lone "ddeItems" entry in attributeNames.
	/// </summary>
	public DdeItems DdeItems {
		get {
			return base.GetElement<DdeItems>(0);
		}
		set {
			base.SetElement<DdeItems>(0, value);
		}
	}

	public StringValue Service {
		get {
			return (StringValue)this.GetAttributes()[0];
		}
		set {
			this.GetAttributes()[0] = value;
		}
	}

	public StringValue Topic {
		get {
			return (StringValue)this.GetAttributes()[1];
		}
		set {
			this.GetAttributes()[1] = value;
		}
	}

	internal override byte[] AttributeKinds {
		get {
			return DdeLink.attributeKinds;
		}
	}

	internal override string[] AttributeNames {
		get {
			return DdeLink.attributeNames;
		}
	}

	internal override int TypeId {
		get {
			return 11284;
		}
	}

	public override string ElementName {
		get {
			return "ddeLink";
		}
	}

	internal override byte TypeCode {
		get {
			return 22;
		}
	}

	internal override Quadrant2 Mode {
		get {
			return Quadrant2.Default;
		}
	}

	private static byte[] childKinds = new byte[2];

	private static string[] childNames = new string[] { "ddeService", "ddeTopic" };

	/// <summary>
	/// A single kind entry of 22 for the nested ddeItems element, matching the namespace check in
	/// CreateNestedChild.
	/// </summary>
	private static readonly byte[] attributeKinds = new byte[]
	{
		22
	};

	private static readonly string[] attributeNames = new string[]
	{
		"ddeItems"
	};
}

/// <summary>
/// Leaf element "val" whose whole content is text, held as a StringValue.
/// </summary>
internal class DdeValue : OpenXmlLeafTextElement {
	public DdeValue() {
	}

	public DdeValue(string text) : base(text) {
	}

	public override XmlNode CloneNode(bool deep) {
		return base.CloneAs<DdeValue>(deep);
	}

	/// <summary>
	/// Wraps the element text in a new StringValue by calling ParseText, building a fresh holder on
	/// each call.
	/// </summary>
	internal override ChildElement CreateFromText(string text) {
		StringValue result = new StringValue();
		result.ParseText(text);
		return result;
	}

	internal override bool SupportsVersion(Options options) {
		return (3 & (int)options) > 0;
	}

	internal override int TypeId {
		get {
			return 11288;
		}
	}

	public override string ElementName {
		get {
			return "val";
		}
	}

	internal override byte TypeCode {
		get {
			return 22;
		}
	}
}

/// <summary>
/// Text element "definedName" with fifteen attributes; CreateValue parses its text content as a
/// StringValue.
/// </summary>
internal class DefinedNameElement : TextElement {
	public DefinedNameElement() {
	}

	public DefinedNameElement(string text) : base(text) {
	}

	/// <summary>
	/// name, comment, customMenu, description, help, statusBar and shortcutKey map to StringValue;
	/// localSheetId and functionGroupId map to UIntValue; the six flags hidden, function,
	/// vbProcedure, xlm, publishToServer and workbookParameter map to BoolValue. Every check
	/// requires namespaceId 0 before the base class is asked.
	/// </summary>
	internal override ChildElement CreateChild(byte namespaceId, string name) {
		if (namespaceId == 0 && "name" == name) {
			return new StringValue();
		}
		if (namespaceId == 0 && "comment" == name) {
			return new StringValue();
		}
		if (namespaceId == 0 && "customMenu" == name) {
			return new StringValue();
		}
		if (namespaceId == 0 && "description" == name) {
			return new StringValue();
		}
		if (namespaceId == 0 && "help" == name) {
			return new StringValue();
		}
		if (namespaceId == 0 && "statusBar" == name) {
			return new StringValue();
		}
		if (namespaceId == 0 && "localSheetId" == name) {
			return new UIntValue();
		}
		if (namespaceId == 0 && "hidden" == name) {
			return new BoolValue();
		}
		if (namespaceId == 0 && "function" == name) {
			return new BoolValue();
		}
		if (namespaceId == 0 && "vbProcedure" == name) {
			return new BoolValue();
		}
		if (namespaceId == 0 && "xlm" == name) {
			return new BoolValue();
		}
		if (namespaceId == 0 && "functionGroupId" == name) {
			return new UIntValue();
		}
		if (namespaceId == 0 && "shortcutKey" == name) {
			return new StringValue();
		}
		if (namespaceId == 0 && "publishToServer" == name) {
			return new BoolValue();
		}
		if (namespaceId == 0 && "workbookParameter" == name) {
			return new BoolValue();
		}
		return base.CreateChild(namespaceId, name);
	}

	public override XmlNode CloneNode(bool deep) {
		return base.CloneAs<DefinedNameElement>(deep);
	}

	/// <summary>
	/// Same parsing as DdeValue.CreateFromText: the text becomes a new StringValue through
	/// ParseText.
	/// </summary>
	internal override ChildElement CreateValue(string text) {
		StringValue result = new StringValue();
		result.ParseText(text);
		return result;
	}

	internal override bool SupportsVersion(Options options) {
		return (3 & (int)options) > 0;
	}

	internal override byte[] ChildKinds {
		get {
			return DefinedNameElement.childKinds;
		}
	}

	internal override string[] ChildNames {
		get {
			return DefinedNameElement.childNames;
		}
	}

	public StringValue Comment {
		get {
			return (StringValue)this.GetAttributes()[1];
		}
		set {
			this.GetAttributes()[1] = value;
		}
	}

	public StringValue CustomMenu {
		get {
			return (StringValue)this.GetAttributes()[2];
		}
		set {
			this.GetAttributes()[2] = value;
		}
	}

	public StringValue Description {
		get {
			return (StringValue)this.GetAttributes()[3];
		}
		set {
			this.GetAttributes()[3] = value;
		}
	}

	internal override int TypeId {
		get {
			return 11305;
		}
	}

	/// <summary>
	/// Slot indices follow childNames order; for example, function sits at position 8, after name
	/// through hidden at positions 0 to 7.
	/// </summary>
	public BoolValue Function {
		get {
			return (BoolValue)this.GetAttributes()[8];
		}
		set {
			this.GetAttributes()[8] = value;
		}
	}

	public UIntValue FunctionGroupId {
		get {
			return (UIntValue)this.GetAttributes()[11];
		}
		set {
			this.GetAttributes()[11] = value;
		}
	}

	public StringValue Help {
		get {
			return (StringValue)this.GetAttributes()[4];
		}
		set {
			this.GetAttributes()[4] = value;
		}
	}

	public BoolValue Hidden {
		get {
			return (BoolValue)this.GetAttributes()[7];
		}
		set {
			this.GetAttributes()[7] = value;
		}
	}

	public override string ElementName {
		get {
			return "definedName";
		}
	}

	public UIntValue LocalSheetId {
		get {
			return (UIntValue)this.GetAttributes()[6];
		}
		set {
			this.GetAttributes()[6] = value;
		}
	}

	public StringValue Name {
		get {
			return (StringValue)this.GetAttributes()[0];
		}
		set {
			this.GetAttributes()[0] = value;
		}
	}

	internal override byte TypeCode {
		get {
			return 22;
		}
	}

	public BoolValue PublishToServer {
		get {
			return (BoolValue)this.GetAttributes()[13];
		}
		set {
			this.GetAttributes()[13] = value;
		}
	}

	public StringValue ShortcutKey {
		get {
			return (StringValue)this.GetAttributes()[12];
		}
		set {
			this.GetAttributes()[12] = value;
		}
	}

	public StringValue StatusBar {
		get {
			return (StringValue)this.GetAttributes()[5];
		}
		set {
			this.GetAttributes()[5] = value;
		}
	}

	public BoolValue VbProcedure {
		get {
			return (BoolValue)this.GetAttributes()[9];
		}
		set {
			this.GetAttributes()[9] = value;
		}
	}

	public BoolValue WorkbookParameter {
		get {
			return (BoolValue)this.GetAttributes()[14];
		}
		set {
			this.GetAttributes()[14] = value;
		}
	}

	public BoolValue Xlm {
		get {
			return (BoolValue)this.GetAttributes()[10];
		}
		set {
			this.GetAttributes()[10] = value;
		}
	}

	/// <summary>
	/// Fifteen zero entries, one per attribute name.
	/// </summary>
	private static byte[] childKinds = new byte[15];

	/// <summary>
	/// Index table for the properties: name 0, comment 1, customMenu 2, description 3, help 4,
	/// statusBar 5, localSheetId 6, hidden 7, function 8, vbProcedure 9, xlm 10, functionGroupId
	/// 11, shortcutKey 12, publishToServer 13, workbookParameter 14.
	/// </summary>
	private static string[] childNames = new string[] { "name", "comment", "customMenu", "description", "help", "statusBar", "localSheetId", "hidden", "function", "vbProcedure", "xlm", "functionGroupId", "shortcutKey", "publishToServer", "workbookParameter" };

	// The converters' spellings of the attribute accessors above.
	public void c(StringValue value) { this.Comment = value; }
	/// <summary>
	/// These setters share names and differ only by parameter type, so one name can reach different
	/// slots: b with a StringValue sets Help, with a BoolValue sets Hidden, and with a UIntValue
	/// sets LocalSheetId.
	/// </summary>
	public void d(StringValue value) { this.CustomMenu = value; }
	public void e(StringValue value) { this.Description = value; }
	public void e(BoolValue value) { this.Function = value; }
	public void a(UIntValue value) { this.FunctionGroupId = value; }
	public void b(StringValue value) { this.Help = value; }
	public void b(BoolValue value) { this.Hidden = value; }
	public void b(UIntValue value) { this.LocalSheetId = value; }
	public void g(StringValue value) { this.Name = value; }
	public void f(BoolValue value) { this.PublishToServer = value; }
	public void a(StringValue value) { this.ShortcutKey = value; }
	public void f(StringValue value) { this.StatusBar = value; }
	public void c(BoolValue value) { this.VbProcedure = value; }
	public void d(BoolValue value) { this.WorkbookParameter = value; }
	public void a(BoolValue value) { this.Xlm = value; }
	/// <summary>
	/// Each getter takes no arguments and forwards to one property. c() returns ShortcutKey, while
	/// the c overloads that take a value set Comment or VbProcedure.
	/// </summary>
	public StringValue t() { return this.Comment; }
	public StringValue p() { return this.CustomMenu; }
	public StringValue r() { return this.Description; }
	public BoolValue s() { return this.Function; }
	public UIntValue u() { return this.FunctionGroupId; }
	public StringValue g() { return this.Help; }
	public BoolValue o() { return this.Hidden; }
	public UIntValue j() { return this.LocalSheetId; }
	public StringValue w() { return this.Name; }
	public BoolValue v() { return this.PublishToServer; }
	public StringValue c() { return this.ShortcutKey; }
	public StringValue q() { return this.StatusBar; }
	public BoolValue a() { return this.VbProcedure; }
	public BoolValue n() { return this.WorkbookParameter; }
	public BoolValue b() { return this.Xlm; }
}

/// <summary>
/// List element "definedNames" whose only recognised children are definedName tags in namespace 22,
/// each created as a DefinedNameElement.
/// </summary>
internal class DefinedNamesElement : CompositeSchemaElement {
	public DefinedNamesElement() {
	}

	public DefinedNamesElement(params XmlNode[] children) : base(children) {
	}

	public DefinedNamesElement(IEnumerable<XmlNode> children) : base(children) {
	}

	public DefinedNamesElement(string outerXml) : base(outerXml) {
	}

	public override XmlNode CloneNode(bool deep) {
		return base.CloneAs<DefinedNamesElement>(deep);
	}

	internal override XmlNode CreateNestedChild(byte namespaceId, string name) {
		if (22 == namespaceId && "definedName" == name) {
			return new DefinedNameElement();
		}
		return null;
	}

	internal override bool SupportsVersion(Options options) {
		return (3 & (int)options) > 0;
	}

	internal override int TypeId {
		get {
			return 11333;
		}
	}

	public override string ElementName {
		get {
			return "definedNames";
		}
	}

	internal override byte TypeCode {
		get {
			return 22;
		}
	}
}

/// <summary>
/// Element "deletedField" with a single string attribute, name, stored in slot 0.
/// </summary>
internal class DeletedField : ContainerElement {
	internal override ChildElement CreateChild(byte namespaceId, string name) {
		if (namespaceId == 0 && "name" == name) {
			return new StringValue();
		}
		// Any other attribute name or namespace is handed to ContainerElement.
		return base.CreateChild(namespaceId, name);
	}

	public override XmlNode CloneNode(bool deep) {
		return base.CloneAs<DeletedField>(deep);
	}

	internal override bool SupportsVersion(Options options) {
		return (3 & (int)options) > 0;
	}

	internal override byte[] ChildKinds {
		get {
			return DeletedField.childKinds;
		}
	}

	internal override string[] ChildNames {
		get {
			return DeletedField.childNames;
		}
	}

	internal override int TypeId {
		get {
			return 11132;
		}
	}

	public override string ElementName {
		get {
			return "deletedField";
		}
	}

	public StringValue Name {
		get {
			return (StringValue)this.GetAttributes()[0];
		}
		set {
			this.GetAttributes()[0] = value;
		}
	}

	internal override byte TypeCode {
		get {
			return 22;
		}
	}

	public DeletedField() {
	}

	/// <summary>
	/// One zero entry, paired with the single name in childNames.
	/// </summary>
	private static byte[] childKinds = new byte[1];

	private static string[] childNames = new string[] { "name" };
}
