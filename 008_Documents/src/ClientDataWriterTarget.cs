/// <summary>
/// The ClientData element (ClientData, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ClientDataWriterTarget : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "ObjectType" };
    private static readonly byte[] attributeNamespaces = { 0 };
    private static readonly string[] childNames = { "MoveWithCells", "SizeWithCells", "Anchor", "Locked", "DefaultSize", "PrintObject", "Disabled", "AutoFill", "AutoLine", "AutoPict", "FmlaMacro", "TextHAlign", "TextVAlign", "LockText", "JustLastX", "SecretEdit", "Default", "Help", "Cancel", "Dismiss", "Accel", "Accel2", "Row", "Column", "Visible", "RowHidden", "ColHidden", "VTEdit", "MultiLine", "VScroll", "ValidIds", "FmlaRange", "WidthMin", "Sel", "NoThreeD2", "SelType", "MultiSel", "LCT", "ListItem", "DropStyle", "Colored", "DropLines", "Checked", "FmlaLink", "FmlaPict", "NoThreeD", "FirstButton", "FmlaGroup", "Val", "Min", "Max", "Inc", "Page", "Horiz", "Dx", "MapOCX", "CF", "Camera", "RecalcAlways", "AutoScale", "DDE", "UIObj", "ScriptText", "ScriptExtended", "ScriptLanguage", "ScriptLocation", "FmlaTxbx" };
    private static readonly byte[] childNamespaces = { 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29, 29 };

    public ClientDataWriterTarget()
    {
    }

    public ClientDataWriterTarget(params XmlNode[] children)
        : base(children)
    {
    }

    public ClientDataWriterTarget(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ClientDataWriterTarget(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "ClientData"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<ControlType2>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 29)
        {
            switch (localName)
            {
                case "MoveWithCells": return new MoveWithCellsProperty();
                case "SizeWithCells": return new SizeWithCellsProperty();
                case "Anchor": return new AnchorModel();
                case "Locked": return new LockedProperty();
                case "DefaultSize": return new DefaultSizeProperty();
                case "PrintObject": return new PrintObjectProperty();
                case "Disabled": return new DisabledProperty();
                case "AutoFill": return new AutoFillModel();
                case "AutoLine": return new AutoLineModel();
                case "AutoPict": return new AutoPictModel();
                case "FmlaMacro": return new FmlaMacroProperty();
                case "TextHAlign": return new TextHAlignProperty();
                case "TextVAlign": return new TextVAlignModel();
                case "LockText": return new LockTextProperty();
                case "JustLastX": return new JustLastXProperty();
                case "SecretEdit": return new SecretEditModel();
                case "Default": return new DefaultProperty();
                case "Help": return new HelpProperty();
                case "Cancel": return new CancelModel();
                case "Dismiss": return new DismissProperty();
                case "Accel": return new DecimalModel();
                case "Accel2": return new DecimalTextModel();
                case "Row": return new RowProperty();
                case "Column": return new ColumnModel();
                case "Visible": return new VisibleModel();
                case "RowHidden": return new RowHiddenProperty();
                case "ColHidden": return new ColHiddenModel();
                case "VTEdit": return new VTEditProperty();
                case "MultiLine": return new MultiLineProperty();
                case "VScroll": return new VScrollModel();
                case "ValidIds": return new ValidIdsModel();
                case "FmlaRange": return new FmlaRangeProperty();
                case "WidthMin": return new WidthMinProperty();
                case "Sel": return new SelModel();
                case "NoThreeD2": return new NoThreeD2Property();
                case "SelType": return new SelTypeModel();
                case "MultiSel": return new MultiSelProperty();
                case "LCT": return new LctProperty();
                case "ListItem": return new ListItemProperty();
                case "DropStyle": return new DropStyleProperty();
                case "Colored": return new ColoredModel();
                case "DropLines": return new DropLinesProperty();
                case "Checked": return new CheckedModel();
                case "FmlaLink": return new FmlaLinkProperty();
                case "FmlaPict": return new FmlaPictProperty();
                case "NoThreeD": return new NoThreeDProperty();
                case "FirstButton": return new FirstButtonProperty();
                case "FmlaGroup": return new FmlaGroupProperty();
                case "Val": return new ValProperty();
                case "Min": return new MinProperty();
                case "Max": return new MaxModel();
                case "Inc": return new IncProperty();
                case "Page": return new PageProperty();
                case "Horiz": return new HorizProperty();
                case "Dx": return new DxModel();
                case "MapOCX": return new MapOcxProperty();
                case "CF": return new PictureModel();
                case "Camera": return new CameraModel();
                case "RecalcAlways": return new RecalcAlwaysProperty();
                case "AutoScale": return new AutoScaleModel();
                case "DDE": return new DdeProperty();
                case "UIObj": return new UiObjModel();
                case "ScriptText": return new ScriptTextProperty();
                case "ScriptExtended": return new ScriptExtendedProperty();
                case "ScriptLanguage": return new ScriptLanguageProperty();
                case "ScriptLocation": return new ScriptLocationProperty();
                case "FmlaTxbx": return new FmlaTxbxProperty();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ClientDataWriterTarget>(deep);
    }

    /// <summary>Sets ObjectType.</summary>
    public void a(EnumConverter<ControlType2> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The ObjectType attribute.</summary>
    public EnumConverter<ControlType2> a()
    {
        return this.Attributes[0] as EnumConverter<ControlType2>;
    }
}
