/*
 * Converts drawing model objects for effects, fills, gradients, fonts, fields and chart data to
 * and from their XML element wrappers. Most WriteX methods copy a model into an element, and a
 * matching ReadX fills a model from an element. Writers set an attribute or child only when the
 * model value is present, and they call sibling writers for nested objects, passing a WriteContext
 * down. Readers copy an attribute only when its accessor returns a non-null holder with a value.
 * They then walk the child nodes and dispatch on the node name, creating a fresh model object for
 * each recognized child and ignoring unknown names; a PictureProvider is passed through the
 * readers that reach blip fills. Many pairs simply delegate to a shared routine for an element of
 * the same shape.
 */
using System;

internal partial class DrawingMapper
{
	/// <summary>
	/// Hands the element to ReadColorContainer and returns whatever color model that routine
	/// produces through model, unchanged.
	/// </summary>
	public static void ReadColorContainerNode(ColorContainerNode source, out Valrozo.Documents.Drawing.ColorModel model)
	{
		ReadColorContainer(source, out model);
	}

	/// <summary>
	/// Each length is written only when set. A stop with DashLength 50000 and no SpaceLength gives
	/// an element with just the dash attribute; each value goes through IntConverter.Create.
	/// </summary>
	public static void WriteDashStop(Valrozo.Documents.Drawing.DashStop source, DashStopElement target)
	{
		if (source.DashLength.HasValue)
		{
			target.SetDashLength(IntConverter.Create(source.DashLength.Value));
		}

		if (source.SpaceLength.HasValue)
		{
			target.SetSpaceLength(IntConverter.Create(source.SpaceLength.Value));
		}
	}

	/// <summary>
	/// Mirror of WriteDashStop. A missing attribute leaves the existing target value untouched
	/// rather than clearing it, so a reused target keeps old lengths. Reading the example above
	/// sets DashLength to 50000 and leaves SpaceLength as it was.
	/// </summary>
	public static void ReadDashStop(DashStopElement source, Valrozo.Documents.Drawing.DashStop target)
	{
		if (source.DashLength() != null && source.DashLength().HasValue())
		{
			target.DashLength = source.DashLength().Value();
		}

		if (source.SpaceLength() != null && source.SpaceLength().HasValue())
		{
			target.SpaceLength = source.SpaceLength().Value();
		}
	}

	/// <summary>
	/// East Asian fonts use the TextFont shape, so both directions reuse the generic text font
	/// routines; WriteFontCollection and ReadFontCollection go through these wrappers for the ea
	/// child.
	/// </summary>
	public static void WriteEastAsianFont(Valrozo.Documents.Drawing.TextFont source, EastAsianFontElement target)
	{
		WriteTextFont(source, target);
	}

	public static void ReadEastAsianFont(EastAsianFontElement source, Valrozo.Documents.Drawing.TextFont target)
	{
		ReadTextFont(source, target);
	}

	/// <summary>
	/// Name and Type are independent optional attributes. Type crosses enum types by an explicit
	/// cast to TreeLayout, which keeps the underlying number, so the model and element enums must
	/// keep matching numeric values for a round trip to hold.
	/// </summary>
	public static void WriteEffectContainer(Valrozo.Documents.Drawing.EffectContainer source, EffectContainerElement target)
	{
		if (source.Name != null)
		{
			target.SetContainerName(StringValue.Create(source.Name));
		}

		if (source.Type.HasValue)
		{
			target.SetContainerType(EnumConverter<TreeLayout>.Create((TreeLayout)source.Type.Value));
		}
	}

	/// <summary>
	/// Reverses the cast made in WriteEffectContainer. A number with no named member in
	/// EffectContainerType still converts and is stored as it is.
	/// </summary>
	public static void ReadEffectContainer(EffectContainerElement source, Valrozo.Documents.Drawing.EffectContainer target)
	{
		if (source.ContainerName() != null && source.ContainerName().HasValue())
		{
			target.Name = source.ContainerName().Value();
		}

		if (source.ContainerType() != null && source.ContainerType().HasValue())
		{
			target.Type = (Valrozo.Documents.Drawing.EffectContainerType)source.ContainerType().Value();
		}
	}

	/// <summary>
	/// A DAG element is written as an effect container: EffectDagElement must convert implicitly to
	/// EffectContainerElement for this call to compile, so both directions handle the same name and
	/// type attributes.
	/// </summary>
	public static void WriteEffectDag(Valrozo.Documents.Drawing.EffectContainer source, EffectDagElement target)
	{
		WriteEffectContainer(source, target);
	}

	public static void ReadEffectDag(EffectDagElement source, Valrozo.Documents.Drawing.EffectContainer target)
	{
		ReadEffectContainer(source, target);
	}

	/// <summary>
	/// Each of the eight optional effects becomes one child, built fresh, filled by its own writer
	/// and then attached, in the fixed order blur, fill overlay, glow, inner, outer and preset
	/// shadow, reflection, soft edge. A null effect produces no child. Only the fill overlay takes
	/// the context, because its fill is exported through the context-aware ToXmlElement.
	/// </summary>
	public static void WriteEffectList(Valrozo.Documents.Drawing.EffectList source, EffectListElement target, WriteContext context)
	{
		if (source.Blur != null)
		{
			BlurNode blr = new BlurNode();

			WriteBlur(source.Blur, blr);

			target.SetChild(blr);
		}

		if (source.FillOverlay != null)
		{
			FillOverlayElement fill = new FillOverlayElement();

			WriteFillOverlay(source.FillOverlay, fill, context);

			target.SetChild(fill);
		}

		if (source.Glow != null)
		{
			GlowElement glw = new GlowElement();

			WriteGlow(source.Glow, glw);

			target.SetChild(glw);
		}

		if (source.InnerShadow != null)
		{
			InnerShadowTarget inrshdw = new InnerShadowTarget();

			WriteInnerShadow(source.InnerShadow, inrshdw);

			target.SetChild(inrshdw);
		}

		if (source.OuterShadow != null)
		{
			EffectProperties outrshdw = new EffectProperties();

			WriteOuterShadow(source.OuterShadow, outrshdw);

			target.SetChild(outrshdw);
		}

		if (source.PresetShadow != null)
		{
			PresetShadowTarget prstshdw = new PresetShadowTarget();

			WritePresetShadow(source.PresetShadow, prstshdw);

			target.SetChild(prstshdw);
		}

		if (source.Reflection != null)
		{
			ReflectionNode reflection = new ReflectionNode();

			WriteReflection(source.Reflection, reflection);

			target.SetChild(reflection);
		}

		if (source.SoftEdge != null)
		{
			SoftEdgeElement sftedge = new SoftEdgeElement();

			WriteSoftEdge(source.SoftEdge, sftedge);

			target.SetChild(sftedge);
		}
	}

	/// <summary>
	/// Reads each child that WriteEffectList writes: blur, fill overlay, glow, the three shadow
	/// kinds, reflection and soft edge.
	/// </summary>
	public static void ReadEffectList(EffectListElement source, Valrozo.Documents.Drawing.EffectList target, PictureProvider provider)
	{
		// Children are matched by name; unknown names and nodes with a null name are skipped. Each
		// match replaces the target property with a new object, so if two glow children appear,
		// the second one wins. A matched node that is not of the expected element type throws
		// InvalidCastException at the cast.
		foreach (XmlNode node in source.ChildNodes())
		{
			string name;

			if ((name = node.Name()) != null)
			{
				switch (name)
				{
					case "blur":
						{
							target.Blur = new Valrozo.Documents.Drawing.Blur();

							ReadBlur((BlurNode)node, target.Blur);

							break;
						}

					case "fillOverlay":
						{
							target.FillOverlay = new Valrozo.Documents.Drawing.FillOverlay();

							ReadFillOverlay((FillOverlayElement)node, target.FillOverlay, provider);

							break;
						}

					case "glow":
						{
							target.Glow = new Valrozo.Documents.Drawing.Glow();

							ReadGlow((GlowElement)node, target.Glow);

							break;
						}

					case "innerShdw":
						{
							target.InnerShadow = new Valrozo.Documents.Drawing.InnerShadow();

							ReadInnerShadow((InnerShadowTarget)node, target.InnerShadow);

							break;
						}

					case "outerShdw":
						{
							target.OuterShadow = new Valrozo.Documents.Drawing.OuterShadow();

							ReadOuterShadow((EffectProperties)node, target.OuterShadow);

							break;
						}

					case "prstShdw":
						{
							target.PresetShadow = new Valrozo.Documents.Drawing.PresetShadow();

							ReadPresetShadow((PresetShadowTarget)node, target.PresetShadow);

							break;
						}

					case "reflection":
						{
							target.Reflection = new Valrozo.Documents.Drawing.Reflection();

							ReadReflection((ReflectionNode)node, target.Reflection);

							break;
						}

					case "softEdge":
						{
							target.SoftEdge = new Valrozo.Documents.Drawing.SoftEdge();

							ReadSoftEdge((SoftEdgeElement)node, target.SoftEdge);

							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Effect and fill references share the style matrix reference shape, so these pairs delegate
	/// to the common routine.
	/// </summary>
	public static void WriteEffectRef(Valrozo.Documents.Drawing.StyleMatrixReference source, EffectRefElement target)
	{
		WriteStyleMatrixReference(source, target);
	}

	public static void ReadEffectRef(EffectRefElement source, Valrozo.Documents.Drawing.StyleMatrixReference target)
	{
		ReadStyleMatrixReference(source, target);
	}

	/// <summary>
	/// An end connection carries a single unsigned value, written and read by the generic UIntValue
	/// routines.
	/// </summary>
	public static void WriteEndConnection(UintRange source, EndConnectionElement target)
	{
		WriteUIntValue(source, target);
	}

	public static void ReadEndConnection(EndConnectionElement source, UintRange target)
	{
		ReadUIntValue(source, target);
	}

	/// <summary>
	/// Size2DXml has the generic size shape, so both directions delegate to the shared Size2D
	/// routines.
	/// </summary>
	public static void WriteSize2DXml(Valrozo.Documents.Drawing.Size2D source, Size2DXml target)
	{
		WriteSize2D(source, target);
	}

	public static void ReadSize2DXml(Size2DXml source, Valrozo.Documents.Drawing.Size2D target)
	{
		ReadSize2D(source, target);
	}

	/// <summary>
	/// Extrusion colors go through the color model container routines; the read side hands back
	/// that routine's result through model.
	/// </summary>
	public static void WriteExtrusionColor(Valrozo.Documents.Drawing.ColorModel source, ExtrusionColorNode target)
	{
		WriteColorModelContainer(source, target);
	}

	public static void ReadExtrusionColor(ExtrusionColorNode source, out Valrozo.Documents.Drawing.ColorModel model)
	{
		ReadColorModelContainer(source, out model);
	}

	/// <summary>
	/// Writes the id and type attributes when they are non-null, then up to three children in the
	/// order rPr, pPr, t. An empty Text string is still non-null and yields a t child.
	/// </summary>
	public static void WriteField(Valrozo.Documents.Drawing.Field source, FieldSource target, WriteContext context)
	{
		if (source.Id != null)
		{
			target.SetId(StringValue.Create(source.Id));
		}

		if (source.Type != null)
		{
			target.SetFieldType(StringValue.Create(source.Type));
		}

		if (source.RunProperties != null)
		{
			RunPropertiesElement prp = new RunPropertiesElement();

			WriteTextCharacterProperties(source.RunProperties, prp, context);

			target.SetChild(prp);
		}

		if (source.ParagraphProperties != null)
		{
			ParagraphPropertiesNode pap = new ParagraphPropertiesNode();

			WriteParagraphProperties(source.ParagraphProperties, pap, context);

			target.SetChild(pap);
		}

		if (source.Text != null)
		{
			TextNode text = new TextNode(source.Text);

			target.SetChild(text);
		}
	}

	/// <summary>
	/// Attributes are copied only when present. Children are dispatched by name: a repeated pPr or
	/// rPr replaces the previous object, and a later t overwrites Text. The provider is passed on
	/// to both property readers.
	/// </summary>
	public static void ReadField(FieldSource source, Valrozo.Documents.Drawing.Field target, PictureProvider provider)
	{
		if (source.Id() != null && source.Id().HasValue())
		{
			target.Id = source.Id().Value();
		}

		if (source.FieldType() != null && source.FieldType().HasValue())
		{
			target.Type = source.FieldType().Value();
		}

		foreach (XmlNode node in source.ChildNodes())
		{
			string name;

			if ((name = node.Name()) != null)
			{
				switch (name)
				{
					case "pPr":
						{
							target.ParagraphProperties = new Valrozo.Documents.Drawing.ParagraphProperties();

							ReadParagraphProperties((ParagraphPropertiesNode)node, target.ParagraphProperties, provider);

							break;
						}

					case "rPr":
						{
							target.RunProperties = new Valrozo.Documents.Drawing.TextCharacterProperties();

							ReadTextCharacterProperties((RunPropertiesElement)node, target.RunProperties, provider);

							break;
						}

					case "t":
						{
							target.Text = ((TextNode)node).Value();

							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Blend is cast across enum types by its number. The fill, whatever its concrete kind, exports
	/// itself through ToXmlElement with the context, and the resulting element is appended as a
	/// child.
	/// </summary>
	public static void WriteFillOverlay(Valrozo.Documents.Drawing.FillOverlay source, FillOverlayElement target, WriteContext context)
	{
		if (source.Blend.HasValue)
		{
			target.SetBlend(EnumConverter<BlendMode>.Create((BlendMode)source.Blend.Value));
		}

		if (source.Fill != null)
		{
			target.AddChildren(source.Fill.ToXmlElement(context));
		}
	}

	/// <summary>
	/// Accepts four fill kinds by child name. Each match builds a new fill and assigns it to
	/// target.Fill, so when several fill children appear, the last one in document order is kept.
	/// Only the blip fill reader takes the provider.
	/// </summary>
	public static void ReadFillOverlay(FillOverlayElement source, Valrozo.Documents.Drawing.FillOverlay target, PictureProvider provider)
	{
		if (source.Blend() != null && source.Blend().HasValue())
		{
			target.Blend = (Valrozo.Documents.Drawing.BlendModeType)source.Blend().Value();
		}

		foreach (XmlNode node in source.ChildNodes())
		{
			string name;

			if ((name = node.Name()) != null)
			{
				switch (name)
				{
					case "blipFill":
						{
							Valrozo.Documents.Drawing.BlipFill blp = new Valrozo.Documents.Drawing.BlipFill();

							ReadBlipFill((BlipFillElement)node, blp, provider);

							target.Fill = blp;

							break;
						}

					case "gradFill":
						{
							Valrozo.Documents.Drawing.GradientFill grd = new Valrozo.Documents.Drawing.GradientFill();

							ReadGradientFill((GradientFillElement)node, grd);

							target.Fill = grd;

							break;
						}

					case "pattFill":
						{
							Valrozo.Documents.Drawing.PatternFill ptr = new Valrozo.Documents.Drawing.PatternFill();

							ReadPatternFill((PatternFillElement2)node, ptr);

							target.Fill = ptr;

							break;
						}

					case "solidFill":
						{
							Valrozo.Documents.Drawing.SolidFill sld = new Valrozo.Documents.Drawing.SolidFill();

							ReadSolidFill((SolidFillElement)node, sld);

							target.Fill = sld;

							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Fill rectangles and RectangleTarget elements both delegate to the shared base rectangle
	/// routines.
	/// </summary>
	public static void WriteFillRect(Valrozo.Documents.Drawing.Rectangle source, FillRectElement target)
	{
		WriteRectangleBase(source, target);
	}

	public static void ReadFillRect(FillRectElement source, Valrozo.Documents.Drawing.Rectangle target)
	{
		ReadRectangleBase(source, target);
	}

	public static void WriteFillRef(Valrozo.Documents.Drawing.StyleMatrixReference source, FillRefElement target)
	{
		WriteStyleMatrixReference(source, target);
	}

	public static void ReadFillRef(FillRefElement source, Valrozo.Documents.Drawing.StyleMatrixReference target)
	{
		ReadStyleMatrixReference(source, target);
	}

	/// <summary>
	/// Picks the element type by testing the style against six model types in turn, and the first
	/// match wins: blip, gradient, solid, group fill (an XmlFillStyle written via
	/// ApplyShapeContext), pattern, then no fill. A style of any other type adds nothing, so the
	/// output can have fewer children than the list has entries. If one of these model types
	/// derives from another tested earlier, the earlier branch takes it, so reordering the tests
	/// can change the output.
	/// </summary>
	public static void WriteFillStyleList(Valrozo.Documents.Drawing.FillStyleList source, FillStyleListXml target, WriteContext context)
	{
		foreach (Valrozo.Documents.Drawing.FillStyle style in source)
		{
			Valrozo.Documents.Drawing.BlipFill fill = style as Valrozo.Documents.Drawing.BlipFill;

			if (fill != null)
			{
				BlipFillElement blp = new BlipFillElement();

				WriteBlipFill(fill, blp, context);

				target.AddChildren(blp);
			}
			else
			{
				Valrozo.Documents.Drawing.GradientFill fill0 = style as Valrozo.Documents.Drawing.GradientFill;

				if (fill0 != null)
				{
					GradientFillElement grd = new GradientFillElement();

					WriteGradientFill(fill0, grd, context);

					target.AddChildren(grd);
				}
				else
				{
					Valrozo.Documents.Drawing.SolidFill fill1 = style as Valrozo.Documents.Drawing.SolidFill;

					if (fill1 != null)
					{
						SolidFillElement sld = new SolidFillElement();

						WriteSolidFill(fill1, sld, context);

						target.AddChildren(sld);
					}
					else
					{
						XmlFillStyle fill2 = style as XmlFillStyle;

						if (fill2 != null)
						{
							FillStyleElement grpfill = new FillStyleElement();

							ApplyShapeContext(fill2, grpfill, context);

							target.AddChildren(grpfill);
						}
						else
						{
							Valrozo.Documents.Drawing.PatternFill fill3 = style as Valrozo.Documents.Drawing.PatternFill;

							if (fill3 != null)
							{
								PatternFillElement2 ptr = new PatternFillElement2();

								WritePatternFill(fill3, ptr, context);

								target.AddChildren(ptr);
							}
							else
							{
								Valrozo.Documents.Drawing.NoFill fill4 = style as Valrozo.Documents.Drawing.NoFill;

								if (fill4 != null)
								{
									NoFillElement nofll = new NoFillElement();

									WriteNoFill(fill4, nofll, context);

									target.AddChildren(nofll);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Appends one style for each recognized child in document order, so the list order follows the
	/// XML order. A grpFill child is read through ApplyShapeTarget into an XmlFillStyle, the
	/// counterpart of ApplyShapeContext on the write side. Unknown children are skipped and take no
	/// slot.
	/// </summary>
	public static void ReadFillStyleList(FillStyleListXml source, Valrozo.Documents.Drawing.FillStyleList target, PictureProvider provider)
	{
		foreach (XmlNode node in source.ChildNodes())
		{
			string name;

			if ((name = node.Name()) != null)
			{
				switch (name)
				{
					case "noFill":
						{
							Valrozo.Documents.Drawing.NoFill nofll = new Valrozo.Documents.Drawing.NoFill();

							ReadNoFill((NoFillElement)node, nofll);

							target.Add(nofll);

							break;
						}

					case "grpFill":
						{
							XmlFillStyle grpfill = new XmlFillStyle();

							ApplyShapeTarget((FillStyleElement)node, grpfill);

							target.Add(grpfill);

							break;
						}

					case "blipFill":
						{
							Valrozo.Documents.Drawing.BlipFill blp = new Valrozo.Documents.Drawing.BlipFill();

							ReadBlipFill((BlipFillElement)node, blp, provider);

							target.Add(blp);

							break;
						}

					case "gradFill":
						{
							Valrozo.Documents.Drawing.GradientFill grd = new Valrozo.Documents.Drawing.GradientFill();

							ReadGradientFill((GradientFillElement)node, grd);

							target.Add(grd);

							break;
						}

					case "solidFill":
						{
							Valrozo.Documents.Drawing.SolidFill sld = new Valrozo.Documents.Drawing.SolidFill();

							ReadSolidFill((SolidFillElement)node, sld);

							target.Add(sld);

							break;
						}

					case "pattFill":
						{
							Valrozo.Documents.Drawing.PatternFill ptr = new Valrozo.Documents.Drawing.PatternFill();

							ReadPatternFill((PatternFillElement2)node, ptr);

							target.Add(ptr);

							break;
						}
				}
			}
		}
	}

	public static void WriteRectangleTarget(Valrozo.Documents.Drawing.Rectangle source, RectangleTarget target)
	{
		WriteRectangleBase(source, target);
	}

	public static void ReadRectangleTarget(RectangleTarget source, Valrozo.Documents.Drawing.Rectangle target)
	{
		ReadRectangleBase(source, target);
	}

	/// <summary>
	/// A null source writes nothing, so the element has no value attribute at all rather than one
	/// holding a default.
	/// </summary>
	public static void WriteFlatText(long? source, FlatTextNode target)
	{
		if (source.HasValue)
		{
			target.SetValueAttribute(LongConverter2.Create(source.Value));
		}
	}

	/// <summary>
	/// An out parameter must be assigned on every path, so value starts as null and stays null when
	/// the attribute is absent. WriteFlatText(null, ...) followed by this read gives null back.
	/// </summary>
	public static void ReadFlatText(FlatTextNode source, out long? value)
	{
		value = null;

		if (source.ValueAttribute() != null && source.ValueAttribute().HasValue())
		{
			value = source.ValueAttribute().Value();
		}
	}

	/// <summary>
	/// Followed hyperlink colors use the generic color container routines; the read result comes
	/// back through model.
	/// </summary>
	public static void WriteFollowedHyperlinkColor(Valrozo.Documents.Drawing.ColorModel source, FollowedHyperlinkColorElement target)
	{
		WriteColorContainer(source, target);
	}

	public static void ReadFollowedHyperlinkColor(FollowedHyperlinkColorElement source, out Valrozo.Documents.Drawing.ColorModel model)
	{
		ReadColorContainer(source, out model);
	}

	/// <summary>
	/// Writes the latin, ea and cs singletons, each through its own routine, then one font child
	/// for each supplemental font in list order. A null or an empty SupplementalFonts collection
	/// writes no font children.
	/// </summary>
	public static void WriteFontCollection(Valrozo.Documents.Drawing.FontCollection source, FontCollectionXml target)
	{
		if (source.LatinFont != null)
		{
			LatinFontElement ltn = new LatinFontElement();

			WriteTextFont(source.LatinFont, ltn);

			target.SetChild(ltn);
		}

		if (source.EastAsianFont != null)
		{
			EastAsianFontElement ea = new EastAsianFontElement();

			WriteEastAsianFont(source.EastAsianFont, ea);

			target.SetChild(ea);
		}

		if (source.ComplexScriptFont != null)
		{
			ComplexScriptFontElement cs = new ComplexScriptFontElement();

			WriteFontNode(source.ComplexScriptFont, cs);

			target.SetChild(cs);
		}

		if (source.SupplementalFonts != null)
		{
			foreach (Valrozo.Documents.Drawing.SupplementalFont font in source.SupplementalFonts)
			{
				SupplementalFontElement fntLst = new SupplementalFontElement();

				WriteSupplementalFont(font, fntLst);

				target.AddChildren(fntLst);
			}
		}
	}

	/// <summary>
	/// Each single font child replaces its property. Every font child is appended to
	/// target.SupplementalFonts, so a null collection there would throw at Add, and reading twice
	/// into the same target collects duplicates.
	/// </summary>
	public static void ReadFontCollection(FontCollectionXml source, Valrozo.Documents.Drawing.FontCollection target)
	{
		foreach (XmlNode node in source.ChildNodes())
		{
			string name;

			if ((name = node.Name()) != null)
			{
				switch (name)
				{
					case "latin":
						{
							target.LatinFont = new Valrozo.Documents.Drawing.TextFont();

							ReadTextFont((LatinFontElement)node, target.LatinFont);

							break;
						}

					case "ea":
						{
							target.EastAsianFont = new Valrozo.Documents.Drawing.TextFont();

							ReadEastAsianFont((EastAsianFontElement)node, target.EastAsianFont);

							break;
						}

					case "cs":
						{
							target.ComplexScriptFont = new Valrozo.Documents.Drawing.TextFont();

							ReadFontNode((ComplexScriptFontElement)node, target.ComplexScriptFont);

							break;
						}

					case "font":
						{
							Valrozo.Documents.Drawing.SupplementalFont font = new Valrozo.Documents.Drawing.SupplementalFont();

							ReadSupplementalFont((SupplementalFontElement)node, font);

							target.SupplementalFonts.Add(font);

							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Index is cast by its number to GridlineKind for the attribute. The color model exports its
	/// own element, so any color kind is written without a type switch here.
	/// </summary>
	public static void WriteFontReference(Valrozo.Documents.Drawing.FontReference source, FontRefElement target)
	{
		if (source.Index.HasValue)
		{
			target.SetIndex(EnumConverter<GridlineKind>.Create((GridlineKind)source.Index.Value));
		}

		if (source.ColorModel != null)
		{
			target.AddChildren(source.ColorModel.ExportXmlElement());
		}
	}

	/// <summary>
	/// Recognizes six color element names and builds the matching model type, then casts
	/// target.ColorModel back to that type to fill it. The cast succeeds because the object was
	/// created on the line before. A later color child replaces an earlier one, and with no color
	/// child the existing ColorModel is kept.
	/// </summary>
	public static void ReadFontReference(FontRefElement source, Valrozo.Documents.Drawing.FontReference target)
	{
		if (source.Index() != null && source.Index().HasValue())
		{
			target.Index = (Valrozo.Documents.Drawing.FontCollectionIndexType)source.Index().Value();
		}

		foreach (XmlNode node in source.ChildNodes())
		{
			string name;

			if ((name = node.Name()) != null)
			{
				switch (name)
				{
					case "hslClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.HslColor();

							ReadHslColor((HslColorElement)node, (Valrozo.Documents.Drawing.HslColor)target.ColorModel);

							break;
						}

					case "prstClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.PresetColor();

							ReadPresetColor((PresetColorSource)node, (Valrozo.Documents.Drawing.PresetColor)target.ColorModel);

							break;
						}

					case "srgbClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.RgbColorModelHex();

							ReadRgbColorHex((HexColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelHex)target.ColorModel);

							break;
						}

					case "scrgbClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.RgbColorModelPercentage();

							ReadRgbColorPercentage((PercentageColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelPercentage)target.ColorModel);

							break;
						}

					case "schemeClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.SchemeColor();

							ReadSchemeColor((SchemeColorNode)node, (Valrozo.Documents.Drawing.SchemeColor)target.ColorModel);

							break;
						}

					case "sysClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.SystemColor();

							ReadSystemColor((SystemColorElement)node, (Valrozo.Documents.Drawing.SystemColor)target.ColorModel);

							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Delegates to the color model container routines, as the extrusion color pair does.
	/// </summary>
	public static void WriteColorModelTarget(Valrozo.Documents.Drawing.ColorModel source, ColorModelTarget target)
	{
		WriteColorModelContainer(source, target);
	}

	public static void ReadColorModelTarget(ColorModelTarget source, out Valrozo.Documents.Drawing.ColorModel model)
	{
		ReadColorModelContainer(source, out model);
	}

	/// <summary>
	/// Radius is a long written through LongConverter2. The color child is exported the same way as
	/// in WriteFontReference.
	/// </summary>
	public static void WriteGlow(Valrozo.Documents.Drawing.Glow source, GlowElement target)
	{
		if (source.Radius.HasValue)
		{
			target.SetRadius(LongConverter2.Create(source.Radius.Value));
		}

		if (source.ColorModel != null)
		{
			target.AddChildren(source.ColorModel.ExportXmlElement());
		}
	}

	/// <summary>
	/// Uses the same six-way color dispatch as ReadFontReference, applied to the glow's color.
	/// </summary>
	public static void ReadGlow(GlowElement source, Valrozo.Documents.Drawing.Glow target)
	{
		if (source.Radius() != null && source.Radius().HasValue())
		{
			target.Radius = source.Radius().Value();
		}

		foreach (XmlNode node in source.ChildNodes())
		{
			string name;

			if ((name = node.Name()) != null)
			{
				switch (name)
				{
					case "hslClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.HslColor();

							ReadHslColor((HslColorElement)node, (Valrozo.Documents.Drawing.HslColor)target.ColorModel);

							break;
						}

					case "prstClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.PresetColor();

							ReadPresetColor((PresetColorSource)node, (Valrozo.Documents.Drawing.PresetColor)target.ColorModel);

							break;
						}

					case "srgbClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.RgbColorModelHex();

							ReadRgbColorHex((HexColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelHex)target.ColorModel);

							break;
						}

					case "scrgbClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.RgbColorModelPercentage();

							ReadRgbColorPercentage((PercentageColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelPercentage)target.ColorModel);

							break;
						}

					case "schemeClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.SchemeColor();

							ReadSchemeColor((SchemeColorNode)node, (Valrozo.Documents.Drawing.SchemeColor)target.ColorModel);

							break;
						}

					case "sysClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.SystemColor();

							ReadSystemColor((SystemColorElement)node, (Valrozo.Documents.Drawing.SystemColor)target.ColorModel);

							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Writes the flip and rotate attributes when set, then the gsLst, lin, path and tileRect
	/// children in that order. lin and path are written independently, so a model that carries both
	/// yields both children.
	/// </summary>
	public static void WriteGradientFill(Valrozo.Documents.Drawing.GradientFill source, GradientFillElement target, WriteContext context)
	{
		if (source.Flip.HasValue)
		{
			target.SetFlip(EnumConverter<GroupingAxis>.Create((GroupingAxis)source.Flip.Value));
		}

		if (source.RotateWithShape.HasValue)
		{
			target.SetRotateWithShape(BoolValue.Create(source.RotateWithShape.Value));
		}

		if (source.GradientStopList != null)
		{
			GradientStopListElement stlst = new GradientStopListElement();

			WriteGradientStopList(source.GradientStopList, stlst);

			target.SetChild(stlst);
		}

		if (source.LinearGradientFill != null)
		{
			GradientSource lin = new GradientSource();

			WriteLinearGradient(source.LinearGradientFill, lin);

			target.AddChildren(lin);
		}

		if (source.PathGradientFill != null)
		{
			PathGradientSource path = new PathGradientSource();

			WritePathGradientFill(source.PathGradientFill, path);

			target.AddChildren(path);
		}

		if (source.TileRectangle != null)
		{
			RectangleXml tileRect = new RectangleXml();

			WriteRectangle(source.TileRectangle, tileRect);

			target.AddChildren(tileRect);
		}
	}

	/// <summary>
	/// Child order in the XML does not matter here, because each name fills its own property; a
	/// repeated name keeps the last occurrence. Flip is cast back to TileFlipType by its number.
	/// </summary>
	public static void ReadGradientFill(GradientFillElement source, Valrozo.Documents.Drawing.GradientFill target)
	{
		if (source.Flip() != null && source.Flip().HasValue())
		{
			target.Flip = (Valrozo.Documents.Drawing.TileFlipType)source.Flip().Value();
		}

		if (source.RotateWithShape() != null && source.RotateWithShape().HasValue())
		{
			target.RotateWithShape = source.RotateWithShape().Value();
		}

		foreach (XmlNode node in source.ChildNodes())
		{
			string name;

			if ((name = node.Name()) != null)
			{
				switch (name)
				{
					case "path":
						{
							target.PathGradientFill = new Valrozo.Documents.Drawing.PathGradientFill();

							ReadPathGradientFill((PathGradientSource)node, target.PathGradientFill);

							break;
						}

					case "lin":
						{
							target.LinearGradientFill = new Valrozo.Documents.Drawing.LinearGradientFill();

							ReadLinearGradient((GradientSource)node, target.LinearGradientFill);

							break;
						}

					case "tileRect":
						{
							target.TileRectangle = new Valrozo.Documents.Drawing.Rectangle();

							ReadRectangle((RectangleXml)node, target.TileRectangle);

							break;
						}

					case "gsLst":
						{
							target.GradientStopList = new Valrozo.Documents.Drawing.GradientStopList();

							ReadGradientStopList((GradientStopListElement)node, target.GradientStopList);

							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Position is written as an int attribute, and the stop's color exports itself as one child.
	/// </summary>
	public static void WriteGradientStop(Valrozo.Documents.Drawing.GradientStop source, GradientStopXml target)
	{
		if (source.Position.HasValue)
		{
			target.SetPosition(IntConverter.Create(source.Position.Value));
		}

		if (source.ColorModel != null)
		{
			target.AddChildren(source.ColorModel.ExportXmlElement());
		}
	}

	/// <summary>
	/// Uses the same color dispatch as ReadGlow. A stop with no recognized color child keeps
	/// whatever ColorModel the target already held.
	/// </summary>
	public static void ReadGradientStop(GradientStopXml source, Valrozo.Documents.Drawing.GradientStop target)
	{
		if (source.Position() != null && source.Position().HasValue())
		{
			target.Position = source.Position().Value();
		}

		foreach (XmlNode node in source.ChildNodes())
		{
			string name;

			if ((name = node.Name()) != null)
			{
				switch (name)
				{
					case "hslClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.HslColor();

							ReadHslColor((HslColorElement)node, (Valrozo.Documents.Drawing.HslColor)target.ColorModel);

							break;
						}

					case "prstClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.PresetColor();

							ReadPresetColor((PresetColorSource)node, (Valrozo.Documents.Drawing.PresetColor)target.ColorModel);

							break;
						}

					case "srgbClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.RgbColorModelHex();

							ReadRgbColorHex((HexColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelHex)target.ColorModel);

							break;
						}

					case "scrgbClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.RgbColorModelPercentage();

							ReadRgbColorPercentage((PercentageColorXml)node, (Valrozo.Documents.Drawing.RgbColorModelPercentage)target.ColorModel);

							break;
						}

					case "schemeClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.SchemeColor();

							ReadSchemeColor((SchemeColorNode)node, (Valrozo.Documents.Drawing.SchemeColor)target.ColorModel);

							break;
						}

					case "sysClr":
						{
							target.ColorModel = new Valrozo.Documents.Drawing.SystemColor();

							ReadSystemColor((SystemColorElement)node, (Valrozo.Documents.Drawing.SystemColor)target.ColorModel);

							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Writes one gs element for each stop in enumeration order; an empty list produces an empty
	/// gsLst.
	/// </summary>
	public static void WriteGradientStopList(Valrozo.Documents.Drawing.GradientStopList source, GradientStopListElement target)
	{
		foreach (Valrozo.Documents.Drawing.GradientStop stop in source)
		{
			GradientStopXml gs = new GradientStopXml();

			WriteGradientStop(stop, gs);

			target.AddChildren(gs);
		}
	}

	/// <summary>
	/// Only children named gs become stops, and they are appended in document order. For children
	/// gs, gs and one with any other name, the list grows by two.
	/// </summary>
	public static void ReadGradientStopList(GradientStopListElement source, Valrozo.Documents.Drawing.GradientStopList target)
	{
		foreach (XmlNode node in source.ChildNodes())
		{
			string name = node.Name();

			if (name != null && name == "gs")
			{
				Valrozo.Documents.Drawing.GradientStop gs = new Valrozo.Documents.Drawing.GradientStop();

				ReadGradientStop((GradientStopXml)node, gs);

				target.Add(gs);
			}
		}
	}

	/// <summary>
	/// When data exists, the TargetNode is attached to target before WriteSourceElement fills it.
	/// Because the attached object is the one being filled, content written afterwards still
	/// appears under target. Data() is called twice, so both calls must return the same object for
	/// the written content to match the check.
	/// </summary>
	public static void WriteChartData(ChartDataHolder source, GraphicElement target)
	{
		if (source.Data() != null)
		{
			TargetNode dt = new TargetNode();

			target.AddChildren(dt);

			WriteSourceElement(source.Data(), dt);
		}
	}

	/// <summary>
	/// For each graphicData child, a new SeriesTitle is set as the holder's data and then filled
	/// through whatever Data() returns. With several graphicData children, each one starts a new
	/// data object. Other children are ignored.
	/// </summary>
	public static void ReadChartData(GraphicElement source, ChartDataHolder target)
	{
		foreach (XmlNode node in source.ChildNodes())
		{
			string name = node.Name();

			if (name != null && name == "graphicData")
			{
				target.SetData(new SeriesTitle());

				ReadChartElements((TargetNode)node, target.Data());
			}
		}
	}
}
