/*
 * Converts a drawing theme and its parts between the Valrozo.Documents.Drawing object model and
 * the XML node classes, with one Write and one Read method for each part. Each Write method builds
 * a child node for every non-null model property, fills it through the matching Write helper and
 * appends it to the parent. Each Read method walks the parent's child nodes, picks a branch by the
 * element's local name, creates a new model object and fills it through the matching Read helper.
 * The walk goes top-down from WriteTheme/ReadTheme through theme elements, schemes, style lists
 * and object defaults. Writers pass a WriteContext, and readers a PictureProvider, down to the
 * fill, line, effect and shape-definition helpers that accept one; the color and font scheme paths
 * get neither.
 */
using System;

internal partial class DrawingMapper
{
    /// <summary>
    /// Appends one new EffectStyle to styles for each child whose local name is exactly
    /// "effectStyle", keeping document order. Other children are skipped. Items already in styles
    /// stay, because the method only adds.
    /// </summary>
    public static void ReadEffectStyleList(EffectStyleListElement node, Valrozo.Documents.Drawing.EffectStyleList styles, PictureProvider provider)
    {
        foreach (XmlNode child in node.ChildNodeArray())
        {
            string name = child.ElementLocalName();
            if (name == "effectStyle")
            {
                Valrozo.Documents.Drawing.EffectStyle item = new Valrozo.Documents.Drawing.EffectStyle();
                // The cast expects the parser to give every effectStyle element the
                // EffectStyleElement node type. A node of another type under that name would throw
                // InvalidCastException here. The provider is passed on unchanged.
                DrawingMapper.ReadEffectStyle((EffectStyleElement)child, item, provider);
                styles.Add(item);
            }
        }
    }

    /// <summary>
    /// Appends the color scheme before the color map, and only the parts that are set. If both are
    /// null, node gets no children. Neither part receives a WriteContext.
    /// </summary>
    public static void WriteExtraColorScheme(Valrozo.Documents.Drawing.ExtraColorScheme scheme, ExtraColorSchemeXml node)
    {
        if (scheme.ColorScheme != null)
        {
            ColorSchemeElement colorScheme = new ColorSchemeElement();
            DrawingMapper.WriteColorScheme(scheme.ColorScheme, colorScheme);
            node.a(colorScheme);
        }
        if (scheme.ColorMap != null)
        {
            ColorMapXml colorMap = new ColorMapXml();
            DrawingMapper.WriteColorMappingElement(scheme.ColorMap, colorMap);
            node.a(colorMap);
        }
    }

    /// <summary>
    /// Only clrMap and clrScheme children are read. Every match replaces the property with a new
    /// object, so if clrMap appears twice, only the second survives. A property with no matching
    /// child keeps the value it had on entry.
    /// </summary>
    public static void ReadExtraColorScheme(ExtraColorSchemeXml node, Valrozo.Documents.Drawing.ExtraColorScheme scheme)
    {
        foreach (XmlNode child in node.ChildNodeArray())
        {
            string name;
            // A null local name skips the child before any comparison. Known names are compared
            // with C# string equality, which is ordinal and case-sensitive, so "ClrMap" would be
            // ignored.
            if ((name = child.ElementLocalName()) != null)
            {
                if (name == "clrMap")
                {
                    scheme.ColorMap = new Valrozo.Documents.Drawing.ColorMapping();
                    DrawingMapper.ReadColorMappingElement((ColorMapXml)child, scheme.ColorMap);
                    continue;
                }
                // Any child that is neither clrMap nor clrScheme ends the iteration here, so
                // unknown elements are dropped without error.
                if (!(name == "clrScheme"))
                {
                    continue;
                }
                scheme.ColorScheme = new Valrozo.Documents.Drawing.ColorScheme();
                DrawingMapper.ReadColorScheme((ColorSchemeElement)child, scheme.ColorScheme);
            }
        }
    }

    /// <summary>
    /// Writes one extraClrScheme node per item, in enumeration order. An empty list still produces
    /// an empty list node, and WriteTheme appends it, because that method only checks for null.
    /// </summary>
    public static void WriteExtraColorSchemeList(Valrozo.Documents.Drawing.ExtraColorSchemeList schemes, ExtraColorSchemeListXml node)
    {
        foreach (Valrozo.Documents.Drawing.ExtraColorScheme item in schemes)
        {
            ExtraColorSchemeXml schemeNode = new ExtraColorSchemeXml();
            DrawingMapper.WriteExtraColorScheme(item, schemeNode);
            node.a(new XmlNode[]
            {
                schemeNode
            });
        }
    }

    /// <summary>
    /// Reading keeps document order, so an extra scheme at position 2 in the XML ends up at
    /// position 2 in schemes. Children with any other local name are ignored, and existing entries
    /// in schemes are kept.
    /// </summary>
    public static void ReadExtraColorSchemeList(ExtraColorSchemeListXml node, Valrozo.Documents.Drawing.ExtraColorSchemeList schemes)
    {
        foreach (XmlNode child in node.ChildNodeArray())
        {
            string name = child.ElementLocalName();
            if (name == "extraClrScheme")
            {
                Valrozo.Documents.Drawing.ExtraColorScheme item = new Valrozo.Documents.Drawing.ExtraColorScheme();
                DrawingMapper.ReadExtraColorScheme((ExtraColorSchemeXml)child, item);
                schemes.Add(item);
            }
        }
    }

    /// <summary>
    /// The order of emission is majorFont, then minorFont, then the name, each only when non-null.
    /// WriteFormatScheme writes its name first, so the two writers differ in where the name goes.
    /// </summary>
    public static void WriteFontScheme(Valrozo.Documents.Drawing.FontScheme scheme, FontSchemeXml node)
    {
        if (scheme.MajorFont != null)
        {
            MajorFontXml majorFont = new MajorFontXml();
            DrawingMapper.WriteMajorFont(scheme.MajorFont, majorFont);
            node.a(new XmlNode[]
            {
                majorFont
            });
        }
        if (scheme.MinorFont != null)
        {
            MinorFontXml minorFont = new MinorFontXml();
            DrawingMapper.WriteMinorFont(scheme.MinorFont, minorFont);
            node.a(new XmlNode[]
            {
                minorFont
            });
        }
        if (scheme.Name != null)
        {
            node.a(StringValue.a(scheme.Name));
        }
    }

    /// <summary>
    /// Copies the value only when node.g() exists and HasValueCore reports a value. Otherwise
    /// scheme.Name keeps whatever it held on entry.
    /// </summary>
    public static void ReadFontScheme(FontSchemeXml node, Valrozo.Documents.Drawing.FontScheme scheme)
    {
        if (node.g() != null && node.g().HasValueCore())
        {
            scheme.Name = node.g().a();
        }
        foreach (XmlNode child in node.ChildNodeArray())
        {
            string name;
            if ((name = child.ElementLocalName()) == null)
            {
                continue;
            }
            // Each majorFont or minorFont child replaces the matching font with a new object, so
            // with duplicates the last one in the document wins.
            if (name == "majorFont")
            {
                scheme.MajorFont = new Valrozo.Documents.Drawing.MajorFont();
                DrawingMapper.ReadMajorFont((MajorFontXml)child, scheme.MajorFont);
                continue;
            }
            if (!(name == "minorFont"))
            {
                continue;
            }
            scheme.MinorFont = new Valrozo.Documents.Drawing.MinorFont();
            DrawingMapper.ReadMinorFont((MinorFontXml)child, scheme.MinorFont);
        }
    }

    /// <summary>
    /// Writes the name first, then the fill, line, effect and background fill style lists, each
    /// only when non-null. The same context goes to all four list writers.
    /// </summary>
    public static void WriteFormatScheme(Valrozo.Documents.Drawing.FormatScheme scheme, FormatSchemeXml node, WriteContext context)
    {
        if (scheme.Name != null)
        {
            node.a(StringValue.a(scheme.Name));
        }
        if (scheme.FillStyleList != null)
        {
            FillStyleListXml fillStyles = new FillStyleListXml();
            DrawingMapper.WriteFillStyleList(scheme.FillStyleList, fillStyles, context);
            node.a(fillStyles);
        }
        if (scheme.LineStyleList != null)
        {
            LineStyleListXml lineStyles = new LineStyleListXml();
            DrawingMapper.WriteLineStyleList(scheme.LineStyleList, lineStyles, context);
            node.a(lineStyles);
        }
        if (scheme.EffectStyleList != null)
        {
            EffectStyleListElement effectStyles = new EffectStyleListElement();
            DrawingMapper.WriteEffectStyleList(scheme.EffectStyleList, effectStyles, context);
            node.a(effectStyles);
        }
        if (scheme.BackgroundFillStyleList != null)
        {
            BackgroundFillStyleListXml backgroundFills = new BackgroundFillStyleListXml();
            DrawingMapper.WriteBackgroundFills(scheme.BackgroundFillStyleList, backgroundFills, context);
            node.a(backgroundFills);
        }
    }

    /// <summary>
    /// The four style lists may appear in any order in the XML, but the model does not record that
    /// order. WriteFormatScheme re-emits them in its own fixed order: fill, line, effect,
    /// background.
    /// </summary>
    public static void ReadFormatScheme(FormatSchemeXml node, Valrozo.Documents.Drawing.FormatScheme scheme, PictureProvider provider)
    {
        // The name is taken from node.j() only when that accessor is non-null and HasValueCore is
        // true.
        if (node.j() != null && node.j().HasValueCore())
        {
            scheme.Name = node.j().a();
        }
        foreach (XmlNode child in node.ChildNodeArray())
        {
            string name;
            if ((name = child.ElementLocalName()) == null)
            {
                continue;
            }
            // Each recognised list name creates a new list before filling it, so a repeated
            // element replaces what an earlier one of the same name produced.
            if (name == "bgFillStyleLst")
            {
                scheme.BackgroundFillStyleList = new Valrozo.Documents.Drawing.BackgroundFillStyleList();
                DrawingMapper.ReadBackgroundFills((BackgroundFillStyleListXml)child, scheme.BackgroundFillStyleList, provider);
                continue;
            }
            if (name == "effectStyleLst")
            {
                scheme.EffectStyleList = new Valrozo.Documents.Drawing.EffectStyleList();
                DrawingMapper.ReadEffectStyleList((EffectStyleListElement)child, scheme.EffectStyleList, provider);
                continue;
            }
            if (name == "fillStyleLst")
            {
                scheme.FillStyleList = new Valrozo.Documents.Drawing.FillStyleList();
                DrawingMapper.ReadFillStyleList((FillStyleListXml)child, scheme.FillStyleList, provider);
                continue;
            }
            if (!(name == "lnStyleLst"))
            {
                continue;
            }
            scheme.LineStyleList = new Valrozo.Documents.Drawing.LineStyleList();
            // Line styles are read without the provider, unlike the other three lists, because
            // ReadLineStyleList has no provider parameter.
            DrawingMapper.ReadLineStyleList((LineStyleListXml)child, scheme.LineStyleList);
        }
    }

    /// <summary>
    /// lnDef, spDef and txDef all map to DefaultShapeDefinition through the shared
    /// WriteShapeDefinition/ReadShapeDefinition. The three wrapper pairs differ only in node type,
    /// so a change to the shared helpers affects all three defaults.
    /// </summary>
    public static void WriteLineDefault(Valrozo.Documents.Drawing.DefaultShapeDefinition definition, LineDefaultXml node, WriteContext context)
    {
        DrawingMapper.WriteShapeDefinition(definition, node, context);
    }

    public static void ReadLineDefault(LineDefaultXml node, Valrozo.Documents.Drawing.DefaultShapeDefinition definition, PictureProvider provider)
    {
        DrawingMapper.ReadShapeDefinition(node, definition, provider);
    }

    /// <summary>
    /// Emits one LineElement per LineProperties item, in enumeration order. An empty list yields an
    /// empty list node.
    /// </summary>
    public static void WriteLineStyleList(Valrozo.Documents.Drawing.LineStyleList styles, LineStyleListXml node, WriteContext context)
    {
        foreach (Valrozo.Documents.Drawing.LineProperties item in styles)
        {
            LineElement lineNode = new LineElement();
            DrawingMapper.WriteLineProperties(item, lineNode, context);
            node.a(new XmlNode[]
            {
                lineNode
            });
        }
    }

    /// <summary>
    /// Only children named "ln" become LineProperties entries. Each is appended to styles without
    /// clearing existing items.
    /// </summary>
    public static void ReadLineStyleList(LineStyleListXml node, Valrozo.Documents.Drawing.LineStyleList styles)
    {
        foreach (XmlNode child in node.ChildNodeArray())
        {
            string name = child.ElementLocalName();
            if (name == "ln")
            {
                Valrozo.Documents.Drawing.LineProperties item = new Valrozo.Documents.Drawing.LineProperties();
                DrawingMapper.ReadLineProperties((LineElement)child, item);
                styles.Add(item);
            }
        }
    }

    /// <summary>
    /// Major and minor fonts share WriteFontCollection and ReadFontCollection. Only the node type
    /// passed in separates the two elements.
    /// </summary>
    public static void WriteMajorFont(Valrozo.Documents.Drawing.MajorFont font, MajorFontXml node)
    {
        DrawingMapper.WriteFontCollection(font, node);
    }

    public static void ReadMajorFont(MajorFontXml node, Valrozo.Documents.Drawing.MajorFont font)
    {
        DrawingMapper.ReadFontCollection(node, font);
    }

    /// <summary>
    /// Same shared helper as WriteMajorFont. Only the MinorFontXml node type differs.
    /// </summary>
    public static void WriteMinorFont(Valrozo.Documents.Drawing.MinorFont font, MinorFontXml node)
    {
        DrawingMapper.WriteFontCollection(font, node);
    }

    public static void ReadMinorFont(MinorFontXml node, Valrozo.Documents.Drawing.MinorFont font)
    {
        DrawingMapper.ReadFontCollection(node, font);
    }

    /// <summary>
    /// Writes the line, shape and text defaults in that order, each only when set. All three go
    /// through WriteShapeDefinition with the same context.
    /// </summary>
    public static void WriteObjectDefaults(Valrozo.Documents.Drawing.ObjectDefaults defaults, ObjectDefaultsXml node, WriteContext context)
    {
        if (defaults.LineDefault != null)
        {
            LineDefaultXml lineDefault = new LineDefaultXml();
            DrawingMapper.WriteLineDefault(defaults.LineDefault, lineDefault, context);
            node.a(lineDefault);
        }
        if (defaults.ShapeDefault != null)
        {
            ShapeDefaultXml shapeDefault = new ShapeDefaultXml();
            DrawingMapper.WriteShapeDefault(defaults.ShapeDefault, shapeDefault, context);
            node.a(shapeDefault);
        }
        if (defaults.TextDefault != null)
        {
            TextDefaultXml textDefault = new TextDefaultXml();
            DrawingMapper.WriteTextDefault(defaults.TextDefault, textDefault, context);
            node.a(textDefault);
        }
    }

    /// <summary>
    /// lnDef, spDef and txDef each fill a new DefaultShapeDefinition. A later duplicate element
    /// replaces an earlier one, and a missing element leaves the property untouched.
    /// </summary>
    public static void ReadObjectDefaults(ObjectDefaultsXml node, Valrozo.Documents.Drawing.ObjectDefaults defaults, PictureProvider provider)
    {
        foreach (XmlNode child in node.ChildNodeArray())
        {
            string name;
            if ((name = child.ElementLocalName()) == null)
            {
                continue;
            }
            if (name == "lnDef")
            {
                defaults.LineDefault = new Valrozo.Documents.Drawing.DefaultShapeDefinition();
                DrawingMapper.ReadLineDefault((LineDefaultXml)child, defaults.LineDefault, provider);
                continue;
            }
            if (name == "spDef")
            {
                defaults.ShapeDefault = new Valrozo.Documents.Drawing.DefaultShapeDefinition();
                DrawingMapper.ReadShapeDefault((ShapeDefaultXml)child, defaults.ShapeDefault, provider);
                continue;
            }
            if (!(name == "txDef"))
            {
                continue;
            }
            // The text default is read last in the branch chain, but a txDef child is handled
            // wherever it sits among its siblings.
            defaults.TextDefault = new Valrozo.Documents.Drawing.DefaultShapeDefinition();
            DrawingMapper.ReadTextDefault((TextDefaultXml)child, defaults.TextDefault, provider);
        }
    }

    public static void WriteShapeDefault(Valrozo.Documents.Drawing.DefaultShapeDefinition definition, ShapeDefaultXml node, WriteContext context)
    {
        DrawingMapper.WriteShapeDefinition(definition, node, context);
    }

    public static void ReadShapeDefault(ShapeDefaultXml node, Valrozo.Documents.Drawing.DefaultShapeDefinition definition, PictureProvider provider)
    {
        DrawingMapper.ReadShapeDefinition(node, definition, provider);
    }

    public static void WriteTextDefault(Valrozo.Documents.Drawing.DefaultShapeDefinition definition, TextDefaultXml node, WriteContext context)
    {
        DrawingMapper.WriteShapeDefinition(definition, node, context);
    }

    public static void ReadTextDefault(TextDefaultXml node, Valrozo.Documents.Drawing.DefaultShapeDefinition definition, PictureProvider provider)
    {
        DrawingMapper.ReadShapeDefinition(node, definition, provider);
    }

    /// <summary>
    /// Writes the name, then theme elements, object defaults, the extra color scheme list and the
    /// custom color list, skipping any that are null. Only theme elements and object defaults
    /// receive the context.
    /// </summary>
    public static void WriteTheme(Valrozo.Documents.Drawing.Theme theme, ThemeXml node, WriteContext context)
    {
        if (theme.Name != null)
        {
            node.a(StringValue.a(theme.Name));
        }
        if (theme.ThemeElements != null)
        {
            ThemeElementsXml elements = new ThemeElementsXml();
            DrawingMapper.WriteThemeElements(theme.ThemeElements, elements, context);
            node.a(elements);
        }
        if (theme.ObjectDefaults != null)
        {
            ObjectDefaultsXml defaults = new ObjectDefaultsXml();
            DrawingMapper.WriteObjectDefaults(theme.ObjectDefaults, defaults, context);
            node.a(defaults);
        }
        if (theme.ExtraColorSchemeList != null)
        {
            ExtraColorSchemeListXml extraSchemes = new ExtraColorSchemeListXml();
            DrawingMapper.WriteExtraColorSchemeList(theme.ExtraColorSchemeList, extraSchemes);
            node.a(extraSchemes);
        }
        if (theme.CustomColorList != null)
        {
            CustomColorListNode customColors = new CustomColorListNode();
            DrawingMapper.WriteCustomColorList(theme.CustomColorList, customColors);
            node.a(customColors);
        }
    }

    public static void ReadTheme(ThemeXml node, Valrozo.Documents.Drawing.Theme theme, PictureProvider provider)
    {
        // The theme name is copied from node.o() only when it exists and has a value. An absent
        // name leaves theme.Name unchanged.
        if (node.o() != null && node.o().HasValueCore())
        {
            theme.Name = node.o().a();
        }
        foreach (XmlNode child in node.ChildNodeArray())
        {
            string name;
            if ((name = child.ElementLocalName()) == null)
            {
                continue;
            }
            // Each recognised child builds a new model object, so reading into an existing Theme
            // replaces only the parts present in the XML and keeps the rest.
            if (name == "custClrLst")
            {
                theme.CustomColorList = new Valrozo.Documents.Drawing.CustomColorList();
                DrawingMapper.ReadCustomColorList((CustomColorListNode)child, theme.CustomColorList);
                continue;
            }
            if (name == "extraClrSchemeLst")
            {
                theme.ExtraColorSchemeList = new Valrozo.Documents.Drawing.ExtraColorSchemeList();
                DrawingMapper.ReadExtraColorSchemeList((ExtraColorSchemeListXml)child, theme.ExtraColorSchemeList);
                continue;
            }
            if (name == "objectDefaults")
            {
                theme.ObjectDefaults = new Valrozo.Documents.Drawing.ObjectDefaults();
                DrawingMapper.ReadObjectDefaults((ObjectDefaultsXml)child, theme.ObjectDefaults, provider);
                continue;
            }
            // A name other than the four known elements is dropped, so extensions or misspelled
            // elements do not stop the read.
            if (!(name == "themeElements"))
            {
                continue;
            }
            theme.ThemeElements = new Valrozo.Documents.Drawing.ThemeElements();
            DrawingMapper.ReadThemeElements((ThemeElementsXml)child, theme.ThemeElements, provider);
        }
    }

    /// <summary>
    /// Writes the color, font and format schemes in that order, each only when set. Only the format
    /// scheme takes the context, because its style lists need it.
    /// </summary>
    public static void WriteThemeElements(Valrozo.Documents.Drawing.ThemeElements elements, ThemeElementsXml node, WriteContext context)
    {
        if (elements.ColorScheme != null)
        {
            ColorSchemeElement colorScheme = new ColorSchemeElement();
            DrawingMapper.WriteColorScheme(elements.ColorScheme, colorScheme);
            node.a(colorScheme);
        }
        if (elements.FontScheme != null)
        {
            FontSchemeXml fontScheme = new FontSchemeXml();
            DrawingMapper.WriteFontScheme(elements.FontScheme, fontScheme);
            node.a(fontScheme);
        }
        if (elements.FormatScheme != null)
        {
            FormatSchemeXml formatScheme = new FormatSchemeXml();
            DrawingMapper.WriteFormatScheme(elements.FormatScheme, formatScheme, context);
            node.a(formatScheme);
        }
    }

    /// <summary>
    /// With two clrScheme children, the second replaces the first, since each match assigns a fresh
    /// ColorScheme. The same holds for fontScheme and fmtScheme.
    /// </summary>
    public static void ReadThemeElements(ThemeElementsXml node, Valrozo.Documents.Drawing.ThemeElements elements, PictureProvider provider)
    {
        foreach (XmlNode child in node.ChildNodeArray())
        {
            string name;
            if ((name = child.ElementLocalName()) == null)
            {
                continue;
            }
            if (name == "clrScheme")
            {
                elements.ColorScheme = new Valrozo.Documents.Drawing.ColorScheme();
                DrawingMapper.ReadColorScheme((ColorSchemeElement)child, elements.ColorScheme);
                continue;
            }
            if (name == "fontScheme")
            {
                elements.FontScheme = new Valrozo.Documents.Drawing.FontScheme();
                DrawingMapper.ReadFontScheme((FontSchemeXml)child, elements.FontScheme);
                continue;
            }
            if (!(name == "fmtScheme"))
            {
                continue;
            }
            elements.FormatScheme = new Valrozo.Documents.Drawing.FormatScheme();
            // The provider reaches only the format scheme branch. Color and font schemes are read
            // without it.
            DrawingMapper.ReadFormatScheme((FormatSchemeXml)child, elements.FormatScheme, provider);
        }
    }

    /// <summary>
    /// Writes each tile attribute only when it is set. Horizontal offset and ratio go to node.b
    /// overloads, and vertical ones to node.a overloads; the argument type selects the overload.
    /// </summary>
    public static void WriteTile(Valrozo.Documents.Drawing.Tile tile, TileNode node)
    {
        if (tile.Alignment != null)
        {
            // The model enums are cast to LegendPosition3 and GroupingAxis by underlying value.
            // The mapping stays correct only while both enums keep matching numbers: a model value
            // whose underlying number is 2 becomes the node enum value 2.
            node.a(EnumConverter<LegendPosition3>.b((LegendPosition3)tile.Alignment.Value));
        }
        if (tile.Flip != null)
        {
            node.a(EnumConverter<GroupingAxis>.b((GroupingAxis)tile.Flip.Value));
        }
        if (tile.HorizontalOffset != null)
        {
            node.b(LongConverter2.a(tile.HorizontalOffset.Value));
        }
        if (tile.HorizontalRatio != null)
        {
            node.b(IntConverter.a(tile.HorizontalRatio.Value));
        }
        if (tile.VerticalOffset != null)
        {
            node.a(LongConverter2.a(tile.VerticalOffset.Value));
        }
        if (tile.VerticalRatio != null)
        {
            node.a(IntConverter.a(tile.VerticalRatio.Value));
        }
    }

    /// <summary>
    /// Each attribute is copied only when its accessor is non-null and HasValueCore is true. An
    /// absent attribute leaves the tile property as it was on entry.
    /// </summary>
    public static void ReadTile(TileNode node, Valrozo.Documents.Drawing.Tile tile)
    {
        if (node.a() != null && node.a().HasValueCore())
        {
            // This casts back by underlying value, mirroring WriteTile, so a round trip keeps the
            // enum number unchanged.
            tile.Alignment = new System.Nullable<Valrozo.Documents.Drawing.RectangleAlignmentType>((Valrozo.Documents.Drawing.RectangleAlignmentType)node.a().a());
        }
        if (node.b() != null && node.b().HasValueCore())
        {
            tile.Flip = new System.Nullable<Valrozo.Documents.Drawing.TileFlipType>((Valrozo.Documents.Drawing.TileFlipType)node.b().a());
        }
        if (node.n() != null && node.n().HasValueCore())
        {
            tile.HorizontalOffset = new System.Nullable<long>(node.n().a());
        }
        if (node.g() != null && node.g().HasValueCore())
        {
            tile.HorizontalRatio = new System.Nullable<int>(node.g().a());
        }
        if (node.c() != null && node.c().HasValueCore())
        {
            tile.VerticalOffset = new System.Nullable<long>(node.c().a());
        }
        if (node.j() != null && node.j().HasValueCore())
        {
            tile.VerticalRatio = new System.Nullable<int>(node.j().a());
        }
    }

    /// <summary>
    /// The cast to RectangleBaseElement makes overload resolution pick the base-type WriteRectangle
    /// overload. Without it, the call would bind to this same method and recurse until the stack
    /// overflows.
    /// </summary>
    public static void WriteRectangle(Valrozo.Documents.Drawing.Rectangle rectangle, RectangleXml node)
    {
        DrawingMapper.WriteRectangle(rectangle, (RectangleBaseElement)node);
    }

    public static void ReadRectangle(RectangleXml node, Valrozo.Documents.Drawing.Rectangle rectangle)
    {
        // The same cast selects the base-type ReadRectangle overload instead of this method.
        DrawingMapper.ReadRectangle((RectangleBaseElement)node, rectangle);
    }

    /// <summary>
    /// When value is null nothing is written, so the sink keeps whatever it already held.
    /// </summary>
    public static void WriteNullableInt(int? value, NullableIntSink sink)
    {
        if (value != null)
        {
            sink.a(IntConverter.a(value.Value));
        }
    }

    public static void ReadNullableInt(NullableIntSink sink, out int? value)
    {
        // The out value starts as null and stays null whenever sink.a() is null. Only that null
        // check is made before the a() result is wrapped.
        value = default(int?);
        if (sink.a() != null)
        {
            value = new int?(sink.a().a());
        }
    }

    /// <summary>
    /// Writes the flip and rotation values, then the offset and extents child nodes, each only when
    /// set. ReadTransform2D reads the same parts back.
    /// </summary>
    public static void WriteTransform2D(Valrozo.Documents.Drawing.Transform2D transform, Transform2DElement node)
    {
        if (transform.HorizontalFlip != null)
        {
            node.b(BoolValue.a(transform.HorizontalFlip.Value));
        }
        if (transform.Rotation != null)
        {
            node.a(IntConverter.a(transform.Rotation.Value));
        }
        if (transform.VerticalFlip != null)
        {
            node.a(BoolValue.a(transform.VerticalFlip.Value));
        }
        if (transform.Offset != null)
        {
            Point2DSource offset = new Point2DSource();
            DrawingMapper.WritePoint2D(transform.Offset, offset);
            node.a(offset);
        }
        if (transform.Extents != null)
        {
            Size2DXml extents = new Size2DXml();
            DrawingMapper.WriteSize2D(transform.Extents, extents);
            node.a(extents);
        }
    }

    /// <summary>
    /// Each scalar value is copied only when its accessor exists and has a value. Offset and
    /// Extents are created only when their child nodes exist.
    /// </summary>
    public static void ReadTransform2D(Transform2DElement node, Valrozo.Documents.Drawing.Transform2D transform)
    {
        if (node.g() != null && node.g().HasValueCore())
        {
            transform.HorizontalFlip = new System.Nullable<bool>(node.g().a());
        }
        if (node.a() != null && node.a().HasValueCore())
        {
            transform.Rotation = new System.Nullable<int>(node.a().a());
        }
        if (node.c() != null && node.c().HasValueCore())
        {
            transform.VerticalFlip = new System.Nullable<bool>(node.c().a());
        }
        // A present offset node always produces a new Point2D, which is filled by ReadPoint2D. Any
        // Offset already on transform is replaced.
        if (node.b() != null)
        {
            transform.Offset = new Valrozo.Documents.Drawing.Point2D();
            DrawingMapper.ReadPoint2D(node.b(), transform.Offset);
        }
        if (node.j() != null)
        {
            transform.Extents = new Valrozo.Documents.Drawing.Size2D();
            DrawingMapper.ReadSize2D(node.j(), transform.Extents);
        }
    }

    /// <summary>
    /// Writes the same parts as WriteTransform2D, plus ChildOffset and ChildExtents. Those go
    /// through the same WritePoint2D/WriteSize2D helpers into ChildOffsetXml and ChildExtentsXml
    /// nodes.
    /// </summary>
    public static void WriteTransformGroup(Valrozo.Documents.Drawing.TransformGroup transform, Transform2DElement2 node)
    {
        if (transform.HorizontalFlip != null)
        {
            node.b(BoolValue.a(transform.HorizontalFlip.Value));
        }
        if (transform.Rotation != null)
        {
            node.a(IntConverter.a(transform.Rotation.Value));
        }
        if (transform.VerticalFlip != null)
        {
            node.a(BoolValue.a(transform.VerticalFlip.Value));
        }
        if (transform.Offset != null)
        {
            Point2DSource offset = new Point2DSource();
            DrawingMapper.WritePoint2D(transform.Offset, offset);
            node.a(offset);
        }
        if (transform.Extents != null)
        {
            Size2DXml extents = new Size2DXml();
            DrawingMapper.WriteSize2D(transform.Extents, extents);
            node.a(extents);
        }
        if (transform.ChildOffset != null)
        {
            ChildOffsetXml childOffset = new ChildOffsetXml();
            DrawingMapper.WritePoint2D(transform.ChildOffset, childOffset);
            node.a(childOffset);
        }
        if (transform.ChildExtents != null)
        {
            ChildExtentsXml childExtents = new ChildExtentsXml();
            DrawingMapper.WriteSize2D(transform.ChildExtents, childExtents);
            node.a(childExtents);
        }
    }

    /// <summary>
    /// Unlike ReadTransform2D, coordinates are read directly instead of through
    /// ReadPoint2D/ReadSize2D. So whenever a child node exists, X/Y and Cx/Cy are set to non-null
    /// values without any HasValueCore test.
    /// </summary>
    public static void ReadTransformGroup(Transform2DElement2 node, Valrozo.Documents.Drawing.TransformGroup transform)
    {
        if (node.n() != null && node.n().HasValueCore())
        {
            transform.HorizontalFlip = new System.Nullable<bool>(node.n().a());
        }
        if (node.a() != null && node.a().HasValueCore())
        {
            transform.Rotation = new System.Nullable<int>(node.a().a());
        }
        if (node.c() != null && node.c().HasValueCore())
        {
            transform.VerticalFlip = new System.Nullable<bool>(node.c().a());
        }
        if (node.b() != null)
        {
            transform.Offset = new Valrozo.Documents.Drawing.Point2D();
            // For the offset node, X comes from b() and Y from a(). If b().a() gives 100 and
            // a().a() gives 250, Offset becomes X=100, Y=250. Swapping the accessors would
            // exchange the coordinates.
            transform.Offset.X = new System.Nullable<long>(node.b().b().a());
            transform.Offset.Y = new System.Nullable<long>(node.b().a().a());
        }
        if (node.j() != null)
        {
            transform.ChildOffset = new Valrozo.Documents.Drawing.Point2D();
            transform.ChildOffset.X = new System.Nullable<long>(node.j().b().a());
            transform.ChildOffset.Y = new System.Nullable<long>(node.j().a().a());
        }
        if (node.g() != null)
        {
            transform.ChildExtents = new Valrozo.Documents.Drawing.Size2D();
            // For the size nodes, the letters run the other way: Cx comes from a() and Cy from
            // b().
            transform.ChildExtents.Cx = new System.Nullable<long>(node.g().a().a());
            transform.ChildExtents.Cy = new System.Nullable<long>(node.g().b().a());
        }
        // Extents are read last, after the child transform values, but the order has no effect
        // because each part fills its own property.
        if (node.o() != null)
        {
            transform.Extents = new Valrozo.Documents.Drawing.Size2D();
            transform.Extents.Cx = new System.Nullable<long>(node.o().a().a());
            transform.Extents.Cy = new System.Nullable<long>(node.o().b().a());
        }
    }

    /// <summary>
    /// The cast to Vector3DBase selects the base overload of WriteVector3D. Without it, this method
    /// would call itself.
    /// </summary>
    public static void WriteVector3DElement(Valrozo.Documents.Drawing.Vector3D vector, Vector3DElementXml node)
    {
        DrawingMapper.WriteVector3D(vector, (Vector3DBase)node);
    }

    public static void ReadVector3DElement(Vector3DElementXml node, Valrozo.Documents.Drawing.Vector3D vector)
    {
        DrawingMapper.ReadVector3D((Vector3DBase)node, vector);
    }

    /// <summary>
    /// Dx goes to node.c, Dy to node.b and Dz to node.a. ReadVector3D uses the same letter mapping,
    /// so each component reads back into the same property.
    /// </summary>
    public static void WriteVector3D(Valrozo.Documents.Drawing.Vector3D vector, Vector3DBase node)
    {
        if (vector.Dx != null)
        {
            node.c(LongConverter2.a(vector.Dx.Value));
        }
        if (vector.Dy != null)
        {
            node.b(LongConverter2.a(vector.Dy.Value));
        }
        if (vector.Dz != null)
        {
            node.a(LongConverter2.a(vector.Dz.Value));
        }
    }

    /// <summary>
    /// Each component is copied only when its accessor exists and has a value. Missing components
    /// keep their previous value in vector.
    /// </summary>
    public static void ReadVector3D(Vector3DBase node, Valrozo.Documents.Drawing.Vector3D vector)
    {
        if (node.c() != null && node.c().HasValueCore())
        {
            vector.Dx = new System.Nullable<long>(node.c().a());
        }
        if (node.b() != null && node.b().HasValueCore())
        {
            vector.Dy = new System.Nullable<long>(node.b().a());
        }
        if (node.a() != null && node.a().HasValueCore())
        {
            vector.Dz = new System.Nullable<long>(node.a().a());
        }
    }

    /// <summary>
    /// Embedded WAV audio is handled entirely by the shared WriteAudioFile/ReadAudioFile helpers;
    /// this pair only fixes the node type. The reader takes no provider.
    /// </summary>
    public static void WriteEmbeddedWavAudioFile(Valrozo.Documents.Drawing.EmbeddedWavAudioFile audio, EmbeddedWavAudioXml node, WriteContext context)
    {
        DrawingMapper.WriteAudioFile(audio, node, context);
    }

    public static void ReadEmbeddedWavAudioFile(EmbeddedWavAudioXml node, Valrozo.Documents.Drawing.EmbeddedWavAudioFile audio)
    {
        DrawingMapper.ReadAudioFile(node, audio);
    }
}
