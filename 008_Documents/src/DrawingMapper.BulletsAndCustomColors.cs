internal partial class DrawingMapper {
    /// <summary>
    /// Copies a parsed body-properties element onto the drawing model in two passes: its attribute
    /// accessors first, then its child elements. An attribute is copied only when its accessor
    /// returns an object and HasValueCore reports a value. Otherwise the matching target property
    /// is left as it was, so a value already set on target survives a missing attribute.
    /// </summary>
    public static void CopyBodyProperties(BodyPropertiesElement source, Valrozo.Documents.Drawing.BodyProperties target) {
        if (source.q() != null && source.q().HasValueCore()) {
            // Enumerated values cross over by plain numeric cast, which keeps the underlying
            // number. The source enumeration and its Drawing counterpart must therefore agree
            // value by value, and the same holds for the other enum-typed properties below.
            target.Anchor = new Valrozo.Documents.Drawing.TextAnchoringType?((Valrozo.Documents.Drawing.TextAnchoringType)source.q().a());
        }
        if (source.z() != null && source.z().HasValueCore()) {
            target.AnchorCenter = new bool?(source.z().a());
        }
        if (source.a() != null && source.a().HasValueCore()) {
            target.BottomInset = new int?(source.a().a());
        }
        if (source.g() != null && source.g().HasValueCore()) {
            target.ColumnCount = new int?(source.g().a());
        }
        if (source.b() != null && source.b().HasValueCore()) {
            target.ColumnSpacing = new int?(source.b().a());
        }
        if (source.x() != null && source.x().HasValueCore()) {
            target.CompatibleLineSpacing = new bool?(source.x().a());
        }
        if (source.c() != null && source.c().HasValueCore()) {
            target.ForceAntiAlias = new bool?(source.c().a());
        }
        if (source.o() != null && source.o().HasValueCore()) {
            target.FromWordArt = new bool?(source.o().a());
        }
        if (source.j() != null && source.j().HasValueCore()) {
            target.HorizontalOverflow = new Valrozo.Documents.Drawing.TextHorizontalOverflowType?((Valrozo.Documents.Drawing.TextHorizontalOverflowType)source.j().a());
        }
        if (source.n() != null && source.n().HasValueCore()) {
            target.LeftInset = new int?(source.n().a());
        }
        if (source.aa() != null && source.aa().HasValueCore()) {
            target.RightInset = new int?(source.aa().a());
        }
        if (source.y() != null && source.y().HasValueCore()) {
            target.RightToLeftColumns = new bool?(source.y().a());
        }
        if (source.r() != null && source.r().HasValueCore()) {
            target.Rotation = new int?(source.r().a());
        }
        if (source.ab() != null && source.ab().HasValueCore()) {
            target.TopInset = new int?(source.ab().a());
        }
        if (source.u() != null && source.u().HasValueCore()) {
            target.UpRight = new bool?(source.u().a());
        }
        if (source.s() != null && source.s().HasValueCore()) {
            target.UseParagraphSpacing = new bool?(source.s().a());
        }
        if (source.v() != null && source.v().HasValueCore()) {
            target.Vertical = new Valrozo.Documents.Drawing.TextVerticalType?((Valrozo.Documents.Drawing.TextVerticalType)source.v().a());
        }
        if (source.t() != null && source.t().HasValueCore()) {
            target.VerticalOverflow = new Valrozo.Documents.Drawing.TextVerticalOverflowType?((Valrozo.Documents.Drawing.TextVerticalOverflowType)source.t().a());
        }
        if (source.w() != null && source.w().HasValueCore()) {
            target.Wrap = new Valrozo.Documents.Drawing.TextWrappingType?((Valrozo.Documents.Drawing.TextWrappingType)source.w().a());
        }
        // Children are visited in document order and matched on local name only. Any name not
        // listed is ignored. Every case assigns afresh, so a repeated child replaces what an
        // earlier one set.
        foreach (XmlNode node in source.ChildNodeArray()) {
            string name = node.ElementLocalName();
            switch (name) {
            // The auto-fit markers carry no data here. Their presence sets the flag to true, and
            // their absence leaves the flag unchanged rather than setting it to false.
            case "spAutoFit":
                target.ShapeAutoFit = new bool?(true);
                break;
            case "noAutofit":
                target.NoAutoFit = new bool?(true);
                break;
            case "normAutofit":
                // The model object is created before the reader runs, because the reader fills an
                // existing instance rather than returning one. The cast assumes the parsed child
                // has this typed node class.
                target.NormalAutoFit = new Valrozo.Documents.Drawing.NormalAutoFit();
                ReadNormalAutoFit((AutoFitSource)node, target.NormalAutoFit);
                break;
            case "scene3d":
                target.Scene3DType = new Valrozo.Documents.Drawing.Scene3D();
                ReadScene3D((Scene3DNode)node, target.Scene3DType);
                break;
            case "sp3d":
                target.Shape3DType = new Valrozo.Documents.Drawing.Shape3D();
                ReadShape3D((Shape3DNode)node, target.Shape3DType);
                break;
            case "flatTx":
                // flatTx works differently: the reader hands back a nullable long through an out
                // parameter, and that value is assigned unconditionally. A flatTx child that
                // yields null therefore clears any FlatText set earlier.
                long? flatText;
                ReadFlatText((FlatTextNode)node, out flatText);
                target.FlatText = flatText;
                break;
            case "prstTxWarp":
                target.PresetTextWrap = new Valrozo.Documents.Drawing.PresetTextWrap();
                ReadPresetTextWrap((PresetTextWarpNode)node, target.PresetTextWrap);
                break;
            }
        }
    }
    /// <summary>
    /// Emits only the break's run properties. When RunProperties is null, target is not touched at
    /// all. Otherwise the properties are written into a new element first, and only the filled
    /// element is passed to target as a one-element node array.
    /// </summary>
    public static void WriteBreak(Valrozo.Documents.Drawing.Break source, BreakSource target, WriteContext context) {
        if (source.RunProperties != null) {
            RunPropertiesElement runProperties = new RunPropertiesElement();
            WriteTextCharacterProperties(source.RunProperties, runProperties, context);
            BreakSource breakNode = target;
            XmlNode[] children = new XmlNode[1];
            children[0] = runProperties;
            breakNode.a(children);
        }
    }
    /// <summary>
    /// Reads back what WriteBreak emits. Each "rPr" child becomes a new TextCharacterProperties,
    /// filled by ReadTextCharacterProperties with the same provider. Other children are skipped,
    /// and if several rPr children appear, the last one's properties are kept.
    /// </summary>
    public static void ReadBreak(BreakSource source, Valrozo.Documents.Drawing.Break target, PictureProvider provider) {
        foreach (XmlNode node in source.ChildNodeArray()) {
            string key = node.ElementLocalName();
            string name = key;
            if (key != null && name == "rPr") {
                target.RunProperties = new Valrozo.Documents.Drawing.TextCharacterProperties();
                // The node is first taken as RunPropertiesElement, then converted to
                // RunPropertiesTarget, which is the type the reader accepts.
                ReadTextCharacterProperties((RunPropertiesTarget)(RunPropertiesElement)node, target.RunProperties, provider);
            }
        }
    }
    /// <summary>
    /// This wrapper and the bullet-font, complex-script-font, extents and offset wrappers below
    /// pass their node to a shared routine through its base type. A change to a shared routine
    /// therefore affects every wrapper that forwards to it.
    /// </summary>
    public static void WriteColorModelToHolder(Valrozo.Documents.Drawing.ColorModel color, BulletColorElement target) {
        WriteColorModelContainer(color, target);
    }
    public static void ReadColorModelFromHolder(BulletColorElement source, out Valrozo.Documents.Drawing.ColorModel color) {
        ReadColorModelContainer(source, out color);
    }
    public static void WriteTextFontToHolder(Valrozo.Documents.Drawing.TextFont font, BulletFontElement target) {
        WriteTextFont(font, (BaseFontModel)target);
    }
    public static void ReadTextFontFromHolder(BulletFontElement source, Valrozo.Documents.Drawing.TextFont font) {
        ReadTextFont((BaseFontModel)source, font);
    }
    /// <summary>
    /// A null value writes nothing, so the node keeps whatever it already held. A set value is
    /// passed through IntConverter before reaching the node.
    /// </summary>
    public static void WriteIntValueToNode(int? value, BulletSizePercentageElement target) {
        if (value != null) {
            target.a(IntConverter.a(value.Value));
        }
    }
    /// <summary>
    /// The out parameter is cleared first, so it is assigned on every path. A missing accessor and
    /// an accessor without a value both give null, so an element lacking the attribute reads back
    /// as null, not 0.
    /// </summary>
    public static void ReadIntValueFromNode(BulletSizePercentageElement source, out int? value) {
        value = null;
        if (source.a() != null && source.a().HasValueCore()) {
            value = new int?(source.a().a());
        }
    }
    /// <summary>
    /// Follows the same null-skipping pattern as WriteIntValueToNode, for the points element.
    /// </summary>
    public static void WriteIntValueToElement(int? value, BulletSizePointsElement target) {
        if (value != null) {
            target.a(IntConverter.a(value.Value));
        }
    }
    public static void ReadIntValueFromElement(BulletSizePointsElement source, out int? value) {
        value = null;
        if (source.a() != null && source.a().HasValueCore()) {
            value = new int?(source.a().a());
        }
    }
    /// <summary>
    /// Writes the three optional camera attributes and at most one rotation child, skipping each
    /// null property. Preset is cast to CameraPreset before EnumConverter&lt;CameraPreset&gt;.b
    /// handles it, so the numeric values of the two enumerations must line up.
    /// </summary>
    public static void WriteCamera(Valrozo.Documents.Drawing.Camera camera, CameraNode target) {
        if (camera.FieldOfView != null) {
            target.b(IntConverter.a(camera.FieldOfView.Value));
        }
        if (camera.Preset != null) {
            target.a(EnumConverter<CameraPreset>.b((CameraPreset)camera.Preset.Value));
        }
        if (camera.Zoom != null) {
            target.a(IntConverter.a(camera.Zoom.Value));
        }
        if (camera.Rotation != null) {
            // The rotation is written into its own node before being passed to target as a
            // one-element array.
            RotationNode rotation = new RotationNode();
            WriteRotation(camera.Rotation, rotation);
            target.a(new XmlNode[] {
                rotation
            });
        }
    }
    /// <summary>
    /// Mirrors WriteCamera. Attributes are copied only when present, and each "rot" child replaces
    /// camera.Rotation with a newly read Rotation, so the last rot child wins. With no rot child,
    /// Rotation stays as it was.
    /// </summary>
    public static void ReadCamera(CameraNode source, Valrozo.Documents.Drawing.Camera camera) {
        if (source.b() != null && source.b().HasValueCore()) {
            camera.FieldOfView = new int?(source.b().a());
        }
        if (source.g() != null && source.g().HasValueCore()) {
            camera.Preset = new Valrozo.Documents.Drawing.PresetCameraType?((Valrozo.Documents.Drawing.PresetCameraType)source.g().a());
        }
        if (source.a() != null && source.a().HasValueCore()) {
            camera.Zoom = new int?(source.a().a());
        }
        foreach (XmlNode node in source.ChildNodeArray()) {
            string key = node.ElementLocalName();
            string name = key;
            if (key != null && name == "rot") {
                camera.Rotation = new Valrozo.Documents.Drawing.Rotation();
                ReadRotation((RotationNode)node, camera.Rotation);
            }
        }
    }
    /// <summary>
    /// Only null is skipped. An empty string is not null and is still written.
    /// </summary>
    public static void WriteStringValue(string value, CharacterBulletElement target) {
        if (value != null) {
            target.a(StringValue.a(value));
        }
    }
    /// <summary>
    /// value starts as null, so an absent attribute reads back as null rather than as an empty
    /// string.
    /// </summary>
    public static void ReadStringValue(CharacterBulletElement source, out string value) {
        value = null;
        if (source.a() != null && source.a().HasValueCore()) {
            value = source.a().a();
        }
    }
    public static void WriteSize2D(Valrozo.Documents.Drawing.Size2D size, ChildExtentsXml target) {
        WriteSize2D(size, (BaseSize2D)target);
    }
    public static void ReadSize2D(ChildExtentsXml source, Valrozo.Documents.Drawing.Size2D size) {
        ReadSize2D((BaseSize2D)source, size);
    }
    public static void WritePoint2D(Valrozo.Documents.Drawing.Point2D point, ChildOffsetXml target) {
        WritePoint2D(point, (BasePoint2D)target);
    }
    public static void ReadPoint2D(ChildOffsetXml source, Valrozo.Documents.Drawing.Point2D point) {
        ReadPoint2D((BasePoint2D)source, point);
    }
    /// <summary>
    /// The color model exports its own element, so this method needs no knowledge of the concrete
    /// color type. A null color leaves target without a color child.
    /// </summary>
    public static void WriteColorContainer(Valrozo.Documents.Drawing.ColorModel color, ColorBase2 target) {
        if (color != null) {
            target.a(new XmlNode[] {
                color.ExportXmlElement()
            });
        }
    }
    /// <summary>
    /// Builds the color model from the children: each recognised name creates the matching Drawing
    /// color and fills it. Names not listed, including "schemeClr", reach the default branch and
    /// are skipped, so a scheme color here reads as null. When several recognised children exist,
    /// the last one wins. For example, children srgbClr then sysClr yield a SystemColor. With no
    /// recognised child, color stays null.
    /// </summary>
    public static void ReadColorContainer(ColorBase2 source, out Valrozo.Documents.Drawing.ColorModel color) {
        color = null;
        foreach (XmlNode node in source.ChildNodeArray()) {
            string name;
            if ((name = node.ElementLocalName()) != null) {
                switch (name) {
                case "hslClr":
                    color = new Valrozo.Documents.Drawing.HslColor();
                    ReadHslColor((HslColorElement)node, (Valrozo.Documents.Drawing.HslColor)color);
                    continue;
                case "prstClr":
                    color = new Valrozo.Documents.Drawing.PresetColor();
                    ReadPresetColor((PresetColorSource)node, (Valrozo.Documents.Drawing.PresetColor)color);
                    continue;
                case "srgbClr":
                    color = new Valrozo.Documents.Drawing.RgbColorModelHex();
                    ReadRgbColorHex((HexColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelHex)color);
                    continue;
                case "scrgbClr":
                    color = new Valrozo.Documents.Drawing.RgbColorModelPercentage();
                    ReadRgbColorPercentage((PercentageColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelPercentage)color);
                    continue;
                // sysClr is the only case that breaks out of the switch. It reaches the
                // SystemColor code after the switch, while every other case continues the loop and
                // never reaches that code.
                case "sysClr":
                    break;
                default:
                    continue;
                }
                color = new Valrozo.Documents.Drawing.SystemColor();
                ReadSystemColor((SystemColorElement)node, (Valrozo.Documents.Drawing.SystemColor)color);
            }
        }
    }
    /// <summary>
    /// Writes the same way as WriteColorContainer, but for the ColorChoiceBase family used by
    /// bullet colors and ColorNode.
    /// </summary>
    public static void WriteColorModelContainer(Valrozo.Documents.Drawing.ColorModel color, ColorChoiceBase target) {
        if (color != null) {
            target.a(new XmlNode[] {
                color.ExportXmlElement()
            });
        }
    }
    /// <summary>
    /// Reads like ReadColorContainer, except that "schemeClr" is recognised here and becomes a
    /// SchemeColor. The last recognised child still decides the result, and a source with no color
    /// child yields null.
    /// </summary>
    public static void ReadColorModelContainer(ColorChoiceBase source, out Valrozo.Documents.Drawing.ColorModel color) {
        color = null;
        foreach (XmlNode node in source.ChildNodeArray()) {
            string name;
            if ((name = node.ElementLocalName()) != null) {
                switch (name) {
                case "hslClr":
                    color = new Valrozo.Documents.Drawing.HslColor();
                    ReadHslColor((HslColorElement)node, (Valrozo.Documents.Drawing.HslColor)color);
                    continue;
                case "prstClr":
                    color = new Valrozo.Documents.Drawing.PresetColor();
                    ReadPresetColor((PresetColorSource)node, (Valrozo.Documents.Drawing.PresetColor)color);
                    continue;
                case "srgbClr":
                    color = new Valrozo.Documents.Drawing.RgbColorModelHex();
                    ReadRgbColorHex((HexColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelHex)color);
                    continue;
                case "scrgbClr":
                    color = new Valrozo.Documents.Drawing.RgbColorModelPercentage();
                    ReadRgbColorPercentage((PercentageColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelPercentage)color);
                    continue;
                case "schemeClr":
                    color = new Valrozo.Documents.Drawing.SchemeColor();
                    ReadSchemeColor((SchemeColorNode)node, (Valrozo.Documents.Drawing.SchemeColor)color);
                    continue;
                case "sysClr":
                    break;
                default:
                    continue;
                }
                color = new Valrozo.Documents.Drawing.SystemColor();
                ReadSystemColor((SystemColorElement)node, (Valrozo.Documents.Drawing.SystemColor)color);
            }
        }
    }
    public static void WriteFontNode(Valrozo.Documents.Drawing.TextFont font, ComplexScriptFontElement target) {
        WriteTextFont(font, (BaseFontModel)target);
    }
    public static void ReadFontNode(ComplexScriptFontElement source, Valrozo.Documents.Drawing.TextFont font) {
        ReadTextFont((BaseFontModel)source, font);
    }
    /// <summary>
    /// Each toggle is written only when its nullable value is set, and BoolValue wraps the bool
    /// before it reaches the setter. Unset toggles leave the matching target attributes as they
    /// were.
    /// </summary>
    public static void WriteBoolProperties(ChartToggles source, BoolPropertySource target) {
        if (source.c() != null) {
            target.j(BoolValue.a(source.c().Value));
        }
        if (source.d() != null) {
            target.f(BoolValue.a(source.d().Value));
        }
        if (source.i() != null) {
            target.g(BoolValue.a(source.i().Value));
        }
        if (source.j() != null) {
            target.h(BoolValue.a(source.j().Value));
        }
        if (source.e() != null) {
            target.i(BoolValue.a(source.e().Value));
        }
        if (source.h() != null) {
            target.e(BoolValue.a(source.h().Value));
        }
        if (source.g() != null) {
            target.a(BoolValue.a(source.g().Value));
        }
        if (source.b() != null) {
            target.d(BoolValue.a(source.b().Value));
        }
        if (source.f() != null) {
            target.b(BoolValue.a(source.f().Value));
        }
        if (source.a() != null) {
            target.c(BoolValue.a(source.a().Value));
        }
    }
    /// <summary>
    /// Each source getter is checked for both an object and HasValueCore before the target member
    /// is set. Absent attributes therefore never reset a target flag to false.
    /// </summary>
    public static void ReadBoolProperties(BoolPropertySource source, ChartToggles target) {
        if (source.r() != null && source.r().HasValueCore()) {
            target.j(new bool?(source.r().a()));
        }
        if (source.c() != null && source.c().HasValueCore()) {
            target.f(new bool?(source.c().a()));
        }
        if (source.j() != null && source.j().HasValueCore()) {
            target.g(new bool?(source.j().a()));
        }
        if (source.s() != null && source.s().HasValueCore()) {
            target.h(new bool?(source.s().a()));
        }
        if (source.q() != null && source.q().HasValueCore()) {
            target.i(new bool?(source.q().a()));
        }
        if (source.g() != null && source.g().HasValueCore()) {
            target.e(new bool?(source.g().a()));
        }
        if (source.n() != null && source.n().HasValueCore()) {
            target.a(new bool?(source.n().a()));
        }
        if (source.b() != null && source.b().HasValueCore()) {
            target.d(new bool?(source.b().a()));
        }
        if (source.o() != null && source.o().HasValueCore()) {
            target.b(new bool?(source.o().a()));
        }
        if (source.p() != null && source.p().HasValueCore()) {
            target.c(new bool?(source.p().a()));
        }
    }
    /// <summary>
    /// Writes two optional unsigned values, each only when non-null, through UIntValue.
    /// </summary>
    public static void WriteUIntValue(UintRange source, RectBaseElement target) {
        if (source.a() != null) {
            target.a(UIntValue.a(source.a().Value));
        }
        if (source.b() != null) {
            target.b(UIntValue.a(source.b().Value));
        }
    }
    public static void ReadUIntValue(RectBaseElement source, UintRange target) {
        if (source.a() != null && source.a().HasValueCore()) {
            target.a(new uint?(source.a().a()));
        }
        // The early return applies the same presence test as the first value. Any code added after
        // the last assignment would run only when the second value is present.
        if (source.b() == null || !source.b().HasValueCore()) {
            return;
        }
        target.b(new uint?(source.b().a()));
    }
    /// <summary>
    /// ColorNode forwards to the ColorChoiceBase routines, so unlike ColorElement2 it does
    /// recognise schemeClr when read.
    /// </summary>
    public static void WriteColorNode(Valrozo.Documents.Drawing.ColorModel color, ColorNode target) {
        WriteColorModelContainer(color, target);
    }
    public static void ReadColorNode(ColorNode source, out Valrozo.Documents.Drawing.ColorModel color) {
        ReadColorModelContainer(source, out color);
    }
    /// <summary>
    /// Uses the same null-skipping write as the bullet size elements. A null value leaves the node
    /// unchanged.
    /// </summary>
    public static void WriteIntElement(int? value, IntElementNode target) {
        if (value != null) {
            target.a(IntConverter.a(value.Value));
        }
    }
    /// <summary>
    /// Returns null when the attribute is absent, never a default number.
    /// </summary>
    public static void ReadIntElement(IntElementNode source, out int? value) {
        value = null;
        if (source.a() != null && source.a().HasValueCore()) {
            value = new int?(source.a().a());
        }
    }
    /// <summary>
    /// Follows the same pattern as WriteIntElement, for the attribute-bearing node type.
    /// </summary>
    public static void WriteIntAttribute(int? value, IntAttributeNode target) {
        if (value != null) {
            target.a(IntConverter.a(value.Value));
        }
    }
    public static void ReadIntAttribute(IntAttributeNode source, out int? value) {
        value = null;
        if (source.a() != null && source.a().HasValueCore()) {
            value = new int?(source.a().a());
        }
    }
    /// <summary>
    /// Writes an embedded audio reference. When the model carries a stream and the context yields
    /// an entity, the stream is first stored in a new embedding part created with the audio's
    /// content type. The identifier obtained for that part then replaces audio.Embed, so the passed
    /// model is changed. Only after that are the attributes written, so the Embed attribute carries
    /// the new identifier. Without a stream, or when ChartState returns null, Embed is written as
    /// it already stands.
    /// </summary>
    public static void WriteAudioFile(Valrozo.Documents.Drawing.EmbeddedWavAudioFile audio, EmbeddedAudioBaseXml target, WriteContext context) {
        if (audio.PictureStream != null) {
            Entity entity = context.ChartState();
            if (entity != null) {
                string embed = audio.Embed;
                string contentType = audio.ContentType;
                EmbeddingPart part = entity.ar().CreateEmbeddingPart(contentType);
                part.a(audio.PictureStream);
                EmbeddedPartRef partRef = null;
                // A null or empty Embed requests a reference from the part alone. A non-empty
                // Embed is passed along with the part.
                partRef = string.IsNullOrEmpty(embed) ? entity.a<EmbeddedPartRef>(part) : entity.a<EmbeddedPartRef>(part, embed);
                // The value read from the reference's b member overwrites audio.Embed, and it is
                // this value that the Embed attribute below receives.
                string relationshipId = ((EmbeddedPartBase)partRef).b;
                audio.Embed = relationshipId;
            }
        }
        if (audio.BuiltIn != null) {
            target.a(BoolValue.a(audio.BuiltIn.Value));
        }
        if (audio.Embed != null) {
            target.b(StringValue.a(audio.Embed));
        }
        if (audio.Name != null) {
            target.a(StringValue.a(audio.Name));
        }
    }
    /// <summary>
    /// Reads only the three attributes; no stream is loaded. PictureStream on the model keeps
    /// whatever it held before.
    /// </summary>
    public static void ReadAudioFile(EmbeddedAudioBaseXml source, Valrozo.Documents.Drawing.EmbeddedWavAudioFile audio) {
        if (source.a() != null && source.a().HasValueCore()) {
            audio.BuiltIn = new bool?(source.a().a());
        }
        if (source.c() != null && source.c().HasValueCore()) {
            audio.Embed = source.c().a();
        }
        if (source.b() != null && source.b().HasValueCore()) {
            audio.Name = source.b().a();
        }
    }
    /// <summary>
    /// EffectList2 is passed straight into WriteAudioFile as its target, so the stream and
    /// relationship handling there applies here too.
    /// </summary>
    public static void WriteAudioFileNode(Valrozo.Documents.Drawing.EmbeddedWavAudioFile audio, EffectList2 target, WriteContext context) {
        WriteAudioFile(audio, target, context);
    }
    public static void ReadAudioFileNode(EffectList2 source, Valrozo.Documents.Drawing.EmbeddedWavAudioFile audio) {
        ReadAudioFile(source, audio);
    }
    /// <summary>
    /// Writes the default properties, then levels 1 to 9, each only if set. Each level gets its own
    /// node type, is filled by the shared WriteParagraphProperties, and is then handed to target.
    /// The call order fixes the order of the children in the output.
    /// </summary>
    public static void WriteListStyle(Valrozo.Documents.Drawing.ListStyle listStyle, ListStyleElement target, WriteContext context) {
        if (listStyle.DefaultParagraphProperties != null) {
            DefaultParagraphPropertiesNode defaultNode = new DefaultParagraphPropertiesNode();
            WriteParagraphProperties(listStyle.DefaultParagraphProperties, defaultNode, context);
            target.a(defaultNode);
        }
        if (listStyle.Level1ParagraphProperties != null) {
            Level1ParagraphPropertiesNode level1Node = new Level1ParagraphPropertiesNode();
            WriteParagraphProperties(listStyle.Level1ParagraphProperties, level1Node, context);
            target.a(level1Node);
        }
        if (listStyle.Level2ParagraphProperties != null) {
            Level2ParagraphPropertiesNode level2Node = new Level2ParagraphPropertiesNode();
            WriteParagraphProperties(listStyle.Level2ParagraphProperties, level2Node, context);
            target.a(level2Node);
        }
        if (listStyle.Level3ParagraphProperties != null) {
            Level3ParagraphPropertiesNode level3Node = new Level3ParagraphPropertiesNode();
            WriteParagraphProperties(listStyle.Level3ParagraphProperties, level3Node, context);
            target.a(level3Node);
        }
        if (listStyle.Level4ParagraphProperties != null) {
            Level4ParagraphPropertiesNode level4Node = new Level4ParagraphPropertiesNode();
            WriteParagraphProperties(listStyle.Level4ParagraphProperties, level4Node, context);
            target.a(level4Node);
        }
        if (listStyle.Level5ParagraphProperties != null) {
            Level5ParagraphPropertiesNode level5Node = new Level5ParagraphPropertiesNode();
            WriteParagraphProperties(listStyle.Level5ParagraphProperties, level5Node, context);
            target.a(level5Node);
        }
        if (listStyle.Level6ParagraphProperties != null) {
            Level6ParagraphPropertiesNode level6Node = new Level6ParagraphPropertiesNode();
            WriteParagraphProperties(listStyle.Level6ParagraphProperties, level6Node, context);
            target.a(level6Node);
        }
        if (listStyle.Level7ParagraphProperties != null) {
            Level7ParagraphPropertiesNode level7Node = new Level7ParagraphPropertiesNode();
            WriteParagraphProperties(listStyle.Level7ParagraphProperties, level7Node, context);
            target.a(level7Node);
        }
        if (listStyle.Level8ParagraphProperties != null) {
            Level8ParagraphPropertiesNode level8Node = new Level8ParagraphPropertiesNode();
            WriteParagraphProperties(listStyle.Level8ParagraphProperties, level8Node, context);
            target.a(level8Node);
        }
        if (listStyle.Level9ParagraphProperties != null) {
            Level9ParagraphPropertiesNode level9Node = new Level9ParagraphPropertiesNode();
            WriteParagraphProperties(listStyle.Level9ParagraphProperties, level9Node, context);
            target.a(level9Node);
        }
    }
    /// <summary>
    /// Matches children by local name. Each recognised level gets a new TextParagraphProperties,
    /// filled by ReadParagraphProperties with the shared provider. Unlisted names are ignored, a
    /// repeated level replaces the earlier one, and a level with no child is left as it was.
    /// </summary>
    public static void ReadListStyle(ListStyleElement source, Valrozo.Documents.Drawing.ListStyle listStyle, PictureProvider provider) {
        foreach (XmlNode node in source.ChildNodeArray()) {
            string name = node.ElementLocalName();
            switch (name) {
            case "defPPr":
                listStyle.DefaultParagraphProperties = new Valrozo.Documents.Drawing.TextParagraphProperties();
                ReadParagraphProperties((ParagraphPropertiesBase)(DefaultParagraphPropertiesNode)node, listStyle.DefaultParagraphProperties, provider);
                break;
            // An "extLst" child holds no paragraph properties, so it is skipped.
            case "extLst":
                break;
            case "lvl1pPr":
                listStyle.Level1ParagraphProperties = new Valrozo.Documents.Drawing.TextParagraphProperties();
                ReadParagraphProperties((ParagraphPropertiesBase)(Level1ParagraphPropertiesNode)node, listStyle.Level1ParagraphProperties, provider);
                break;
            case "lvl2pPr":
                listStyle.Level2ParagraphProperties = new Valrozo.Documents.Drawing.TextParagraphProperties();
                ReadParagraphProperties((ParagraphPropertiesBase)(Level2ParagraphPropertiesNode)node, listStyle.Level2ParagraphProperties, provider);
                break;
            case "lvl3pPr":
                listStyle.Level3ParagraphProperties = new Valrozo.Documents.Drawing.TextParagraphProperties();
                ReadParagraphProperties((ParagraphPropertiesBase)(Level3ParagraphPropertiesNode)node, listStyle.Level3ParagraphProperties, provider);
                break;
            case "lvl4pPr":
                listStyle.Level4ParagraphProperties = new Valrozo.Documents.Drawing.TextParagraphProperties();
                ReadParagraphProperties((ParagraphPropertiesBase)(Level4ParagraphPropertiesNode)node, listStyle.Level4ParagraphProperties, provider);
                break;
            case "lvl5pPr":
                listStyle.Level5ParagraphProperties = new Valrozo.Documents.Drawing.TextParagraphProperties();
                ReadParagraphProperties((ParagraphPropertiesBase)(Level5ParagraphPropertiesNode)node, listStyle.Level5ParagraphProperties, provider);
                break;
            case "lvl6pPr":
                listStyle.Level6ParagraphProperties = new Valrozo.Documents.Drawing.TextParagraphProperties();
                ReadParagraphProperties((ParagraphPropertiesBase)(Level6ParagraphPropertiesNode)node, listStyle.Level6ParagraphProperties, provider);
                break;
            case "lvl7pPr":
                listStyle.Level7ParagraphProperties = new Valrozo.Documents.Drawing.TextParagraphProperties();
                ReadParagraphProperties((ParagraphPropertiesBase)(Level7ParagraphPropertiesNode)node, listStyle.Level7ParagraphProperties, provider);
                break;
            case "lvl8pPr":
                listStyle.Level8ParagraphProperties = new Valrozo.Documents.Drawing.TextParagraphProperties();
                ReadParagraphProperties((ParagraphPropertiesBase)(Level8ParagraphPropertiesNode)node, listStyle.Level8ParagraphProperties, provider);
                break;
            case "lvl9pPr":
                listStyle.Level9ParagraphProperties = new Valrozo.Documents.Drawing.TextParagraphProperties();
                ReadParagraphProperties((ParagraphPropertiesBase)(Level9ParagraphPropertiesNode)node, listStyle.Level9ParagraphProperties, provider);
                break;
            }
        }
    }
    /// <summary>
    /// Forwards to the overload that works on the base types, converting both arguments first.
    /// </summary>
    public static void WriteParagraphProperties(Valrozo.Documents.Drawing.ParagraphProperties properties, ParagraphPropertiesNode target, WriteContext context) {
        WriteParagraphProperties((Valrozo.Documents.Drawing.TextParagraphProperties)properties, (ParagraphPropertiesBase)target, context);
    }
    public static void ReadParagraphProperties(ParagraphPropertiesNode source, Valrozo.Documents.Drawing.ParagraphProperties properties, PictureProvider provider) {
        ReadParagraphProperties((ParagraphPropertiesBase)source, (Valrozo.Documents.Drawing.TextParagraphProperties)properties, provider);
    }
    /// <summary>
    /// Name is written only when set. The color model, if present, exports its own element as the
    /// single child passed to target.
    /// </summary>
    public static void WriteCustomColor(Valrozo.Documents.Drawing.CustomColor color, CustomColorNode target) {
        if (color.Name != null) {
            target.a(StringValue.a(color.Name));
        }
        if (color.ColorModel != null) {
            target.a(new XmlNode[] {
                color.ColorModel.ExportXmlElement()
            });
        }
    }
    /// <summary>
    /// The color model is chosen by the same rules as in ReadColorModelContainer, scheme colors
    /// included. The last recognised color child wins, and color.ColorModel is left unchanged if
    /// there is none. Name is likewise set only when the attribute is present.
    /// </summary>
    public static void ReadCustomColor(CustomColorNode source, Valrozo.Documents.Drawing.CustomColor color) {
        if (source.o() != null && source.o().HasValueCore()) {
            color.Name = source.o().a();
        }
        foreach (XmlNode node in source.ChildNodeArray()) {
            string name;
            if ((name = node.ElementLocalName()) != null) {
                switch (name) {
                case "hslClr":
                    color.ColorModel = new Valrozo.Documents.Drawing.HslColor();
                    ReadHslColor((HslColorElement)node, (Valrozo.Documents.Drawing.HslColor)color.ColorModel);
                    continue;
                case "prstClr":
                    color.ColorModel = new Valrozo.Documents.Drawing.PresetColor();
                    ReadPresetColor((PresetColorSource)node, (Valrozo.Documents.Drawing.PresetColor)color.ColorModel);
                    continue;
                case "srgbClr":
                    color.ColorModel = new Valrozo.Documents.Drawing.RgbColorModelHex();
                    ReadRgbColorHex((HexColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelHex)color.ColorModel);
                    continue;
                case "scrgbClr":
                    color.ColorModel = new Valrozo.Documents.Drawing.RgbColorModelPercentage();
                    ReadRgbColorPercentage((PercentageColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelPercentage)color.ColorModel);
                    continue;
                case "schemeClr":
                    color.ColorModel = new Valrozo.Documents.Drawing.SchemeColor();
                    ReadSchemeColor((SchemeColorNode)node, (Valrozo.Documents.Drawing.SchemeColor)color.ColorModel);
                    continue;
                case "sysClr":
                    break;
                default:
                    continue;
                }
                color.ColorModel = new Valrozo.Documents.Drawing.SystemColor();
                ReadSystemColor((SystemColorElement)node, (Valrozo.Documents.Drawing.SystemColor)color.ColorModel);
            }
        }
    }
    /// <summary>
    /// Creates one CustomColorNode per color, in the list's enumeration order, and hands each to
    /// target separately. An empty list writes nothing.
    /// </summary>
    public static void WriteCustomColorList(Valrozo.Documents.Drawing.CustomColorList colors, CustomColorListNode target) {
        foreach (Valrozo.Documents.Drawing.CustomColor color in colors) {
            CustomColorNode colorNode = new CustomColorNode();
            WriteCustomColor(color, colorNode);
            target.a(new XmlNode[] {
                colorNode
            });
        }
    }
    /// <summary>
    /// Only "custClr" children are read, and each becomes a new CustomColor appended to colors in
    /// document order. The list is not cleared first, so reading into a non-empty list adds to its
    /// existing entries.
    /// </summary>
    public static void ReadCustomColorList(CustomColorListNode source, Valrozo.Documents.Drawing.CustomColorList colors) {
        foreach (XmlNode node in source.ChildNodeArray()) {
            string name;
            if ((name = node.ElementLocalName()) != null && name == "custClr") {
                Valrozo.Documents.Drawing.CustomColor color = new Valrozo.Documents.Drawing.CustomColor();
                ReadCustomColor((CustomColorNode)node, color);
                colors.Add(color);
            }
        }
    }
    /// <summary>
    /// Forwards to the ColorContainer routines, so scheme colors are not recognised when this
    /// element is read back.
    /// </summary>
    public static void WriteColorElement(Valrozo.Documents.Drawing.ColorModel color, ColorElement2 target) {
        WriteColorContainer(color, target);
    }
    public static void ReadColorElement(ColorElement2 source, out Valrozo.Documents.Drawing.ColorModel color) {
        ReadColorContainer(source, out color);
    }
    /// <summary>
    /// Uses the same forwarding for ColorContainerNode, which writes the color model's exported
    /// element when one is set.
    /// </summary>
    public static void WriteColorContainerNode(Valrozo.Documents.Drawing.ColorModel color, ColorContainerNode target) {
        WriteColorContainer(color, target);
    }
}
