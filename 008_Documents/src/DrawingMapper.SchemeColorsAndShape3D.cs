/*
 * Converts drawing model objects (reflection effects, rectangles, RGB and scheme colors, rotation,
 * text runs, 3D scenes and shapes, shape guides and locks) to and from XML node wrappers through
 * paired static Write and Read methods. Write methods copy only non-null nullable properties,
 * turning each value into a node value through converter factories such as IntConverter,
 * LongConverter2, BoolValue and EnumConverter. Read methods copy a value only when its accessor
 * returns non-null and reports IsSet, so attributes absent from the XML leave the target's
 * existing values untouched. Nested objects are written by creating a fresh child node, filling it
 * with the matching Write helper and attaching it; reading walks Children() and dispatches on the
 * element name, skipping names it does not know.
 */
using System.Globalization;
using Valrozo.Documents.Drawing;

internal partial class DrawingMapper
{
	/// <summary>
	/// Each property is written on its own, and a null property produces no attribute. Alignment
	/// goes from the model enum to LegendPosition3 through an enum-to-enum cast, which keeps the
	/// underlying number, so both enums must list their members with the same numeric values.
	/// </summary>
	public static void WriteReflection(Reflection source, ReflectionNode target)
	{
		if (source.Alignment != null)
			target.SetAlignment(EnumConverter<LegendPosition3>.Create((LegendPosition3)source.Alignment.Value));

		if (source.BlurRadius != null)
			target.SetBlurRadius(LongConverter2.Create(source.BlurRadius.Value));

		if (source.Direction != null)
			target.SetDirection(IntConverter.Create(source.Direction.Value));

		if (source.Distance != null)
			target.SetDistance(LongConverter2.Create(source.Distance.Value));

		if (source.EndAlpha != null)
			target.SetEndAlpha(IntConverter.Create(source.EndAlpha.Value));

		if (source.EndPosition != null)
			target.SetEndPosition(IntConverter.Create(source.EndPosition.Value));

		if (source.FadeDirection != null)
			target.SetFadeDirection(IntConverter.Create(source.FadeDirection.Value));

		if (source.HorizontalRatio != null)
			target.SetHorizontalRatio(IntConverter.Create(source.HorizontalRatio.Value));

		if (source.HorizontalSkew != null)
			target.SetHorizontalSkew(IntConverter.Create(source.HorizontalSkew.Value));

		if (source.RotateWithShape != null)
			target.SetRotateWithShape(BoolValue.Create(source.RotateWithShape.Value));

		if (source.StartOpacity != null)
			target.SetStartOpacity(IntConverter.Create(source.StartOpacity.Value));

		if (source.StartPosition != null)
			target.SetStartPosition(IntConverter.Create(source.StartPosition.Value));

		if (source.VerticalRatio != null)
			target.SetVerticalRatio(IntConverter.Create(source.VerticalRatio.Value));

		if (source.VerticalSkew != null)
			target.SetVerticalSkew(IntConverter.Create(source.VerticalSkew.Value));
	}

	/// <summary>
	/// Every property passes two checks before it is copied: the accessor must return a node and
	/// that node must be set. Alignment comes back through a numeric cast to
	/// RectangleAlignmentType, which mirrors the cast in WriteReflection.
	/// </summary>
	public static void ReadReflection(ReflectionNode source, Reflection target)
	{
		if (source.GetAlignment() != null)
		{
			if (source.GetAlignment().IsSet())
				target.Alignment = (RectangleAlignmentType)source.GetAlignment().GetValue();
		}

		if (source.GetBlurRadius() != null)
		{
			if (source.GetBlurRadius().IsSet())
				target.BlurRadius = source.GetBlurRadius().GetValue();
		}

		if (source.GetDirection() != null)
		{
			if (source.GetDirection().IsSet())
				target.Direction = source.GetDirection().GetValue();
		}

		if (source.GetDistance() != null)
		{
			if (source.GetDistance().IsSet())
				target.Distance = source.GetDistance().GetValue();
		}

		if (source.GetEndAlpha() != null)
		{
			if (source.GetEndAlpha().IsSet())
				target.EndAlpha = source.GetEndAlpha().GetValue();
		}

		if (source.GetEndPosition() != null)
		{
			if (source.GetEndPosition().IsSet())
				target.EndPosition = source.GetEndPosition().GetValue();
		}

		if (source.GetFadeDirection() != null)
		{
			if (source.GetFadeDirection().IsSet())
				target.FadeDirection = source.GetFadeDirection().GetValue();
		}

		if (source.GetHorizontalRatio() != null)
		{
			if (source.GetHorizontalRatio().IsSet())
				target.HorizontalRatio = source.GetHorizontalRatio().GetValue();
		}

		if (source.GetHorizontalSkew() != null)
		{
			if (source.GetHorizontalSkew().IsSet())
				target.HorizontalSkew = source.GetHorizontalSkew().GetValue();
		}

		if (source.GetRotateWithShape() != null)
		{
			if (source.GetRotateWithShape().IsSet())
				target.RotateWithShape = source.GetRotateWithShape().GetValue();
		}

		if (source.GetStartOpacity() != null)
		{
			if (source.GetStartOpacity().IsSet())
				target.StartOpacity = source.GetStartOpacity().GetValue();
		}

		if (source.GetStartPosition() != null)
		{
			if (source.GetStartPosition().IsSet())
				target.StartPosition = source.GetStartPosition().GetValue();
		}

		if (source.GetVerticalRatio() != null)
		{
			if (source.GetVerticalRatio().IsSet())
				target.VerticalRatio = source.GetVerticalRatio().GetValue();
		}

		if (source.GetVerticalSkew() != null)
		{
			if (source.GetVerticalSkew().IsSet())
				target.VerticalSkew = source.GetVerticalSkew().GetValue();
		}
	}

	/// <summary>
	/// A side left null produces no attribute, so a reader of the node gets nothing for that side.
	/// </summary>
	public static void WriteRectangle(Rectangle source, RectangleBaseElement target)
	{
		if (source.Bottom != null)
			target.SetBottom(IntConverter.Create(source.Bottom.Value));

		if (source.Left != null)
			target.SetLeft(IntConverter.Create(source.Left.Value));

		if (source.Right != null)
			target.SetRight(IntConverter.Create(source.Right.Value));

		if (source.Top != null)
			target.SetTop(IntConverter.Create(source.Top.Value));
	}

	/// <summary>
	/// Sides that are missing or unset in the node keep whatever value the target Rectangle already
	/// had.
	/// </summary>
	public static void ReadRectangle(RectangleBaseElement source, Rectangle target)
	{
		if (source.GetBottom() != null)
		{
			if (source.GetBottom().IsSet())
				target.Bottom = source.GetBottom().GetValue();
		}

		if (source.GetLeft() != null)
		{
			if (source.GetLeft().IsSet())
				target.Left = source.GetLeft().GetValue();
		}

		if (source.GetRight() != null)
		{
			if (source.GetRight().IsSet())
				target.Right = source.GetRight().GetValue();
		}

		if (source.GetTop() != null)
		{
			if (source.GetTop().IsSet())
				target.Top = source.GetTop().GetValue();
		}
	}

	/// <summary>
	/// Sets value to null first so that every path assigns the out parameter; a null source, a
	/// missing val or an unset val all give null.
	/// </summary>
	public static void ReadNullableInt(IntNode source, out int? value)
	{
		value = null;

		if (source != null)
		{
			if (source.GetVal() != null)
			{
				if (source.GetVal().IsSet())
					value = source.GetVal().GetValue();
			}
		}
	}

	public static void WriteRgbColorModelHex(RgbColorModelHex source, HexColorXml target)
	{
		// Writes the colour as six lowercase hex digits, two per channel in red, green, blue
		// order, and any null channel becomes 00. For example, Red 255, Green 128 and Blue null
		// give "ff8000".
		target.SetVal(CellFormatElement.Create(string.Format("{0:x2}{1:x2}{2:x2}", source.Red ?? 0, source.Green ?? 0, source.Blue ?? 0)));

		// Alpha is not part of the hex string; it goes into a separate child IntNode added after
		// the colour value.
		if (source.Alpha != null)
		{
			var alpha = new IntNode();

			alpha.SetVal(IntConverter.Create((int)source.Alpha.Value));

			target.AddChildren(new XmlNode[] { alpha });
		}
	}

	public static void ReadRgbColorModelHex(HexColorXml source, RgbColorModelHex target)
	{
		if (source.GetVal() != null && source.GetVal().IsSet())
		{
			int value;

			// If the hex text does not parse, the three channels are left unchanged rather than
			// zeroed.
			if (int.TryParse(source.GetVal().GetValue(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
			{
				// Channels come off the low end of the parsed value: "ff8000" parses to 0xFF8000,
				// so Blue takes 0x00, a shift leaves 0xFF80 and Green takes 0x80 (128), and
				// another shift leaves 0xFF, so Red takes 255. Only the low three bytes are read,
				// so any digits before the last six are dropped.
				target.Blue = (byte)(value & 0xFF); value >>= 8;
				target.Green = (byte)(value & 0xFF); value >>= 8;
				target.Red = (byte)(value & 0xFF);
			}
		}

		// Only children named "alpha" are handled, and each is cast to IntNode. An alpha child
		// without a set val leaves target.Alpha unchanged.
		foreach (XmlNode child in source.Children())
		{
			switch (child.GetName())
			{
				case "alpha":
					{
						int? alpha;

						ReadNullableInt((IntNode)child, out alpha);

						if (alpha != null)
							target.Alpha = (byte)alpha.Value;
					}

					break;
			}
		}
	}

	/// <summary>
	/// Each portion is written only when it has a value; a null portion gives no attribute.
	/// </summary>
	public static void WriteRgbColorModelPercentage(RgbColorModelPercentage source, PercentageColorXml target)
	{
		if (source.BluePortion != null)
			target.SetBlue(IntConverter.Create(source.BluePortion.Value));

		if (source.GreenPortion != null)
			target.SetGreen(IntConverter.Create(source.GreenPortion.Value));

		if (source.RedPortion != null)
			target.SetRed(IntConverter.Create(source.RedPortion.Value));
	}

	/// <summary>
	/// Portions that are missing or unset in the node keep their previous values in the target.
	/// </summary>
	public static void ReadRgbColorModelPercentage(PercentageColorXml source, RgbColorModelPercentage target)
	{
		if (source.GetBlue() != null)
		{
			if (source.GetBlue().IsSet())
				target.BluePortion = source.GetBlue().GetValue();
		}

		if (source.GetGreen() != null && source.GetGreen().IsSet())
			target.GreenPortion = source.GetGreen().GetValue();

		if (source.GetRed() != null)
		{
			if (source.GetRed().IsSet())
				target.RedPortion = source.GetRed().GetValue();
		}
	}

	/// <summary>
	/// Latitude, longitude and revolution are independent, so any subset may be written.
	/// </summary>
	public static void WriteRotation(Rotation source, RotationNode target)
	{
		if (source.Latitude != null)
			target.SetLatitude(IntConverter.Create(source.Latitude.Value));

		if (source.Longitude != null)
			target.SetLongitude(IntConverter.Create(source.Longitude.Value));

		if (source.Revolution != null)
			target.SetRevolution(IntConverter.Create(source.Revolution.Value));
	}

	/// <summary>
	/// Each angle is copied only when its node exists and is set.
	/// </summary>
	public static void ReadRotation(RotationNode source, Rotation target)
	{
		if (source.GetLatitude() != null)
		{
			if (source.GetLatitude().IsSet())
				target.Latitude = source.GetLatitude().GetValue();
		}

		if (source.GetLongitude() != null && source.GetLongitude().IsSet())
			target.Longitude = source.GetLongitude().GetValue();

		if (source.GetRevolution() != null)
		{
			if (source.GetRevolution().IsSet())
				target.Revolution = source.GetRevolution().GetValue();
		}
	}

	/// <summary>
	/// Run properties are written as an rPr child before the text node, and
	/// WriteTextCharacterProperties receives the same context. A null Text produces no text node.
	/// </summary>
	public static void WriteRun(Run source, RunNode target, WriteContext context)
	{
		if (source.RunProperties != null)
		{
			var runProperties = new RunPropertiesElement();

			WriteTextCharacterProperties(source.RunProperties, runProperties, context);

			target.SetChild(runProperties);
		}

		if (source.Text != null)
			target.SetChild(new TextNode(source.Text));
	}

	/// <summary>
	/// A fresh TextCharacterProperties is created for each "rPr" element, so if the element
	/// repeats, the last one wins; the same holds for "t". The provider is only passed on to
	/// ReadTextCharacterProperties.
	/// </summary>
	public static void ReadRun(RunNode source, Run target, PictureProvider provider)
	{
		foreach (XmlNode element in source.Children())
		{
			switch (element.GetName())
			{
				case "rPr":
					target.RunProperties = new TextCharacterProperties();
					ReadTextCharacterProperties((RunPropertiesElement)element, target.RunProperties, provider);
					break;

				case "t":
					target.Text = element.Value();
					break;
			}
		}
	}

	/// <summary>
	/// With a null source the node's val stays unset; WriteSchemeColor calls this only with
	/// non-null values.
	/// </summary>
	public static void WriteNullableInt(int? source, OptionalIntNode target)
	{
		if (source != null)
			target.SetVal(IntConverter.Create(source.Value));
	}

	/// <summary>
	/// Unlike the IntNode overload, this reads GetVal straight from source, so callers must pass a
	/// non-null node.
	/// </summary>
	public static void ReadNullableInt(OptionalIntNode source, out int? value)
	{
		value = null;

		if (source.GetVal() != null)
		{
			if (source.GetVal().IsSet())
				value = source.GetVal().GetValue();
		}
	}

	/// <summary>
	/// The cast to RatioBase makes overload resolution pick the RatioBase overload; without it the
	/// call would bind back to this method and recurse without end. The three wrappers below rely
	/// on the same cast.
	/// </summary>
	public static void WriteRatio(Ratio source, RatioNode target)
	{
		WriteRatio(source, (RatioBase)target);
	}

	public static void ReadRatio(RatioNode source, Ratio target)
	{
		ReadRatio((RatioBase)source, target);
	}

	public static void WriteRatio(Ratio source, RatioAltNode target)
	{
		WriteRatio(source, (RatioBase)target);
	}

	public static void ReadRatio(RatioAltNode source, Ratio target)
	{
		ReadRatio((RatioBase)source, target);
	}

	/// <summary>
	/// Children are attached in the order camera, lightRig, backdrop, and each only when its model
	/// object is non-null.
	/// </summary>
	public static void WriteScene3D(Scene3D source, Scene3DNode target)
	{
		if (source.Camera != null)
		{
			var camera = new CameraNode();

			WriteCamera(source.Camera, camera);

			target.SetChild(camera);
		}

		if (source.LightRig != null)
		{
			var lightRig = new LightRigNode();

			WriteLightRig(source.LightRig, lightRig);

			target.SetChild(lightRig);
		}

		if (source.Backdrop != null)
		{
			var backdrop = new BackdropNode();

			WriteBackdrop(source.Backdrop, backdrop);

			target.SetChild(backdrop);
		}
	}

	/// <summary>
	/// Each recognised element gets a new model object that replaces any earlier one, so a repeated
	/// element keeps only its last occurrence.
	/// </summary>
	public static void ReadScene3D(Scene3DNode source, Scene3D target)
	{
		foreach (XmlNode element in source.Children())
		{
			switch (element.GetName())
			{
				case "camera":
					target.Camera = new Camera();
					ReadCamera((CameraNode)element, target.Camera);
					break;

				case "lightRig":
					target.LightRig = new LightRig();
					ReadLightRig((LightRigNode)element, target.LightRig);
					break;

				case "backdrop":
					target.Backdrop = new Backdrop();
					ReadBackdrop((BackdropNode)element, target.Backdrop);
					break;
			}
		}
	}

	/// <summary>
	/// Val is cast numerically to ThemeColor2. Modifiers are appended as separate children in a
	/// fixed order: tint, shade, satMod, lumMod, lumOff. lumMod and lumOff use their own attribute
	/// and element helpers rather than WriteNullableInt.
	/// </summary>
	public static void WriteSchemeColor(SchemeColor source, SchemeColorNode target)
	{
		if (source.Val != null)
			target.SetVal(EnumConverter<ThemeColor2>.Create((ThemeColor2)source.Val.Value));

		if (source.Tint != null)
		{
			var tint = new NullableIntSink();

			WriteNullableInt(source.Tint, tint);

			target.AddChildren(new XmlNode[] { tint });
		}

		if (source.Shade != null)
		{
			var shade = new ShadeNode();

			WriteNullableInt(source.Shade, shade);

			target.AddChildren(new XmlNode[] { shade });
		}

		if (source.SaturationModulation != null)
		{
			var saturationModulation = new OptionalIntNode();

			WriteNullableInt(source.SaturationModulation, saturationModulation);

			target.AddChildren(new XmlNode[] { saturationModulation });
		}

		if (source.LuminanceModulation != null)
		{
			var luminanceModulation = new IntAttributeNode();

			WriteIntAttribute(source.LuminanceModulation, luminanceModulation);

			target.AddChildren(new XmlNode[] { luminanceModulation });
		}

		if (source.LuminanceOffset != null)
		{
			var luminanceOffset = new IntElementNode();

			WriteIntElement(source.LuminanceOffset, luminanceOffset);

			target.AddChildren(new XmlNode[] { luminanceOffset });
		}
	}

	/// <summary>
	/// The node type used for each cast must match the type used by WriteSchemeColor for the same
	/// name.
	/// </summary>
	public static void ReadSchemeColor(SchemeColorNode source, SchemeColor target)
	{
		if (source.GetVal() != null)
		{
			if (source.GetVal().IsSet())
				target.Val = (SchemeColorType)source.GetVal().GetValue();
		}

		// Unlike the attribute reads above, each modifier property is assigned even when the read
		// gives null, so a tint element without a value resets Tint to null.
		foreach (XmlNode child in source.Children())
		{
			int? value;

			switch (child.GetName())
			{
				case "tint":
					ReadNullableInt((NullableIntSink)child, out value);
					target.Tint = value;
					break;

				case "shade":
					ReadNullableInt((ShadeNode)child, out value);
					target.Shade = value;
					break;

				case "satMod":
					ReadNullableInt((OptionalIntNode)child, out value);
					target.SaturationModulation = value;
					break;

				case "lumOff":
					ReadIntElement((IntElementNode)child, out value);
					target.LuminanceOffset = value;
					break;

				case "lumMod":
					ReadIntAttribute((IntAttributeNode)child, out value);
					target.LuminanceModulation = value;
					break;
			}
		}
	}

	/// <summary>
	/// Only a non-null shade sets val; otherwise the node is left empty.
	/// </summary>
	public static void WriteNullableInt(int? source, ShadeNode target)
	{
		if (source != null)
		{
			target.SetVal(IntConverter.Create(source.Value));
		}
	}

	/// <summary>
	/// Here only GetVal's null check gates the read; IsSet is not consulted before GetValue.
	/// </summary>
	public static void ReadNullableInt(ShadeNode source, out int? value)
	{
		value = null;

		if (source.GetVal() != null)
			value = source.GetVal().GetValue();
	}

	/// <summary>
	/// Scalar attributes are written first, then children in the order bevelT, bevelB,
	/// extrusionClr, contourClr. The top bevel uses BevelAltNode, which is the type ReadShape3D
	/// expects for "bevelT".
	/// </summary>
	public static void WriteShape3D(Shape3D source, Shape3DNode target)
	{
		if (source.ExtrusionHeight != null)
			target.SetExtrusionHeight(LongConverter2.Create(source.ExtrusionHeight.Value));

		if (source.PresetMaterial != null)
			target.SetPresetMaterial(EnumConverter<ShapeMaterial>.Create((ShapeMaterial)source.PresetMaterial.Value));

		if (source.Z != null)
			target.SetZ(LongConverter2.Create(source.Z.Value));

		if (source.ContourWidth != null)
			target.SetContourWidth(LongConverter2.Create(source.ContourWidth.Value));

		if (source.BevelTop != null)
		{
			var bevel = new BevelAltNode();

			WriteBevel(source.BevelTop, bevel);

			target.SetChild(bevel);
		}

		if (source.BevelBottom != null)
		{
			var bevel = new BevelBottomNode();

			WriteBevel(source.BevelBottom, bevel);

			target.SetChild(bevel);
		}

		if (source.ExtrusionColor != null)
		{
			var color = new ExtrusionColorNode();

			WriteColorNode(source.ExtrusionColor, color);

			target.SetChild(color);
		}

		if (source.ContourColor != null)
		{
			var color = new ColorNode();

			WriteColorNode(source.ContourColor, color);

			target.SetChild(color);
		}
	}

	/// <summary>
	/// ContourColor and ExtrusionColor take whatever ReadColorNode puts in its out parameter, with
	/// no null check, so a colour element that yields null clears the property.
	/// </summary>
	public static void ReadShape3D(Shape3DNode source, Shape3D target)
	{
		if (source.GetContourWidth() != null)
		{
			if (source.GetContourWidth().IsSet())
				target.ContourWidth = source.GetContourWidth().GetValue();
		}

		if (source.GetExtrusionHeight() != null)
		{
			if (source.GetExtrusionHeight().IsSet())
				target.ExtrusionHeight = source.GetExtrusionHeight().GetValue();
		}

		if (source.GetPresetMaterial() != null)
		{
			if (source.GetPresetMaterial().IsSet())
				target.PresetMaterial = (PresetMaterialType)source.GetPresetMaterial().GetValue();
		}

		if (source.GetZ() != null)
		{
			if (source.GetZ().IsSet())
				target.Z = source.GetZ().GetValue();
		}

		foreach (XmlNode element in source.Children())
		{
			ColorModel color;

			switch (element.GetName())
			{
				case "bevelB":
					target.BevelBottom = new Bevel();
					ReadBevel((BevelBottomNode)element, target.BevelBottom);
					break;

				case "bevelT":
					target.BevelTop = new Bevel();
					ReadBevel((BevelAltNode)element, target.BevelTop);
					break;

				case "contourClr":
					ReadColorNode((ColorNode)element, out color);
					target.ContourColor = color;
					break;

				case "extrusionClr":
					ReadColorNode((ExtrusionColorNode)element, out color);
					target.ExtrusionColor = color;
					break;
			}
		}
	}

	/// <summary>
	/// Formula and Name are written as plain strings, and a null one gives no attribute.
	/// </summary>
	public static void WriteShapeGuide(ShapeGuide source, ShapeGuideNode target)
	{
		if (source.Formula != null)
			target.SetFormula(StringValue.Create(source.Formula));

		if (source.Name != null)
			target.SetName(StringValue.Create(source.Name));
	}

	/// <summary>
	/// Each of the two strings is copied only when present and set; otherwise the target keeps its
	/// current value.
	/// </summary>
	public static void ReadShapeGuide(ShapeGuideNode source, ShapeGuide target)
	{
		if (source.GetFormula() != null)
		{
			if (source.GetFormula().IsSet())
			{
				target.Formula = source.GetFormula().GetValue();
			}
		}

		if (source.GetName() != null)
		{
			if (source.GetName().IsSet())
			{
				target.Name = source.GetName().GetValue();
			}
		}
	}

	/// <summary>
	/// Writes one ShapeGuideNode per guide, keeping the list's order; an empty list adds no
	/// children.
	/// </summary>
	public static void WriteShapeGuideList(ShapeGuideList source, ShapeGuideListNode target)
	{
		foreach (ShapeGuide shapeGuide in source)
		{
			var shapeGuide2 = new ShapeGuideNode();

			WriteShapeGuide(shapeGuide, shapeGuide2);

			target.AddChildren(new XmlNode[] { shapeGuide2 });
		}
	}

	/// <summary>
	/// Enumerates the list node itself and casts each item directly to ShapeGuideNode, so any other
	/// kind of child makes the cast throw. Guides are added to target after whatever it already
	/// holds.
	/// </summary>
	public static void ReadShapeGuideList(ShapeGuideListNode source, ShapeGuideList target)
	{
		foreach (XmlNode element in source)
		{
			var shapeGuide = new ShapeGuide();

			ReadShapeGuide((ShapeGuideNode)element, shapeGuide);

			target.Add(shapeGuide);
		}
	}

	/// <summary>
	/// A false flag is still written explicitly; only a null flag leaves its attribute out.
	/// </summary>
	public static void WriteShapeLocks(ShapeLocks source, ShapeLocksNode target)
	{
		if (source.NoAdjustHandles != null)
			target.SetNoAdjustHandles(BoolValue.Create(source.NoAdjustHandles.Value));

		if (source.NoChangeArrowheads != null)
			target.SetNoChangeArrowheads(BoolValue.Create(source.NoChangeArrowheads.Value));

		if (source.NoChangeAspect != null)
			target.SetNoChangeAspect(BoolValue.Create(source.NoChangeAspect.Value));

		if (source.NoChangeShapeType != null)
			target.SetNoChangeShapeType(BoolValue.Create(source.NoChangeShapeType.Value));

		if (source.NoEditPoints != null)
			target.SetNoEditPoints(BoolValue.Create(source.NoEditPoints.Value));

		if (source.NoGrouping != null)
			target.SetNoGrouping(BoolValue.Create(source.NoGrouping.Value));

		if (source.NoMove != null)
			target.SetNoMove(BoolValue.Create(source.NoMove.Value));

		if (source.NoResize != null)
			target.SetNoResize(BoolValue.Create(source.NoResize.Value));

		if (source.NoRotation != null)
			target.SetNoRotation(BoolValue.Create(source.NoRotation.Value));

		if (source.NoSelection != null)
			target.SetNoSelection(BoolValue.Create(source.NoSelection.Value));

		if (source.NoTextEdit != null)
			target.SetNoTextEdit(BoolValue.Create(source.NoTextEdit.Value));
	}
}
