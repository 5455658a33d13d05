internal partial class DrawingMapper
{
    public static void WriteSourceElement(SeriesTitle source, TargetNode target)
    {
        if (source.a() != null)
        {
            target.a(StringValue.a(source.a()));
        }
        if (source.Details() != null)
        {
            // The element is added to the target before ChartSerializer writes into it. Because it
            // is passed by reference, the target holds the same instance that gets filled.
            DataElement element = new DataElement();
            XmlNode[] nodes = new XmlNode[1];
            nodes[0] = element;
            target.a(nodes);
            ChartSerializer.WriteRootNamespaces(source.Details(), element);
        }
    }
    /// <summary>
    /// Reverses WriteSourceElement. The text is copied only when its wrapper exists and
    /// HasValueCore reports a value; otherwise target keeps what it had. Every child is then
    /// checked by local name. Only "chart" is handled and all others are ignored.
    /// </summary>
    public static void ReadChartElements(TargetNode source, SeriesTitle target)
    {
        if (source.a() != null && source.a().HasValueCore())
        {
            target.a(source.a().a());
        }
        foreach (XmlNode x in source.ChildNodeArray())
        {
            string value = x.ElementLocalName();
            switch (value)
            {
                case "chart":
                    // A fresh container is assigned before reading, and the read then fills
                    // whatever target.Details() returns. A second "chart" child would replace the
                    // first.
                    target.a(new NameContainer());
                    // The cast assumes a "chart" child was parsed as a DataElement; any other node
                    // type throws InvalidCastException.
                    ChartSerializer.ReadRootNamespaces((DataElement)x, target.Details());
                    break;
            }
        }
    }
    /// <summary>
    /// Each lock flag that has a value becomes a boolean attribute. A null flag writes nothing, so
    /// its attribute stays absent rather than false. Pair edits with ReadFrameLocks by property
    /// name, not by letter: NoChangeAspect is written through b here but read through g there.
    /// </summary>
    public static void WriteFrameLocks(Valrozo.Documents.Drawing.GraphicFrameLocks source, GraphicFrameLocksElement target)
    {
        if (source.NoChangeAspect.HasValue)
        {
            target.b(BoolValue.a(source.NoChangeAspect.Value));
        }
        if (source.NoDrilldown.HasValue)
        {
            target.e(BoolValue.a(source.NoDrilldown.Value));
        }
        if (source.NoGrouping.HasValue)
        {
            target.f(BoolValue.a(source.NoGrouping.Value));
        }
        if (source.NoMove.HasValue)
        {
            target.d(BoolValue.a(source.NoMove.Value));
        }
        if (source.NoResize.HasValue)
        {
            target.c(BoolValue.a(source.NoResize.Value));
        }
        if (source.NoSelection.HasValue)
        {
            target.a(BoolValue.a(source.NoSelection.Value));
        }
    }
    /// <summary>
    /// Each attribute is read only if its wrapper is non-null and HasValueCore reports a value. A
    /// missing attribute leaves the matching property untouched, so reading into a reused object
    /// keeps its old flags.
    /// </summary>
    public static void ReadFrameLocks(GraphicFrameLocksElement source, Valrozo.Documents.Drawing.GraphicFrameLocks target)
    {
        if (source.g() != null && source.g().HasValueCore())
        {
            target.NoChangeAspect = new bool?(source.g().a());
        }
        if (source.o() != null && source.o().HasValueCore())
        {
            target.NoDrilldown = new bool?(source.o().a());
        }
        if (source.c() != null && source.c().HasValueCore())
        {
            target.NoGrouping = new bool?(source.c().a());
        }
        if (source.j() != null && source.j().HasValueCore())
        {
            target.NoMove = new bool?(source.j().a());
        }
        if (source.b() != null && source.b().HasValueCore())
        {
            target.NoResize = new bool?(source.b().a());
        }
        if (source.n() != null && source.n().HasValueCore())
        {
            target.NoSelection = new bool?(source.n().a());
        }
    }
    public static void ApplyShapeContext(XmlFillStyle source, FillStyleElement target, WriteContext context)
    {
    }
    public static void ApplyShapeTarget(FillStyleElement source, XmlFillStyle target)
    {
    }
    /// <summary>
    /// Follows the same pattern as WriteFrameLocks for seven group-shape toggles, each getter sent
    /// to one setter. The pairing is fixed by position in these two methods, not by letter: here f
    /// is written through e, while ReadLockSettings feeds e from g.
    /// </summary>
    public static void WriteLockSettings(AxisToggles source, GroupShapeLocksElement target)
    {
        if (source.f().HasValue)
        {
            target.e(BoolValue.a(source.f().Value));
        }
        if (source.e().HasValue)
        {
            target.g(BoolValue.a(source.e().Value));
        }
        if (source.d().HasValue)
        {
            target.f(BoolValue.a(source.d().Value));
        }
        if (source.c().HasValue)
        {
            target.c(BoolValue.a(source.c().Value));
        }
        if (source.a().HasValue)
        {
            target.a(BoolValue.a(source.a().Value));
        }
        if (source.b().HasValue)
        {
            target.d(BoolValue.a(source.b().Value));
        }
        if (source.g().HasValue)
        {
            target.b(BoolValue.a(source.g().Value));
        }
    }
    /// <summary>
    /// Inverse of WriteLockSettings. Each getter-setter pair here must match the pairing there, or
    /// a flag would round-trip into a different toggle.
    /// </summary>
    public static void ReadLockSettings(GroupShapeLocksElement source, AxisToggles target)
    {
        if (source.g() != null && source.g().HasValueCore())
        {
            target.e(new bool?(source.g().a()));
        }
        if (source.c() != null && source.c().HasValueCore())
        {
            target.g(new bool?(source.c().a()));
        }
        if (source.n() != null && source.n().HasValueCore())
        {
            target.f(new bool?(source.n().a()));
        }
        if (source.b() != null && source.b().HasValueCore())
        {
            target.c(new bool?(source.b().a()));
        }
        if (source.o() != null && source.o().HasValueCore())
        {
            target.a(new bool?(source.o().a()));
        }
        if (source.p() != null && source.p().HasValueCore())
        {
            target.d(new bool?(source.p().a()));
        }
        if (source.j() != null && source.j().HasValueCore())
        {
            target.b(new bool?(source.j().a()));
        }
    }
    /// <summary>
    /// Head line ends use the shared LineEndBase mapping. The cast relies on LineEndSource deriving
    /// from LineEndBase.
    /// </summary>
    public static void WriteLineEnd(Valrozo.Documents.Drawing.LineEndProperties source, LineEndSource target)
    {
        DrawingMapper.WriteLineEndBase(source, (LineEndBase)target);
    }
    public static void ReadLineEnd(LineEndSource source, Valrozo.Documents.Drawing.LineEndProperties target)
    {
        DrawingMapper.ReadLineEndBase((LineEndBase)source, target);
    }
    /// <summary>
    /// Hue, luminance and saturation are each written as an integer attribute through IntConverter,
    /// only when set.
    /// </summary>
    public static void WriteHslColor(Valrozo.Documents.Drawing.HslColor source, HslColorElement target)
    {
        if (source.HueValue.HasValue)
        {
            target.a(IntConverter.a(source.HueValue.Value));
        }
        if (source.LumValue.HasValue)
        {
            target.b(IntConverter.a(source.LumValue.Value));
        }
        if (source.SatValue.HasValue)
        {
            target.c(IntConverter.a(source.SatValue.Value));
        }
    }
    /// <summary>
    /// Mirrors WriteHslColor. The getter letters here (b, c, a) differ from the setter letters used
    /// there (a, b, c), so keep the two in step by property name.
    /// </summary>
    public static void ReadHslColor(HslColorElement source, Valrozo.Documents.Drawing.HslColor target)
    {
        if (source.b() != null && source.b().HasValueCore())
        {
            target.HueValue = new int?(source.b().a());
        }
        if (source.c() != null && source.c().HasValueCore())
        {
            target.LumValue = new int?(source.c().a());
        }
        if (source.a() != null && source.a().HasValueCore())
        {
            target.SatValue = new int?(source.a().a());
        }
    }
    /// <summary>
    /// ColorModelSource2, ColorModelSourceB and ColorModelSourceC all go through the one
    /// WriteColorContainer mapping by way of ColorBase2, so a change there affects all three.
    /// </summary>
    public static void WriteColorModel(Valrozo.Documents.Drawing.ColorModel source, ColorModelSource2 target)
    {
        DrawingMapper.WriteColorContainer(source, (ColorBase2)target);
    }
    /// <summary>
    /// ReadColorContainer assigns target as an out parameter, so any earlier value in the caller's
    /// variable is replaced.
    /// </summary>
    public static void ReadColorModel(ColorModelSource2 source, out Valrozo.Documents.Drawing.ColorModel target)
    {
        DrawingMapper.ReadColorContainer((ColorBase2)source, out target);
    }
    /// <summary>
    /// The context is passed through unchanged so that the nested audio file node can be written
    /// with it.
    /// </summary>
    public static void WriteFillWithContext(AudioMedia source, FillSourceAlt target, WriteContext context)
    {
        DrawingMapper.WriteFillProperties(source, (FillTarget)target, context);
    }
    public static void ReadFillWithContext(FillSourceAlt source, AudioMedia target)
    {
        DrawingMapper.ReadFillProperties((FillTarget)source, target);
    }
    /// <summary>
    /// Each scalar is copied only when present. The setters a, b and c are overloaded, so the
    /// argument's type (BoolValue or StringValue) decides which attribute a call sets. The media
    /// file, when present, is written into a new EffectList2 and then attached as a single child.
    /// </summary>
    public static void WriteFillProperties(AudioMedia source, FillTarget target, WriteContext context)
    {
        if (source.Name() != null)
        {
            target.d(StringValue.a(source.Name()));
        }
        if (source.Option01().HasValue)
        {
            target.c(BoolValue.a(source.Option01().Value));
        }
        if (source.Option02().HasValue)
        {
            target.b(BoolValue.a(source.Option02().Value));
        }
        if (source.a().HasValue)
        {
            target.a(BoolValue.a(source.a().Value));
        }
        if (source.Text01() != null)
        {
            target.c(StringValue.a(source.Text01()));
        }
        if (source.b() != null)
        {
            target.b(StringValue.a(source.b()));
        }
        if (source.d() != null)
        {
            target.e(StringValue.a(source.d()));
        }
        if (source.e() != null)
        {
            target.a(StringValue.a(source.e()));
        }
        if (source.c() != null)
        {
            EffectList2 audioNode = new EffectList2();
            DrawingMapper.WriteAudioFileNode(source.c(), audioNode, context);
            XmlNode[] nodes = new XmlNode[1];
            nodes[0] = audioNode;
            target.a(nodes);
        }
    }
    /// <summary>
    /// Inverse of WriteFillProperties for the attributes only; child nodes are not read here. As
    /// elsewhere, an attribute without a value leaves the matching target member as it was.
    /// </summary>
    public static void ReadFillProperties(FillTarget source, AudioMedia target)
    {
        if (source.r() != null && source.r().HasValueCore())
        {
            target.d(source.r().a());
        }
        if (source.n() != null && source.n().HasValueCore())
        {
            target.c(new bool?(source.n().a()));
        }
        if (source.q() != null && source.q().HasValueCore())
        {
            target.b(new bool?(source.q().a()));
        }
        if (source.a() != null && source.a().HasValueCore())
        {
            target.a(new bool?(source.a().a()));
        }
        if (source.o() != null && source.o().HasValueCore())
        {
            target.c(source.o().a());
        }
        if (source.b() != null && source.b().HasValueCore())
        {
            target.b(source.b().a());
        }
        if (source.g() != null && source.g().HasValueCore())
        {
            target.e(source.g().a());
        }
        if (source.j() != null && source.j().HasValueCore())
        {
            target.a(source.j().a());
        }
    }
    /// <summary>
    /// Blur radius and distance go through LongConverter2 and direction through IntConverter. The
    /// converter's result type picks the overload of a or b.
    /// </summary>
    public static void WriteInnerShadow(Valrozo.Documents.Drawing.InnerShadow source, InnerShadowTarget target)
    {
        if (source.BlurRadius.HasValue)
        {
            target.a(LongConverter2.a(source.BlurRadius.Value));
        }
        if (source.Direction.HasValue)
        {
            target.a(IntConverter.a(source.Direction.Value));
        }
        if (source.Distance.HasValue)
        {
            target.b(LongConverter2.a(source.Distance.Value));
        }
        // The color exports its own element, so the concrete ColorModel subclass decides which
        // color element name is written.
        if (source.ColorModel != null)
        {
            XmlNode[] nodes = new XmlNode[1];
            nodes[0] = source.ColorModel.ExportXmlElement();
            target.a(nodes);
        }
    }
    /// <summary>
    /// Attributes are read as in the other Read methods. Each child is then matched by local name
    /// against six color kinds, and a match creates the matching ColorModel subclass and fills it.
    /// With several color children the last one wins. Unknown names are ignored, and ColorModel
    /// keeps its earlier value when nothing matches.
    /// </summary>
    public static void ReadInnerShadow(InnerShadowTarget source, Valrozo.Documents.Drawing.InnerShadow target)
    {
        if (source.j() != null && source.j().HasValueCore())
        {
            target.BlurRadius = new long?(source.j().a());
        }
        if (source.p() != null && source.p().HasValueCore())
        {
            target.Direction = new int?(source.p().a());
        }
        if (source.q() != null && source.q().HasValueCore())
        {
            target.Distance = new long?(source.q().a());
        }
        foreach (XmlNode x in source.ChildNodeArray())
        {
            string value = x.ElementLocalName();
            switch (value)
            {
                case "hslClr":
                    // The new instance is stored first and then cast back for the reader, so the
                    // reader fills the same object that target now holds.
                    target.ColorModel = new Valrozo.Documents.Drawing.HslColor();
                    DrawingMapper.ReadHslColor((HslColorElement)x, (Valrozo.Documents.Drawing.HslColor)target.ColorModel);
                    break;
                case "prstClr":
                    target.ColorModel = new Valrozo.Documents.Drawing.PresetColor();
                    DrawingMapper.ReadPresetColor((PresetColorSource)x, (Valrozo.Documents.Drawing.PresetColor)target.ColorModel);
                    break;
                case "srgbClr":
                    target.ColorModel = new Valrozo.Documents.Drawing.RgbColorModelHex();
                    // Each cast assumes the parser produced that node type for that local name; a
                    // mismatch throws InvalidCastException.
                    DrawingMapper.a((HexColorXml)x, (Valrozo.Documents.Drawing.RgbColorModelHex)target.ColorModel);
                    break;
                case "scrgbClr":
                    target.ColorModel = new Valrozo.Documents.Drawing.RgbColorModelPercentage();
                    DrawingMapper.a((PercentageColorXml)x, (Valrozo.Documents.Drawing.RgbColorModelPercentage)target.ColorModel);
                    break;
                case "schemeClr":
                    target.ColorModel = new Valrozo.Documents.Drawing.SchemeColor();
                    DrawingMapper.a((SchemeColorNode)x, (Valrozo.Documents.Drawing.SchemeColor)target.ColorModel);
                    break;
                case "sysClr":
                    target.ColorModel = new Valrozo.Documents.Drawing.SystemColor();
                    DrawingMapper.ReadSystemColor((SystemColorElement)x, (Valrozo.Documents.Drawing.SystemColor)target.ColorModel);
                    break;
            }
        }
    }
    /// <summary>
    /// Latin fonts share the BaseFontModel mapping; this overload only narrows the element type.
    /// </summary>
    public static void WriteTextFont(Valrozo.Documents.Drawing.TextFont source, LatinFontElement target)
    {
        DrawingMapper.WriteTextFont(source, (BaseFontModel)target);
    }
    public static void ReadTextFont(LatinFontElement source, Valrozo.Documents.Drawing.TextFont target)
    {
        DrawingMapper.ReadTextFont((BaseFontModel)source, target);
    }
    /// <summary>
    /// Same funnel as WriteColorModel, for the B element type.
    /// </summary>
    public static void WriteColorModelB(Valrozo.Documents.Drawing.ColorModel source, ColorModelSourceB target)
    {
        DrawingMapper.WriteColorContainer(source, (ColorBase2)target);
    }
    public static void ReadColorModelB(ColorModelSourceB source, out Valrozo.Documents.Drawing.ColorModel target)
    {
        DrawingMapper.ReadColorContainer((ColorBase2)source, out target);
    }
    public static void WriteColorModelC(Valrozo.Documents.Drawing.ColorModel source, ColorModelSourceC target)
    {
        DrawingMapper.WriteColorContainer(source, (ColorBase2)target);
    }
    public static void ReadColorModelC(ColorModelSourceC source, out Valrozo.Documents.Drawing.ColorModel target)
    {
        DrawingMapper.ReadColorContainer((ColorBase2)source, out target);
    }
    /// <summary>
    /// Enums are converted by casting the domain value to the serializer enum, which keeps the
    /// underlying integer. A Direction whose value is 3 becomes the Placement member whose value is
    /// 3. Both enum pairs must keep the same numbering for this to hold. Rotation, when set,
    /// becomes a RotationNode child.
    /// </summary>
    public static void WriteLightRig(Valrozo.Documents.Drawing.LightRig source, LightRigNode target)
    {
        if (source.Direction.HasValue)
        {
            target.a(EnumConverter<Placement>.b((Placement)source.Direction.Value));
        }
        if (source.Rig.HasValue)
        {
            target.a(EnumConverter<LightRigEnum>.b((LightRigEnum)source.Rig.Value));
        }
        if (source.Rotation != null)
        {
            RotationNode rotation = new RotationNode();
            DrawingMapper.a(source.Rotation, rotation);
            target.a(rotation);
        }
    }
    /// <summary>
    /// The enum casts reverse those in WriteLightRig by integer value. The rotation child needs
    /// only a non-null check, and a new Rotation replaces any existing one.
    /// </summary>
    public static void ReadLightRig(LightRigNode source, Valrozo.Documents.Drawing.LightRig target)
    {
        if (source.c() != null && source.c().HasValueCore())
        {
            target.Direction = new Valrozo.Documents.Drawing.LightRigDirectionType?((Valrozo.Documents.Drawing.LightRigDirectionType)source.c().a());
        }
        if (source.a() != null && source.a().HasValueCore())
        {
            target.Rig = new Valrozo.Documents.Drawing.LightRigType?((Valrozo.Documents.Drawing.LightRigType)source.a().a());
        }
        if (source.b() != null)
        {
            target.Rotation = new Valrozo.Documents.Drawing.Rotation();
            DrawingMapper.a(source.b(), target.Rotation);
        }
    }
    /// <summary>
    /// Angle is written as an int attribute and Scaled as a bool; unset values are left out.
    /// </summary>
    public static void WriteLinearGradient(Valrozo.Documents.Drawing.LinearGradientFill source, GradientSource target)
    {
        if (source.Angle.HasValue)
        {
            target.a(IntConverter.a(source.Angle.Value));
        }
        if (source.Scaled.HasValue)
        {
            target.a(BoolValue.a(source.Scaled.Value));
        }
    }
    /// <summary>
    /// Each value is copied only when its attribute wrapper exists and holds a value; otherwise the
    /// fill keeps its current Angle or Scaled.
    /// </summary>
    public static void ReadLinearGradient(GradientSource source, Valrozo.Documents.Drawing.LinearGradientFill target)
    {
        if (source.a() != null && source.a().HasValueCore())
        {
            target.Angle = new int?(source.a().a());
        }
        if (source.b() != null && source.b().HasValueCore())
        {
            target.Scaled = new bool?(source.b().a());
        }
    }
    /// <summary>
    /// Length, type and width use the same integer-value enum cast as WriteLightRig.
    /// LineEndLengthType, LineEndType and LineEndWidthType must therefore stay numbered like
    /// SizeLevel, LineEndStyle and SizeKind.
    /// </summary>
    public static void WriteLineEndBase(Valrozo.Documents.Drawing.LineEndProperties source, LineEndBase target)
    {
        if (source.Length.HasValue)
        {
            target.a(EnumConverter<SizeLevel>.b((SizeLevel)source.Length.Value));
        }
        if (source.Type.HasValue)
        {
            target.a(EnumConverter<LineEndStyle>.b((LineEndStyle)source.Type.Value));
        }
        if (source.Width.HasValue)
        {
            target.a(EnumConverter<SizeKind>.b((SizeKind)source.Width.Value));
        }
    }
    /// <summary>
    /// Reverses WriteLineEndBase by casting each serializer enum back to the domain enum of the
    /// same integer value. An absent attribute leaves that property as it was.
    /// </summary>
    public static void ReadLineEndBase(LineEndBase source, Valrozo.Documents.Drawing.LineEndProperties target)
    {
        if (source.a() != null && source.a().HasValueCore())
        {
            target.Length = new Valrozo.Documents.Drawing.LineEndLengthType?((Valrozo.Documents.Drawing.LineEndLengthType)source.a().a());
        }
        if (source.c() != null && source.c().HasValueCore())
        {
            target.Type = new Valrozo.Documents.Drawing.LineEndType?((Valrozo.Documents.Drawing.LineEndType)source.c().a());
        }
        if (source.b() != null && source.b().HasValueCore())
        {
            target.Width = new Valrozo.Documents.Drawing.LineEndWidthType?((Valrozo.Documents.Drawing.LineEndWidthType)source.b().a());
        }
    }
    /// <summary>
    /// Requires a value: value.Value throws InvalidOperationException on null. Callers check
    /// HasValue first, as WriteLineProperties does.
    /// </summary>
    public static void WriteMiterLimit(int? value, MiterSource target)
    {
        target.a(IntConverter.a(value.Value));
    }
    public static void ReadMiterLimit(MiterSource source, out int? value)
    {
        // The out parameter is set to null first so it is always assigned. A null source, a
        // missing attribute and an attribute without a value all yield null.
        value = default(int?);
        if (source != null && source.a() != null && source.a().HasValueCore())
        {
            value = new int?(source.a().a());
        }
    }
    /// <summary>
    /// The attributes (alignment, cap, compound type, width) are written first. Then each present
    /// child is attached as its own one-element array, in this order: fill, preset dash, miter,
    /// round, head end, tail end.
    /// </summary>
    public static void WriteLineProperties(Valrozo.Documents.Drawing.LineProperties source, LinePropertiesTarget target, WriteContext context)
    {
        if (source.Alignment.HasValue)
        {
            target.a(EnumConverter<AlignmentCenterIn>.b((AlignmentCenterIn)source.Alignment.Value));
        }
        if (source.CapType.HasValue)
        {
            target.a(EnumConverter<CapStyle>.b((CapStyle)source.CapType.Value));
        }
        if (source.CompoundLineType.HasValue)
        {
            target.a(EnumConverter<CompoundLineStyle2>.b((CompoundLineStyle2)source.CompoundLineType.Value));
        }
        if (source.Width.HasValue)
        {
            target.a(IntConverter.a(source.Width.Value));
        }
        if (source.Fill != null)
        {
            XmlNode[] fillNodes = new XmlNode[1];
            // The fill builds its own element from the context, so the fill subclass chooses the
            // element name.
            fillNodes[0] = source.Fill.ToXmlElement(context);
            target.a(fillNodes);
        }
        if (source.PresetDash.HasValue)
        {
            if (source.PresetDash.HasValue)
            {
                // The dash style uses the same integer-value enum cast. ReadLineProperties
                // reverses it through PresetLineDashType.
                PresetDashElement dash = new PresetDashElement();
                dash.a(EnumConverter<BorderDashStyle>.b((BorderDashStyle)source.PresetDash.Value));
                XmlNode[] dashNodes = new XmlNode[1];
                dashNodes[0] = dash;
                target.a(dashNodes);
            }
        }
        if (source.Miter.HasValue)
        {
            MiterSource miter = new MiterSource();
            DrawingMapper.WriteMiterLimit(source.Miter, miter);
            XmlNode[] miterNodes = new XmlNode[1];
            miterNodes[0] = miter;
            target.a(miterNodes);
        }
        if (source.Round.HasValue)
        {
            // The round-join element carries no value, so only its presence is written.
            // ReadLineProperties turns any "round" child into true.
            RoundJoin round = new RoundJoin();
            XmlNode[] roundNodes = new XmlNode[1];
            roundNodes[0] = round;
            target.a(roundNodes);
        }
        if (source.HeadEnd != null)
        {
            // Head and tail ends use different element types and mappers. The head goes through
            // LineEndSource and WriteLineEnd, the tail through LineEndElement and
            // WriteLineEndProperties.
            LineEndSource headEnd = new LineEndSource();
            DrawingMapper.WriteLineEnd(source.HeadEnd, headEnd);
            XmlNode[] headNodes = new XmlNode[1];
            headNodes[0] = headEnd;
            target.a(headNodes);
        }
        if (source.TailEnd != null)
        {
            LineEndElement tailEnd = new LineEndElement();
            DrawingMapper.WriteLineEndProperties(source.TailEnd, tailEnd);
            XmlNode[] tailNodes = new XmlNode[1];
            tailNodes[0] = tailEnd;
            target.a(tailNodes);
        }
    }
    /// <summary>
    /// Attributes are read first, then each child is handled by its local name. The four fill kinds
    /// (pattFill, noFill, solidFill, gradFill) all assign target.Fill, so the last fill child in
    /// document order wins. Unknown names are skipped.
    /// </summary>
    public static void ReadLineProperties(LinePropertiesTarget source, Valrozo.Documents.Drawing.LineProperties target)
    {
        if (source.a() != null && source.a().HasValueCore())
        {
            target.Alignment = new Valrozo.Documents.Drawing.PenAlignmentType?((Valrozo.Documents.Drawing.PenAlignmentType)source.a().a());
        }
        if (source.c() != null && source.c().HasValueCore())
        {
            target.CapType = new Valrozo.Documents.Drawing.LineCapType?((Valrozo.Documents.Drawing.LineCapType)source.c().a());
        }
        if (source.g() != null && source.g().HasValueCore())
        {
            target.CompoundLineType = new Valrozo.Documents.Drawing.CompoundLineType?((Valrozo.Documents.Drawing.CompoundLineType)source.g().a());
        }
        if (source.b() != null && source.b().HasValueCore())
        {
            target.Width = new int?(source.b().a());
        }
        foreach (XmlNode x in source.ChildNodeArray())
        {
            string value = x.ElementLocalName();
            switch (value)
            {
                case "round":
                    target.Round = new bool?(true);
                    break;
                case "prstDash":
                    target.PresetDash = new Valrozo.Documents.Drawing.PresetLineDashType?((Valrozo.Documents.Drawing.PresetLineDashType)((PresetDashElement)x).a().a());
                    break;
                case "pattFill":
                    // Each fill is built and filled before it is assigned, so if its reader
                    // throws, target.Fill keeps its earlier value.
                    Valrozo.Documents.Drawing.PatternFill patternFill = new Valrozo.Documents.Drawing.PatternFill();
                    DrawingMapper.ReadPatternFill((PatternFillElement2)x, patternFill);
                    target.Fill = patternFill;
                    break;
                case "headEnd":
                    target.HeadEnd = new Valrozo.Documents.Drawing.LineEndProperties();
                    DrawingMapper.ReadLineEnd((LineEndSource)x, target.HeadEnd);
                    break;
                case "tailEnd":
                    target.TailEnd = new Valrozo.Documents.Drawing.LineEndProperties();
                    DrawingMapper.ReadLineEndProperties((LineEndElement)x, target.TailEnd);
                    break;
                case "noFill":
                    Valrozo.Documents.Drawing.NoFill noFill = new Valrozo.Documents.Drawing.NoFill();
                    DrawingMapper.ReadNoFill((NoFillElement)x, noFill);
                    target.Fill = noFill;
                    break;
                case "solidFill":
                    Valrozo.Documents.Drawing.SolidFill solidFill = new Valrozo.Documents.Drawing.SolidFill();
                    DrawingMapper.ReadSolidFill((SolidFillElement)x, solidFill);
                    target.Fill = solidFill;
                    break;
                case "gradFill":
                    Valrozo.Documents.Drawing.GradientFill gradientFill = new Valrozo.Documents.Drawing.GradientFill();
                    DrawingMapper.a((GradientFillElement)x, gradientFill);
                    target.Fill = gradientFill;
                    break;
                case "miter":
                    int? num;
                    // A miter child without a usable attribute yields null, which clears any Miter
                    // set earlier.
                    DrawingMapper.ReadMiterLimit((MiterSource)x, out num);
                    target.Miter = num;
                    break;
            }
        }
    }
    /// <summary>
    /// Line references share the StyleMatrixRefElement mapping through the base element type.
    /// </summary>
    public static void WriteStyleMatrixReference(Valrozo.Documents.Drawing.StyleMatrixReference source, LineRefElement target)
    {
        DrawingMapper.WriteStyleMatrixReference(source, (StyleMatrixRefElement)target);
    }
    public static void ReadStyleMatrixReference(LineRefElement source, Valrozo.Documents.Drawing.StyleMatrixReference target)
    {
        DrawingMapper.ReadStyleMatrixReference((StyleMatrixRefElement)source, target);
    }
    /// <summary>
    /// No attributes of a no-fill are mapped. In ReadLineProperties the presence of a noFill child
    /// is what sets the fill.
    /// </summary>
    public static void WriteNoFill(Valrozo.Documents.Drawing.NoFill source, NoFillElement target, WriteContext context)
    {
    }
    public static void ReadNoFill(NoFillElement source, Valrozo.Documents.Drawing.NoFill target)
    {
    }
    /// <summary>
    /// Narrows to Vector3DBase so the shared mapping does the copying.
    /// </summary>
    public static void WriteVector3D(Valrozo.Documents.Drawing.Vector3D source, Vector3DSource target)
    {
        DrawingMapper.WriteVector3D(source, (Vector3DBase)target);
    }
    public static void ReadVector3D(Vector3DSource source, Valrozo.Documents.Drawing.Vector3D target)
    {
        DrawingMapper.ReadVector3D((Vector3DBase)source, target);
    }
    /// <summary>
    /// FontScale and LineSpaceReduction each become an int attribute through IntConverter, only
    /// when set.
    /// </summary>
    public static void WriteNormalAutoFit(Valrozo.Documents.Drawing.NormalAutoFit source, AutoFitSource target)
    {
        if (source.FontScale.HasValue)
        {
            target.b(IntConverter.a(source.FontScale.Value));
        }
        if (source.LineSpaceReduction.HasValue)
        {
            target.a(IntConverter.a(source.LineSpaceReduction.Value));
        }
    }
    /// <summary>
    /// Reverses WriteNormalAutoFit. A missing or empty attribute leaves the matching property
    /// unchanged.
    /// </summary>
    public static void ReadNormalAutoFit(AutoFitSource source, Valrozo.Documents.Drawing.NormalAutoFit target)
    {
        if (source.b() != null && source.b().HasValueCore())
        {
            target.FontScale = new int?(source.b().a());
        }
        if (source.a() != null && source.a().HasValueCore())
        {
            target.LineSpaceReduction = new int?(source.a().a());
        }
    }
    /// <summary>
    /// Narrows to BasePoint2D so the shared mapping does the copying.
    /// </summary>
    public static void WritePoint2D(Valrozo.Documents.Drawing.Point2D source, Point2DSource target)
    {
        DrawingMapper.WritePoint2D(source, (BasePoint2D)target);
    }
    public static void ReadPoint2D(Point2DSource source, Valrozo.Documents.Drawing.Point2D target)
    {
        DrawingMapper.ReadPoint2D((BasePoint2D)source, target);
    }
    /// <summary>
    /// Writes the inner-shadow fields plus alignment, the two ratios and the two skews. Alignment
    /// uses the integer-value enum cast to LegendPosition3. Overloads split by argument type: b
    /// with the LongConverter2 result sets distance, while b with the IntConverter result sets the
    /// horizontal ratio.
    /// </summary>
    public static void WriteOuterShadow(Valrozo.Documents.Drawing.OuterShadow source, EffectProperties target)
    {
        if (source.Alignment.HasValue)
        {
            target.a(EnumConverter<LegendPosition3>.b((LegendPosition3)source.Alignment.Value));
        }
        if (source.BlurRadius.HasValue)
        {
            target.a(LongConverter2.a(source.BlurRadius.Value));
        }
        if (source.Direction.HasValue)
        {
            target.d(IntConverter.a(source.Direction.Value));
        }
        if (source.Distance.HasValue)
        {
            target.b(LongConverter2.a(source.Distance.Value));
        }
        if (source.HorizontalRatio.HasValue)
        {
            target.b(IntConverter.a(source.HorizontalRatio.Value));
        }
        if (source.HorizontalSkew.HasValue)
        {
            target.e(IntConverter.a(source.HorizontalSkew.Value));
        }
        if (source.VerticalRatio.HasValue)
        {
            target.a(IntConverter.a(source.VerticalRatio.Value));
        }
        if (source.VerticalSkew.HasValue)
        {
            target.c(IntConverter.a(source.VerticalSkew.Value));
        }
        // As in WriteInnerShadow, the color exports its own element, so its subclass picks the
        // element name.
        if (source.ColorModel != null)
        {
            XmlNode[] nodes = new XmlNode[1];
            nodes[0] = source.ColorModel.ExportXmlElement();
            target.a(nodes);
        }
    }
}
