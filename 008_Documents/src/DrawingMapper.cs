/*
 * Converts drawing-model objects (colors, shape guides, 3D points, bevels, blips, fills, body
 * properties) to and from their XML node counterparts, one Write/Apply and one Read method per
 * pair. Write methods copy only the properties that are set onto the node, and Read methods copy
 * only attributes that exist and hold a value, so unset values stay unset across a round trip.
 * Element-level reads walk the child nodes, dispatch on each child's local name, cast the child to
 * the expected node type and skip unknown names. Pictures link the two directions: writing a blip
 * fill gets a relationship id from the WriteContext, and reading resolves an embed id through a
 * PictureProvider.
 */
#region Using Directives

using System;

using Valrozo.Documents.Drawing;

#endregion

internal partial class DrawingMapper
{
	/// <summary>
	/// The six accent overloads differ only in node type, so the caller's static type picks one;
	/// each casts its node to ColorBase2 and delegates to the shared container writer or reader.
	/// </summary>
	public static void ApplyColorNode(ColorModel model, Accent1ColorElement node)
	{
		DrawingMapper.WriteColorContainer(model, (ColorBase2)node);
	}

	public static void ReadColorNode(Accent1ColorElement node, out ColorModel model)
	{
		DrawingMapper.ReadColorContainer((ColorBase2)node, out model);
	}

	public static void ApplyColorNode(ColorModel model, Accent2ColorElement node)
	{
		DrawingMapper.WriteColorContainer(model, (ColorBase2)node);
	}

	public static void ReadColorNode(Accent2ColorElement node, out ColorModel model)
	{
		DrawingMapper.ReadColorContainer((ColorBase2)node, out model);
	}

	public static void ApplyColorNode(ColorModel model, Accent3ColorElement node)
	{
		DrawingMapper.WriteColorContainer(model, (ColorBase2)node);
	}

	public static void ReadColorNode(Accent3ColorElement node, out ColorModel model)
	{
		DrawingMapper.ReadColorContainer((ColorBase2)node, out model);
	}

	public static void ApplyColorNode(ColorModel model, Accent4ColorElement node)
	{
		DrawingMapper.WriteColorContainer(model, (ColorBase2)node);
	}

	public static void ReadColorNode(Accent4ColorElement node, out ColorModel model)
	{
		DrawingMapper.ReadColorContainer((ColorBase2)node, out model);
	}

	public static void ApplyColorNode(ColorModel model, Accent5ColorElement node)
	{
		DrawingMapper.WriteColorContainer(model, (ColorBase2)node);
	}

	public static void ReadColorNode(Accent5ColorElement node, out ColorModel model)
	{
		DrawingMapper.ReadColorContainer((ColorBase2)node, out model);
	}

	public static void ApplyColorNode(ColorModel model, Accent6ColorElement node)
	{
		DrawingMapper.WriteColorContainer(model, (ColorBase2)node);
	}

	public static void ReadColorNode(Accent6ColorElement node, out ColorModel model)
	{
		DrawingMapper.ReadColorContainer((ColorBase2)node, out model);
	}

	public static void CopyGuidesToNodes(ShapeGuideList guides, GuideListNode nodes)
	{
		// Guides are appended one at a time in list order, each to a new ShapeGuideNode; an empty
		// list leaves the node unchanged.
		foreach (ShapeGuide guide in guides)
		{
			ShapeGuideNode guideNode = new ShapeGuideNode();
			DrawingMapper.WriteShapeGuide(guide, guideNode);
			nodes.a(new XmlNode[]
			{
				guideNode
			});
		}
	}

	public static void CopyNodesToGuides(GuideListNode nodes, ShapeGuideList guides)
	{
		// Every child is cast to ShapeGuideNode, so a child of any other node type throws
		// InvalidCastException; guides are added in document order.
		foreach (XmlNode child in nodes)
		{
			ShapeGuide guide = new ShapeGuide();
			DrawingMapper.ReadShapeGuide((ShapeGuideNode)child, guide);
			guides.Add(guide);
		}
	}

	/// <summary>
	/// Setters are chosen by position, not by matching letters: X goes through a, Y through c and Z
	/// through b, while ReadPoint3D reads X from a, Y from b and Z from c.
	/// </summary>
	public static void WritePoint3D(Point3D point, Point3DNode node)
	{
		if (point.X != null)
		{
			node.a(LongConverter2.a(point.X.Value));
		}
		if (point.Y != null)
		{
			node.c(LongConverter2.a(point.Y.Value));
		}
		if (point.Z != null)
		{
			node.b(LongConverter2.a(point.Z.Value));
		}
	}

	public static void ReadPoint3D(Point3DNode node, Point3D point)
	{
		// An attribute is read only when it is present and HasValueCore reports a value, so a
		// missing coordinate leaves the existing value on point untouched rather than clearing it.
		if (node.a() != null && node.a().HasValueCore())
		{
			point.X = new Nullable<long>(node.a().a());
		}
		if (node.b() != null && node.b().HasValueCore())
		{
			point.Y = new Nullable<long>(node.b().a());
		}
		if (node.c() != null && node.c().HasValueCore())
		{
			point.Z = new Nullable<long>(node.c().a());
		}
	}

	public static void WriteAutoNumber(AutoNumberedBullet bullet, AutoNumberNode node)
	{
		if (bullet.StartAt != null)
		{
			node.a(IntConverter.a(bullet.StartAt.Value));
		}
		if (bullet.Type != null)
		{
			// The model's scheme value is cast straight to NumberingFormat2, and ReadAutoNumber
			// casts it back to TextAutoNumberSchemeType, so the round trip relies on the two enums
			// sharing numeric values.
			node.a(EnumConverter<NumberingFormat2>.b((NumberingFormat2)bullet.Type.Value));
		}
	}

	public static void ReadAutoNumber(AutoNumberNode node, AutoNumberedBullet bullet)
	{
		// StartAt is read from accessor b and Type from a; the letters match on the read side
		// only, not with the write side.
		if (node.b() != null && node.b().HasValueCore())
		{
			bullet.StartAt = new Nullable<int>(node.b().a());
		}
		if (node.a() != null && node.a().HasValueCore())
		{
			bullet.Type = new Nullable<TextAutoNumberSchemeType>((TextAutoNumberSchemeType)node.a().a());
		}
	}

	public static void WriteBackdrop(Backdrop backdrop, BackdropNode node)
	{
		// Anchor, normal and up vector use three different node types, and each is written only
		// when its model part is non-null.
		if (backdrop.Anchor != null)
		{
			Point3DNode anchorNode = new Point3DNode();
			DrawingMapper.WritePoint3D(backdrop.Anchor, anchorNode);
			node.a(anchorNode);
		}
		if (backdrop.Normal != null)
		{
			Vector3DSource normalNode = new Vector3DSource();
			DrawingMapper.WriteVector3D(backdrop.Normal, normalNode);
			node.a(normalNode);
		}
		if (backdrop.UpVector != null)
		{
			Vector3DElementXml upNode = new Vector3DElementXml();
			DrawingMapper.WriteVector3DElement(backdrop.UpVector, upNode);
			node.a(upNode);
		}
	}

	public static void ReadBackdrop(BackdropNode node, Backdrop backdrop)
	{
		// Children are matched by local name, so their order does not matter; a repeated name
		// builds a new object and replaces the one read earlier, and any other name is ignored.
		foreach (XmlNode child in node.ChildNodeArray())
		{
			string name;
			if ((name = child.ElementLocalName()) != null)
			{
				if (!(name == "anchor"))
				{
					if (!(name == "norm"))
					{
						if (name == "up")
						{
							backdrop.UpVector = new Vector3D();
							DrawingMapper.ReadVector3DElement((Vector3DElementXml)child, backdrop.UpVector);
						}
					}
					else
					{
						backdrop.Normal = new Vector3D();
						DrawingMapper.ReadVector3D((Vector3DSource)child, backdrop.Normal);
					}
				}
				else
				{
					backdrop.Anchor = new Point3D();
					DrawingMapper.ReadPoint3D((Point3DNode)child, backdrop.Anchor);
				}
			}
		}
	}

	/// <summary>
	/// The generic color choice node is cast to ColorChoiceBase, which routes it to the
	/// model-container helpers instead of the ColorBase2 ones used for accents.
	/// </summary>
	public static void ApplyColorNode(ColorModel model, ColorModelSource node)
	{
		DrawingMapper.WriteColorModelContainer(model, (ColorChoiceBase)node);
	}

	public static void ReadColorNode(ColorModelSource node, out ColorModel model)
	{
		DrawingMapper.ReadColorModelContainer((ColorChoiceBase)node, out model);
	}

	public static void WriteBackgroundFills(BackgroundFillStyleList fills, BackgroundFillStyleListXml node, WriteContext context)
	{
		// Each fill is tested against BlipFill, GradientFill, SolidFill, XmlFillStyle, PatternFill
		// and NoFill in that order, and the first match wins; a fill of none of these types is
		// skipped without output, and element order follows list order.
		foreach (FillStyle fill in fills)
		{
			BlipFill blipFill = fill as BlipFill;
			if (blipFill != null)
			{
				BlipFillElement blipFillNode = new BlipFillElement();
				DrawingMapper.WriteBlipFill(blipFill, blipFillNode, context);
				node.a(new XmlNode[]
				{
					blipFillNode
				});
			}
			else
			{
				GradientFill gradientFill = fill as GradientFill;
				if (gradientFill != null)
				{
					GradientFillElement gradientFillNode = new GradientFillElement();
					DrawingMapper.WriteGradientFill(gradientFill, gradientFillNode, context);
					node.a(new XmlNode[]
					{
						gradientFillNode
					});
				}
				else
				{
					SolidFill solidFill = fill as SolidFill;
					if (solidFill != null)
					{
						SolidFillElement solidFillNode = new SolidFillElement();
						DrawingMapper.WriteSolidFill(solidFill, solidFillNode, context);
						node.a(new XmlNode[]
						{
							solidFillNode
						});
					}
					else
					{
						XmlFillStyle groupFill = fill as XmlFillStyle;
						if (groupFill != null)
						{
							FillStyleElement groupFillNode = new FillStyleElement();
							// Group fills are modeled as XmlFillStyle and written through
							// ApplyShapeContext, the counterpart of ApplyShapeTarget used on read.
							DrawingMapper.ApplyShapeContext(groupFill, groupFillNode, context);
							node.a(new XmlNode[]
							{
								groupFillNode
							});
						}
						else
						{
							PatternFill patternFill = fill as PatternFill;
							if (patternFill != null)
							{
								PatternFillElement2 patternFillNode = new PatternFillElement2();
								DrawingMapper.WritePatternFill(patternFill, patternFillNode, context);
								node.a(new XmlNode[]
								{
									patternFillNode
								});
							}
							else
							{
								NoFill noFill = fill as NoFill;
								if (noFill != null)
								{
									NoFillElement noFillNode = new NoFillElement();
									DrawingMapper.WriteNoFill(noFill, noFillNode, context);
									node.a(new XmlNode[]
									{
										noFillNode
									});
								}
							}
						}
					}
				}
			}
		}
	}

	public static void ReadBackgroundFills(BackgroundFillStyleListXml node, BackgroundFillStyleList fills, PictureProvider pictures)
	{
		// Recognized names are noFill, grpFill, solidFill, pattFill, blipFill and gradFill; each
		// builds a fresh fill appended in document order, and other children are dropped.
		foreach (XmlNode child in node.ChildNodeArray())
		{
			string name;
			if ((name = child.ElementLocalName()) != null)
			{
				if (!(name == "noFill"))
				{
					if (!(name == "grpFill"))
					{
						if (!(name == "solidFill"))
						{
							if (!(name == "pattFill"))
							{
								if (!(name == "blipFill"))
								{
									if (name == "gradFill")
									{
										GradientFill gradientFill = new GradientFill();
										DrawingMapper.ReadGradientFill((GradientFillElement)child, gradientFill);
										fills.Add(gradientFill);
									}
								}
								else
								{
									BlipFill blipFill = new BlipFill();
									// Only the blip fill reader receives the PictureProvider,
									// since it is the only fill here that can refer to embedded
									// picture data.
									DrawingMapper.ReadBlipFill((BlipFillElement)child, blipFill, pictures);
									fills.Add(blipFill);
								}
							}
							else
							{
								PatternFill patternFill = new PatternFill();
								DrawingMapper.ReadPatternFill((PatternFillElement2)child, patternFill);
								fills.Add(patternFill);
							}
						}
						else
						{
							SolidFill solidFill = new SolidFill();
							DrawingMapper.ReadSolidFill((SolidFillElement)child, solidFill);
							fills.Add(solidFill);
						}
					}
					else
					{
						XmlFillStyle groupFill = new XmlFillStyle();
						DrawingMapper.ApplyShapeTarget((FillStyleElement)child, groupFill);
						fills.Add(groupFill);
					}
				}
				else
				{
					NoFill noFill = new NoFill();
					DrawingMapper.ReadNoFill((NoFillElement)child, noFill);
					fills.Add(noFill);
				}
			}
		}
	}

	/// <summary>
	/// Width and Height are both longs and use different setters (b and a); the preset shares
	/// setter a with Height and is told apart by its argument type.
	/// </summary>
	public static void WriteBevel(Bevel bevel, BevelNode node)
	{
		if (bevel.Height != null)
		{
			node.a(LongConverter2.a(bevel.Height.Value));
		}
		if (bevel.Preset != null)
		{
			node.a(EnumConverter<BevelPreset>.b((BevelPreset)bevel.Preset.Value));
		}
		if (bevel.Width != null)
		{
			node.b(LongConverter2.a(bevel.Width.Value));
		}
	}

	public static void ReadBevel(BevelNode node, Bevel bevel)
	{
		// The read side uses other letters: Height comes from c, Preset from b and Width from a.
		if (node.c() != null && node.c().HasValueCore())
		{
			bevel.Height = new Nullable<long>(node.c().a());
		}
		if (node.b() != null && node.b().HasValueCore())
		{
			bevel.Preset = new Nullable<BevelPresetType>((BevelPresetType)node.b().a());
		}
		if (node.a() != null && node.a().HasValueCore())
		{
			bevel.Width = new Nullable<long>(node.a().a());
		}
	}

	/// <summary>
	/// The bottom and alternate bevel nodes are cast to BevelNode and reuse the same mapping, so
	/// all three bevel forms carry identical attributes.
	/// </summary>
	public static void WriteBevel(Bevel bevel, BevelBottomNode node)
	{
		DrawingMapper.WriteBevel(bevel, (BevelNode)node);
	}

	public static void ReadBevel(BevelBottomNode node, Bevel bevel)
	{
		DrawingMapper.ReadBevel((BevelNode)node, bevel);
	}

	public static void WriteBevel(Bevel bevel, BevelAltNode node)
	{
		DrawingMapper.WriteBevel(bevel, (BevelNode)node);
	}

	public static void ReadBevel(BevelAltNode node, Bevel bevel)
	{
		DrawingMapper.ReadBevel((BevelNode)node, bevel);
	}

	public static void WriteBlip(Blip blip, BlipNode node)
	{
		// The relationships namespace is given the "r" prefix before any attribute is set, ahead
		// of the Embed and Link values that hold relationship ids.
		node.e("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		if (blip.CompressionState != null)
		{
			node.a(EnumConverter<OutputDevice>.b((OutputDevice)blip.CompressionState.Value));
		}
		if (blip.Embed != null)
		{
			// Embed goes through setter b and Link through a; ReadBlip reads Embed from a and Link
			// from b.
			node.b(StringValue.a(blip.Embed));
		}
		if (blip.Link != null)
		{
			node.a(StringValue.a(blip.Link));
		}
	}

	public static void ReadBlip(BlipNode node, Blip blip)
	{
		if (node.c() != null && node.c().HasValueCore())
		{
			blip.CompressionState = new Nullable<BlipCompressionType>((BlipCompressionType)node.c().a());
		}
		if (node.a() != null && node.a().HasValueCore())
		{
			blip.Embed = node.a().a();
		}
		if (node.b() != null && node.b().HasValueCore())
		{
			blip.Link = node.b().a();
		}
	}

	public static void WriteBlipFill(BlipFill fill, BlipFillElement node, WriteContext context)
	{
		if (fill.Dpi != null)
		{
			// Dpi is held as an int in the model and cast to uint for the attribute; a negative
			// value wraps around, e.g. -1 becomes 4294967295.
			node.a(UIntValue.a((uint)fill.Dpi.Value));
		}
		if (fill.RotateWithShape != null)
		{
			node.a(BoolValue.a(fill.RotateWithShape.Value));
		}
		if (fill.Blip != null)
		{
			BlipNode blipNode = new BlipNode();
			DrawingMapper.WriteBlip(fill.Blip, blipNode);
			node.a(blipNode);
			// When a picture object is attached, the id returned by WritePicture overwrites both
			// the model's Embed and the attribute written just above. For example, an Embed of
			// "rId3" kept from an earlier read becomes "rId7" if WritePicture returns that, so the
			// model is changed as a side effect.
			if (fill.Blip.EmbedPicture != null)
			{
				string relationshipId = context.WritePicture(fill.Blip.EmbedPicture);
				fill.Blip.Embed = relationshipId;
				blipNode.b(StringValue.a(relationshipId));
			}
		}
		if (fill.SourceRectangle != null)
		{
			RectangleElement rectangleNode = new RectangleElement();
			DrawingMapper.WriteRectangle(fill.SourceRectangle, rectangleNode);
			node.a(rectangleNode);
		}
		if (fill.Stretch != null)
		{
			StretchElement stretchNode = new StretchElement();
			DrawingMapper.WriteStretch(fill.Stretch, stretchNode);
			// Stretch and tile are checked separately, so both elements are appended when both are
			// set.
			node.a(new XmlNode[]
			{
				stretchNode
			});
		}
		if (fill.Tile != null)
		{
			TileNode tileNode = new TileNode();
			DrawingMapper.WriteTile(fill.Tile, tileNode);
			node.a(new XmlNode[]
			{
				tileNode
			});
		}
	}

	public static void ReadBlipFill(BlipFillElement node, BlipFill fill, PictureProvider pictures)
	{
		// Attributes are read before the children are walked, so Dpi and RotateWithShape are set
		// even when the element has no children.
		if (node.a() != null && node.a().HasValueCore())
		{
			fill.Dpi = new Nullable<int>((int)node.a().a());
		}
		if (node.b() != null && node.b().HasValueCore())
		{
			fill.RotateWithShape = new Nullable<bool>(node.b().a());
		}
		foreach (XmlNode child in node.ChildNodeArray())
		{
			string name;
			if ((name = child.ElementLocalName()) != null)
			{
				if (!(name == "blip"))
				{
					if (!(name == "srcRect"))
					{
						if (!(name == "stretch"))
						{
							if (name == "tile")
							{
								fill.Tile = new Valrozo.Documents.Drawing.Tile();
								DrawingMapper.ReadTile((TileNode)child, fill.Tile);
							}
						}
						else
						{
							fill.Stretch = new Valrozo.Documents.Drawing.Stretch();
							DrawingMapper.ReadStretch((StretchElement)child, fill.Stretch);
						}
					}
					else
					{
						fill.SourceRectangle = new Valrozo.Documents.Drawing.Rectangle();
						DrawingMapper.ReadRectangle((RectangleElement)child, fill.SourceRectangle);
					}
				}
				else
				{
					fill.Blip = new Valrozo.Documents.Drawing.Blip();
					DrawingMapper.ReadBlip((BlipNode)child, fill.Blip);
					// A picture is resolved only for a non-empty embed id; if CreatePicture throws
					// anything, Embed is cleared and EmbedPicture stays null, so a later write
					// emits the blip with no embed reference instead of failing the whole read.
					if (!string.IsNullOrEmpty(fill.Blip.Embed))
					{
						try
						{
							fill.Blip.EmbedPicture = pictures.CreatePicture(fill.Blip.Embed);
						}
						catch (Exception)
						{
							fill.Blip.Embed = null;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Grow uses the bool overload of a and Radius the long overload; ReadBlur reads Grow from b
	/// and Radius from a.
	/// </summary>
	public static void WriteBlur(Valrozo.Documents.Drawing.Blur blur, BlurNode node)
	{
		if (blur.Grow != null)
		{
			node.a(BoolValue.a(blur.Grow.Value));
		}
		if (blur.Radius != null)
		{
			node.a(LongConverter2.a(blur.Radius.Value));
		}
	}

	public static void ReadBlur(BlurNode node, Valrozo.Documents.Drawing.Blur blur)
	{
		if (node.b() != null && node.b().HasValueCore())
		{
			blur.Grow = new Nullable<bool>(node.b().a());
		}
		if (node.a() != null && node.a().HasValueCore())
		{
			blur.Radius = new Nullable<long>(node.a().a());
		}
	}

	public static void WriteBodyProperties(Valrozo.Documents.Drawing.BodyProperties properties, BodyPropertiesElement node)
	{
		// The node's one-letter setters are overloaded by argument type, so one letter sets
		// different attributes depending on whether it gets an enum, a bool or an int value; the
		// pairing below follows the call sites, not the letters.
		if (properties.Anchor != null)
		{
			node.a(EnumConverter<VerticalAnchor2>.b((VerticalAnchor2)properties.Anchor.Value));
		}
		if (properties.AnchorCenter != null)
		{
			node.g(BoolValue.a(properties.AnchorCenter.Value));
		}
		if (properties.BottomInset != null)
		{
			node.a(IntConverter.a(properties.BottomInset.Value));
		}
		if (properties.ColumnCount != null)
		{
			node.g(IntConverter.a(properties.ColumnCount.Value));
		}
		if (properties.ColumnSpacing != null)
		{
			node.d(IntConverter.a(properties.ColumnSpacing.Value));
		}
		if (properties.CompatibleLineSpacing != null)
		{
			node.f(BoolValue.a(properties.CompatibleLineSpacing.Value));
		}
		if (properties.ForceAntiAlias != null)
		{
			node.a(BoolValue.a(properties.ForceAntiAlias.Value));
		}
		if (properties.FromWordArt != null)
		{
			node.b(BoolValue.a(properties.FromWordArt.Value));
		}
		if (properties.HorizontalOverflow != null)
		{
			// HorizontalOverflow, Vertical, VerticalOverflow and Wrap are cast from the model
			// enums to the node's enum types before conversion, which again relies on matching
			// numeric values.
			node.a(EnumConverter<TextClip>.b((TextClip)properties.HorizontalOverflow.Value));
		}
		if (properties.LeftInset != null)
		{
			node.f(IntConverter.a(properties.LeftInset.Value));
		}
		if (properties.RightInset != null)
		{
			node.c(IntConverter.a(properties.RightInset.Value));
		}
		if (properties.RightToLeftColumns != null)
		{
			node.d(BoolValue.a(properties.RightToLeftColumns.Value));
		}
		if (properties.Rotation != null)
		{
			node.e(IntConverter.a(properties.Rotation.Value));
		}
		if (properties.TopInset != null)
		{
			node.b(IntConverter.a(properties.TopInset.Value));
		}
		if (properties.UpRight != null)
		{
			node.c(BoolValue.a(properties.UpRight.Value));
		}
		if (properties.UseParagraphSpacing != null)
		{
			node.e(BoolValue.a(properties.UseParagraphSpacing.Value));
		}
		if (properties.Vertical != null)
		{
			node.a(EnumConverter<TextDirection>.b((TextDirection)properties.Vertical.Value));
		}
		if (properties.VerticalOverflow != null)
		{
			node.a(EnumConverter<TextOverflow>.b((TextOverflow)properties.VerticalOverflow.Value));
		}
		if (properties.Wrap != null)
		{
			node.a(EnumConverter<TextWrappingNode>.b((TextWrappingNode)properties.Wrap.Value));
		}
		// Child elements are appended in a fixed order after all attributes (preset warp, autofit
		// forms, scene, flat text, shape 3D), and that append order is the element order in the
		// output.
		if (properties.PresetTextWrap != null)
		{
			PresetTextWarpNode wrapNode = new PresetTextWarpNode();
			DrawingMapper.WritePresetTextWrap(properties.PresetTextWrap, wrapNode);
			node.a(new XmlNode[]
			{
				wrapNode
			});
		}
		// These autofit elements carry no content, so any value, false included, produces the
		// element; the three autofit kinds are each checked on their own, so more than one can be
		// appended.
		if (properties.ShapeAutoFit != null && properties.ShapeAutoFit.HasValue)
		{
			ShapeAutoFitNode shapeAutoFitNode = new ShapeAutoFitNode();
			node.a(new XmlNode[]
			{
				shapeAutoFitNode
			});
		}
		if (properties.NoAutoFit != null && properties.NoAutoFit.HasValue)
		{
			NoAutoFitNode noAutoFitNode = new NoAutoFitNode();
			node.a(new XmlNode[]
			{
				noAutoFitNode
			});
		}
		if (properties.NormalAutoFit != null)
		{
			AutoFitSource normalAutoFitNode = new AutoFitSource();
			DrawingMapper.WriteNormalAutoFit(properties.NormalAutoFit, normalAutoFitNode);
			node.a(new XmlNode[]
			{
				normalAutoFitNode
			});
		}
		if (properties.Scene3DType != null)
		{
			Scene3DNode sceneNode = new Scene3DNode();
			DrawingMapper.WriteScene3D(properties.Scene3DType, sceneNode);
			node.a(new XmlNode[]
			{
				sceneNode
			});
		}
		// FlatText is tested only through HasValue, and the whole nullable is passed on, so
		// WriteFlatText receives a value that is known to be set.
		if (properties.FlatText.HasValue)
		{
			FlatTextNode flatTextNode = new FlatTextNode();
			DrawingMapper.WriteFlatText(properties.FlatText, flatTextNode);
			node.a(new XmlNode[]
			{
				flatTextNode
			});
		}
		if (properties.Shape3DType != null)
		{
			Shape3DNode shapeNode = new Shape3DNode();
			DrawingMapper.WriteShape3D(properties.Shape3DType, shapeNode);
			node.a(new XmlNode[]
			{
				shapeNode
			});
		}
	}
}
