/*
 * Converts drawing model objects (shape locks, shape properties and style, fills, colours, fonts,
 * tab stops and text run properties) to and from their XML element wrappers, one Write and one
 * Read method per pair. Write methods look at each nullable model property and set the matching
 * attribute only when it is non-null. They build child elements through other DrawingMapper
 * methods and append them in a fixed order. Read methods copy an attribute only when it is present
 * and holds a value, then walk the child nodes by local name and build a fresh model object for
 * each name they recognise. Enumerations cross between the model and XML types by numeric cast, so
 * each pair of enums must keep matching underlying values.
 */
using System;
using Valrozo.Documents.Drawing;

internal partial class DrawingMapper
{
	/// <summary>
	/// Each of the eleven lock flags is copied only when the source attribute exists and holds a
	/// value. An absent flag leaves the target's current value in place rather than resetting it to
	/// null, so a reused target keeps stale locks.
	/// </summary>
	public static void CopyShapeLocks(ShapeLocksNode source, ShapeLocks target)
	{
		// Both checks are needed: an attribute object can exist without a value, and calling a()
		// on a null attribute would throw.
		if (source.s() != null && source.s().HasValueCore())
		{
			target.NoAdjustHandles = new bool?(source.s().a());
		}
		if (source.c() != null && source.c().HasValueCore())
		{
			target.NoChangeArrowheads = new bool?(source.c().a());
		}
		if (source.n() != null && source.n().HasValueCore())
		{
			target.NoChangeAspect = new bool?(source.n().a());
		}
		if (source.t() != null && source.t().HasValueCore())
		{
			target.NoChangeShapeType = new bool?(source.t().a());
		}
		if (source.r() != null && source.r().HasValueCore())
		{
			target.NoEditPoints = new bool?(source.r().a());
		}
		if (source.g() != null && source.g().HasValueCore())
		{
			target.NoGrouping = new bool?(source.g().a());
		}
		if (source.o() != null && source.o().HasValueCore())
		{
			target.NoMove = new bool?(source.o().a());
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.NoResize = new bool?(source.b().a());
		}
		if (source.p() != null && source.p().HasValueCore())
		{
			target.NoRotation = new bool?(source.p().a());
		}
		if (source.q() != null && source.q().HasValueCore())
		{
			target.NoSelection = new bool?(source.q().a());
		}
		if (source.j() != null && source.j().HasValueCore())
		{
			target.NoTextEdit = new bool?(source.j().a());
		}
	}

	/// <summary>
	/// Appends children to target in this order: xfrm, prstGeom, fill, ln, effectLst, effectDag,
	/// scene3d, sp3d. Each child is written only when its model property is non-null. Both effect
	/// containers are written when both are set.
	/// </summary>
	public static void WriteShapeProperties(ShapeProperties source, DrawingElement target, WriteContext context)
	{
		// The mode crosses by numeric cast from the model enum to PatternColorMode, so a model
		// value with no member of equal value in PatternColorMode has no named counterpart.
		if (source.BlackWhiteMode != null)
		{
			target.a(EnumConverter<PatternColorMode>.b((PatternColorMode)source.BlackWhiteMode.Value));
		}
		if (source.Transform2D != null)
		{
			Transform2DElement transform = new Transform2DElement();
			WriteTransform2D(source.Transform2D, transform);
			target.a(new XmlNode[] { transform });
		}
		if (source.PresetGeometry != null)
		{
			PresetGeometryElement geometry = new PresetGeometryElement();
			WritePresetGeometry(source.PresetGeometry, geometry);
			target.a(new XmlNode[] { geometry });
		}
		if (source.Fill != null)
		{
			// The fill builds its own element through ToXmlElement, so each fill subclass decides
			// the element name that ReadShapeProperties later switches on.
			target.a(new XmlNode[]
			{
				source.Fill.ToXmlElement(context)
			});
		}
		if (source.Outline != null)
		{
			LineElement line = new LineElement();
			WriteLineProperties(source.Outline, line, context);
			target.a(new XmlNode[] { line });
		}
		if (source.EffectList != null)
		{
			EffectListElement effectList = new EffectListElement();
			a(source.EffectList, effectList, context);
			target.a(new XmlNode[] { effectList });
		}
		if (source.EffectDag != null)
		{
			EffectDagElement effectDag = new EffectDagElement();
			a(source.EffectDag, effectDag);
			target.a(new XmlNode[] { effectDag });
		}
		if (source.Scene3DType != null)
		{
			Scene3DNode scene3D = new Scene3DNode();
			a(source.Scene3DType, scene3D);
			target.a(new XmlNode[] { scene3D });
		}
		if (source.Shape3DType != null)
		{
			Shape3DNode shape3D = new Shape3DNode();
			a(source.Shape3DType, shape3D);
			target.a(new XmlNode[] { shape3D });
		}
	}

	/// <summary>
	/// The reverse of WriteShapeProperties, except that children may arrive in any order. A
	/// repeated child replaces the earlier result, and the four fill kinds all write to Fill, so
	/// the last fill element wins.
	/// </summary>
	public static void ReadShapeProperties(DrawingElement source, ShapeProperties target, PictureProvider pictureProvider)
	{
		if (source.a() != null && source.a().HasValueCore())
		{
			target.BlackWhiteMode = new BlackWhiteModeType?((BlackWhiteModeType)source.a().a());
		}
		// Each cast assumes the node's runtime type matches its local name; a mismatch throws
		// InvalidCastException. Unrecognised names fall through the switch and are ignored.
		foreach (XmlNode node in source.ChildNodeArray())
		{
			switch (node.ElementLocalName())
			{
			case "prstGeom":
				target.PresetGeometry = new PresetGeometry();
				ReadPresetGeometry((PresetGeometryElement)node, target.PresetGeometry);
				break;
			case "scene3d":
				target.Scene3DType = new Scene3D();
				a((Scene3DNode)node, target.Scene3DType);
				break;
			case "gradFill":
				target.Fill = new GradientFill();
				a((GradientFillElement)node, (GradientFill)target.Fill);
				break;
			case "blipFill":
				target.Fill = new BlipFill();
				// Only the picture fill receives the picture provider here, and the effect list
				// receives it below. The other child readers work without it.
				ReadBlipFill((BlipFillElement)node, (BlipFill)target.Fill, pictureProvider);
				break;
			case "sp3d":
				target.Shape3DType = new Shape3D();
				a((Shape3DNode)node, target.Shape3DType);
				break;
			case "solidFill":
				target.Fill = new SolidFill();
				ReadSolidFill((SolidFillElement)node, (SolidFill)target.Fill);
				break;
			case "pattFill":
				target.Fill = new PatternFill();
				ReadPatternFill((PatternFillElement2)node, (PatternFill)target.Fill);
				break;
			case "ln":
				target.Outline = new LineProperties();
				ReadLineProperties((LineElement)node, target.Outline);
				break;
			case "effectLst":
				target.EffectList = new EffectList();
				a((EffectListElement)node, target.EffectList, pictureProvider);
				break;
			case "effectDag":
				target.EffectDag = new EffectContainer();
				a((EffectDagElement)node, target.EffectDag);
				break;
			case "xfrm":
				target.Transform2D = new Transform2D();
				ReadTransform2D((Transform2DElement)node, target.Transform2D);
				break;
			}
		}
	}

	/// <summary>
	/// Writes lnRef, fillRef, effectRef and fontRef in that order, skipping any null reference. The
	/// line reference uses the public helper and the others use overloads named a.
	/// </summary>
	public static void WriteShapeStyle(ShapeStyle source, ShapeStyleElement target)
	{
		if (source.LineReference != null)
		{
			LineRefElement lineReference = new LineRefElement();
			WriteStyleMatrixReference(source.LineReference, lineReference);
			target.a(lineReference);
		}
		if (source.FillReference != null)
		{
			FillRefElement fillReference = new FillRefElement();
			a(source.FillReference, fillReference);
			target.a(fillReference);
		}
		if (source.EffectReference != null)
		{
			EffectRefElement effectReference = new EffectRefElement();
			a(source.EffectReference, effectReference);
			target.a(effectReference);
		}
		if (source.FontReference != null)
		{
			FontRefElement fontReference = new FontRefElement();
			a(source.FontReference, fontReference);
			target.a(fontReference);
		}
	}

	/// <summary>
	/// A later child with the same name replaces the earlier reference. Any name outside the four
	/// handled ones is skipped.
	/// </summary>
	public static void ReadShapeStyle(ShapeStyleElement source, ShapeStyle target)
	{
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string name = node.ElementLocalName();
			if (name != null)
			{
				switch (name)
				{
				case "effectRef":
					target.EffectReference = new StyleMatrixReference();
					a((EffectRefElement)node, target.EffectReference);
					break;
				case "fillRef":
					target.FillReference = new StyleMatrixReference();
					a((FillRefElement)node, target.FillReference);
					break;
				case "fontRef":
					target.FontReference = new FontReference();
					a((FontRefElement)node, target.FontReference);
					break;
				case "lnRef":
					target.LineReference = new StyleMatrixReference();
					ReadStyleMatrixReference((LineRefElement)node, target.LineReference);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Radius is converted by LongConverter2 only when it is set. With no Radius the element gets
	/// no attribute at all.
	/// </summary>
	public static void WriteSoftEdge(SoftEdge source, SoftEdgeElement target)
	{
		if (source.Radius != null)
		{
			target.a(LongConverter2.a(source.Radius.Value));
		}
	}

	public static void ReadSoftEdge(SoftEdgeElement source, SoftEdge target)
	{
		// The stored value is cast to long, so reading back a written radius yields the same
		// number.
		if (source.a() != null && source.a().HasValueCore())
		{
			target.Radius = new long?((long)source.a().a());
		}
	}

	/// <summary>
	/// The colour model exports its own element through ExportXmlElement. A fill with no colour
	/// model produces an empty element.
	/// </summary>
	public static void WriteSolidFill(SolidFill source, SolidFillElement target, WriteContext context)
	{
		if (source.ColorModel != null)
		{
			target.a(new XmlNode[]
			{
				source.ColorModel.ExportXmlElement()
			});
		}
	}

	/// <summary>
	/// Accepts six colour element kinds. Each one creates a new colour model of the matching class
	/// and replaces ColorModel, so with several colour children only the last is kept.
	/// </summary>
	public static void ReadSolidFill(SolidFillElement source, SolidFill target)
	{
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string name = node.ElementLocalName();
			if (name == null)
			{
				continue;
			}
			switch (name)
			{
			case "hslClr":
				target.ColorModel = new HslColor();
				ReadHslColor((HslColorElement)node, (HslColor)target.ColorModel);
				continue;
			case "prstClr":
				target.ColorModel = new PresetColor();
				ReadPresetColor((PresetColorSource)node, (PresetColor)target.ColorModel);
				continue;
			case "srgbClr":
				target.ColorModel = new RgbColorModelHex();
				a((HexColorXml)node, (RgbColorModelHex)target.ColorModel);
				continue;
			case "scrgbClr":
				target.ColorModel = new RgbColorModelPercentage();
				a((PercentageColorXml)node, (RgbColorModelPercentage)target.ColorModel);
				continue;
			case "schemeClr":
				target.ColorModel = new SchemeColor();
				a((SchemeColorNode)node, (SchemeColor)target.ColorModel);
				continue;
			case "sysClr":
				target.ColorModel = new SystemColor();
				ReadSystemColor((SystemColorElement)node, (SystemColor)target.ColorModel);
				continue;
			default:
				continue;
			}
		}
	}

	/// <summary>
	/// The cast to the element's base type selects the overload that works on the shared rectangle
	/// base. The Read, base-rectangle and line-end wrappers below delegate the same way.
	/// </summary>
	public static void WriteRectangle(Rectangle source, RectangleElement target)
	{
		a(source, (RectangleBaseElement)target);
	}

	public static void ReadRectangle(RectangleElement source, Rectangle target)
	{
		a((RectangleBaseElement)source, target);
	}

	public static void WriteBaseRectangle(UintRange source, RectangleElementModel target)
	{
		WriteUIntValue(source, (RectBaseElement)target);
	}

	public static void ReadBaseRectangle(RectangleElementModel source, UintRange target)
	{
		ReadUIntValue((RectBaseElement)source, target);
	}

	public static void WriteStretch(Stretch source, StretchElement target)
	{
		if (source.FillRectangle != null)
		{
			FillRectElement fillRectangle = new FillRectElement();
			a(source.FillRectangle, fillRectangle);
			target.a(new XmlNode[] { fillRectangle });
		}
	}

	public static void ReadStretch(StretchElement source, Stretch target)
	{
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string name = node.ElementLocalName();
			if (name != null && name == "fillRect")
			{
				target.FillRectangle = new Rectangle();
				a((FillRectElement)node, target.FillRectangle);
			}
		}
	}

	/// <summary>
	/// Index is an int in the model but goes out through UIntValue. In the default unchecked
	/// context a negative index such as -1 is written as 4294967295, and ReadStyleMatrixReference's
	/// cast back to int turns it into -1 again.
	/// </summary>
	public static void WriteStyleMatrixReference(StyleMatrixReference source, StyleMatrixRefElement target)
	{
		if (source.Index != null)
		{
			target.a(UIntValue.a((uint)source.Index.Value));
		}
		if (source.ColorModel != null)
		{
			target.a(new XmlNode[]
			{
				source.ColorModel.ExportXmlElement()
			});
		}
	}

	public static void ReadStyleMatrixReference(StyleMatrixRefElement source, StyleMatrixReference target)
	{
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Index = new int?((int)source.b().a());
		}
		// The colour dispatch here is the same as in ReadSolidFill: the six colour kinds are
		// recognised and the last one wins.
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string name = node.ElementLocalName();
			if (name == null)
			{
				continue;
			}
			switch (name)
			{
			case "hslClr":
				target.ColorModel = new HslColor();
				ReadHslColor((HslColorElement)node, (HslColor)target.ColorModel);
				continue;
			case "prstClr":
				target.ColorModel = new PresetColor();
				ReadPresetColor((PresetColorSource)node, (PresetColor)target.ColorModel);
				continue;
			case "srgbClr":
				target.ColorModel = new RgbColorModelHex();
				a((HexColorXml)node, (RgbColorModelHex)target.ColorModel);
				continue;
			case "scrgbClr":
				target.ColorModel = new RgbColorModelPercentage();
				a((PercentageColorXml)node, (RgbColorModelPercentage)target.ColorModel);
				continue;
			case "schemeClr":
				target.ColorModel = new SchemeColor();
				a((SchemeColorNode)node, (SchemeColor)target.ColorModel);
				continue;
			case "sysClr":
				target.ColorModel = new SystemColor();
				ReadSystemColor((SystemColorElement)node, (SystemColor)target.ColorModel);
				continue;
			default:
				continue;
			}
		}
	}

	/// <summary>
	/// Script and Typeface are plain strings, so each one is written only when it is non-null. An
	/// empty string is still written.
	/// </summary>
	public static void WriteSupplementalFont(SupplementalFont source, SupplementalFontElement target)
	{
		if (source.Script != null)
		{
			target.b(StringValue.a(source.Script));
		}
		if (source.Typeface != null)
		{
			target.a(StringValue.a(source.Typeface));
		}
	}

	/// <summary>
	/// The getter names differ from the setter names used in WriteSupplementalFont. Script is read
	/// through a() and Typeface through b().
	/// </summary>
	public static void ReadSupplementalFont(SupplementalFontElement source, SupplementalFont target)
	{
		if (source.a() != null && source.a().HasValueCore())
		{
			target.Script = source.a().a();
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Typeface = source.b().a();
		}
	}

	public static void WriteSystemColor(SystemColor source, SystemColorElement target)
	{
		if (source.Val != null)
		{
			// The model's Val is cast first to SystemColorRole and then converted. ReadSystemColor
			// casts the stored value back to SystemColorType, so both enums must keep the same
			// numbering for values to survive the round trip.
			target.a(EnumConverter<SystemColorRole>.b((SystemColorRole)source.Val.Value));
		}
	}

	public static void ReadSystemColor(SystemColorElement source, SystemColor target)
	{
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Val = new SystemColorType?((SystemColorType)source.b().a());
		}
	}

	/// <summary>
	/// Alignment and Position are independent, and either one may be missing from the written
	/// element.
	/// </summary>
	public static void WriteTabStop(TabStop source, TabStopElement target)
	{
		if (source.Alignment != null)
		{
			target.a(EnumConverter<Alignment3>.b((Alignment3)source.Alignment.Value));
		}
		if (source.Position != null)
		{
			target.a(IntConverter.a(source.Position.Value));
		}
	}

	public static void ReadTabStop(TabStopElement source, TabStop target)
	{
		if (source.a() != null && source.a().HasValueCore())
		{
			target.Alignment = new TextTabAlignmentType?((TextTabAlignmentType)source.a().a());
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Position = new int?(source.b().a());
		}
	}

	/// <summary>
	/// Writes one tab element per stop in enumeration order, so the document order matches the list
	/// order. An empty list leaves target with no children.
	/// </summary>
	public static void WriteTabStopList(TabStopList source, TabStopListElement target)
	{
		foreach (TabStop tabStop in source)
		{
			TabStopElement element = new TabStopElement();
			WriteTabStop(tabStop, element);
			target.a(new XmlNode[]
			{
				element
			});
		}
	}

	/// <summary>
	/// Only children named tab become stops, and they are added in document order. Other children
	/// are skipped, and a tab element with no attributes still adds a stop with both properties
	/// null.
	/// </summary>
	public static void ReadTabStopList(TabStopListElement source, TabStopList target)
	{
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string name = node.ElementLocalName();
			if (name != null && name == "tab")
			{
				TabStop tabStop = new TabStop();
				ReadTabStop((TabStopElement)node, tabStop);
				target.Add(tabStop);
			}
		}
	}

	public static void WriteLineEndProperties(LineEndProperties source, LineEndElement target)
	{
		WriteLineEndBase(source, (LineEndBase)target);
	}

	public static void ReadLineEndProperties(LineEndElement source, LineEndProperties target)
	{
		ReadLineEndBase((LineEndBase)source, target);
	}

	/// <summary>
	/// Sets every non-null run attribute first, then appends children in the order ln, fill, latin,
	/// ea, cs. The Latin font goes through WriteTextFont, the East Asian font through an overload
	/// named a, and the complex-script font through WriteFontNode.
	/// </summary>
	public static void WriteTextCharacterProperties(TextCharacterProperties source, RunPropertiesTarget target, WriteContext context)
	{
		if (source.AlternativeLanguage != null)
		{
			target.c(StringValue.a(source.AlternativeLanguage));
		}
		if (source.Baseline != null)
		{
			target.a(IntConverter.a(source.Baseline.Value));
		}
		if (source.Bold != null)
		{
			target.h(BoolValue.a(source.Bold.Value));
		}
		if (source.Bookmark != null)
		{
			target.b(StringValue.a(source.Bookmark));
		}
		if (source.Capital != null)
		{
			// Capital, Strike and Underline all cross by numeric enum cast, so their model and XML
			// enums must keep the same underlying values.
			target.a(EnumConverter<ScopeLevel>.b((ScopeLevel)source.Capital.Value));
		}
		if (source.Dirty != null)
		{
			target.c(BoolValue.a(source.Dirty.Value));
		}
		if (source.FontSize != null)
		{
			target.b(IntConverter.a(source.FontSize.Value));
		}
		if (source.Italic != null)
		{
			target.d(BoolValue.a(source.Italic.Value));
		}
		if (source.Kerning != null)
		{
			target.d(IntConverter.a(source.Kerning.Value));
		}
		if (source.Kumimoji != null)
		{
			target.b(BoolValue.a(source.Kumimoji.Value));
		}
		if (source.Language != null)
		{
			target.a(StringValue.a(source.Language));
		}
		if (source.NoProof != null)
		{
			target.e(BoolValue.a(source.NoProof.Value));
		}
		if (source.NormalizeHeight != null)
		{
			target.f(BoolValue.a(source.NormalizeHeight.Value));
		}
		if (source.SmartTagClean != null)
		{
			target.a(BoolValue.a(source.SmartTagClean.Value));
		}
		if (source.SmartTagId != null)
		{
			target.a(UIntValue.a(source.SmartTagId.Value));
		}
		if (source.Spacing != null)
		{
			target.c(IntConverter.a(source.Spacing.Value));
		}
		if (source.SpellingError != null)
		{
			target.g(BoolValue.a(source.SpellingError.Value));
		}
		if (source.Strike != null)
		{
			target.a(EnumConverter<StrikeType>.b((StrikeType)source.Strike.Value));
		}
		if (source.Underline != null)
		{
			target.a(EnumConverter<UnderlineStyle>.b((UnderlineStyle)source.Underline.Value));
		}
		if (source.Outline != null)
		{
			LineElement line = new LineElement();
			WriteLineProperties(source.Outline, line, context);
			target.a(new XmlNode[] { line });
		}
		if (source.Fill != null)
		{
			target.a(new XmlNode[]
			{
				source.Fill.ToXmlElement(context)
			});
		}
		if (source.LatinFont != null)
		{
			LatinFontElement latin = new LatinFontElement();
			WriteTextFont(source.LatinFont, latin);
			target.a(new XmlNode[] { latin });
		}
		if (source.EastAsianFont != null)
		{
			EastAsianFontElement eastAsian = new EastAsianFontElement();
			a(source.EastAsianFont, eastAsian);
			target.a(new XmlNode[] { eastAsian });
		}
		if (source.ComplexScriptFont != null)
		{
			ComplexScriptFontElement complexScript = new ComplexScriptFontElement();
			WriteFontNode(source.ComplexScriptFont, complexScript);
			target.a(new XmlNode[] { complexScript });
		}
	}

	/// <summary>
	/// Reads the same attributes that WriteTextCharacterProperties writes, each only when present
	/// and valued, then rebuilds the outline, fill and fonts from the child elements.
	/// </summary>
	public static void ReadTextCharacterProperties(RunPropertiesTarget source, TextCharacterProperties target, PictureProvider pictureProvider)
	{
		if (source.s() != null && source.s().HasValueCore())
		{
			target.AlternativeLanguage = source.s().a();
		}
		if (source.x() != null && source.x().HasValueCore())
		{
			target.Baseline = new int?(source.x().a());
		}
		if (source.z() != null && source.z().HasValueCore())
		{
			target.Bold = new bool?(source.z().a());
		}
		if (source.r() != null && source.r().HasValueCore())
		{
			target.Bookmark = source.r().a();
		}
		if (source.t() != null && source.t().HasValueCore())
		{
			target.Capital = new TextCapsType?((TextCapsType)source.t().a());
		}
		if (source.c() != null && source.c().HasValueCore())
		{
			target.Dirty = new bool?(source.c().a());
		}
		if (source.ab() != null && source.ab().HasValueCore())
		{
			target.FontSize = new int?(source.ab().a());
		}
		if (source.p() != null && source.p().HasValueCore())
		{
			target.Italic = new bool?(source.p().a());
		}
		if (source.g() != null && source.g().HasValueCore())
		{
			target.Kerning = new int?(source.g().a());
		}
		if (source.u() != null && source.u().HasValueCore())
		{
			target.Kumimoji = new bool?(source.u().a());
		}
		if (source.aa() != null && source.aa().HasValueCore())
		{
			target.Language = source.aa().a();
		}
		if (source.j() != null && source.j().HasValueCore())
		{
			target.NoProof = new bool?(source.j().a());
		}
		if (source.a() != null && source.a().HasValueCore())
		{
			target.NormalizeHeight = new bool?(source.a().a());
		}
		if (source.y() != null && source.y().HasValueCore())
		{
			target.SmartTagClean = new bool?(source.y().a());
		}
		if (source.v() != null && source.v().HasValueCore())
		{
			target.SmartTagId = new uint?(source.v().a());
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Spacing = new int?(source.b().a());
		}
		if (source.w() != null && source.w().HasValueCore())
		{
			target.SpellingError = new bool?(source.w().a());
		}
		if (source.q() != null && source.q().HasValueCore())
		{
			target.Strike = new TextStrikeType?((TextStrikeType)source.q().a());
		}
		if (source.o() != null && source.o().HasValueCore())
		{
			target.Underline = new TextUnderlineType?((TextUnderlineType)source.o().a());
		}
		// Font elements each replace their own font slot. Any of the four fill kinds replaces
		// Fill, so the last fill element wins. An ln element replaces Outline.
		foreach (XmlNode node in source.ChildNodeArray())
		{
			switch (node.ElementLocalName())
			{
			case "ln":
				target.Outline = new LineProperties();
				ReadLineProperties((LineElement)node, target.Outline);
				break;
			case "latin":
				target.LatinFont = new TextFont();
				ReadTextFont((LatinFontElement)node, target.LatinFont);
				break;
			case "ea":
				target.EastAsianFont = new TextFont();
				a((EastAsianFontElement)node, target.EastAsianFont);
				break;
			case "cs":
				target.ComplexScriptFont = new TextFont();
				ReadFontNode((ComplexScriptFontElement)node, target.ComplexScriptFont);
				break;
			case "solidFill":
			{
				SolidFill solidFill = new SolidFill();
				ReadSolidFill((SolidFillElement)node, solidFill);
				target.Fill = solidFill;
				break;
			}
			case "gradFill":
			{
				GradientFill gradientFill = new GradientFill();
				a((GradientFillElement)node, gradientFill);
				target.Fill = gradientFill;
				break;
			}
			case "blipFill":
			{
				BlipFill blipFill = new BlipFill();
				// Unlike ReadShapeProperties, this passes null as the picture provider to
				// ReadBlipFill.
				ReadBlipFill((BlipFillElement)node, blipFill, null);
				target.Fill = blipFill;
				break;
			}
			case "pattFill":
			{
				PatternFill patternFill = new PatternFill();
				ReadPatternFill((PatternFillElement2)node, patternFill);
				target.Fill = patternFill;
				break;
			}
			}
		}
	}

	/// <summary>
	/// CharacterSet and PitchFamily are narrowed to sbyte before they are written. Only values from
	/// -128 to 127 keep their number; in the default unchecked context 200 becomes -56.
	/// </summary>
	public static void WriteTextFont(TextFont source, BaseFontModel target)
	{
		if (source.CharacterSet != null)
		{
			target.a(SByteConverter.a((sbyte)source.CharacterSet.Value));
		}
		if (source.Panose != null)
		{
			// Panose is written through CellFormatElement.a only when it is non-null, so
			// ReadTextFont then finds the attribute present.
			target.c(CellFormatElement.a(source.Panose));
		}
		if (source.PitchFamily != null)
		{
			target.b(SByteConverter.a((sbyte)source.PitchFamily.Value));
		}
		if (source.Typeface != null)
		{
			target.a(StringValue.a(source.Typeface));
		}
	}

	/// <summary>
	/// Reads back the four font attributes that WriteTextFont writes. Both numeric fields are
	/// widened to short, and an absent attribute leaves the target property unchanged.
	/// </summary>
	public static void ReadTextFont(BaseFontModel source, TextFont target)
	{
		if (source.g() != null && source.g().HasValueCore())
		{
			target.CharacterSet = new short?((short)source.g().a());
		}
		if (source.c() != null && source.c().HasValueCore())
		{
			target.Panose = source.c().a();
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.PitchFamily = new short?((short)source.b().a());
		}
		if (source.a() != null && source.a().HasValueCore())
		{
			target.Typeface = source.a().a();
		}
	}
}
