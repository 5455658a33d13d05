/*
 * Converts spreadsheet drawing anchors, and the drawing objects they hold, between the document
 * model and drawing XML elements in both directions. Each Serialize overload builds child elements
 * only from model members that are non-null or have a value. Each Deserialize overload walks an
 * element's ChildNodes, switches on XmlName, creates a fresh model object for each child it
 * recognises, and passes that object to a matching overload here or in DrawingMapper. The
 * absolute, one-cell and two-cell anchor overloads handle their own position or marker children
 * first, then hand off to the shared Anchor overloads for extent, drawing object and client data.
 * Writing registers chart parts, image parts and external image links under ids from the writing
 * context; reading resolves those ids back through the context's Resolver.
 */
using Valrozo.Documents.Spreadsheets;
using System;

internal partial class AnchorReader
{
	/// <summary>
	/// Writes the content that all anchor kinds share into a two-cell anchor element: the extent
	/// first, then the drawing object, then client data, in append order. Callers that have markers
	/// must add them before calling this, so the markers come ahead of this content. A clientData
	/// element is appended even when ClientData is null, so every anchor written here ends with
	/// one.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Spreadsheets.Anchor instance, ITwoCellAnchorElement element, ExcelWritingContext context)
	{
		if (instance.Extent != null)
		{
			ExtentElement extent = new ExtentElement();
			element.Append(extent);
			AnchorReader.Serialize(instance.Extent, extent);
		}
		// The drawing object builds its own element through ToXmlElement, so the element name
		// written here depends on the runtime type of DrawingObject rather than on anything in
		// this method.
		if (instance.DrawingObject != null)
			element.Append(instance.DrawingObject.ToXmlElement(context));
		if (instance.ClientData != null)
		{
			ClientDataElement clientData = new ClientDataElement();
			element.Append(clientData);
			AnchorReader.Serialize(instance.ClientData, clientData);
		}
		else
		{
			ClientDataElement clientData = new ClientDataElement();
			element.Append(clientData);
		}
	}

	/// <summary>
	/// Reads the shared anchor children of a two-cell anchor. Each recognised child replaces the
	/// member it maps to, so if several drawing-object children appear, the last one in document
	/// order becomes DrawingObject. Names not in the switch are skipped, including from and to; the
	/// TwoCellAnchor overload reads those before it calls this one.
	/// </summary>
	public static void Deserialize(ITwoCellAnchorElement element, Valrozo.Documents.Spreadsheets.Anchor instance, SpreadsheetExporter context)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				// Each drawing case creates the concrete model type, assigns it to DrawingObject,
				// then casts DrawingObject back to that type to fill it. The cast cannot fail
				// because the object was created on the line before.
				case "graphicFrame":
					instance.DrawingObject = new ChartDrawing();
					AnchorReader.Deserialize((GraphicFrameElement)childElement, (ChartDrawing)instance.DrawingObject, context);
					break;
				case "cxnSp":
					instance.DrawingObject = new ShapeObject();
					AnchorReader.Deserialize((XmlShapeObjectElement)childElement, (ShapeObject)instance.DrawingObject, context);
					break;
				case "sp":
					instance.DrawingObject = new Valrozo.Documents.Spreadsheets.Shape();
					AnchorReader.Deserialize((ShapeXml)childElement, (Valrozo.Documents.Spreadsheets.Shape)instance.DrawingObject, context);
					break;
				case "grpSp":
					instance.DrawingObject = new ShapeDrawing();
					AnchorReader.Deserialize((DrawingXmlElement)childElement, (ShapeDrawing)instance.DrawingObject, context);
					break;
				// Pictures take two steps. First the picture XML is read, which also loads any
				// embedded image through the blip-fill reader. Then the private
				// Deserialize(context, PictureShape) resolves the blip's embed and link
				// relationship ids. Keeping pictureShape in a local lets the second call skip
				// another cast of DrawingObject.
				case "pic":
					{
						Valrozo.Documents.Spreadsheets.PictureShape pictureShape = new Valrozo.Documents.Spreadsheets.PictureShape();
						instance.DrawingObject = pictureShape;
						AnchorReader.Deserialize((PictureShapeXml)childElement, (Valrozo.Documents.Spreadsheets.PictureShape)instance.DrawingObject, context);
						AnchorReader.Deserialize(context, pictureShape);
						break;
					}
				// The ext element becomes a fresh Size2D; a cx or cy attribute missing from the
				// XML leaves that dimension null.
				case "ext":
					instance.Extent = new Valrozo.Documents.Drawing.Size2D();
					AnchorReader.Deserialize((ExtentElement)childElement, instance.Extent);
					break;
				// A clientData element creates a LockFlags even when it has no attributes, so the
				// mere presence of the element is recorded.
				case "clientData":
					instance.ClientData = new LockFlags();
					AnchorReader.Deserialize((ClientDataElement)childElement, instance.ClientData);
					break;
			}
		}
	}

	/// <summary>
	/// Resolves a picture's relationship ids after its XML has been read, and does nothing unless
	/// BlipFill and its Blip both exist. A non-empty embed id is looked up through
	/// context.Resolver, and the image data found is loaded into a new EmbedPicture. A non-empty
	/// link id is replaced by the target URI of its relationship. The embed and link steps run
	/// independently, so a failure in one leaves the other alone.
	/// </summary>
	private static void Deserialize(SpreadsheetExporter context, Valrozo.Documents.Spreadsheets.PictureShape instance)
	{
		if (instance.BlipFill != null && instance.BlipFill.Blip != null)
		{
			if (!string.IsNullOrEmpty(instance.BlipFill.Blip.Embed))
			{
				// EmbedPicture is replaced before the lookup, which discards whatever the
				// blip-fill reader loaded for the same id. If the part found is not ImageData,
				// this new, empty Picture stays assigned; only an exception clears it.
				instance.BlipFill.Blip.EmbedPicture = new Valrozo.Documents.Drawing.Picture();

				try
				{
					// The as-cast turns a part of another type into null instead of throwing, so
					// the LoadFrom call is skipped for it.
					ImageData item = context.Resolver.GetPartById(instance.BlipFill.Blip.Embed) as ImageData;
					if (item != null)
					{
						instance.BlipFill.Blip.EmbedPicture.LoadFrom(item);
					}
				}
				catch
				{
					// Any exception from the lookup or the load drops both the embed id and the
					// picture. Because Serialize(BlipFill...) creates an image part only when
					// EmbedPicture is set, no image part is written for this blip later.
					instance.BlipFill.Blip.Embed = null;
					instance.BlipFill.Blip.EmbedPicture = null;
				}
			}

			// Link is handled whatever happened to Embed, so a blip can keep a resolved link even
			// when its embedded picture failed to load.
			if (!string.IsNullOrEmpty(instance.BlipFill.Blip.Link))
			{
				try
				{
					// If GetRelationship returns null, the raw relationship id stays in Link; only
					// a thrown exception sets Link to null.
					var item = context.Resolver.GetRelationship(instance.BlipFill.Blip.Link);
					if (item != null)
					{
						// OriginalString keeps the URI text as it was stored, relative or
						// absolute. Serialize(BlipFill...) later passes that text back into new
						// Uri with UriKind.RelativeOrAbsolute.
						instance.BlipFill.Blip.Link = item.TargetUri.OriginalString;
					}
				}
				catch
				{
					instance.BlipFill.Blip.Link = null;
				}
			}
		}
	}

	/// <summary>
	/// Reads the shared children of a one-cell anchor, with the same cases and the same
	/// last-one-wins rule as the two-cell reader. The from marker is not in this switch; the
	/// OneCellAnchor overload reads it before calling this.
	/// </summary>
	public static void Deserialize(IOneCellAnchorElement element, Valrozo.Documents.Spreadsheets.Anchor instance, SpreadsheetExporter context)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "graphicFrame":
					instance.DrawingObject = new ChartDrawing();
					AnchorReader.Deserialize((GraphicFrameElement)childElement, (ChartDrawing)instance.DrawingObject, context);
					break;
				case "cxnSp":
					instance.DrawingObject = new ShapeObject();
					AnchorReader.Deserialize((XmlShapeObjectElement)childElement, (ShapeObject)instance.DrawingObject, context);
					break;
				case "sp":
					instance.DrawingObject = new Valrozo.Documents.Spreadsheets.Shape();
					AnchorReader.Deserialize((ShapeXml)childElement, (Valrozo.Documents.Spreadsheets.Shape)instance.DrawingObject, context);
					break;
				case "grpSp":
					instance.DrawingObject = new ShapeDrawing();
					AnchorReader.Deserialize((DrawingXmlElement)childElement, (ShapeDrawing)instance.DrawingObject, context);
					break;
				// The picture is read first and its relationship ids resolved afterwards; the
				// resolver depends on BlipFill having already been filled by the read.
				case "pic":
					{
						Valrozo.Documents.Spreadsheets.PictureShape pictureShape = new Valrozo.Documents.Spreadsheets.PictureShape();
						instance.DrawingObject = pictureShape;
						AnchorReader.Deserialize((PictureShapeXml)childElement, (Valrozo.Documents.Spreadsheets.PictureShape)instance.DrawingObject, context);
						AnchorReader.Deserialize(context, pictureShape);
						break;
					}
				case "ext":
					instance.Extent = new Valrozo.Documents.Drawing.Size2D();
					AnchorReader.Deserialize((ExtentElement)childElement, instance.Extent);
					break;
				case "clientData":
					instance.ClientData = new LockFlags();
					AnchorReader.Deserialize((ClientDataElement)childElement, instance.ClientData);
					break;
			}
		}
	}

	/// <summary>
	/// Writes the shared anchor content into an absolute anchor element, in the same order as the
	/// two-cell writer and with the same clientData that is always present.
	/// Serialize(AbsoluteAnchor...) appends pos before calling this, so the position comes ahead of
	/// the extent.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Spreadsheets.Anchor instance, IAbsoluteAnchorElement element, ExcelWritingContext context)
	{
		if (instance.Extent != null)
		{
			ExtentElement extent = new ExtentElement();
			element.Append(extent);
			AnchorReader.Serialize(instance.Extent, extent);
		}
		if (instance.DrawingObject != null)
			element.Append(instance.DrawingObject.ToXmlElement(context));
		if (instance.ClientData != null)
		{
			ClientDataElement clientData = new ClientDataElement();
			element.Append(clientData);
			AnchorReader.Serialize(instance.ClientData, clientData);
		}
		else
		{
			ClientDataElement clientData = new ClientDataElement();
			element.Append(clientData);
		}
	}

	/// <summary>
	/// Reads the shared children of an absolute anchor. The pos child is not in this switch; the
	/// AbsoluteAnchor overload reads it in its own pass.
	/// </summary>
	public static void Deserialize(IAbsoluteAnchorElement element, Valrozo.Documents.Spreadsheets.Anchor instance, SpreadsheetExporter context)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "graphicFrame":
					instance.DrawingObject = new ChartDrawing();
					AnchorReader.Deserialize((GraphicFrameElement)childElement, (ChartDrawing)instance.DrawingObject, context);
					break;
				case "cxnSp":
					instance.DrawingObject = new ShapeObject();
					AnchorReader.Deserialize((XmlShapeObjectElement)childElement, (ShapeObject)instance.DrawingObject, context);
					break;
				case "sp":
					instance.DrawingObject = new Valrozo.Documents.Spreadsheets.Shape();
					AnchorReader.Deserialize((ShapeXml)childElement, (Valrozo.Documents.Spreadsheets.Shape)instance.DrawingObject, context);
					break;
				case "grpSp":
					instance.DrawingObject = new ShapeDrawing();
					AnchorReader.Deserialize((DrawingXmlElement)childElement, (ShapeDrawing)instance.DrawingObject, context);
					break;
				case "pic":
					{
						Valrozo.Documents.Spreadsheets.PictureShape pictureShape = new Valrozo.Documents.Spreadsheets.PictureShape();
						instance.DrawingObject = pictureShape;
						AnchorReader.Deserialize((PictureShapeXml)childElement, (Valrozo.Documents.Spreadsheets.PictureShape)instance.DrawingObject, context);
						AnchorReader.Deserialize(context, pictureShape);
						break;
					}
				case "ext":
					instance.Extent = new Valrozo.Documents.Drawing.Size2D();
					AnchorReader.Deserialize((ExtentElement)childElement, instance.Extent);
					break;
				case "clientData":
					instance.ClientData = new LockFlags();
					AnchorReader.Deserialize((ClientDataElement)childElement, instance.ClientData);
					break;
			}
		}
	}

	/// <summary>
	/// Writes the shared anchor content into a one-cell anchor element, in the same order as the
	/// other anchor writers; Serialize(OneCellAnchor...) appends the from marker first.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Spreadsheets.Anchor instance, IOneCellAnchorElement element, ExcelWritingContext context)
	{
		if (instance.Extent != null)
		{
			ExtentElement extent = new ExtentElement();
			element.Append(extent);
			AnchorReader.Serialize(instance.Extent, extent);
		}
		if (instance.DrawingObject != null)
			element.Append(instance.DrawingObject.ToXmlElement(context));
		if (instance.ClientData != null)
		{
			ClientDataElement clientData = new ClientDataElement();
			element.Append(clientData);
			AnchorReader.Serialize(instance.ClientData, clientData);
		}
		else
		{
			ClientDataElement clientData = new ClientDataElement();
			element.Append(clientData);
		}
	}

	/// <summary>
	/// Writes an absolute anchor. The pos element is appended first, then the shared overload adds
	/// extent, drawing object and clientData. The cast to Anchor is what selects that overload:
	/// passed as AbsoluteAnchor, the call would resolve to this more specific method again and
	/// recurse.
	/// </summary>
	public static void Serialize(AbsoluteAnchor instance, IAbsoluteAnchorElement element, ExcelWritingContext context)
	{
		if (instance.Position != null)
		{
			PositionElement position = new PositionElement();
			element.Append(position);
			AnchorReader.Serialize(instance.Position, position);
		}
		AnchorReader.Serialize((Valrozo.Documents.Spreadsheets.Anchor)instance, element, context);
	}

	/// <summary>
	/// Reads an absolute anchor by walking the children twice. The first pass picks up only pos,
	/// into a new Point2D. The second pass, through the Anchor overload chosen by the cast, reads
	/// extent, drawing object and clientData. A later pos replaces an earlier one.
	/// </summary>
	public static void Deserialize(IAbsoluteAnchorElement element, AbsoluteAnchor instance, SpreadsheetExporter context)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			string localName = childElement.XmlName;
			if (localName != null && localName == "pos")
			{
				instance.Position = new Valrozo.Documents.Drawing.Point2D();
				AnchorReader.Deserialize((PositionElement)childElement, instance.Position);
			}
		}
		AnchorReader.Deserialize(element, (Valrozo.Documents.Spreadsheets.Anchor)instance, context);
	}

	/// <summary>
	/// Writes a blip fill: the rotWithShape attribute when set, then blip, srcRect, tile and
	/// stretch children in that order. Besides building XML, it registers relationships. A
	/// non-empty link becomes an external image relationship, and an embedded picture becomes a new
	/// image part. Each takes a fresh id from context.RelationshipIds, and the written attributes
	/// are replaced with those ids.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Drawing.BlipFill instance, PictureBlipFillElement element, ExcelWritingContext context)
	{
		if (instance.RotateWithShape.HasValue)
			element.RotateWithShape = BoolValue.FromBoolean(instance.RotateWithShape.Value);
		if (instance.Blip != null)
		{
			BlipNode blip = new BlipNode();
			element.Append(blip);
			DrawingMapper.WriteBlip(instance.Blip, blip);
			// The check reads the link that WriteBlip put on the XML element, but the relationship
			// target comes from instance.Blip.Link. That text must parse as a relative or absolute
			// URI, or the Uri constructor throws.
			if (!string.IsNullOrEmpty(StringValue.GetValue(blip.Link)))
			{
				string linkId = context.RelationshipIds.NextId();
				context.Parts.AddExternalRelationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", new Uri(instance.Blip.Link, UriKind.RelativeOrAbsolute), linkId);
				// The blip's link attribute is overwritten with the new relationship id, so the
				// XML refers to the relationship and not to the URI text.
				blip.Link = StringValue.FromString(linkId);
			}
			// Every EmbedPicture, whether loaded during a read or set by a caller, gets a new
			// image part each time this method runs. Writing the same model twice into one context
			// therefore creates two parts with different ids.
			if (instance.Blip.EmbedPicture != null)
			{
				string embedId = context.RelationshipIds.NextId();
				ImageData imagePart = context.Parts.AddNewPart<ImageData>(instance.Blip.EmbedPicture.ContentType, embedId);
				imagePart.FeedData(instance.Blip.EmbedPicture.GetStream());
				// The model's Embed is updated to the new id as well, so after writing, the
				// in-memory blip refers to the part just created in this package.
				instance.Blip.Embed = embedId;
				blip.Embed = StringValue.FromString(embedId);
			}
		}
		if (instance.SourceRectangle != null)
		{
			RectangleElement sourceRectangle = new RectangleElement();
			element.Append(sourceRectangle);
			DrawingMapper.WriteRectangle(instance.SourceRectangle, sourceRectangle);
		}
		if (instance.Tile != null)
		{
			TileNode tile = new TileNode();
			element.Append(tile);
			DrawingMapper.WriteTile(instance.Tile, tile);
		}
		if (instance.Stretch != null)
		{
			StretchElement stretch = new StretchElement();
			element.Append(stretch);
			DrawingMapper.WriteStretch(instance.Stretch, stretch);
		}
	}

	/// <summary>
	/// Reads a blip fill; rotWithShape is copied only when the attribute is present. For the blip
	/// child, a non-empty embed id is resolved at once through context.Resolver and its image
	/// loaded into EmbedPicture. The picture-shape path later resolves the same id again in
	/// Deserialize(context, PictureShape).
	/// </summary>
	public static void Deserialize(PictureBlipFillElement element, Valrozo.Documents.Drawing.BlipFill instance, SpreadsheetExporter context)
	{
		if (element.RotateWithShape != null && element.RotateWithShape.HasValue)
			instance.RotateWithShape = new bool?(element.RotateWithShape.Value);
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "tile":
					instance.Tile = new Valrozo.Documents.Drawing.Tile();
					DrawingMapper.ReadTile((TileNode)childElement, instance.Tile);
					break;
				case "stretch":
					instance.Stretch = new Valrozo.Documents.Drawing.Stretch();
					DrawingMapper.ReadStretch((StretchElement)childElement, instance.Stretch);
					break;
				case "blip":
					instance.Blip = new Valrozo.Documents.Drawing.Blip();
					DrawingMapper.ReadBlip((BlipNode)childElement, instance.Blip);
					// An empty embed id means the blip has no embedded image to load, so the case
					// ends after reading the blip's XML.
					if (string.IsNullOrEmpty(instance.Blip.Embed))
						break;
					try
					{
						// A direct cast is used here, so a part that is not ImageData throws and
						// lands in the catch. The picture-shape resolver instead uses an as-cast
						// and gets null for such a part.
						ImageData imagePart = (ImageData)context.Resolver.GetPartById(instance.Blip.Embed);
						instance.Blip.EmbedPicture = new Valrozo.Documents.Drawing.Picture();
						instance.Blip.EmbedPicture.LoadFrom(imagePart);
					}
					catch (Exception)
					{
						// Only Embed is cleared on failure. If LoadFrom was the call that threw,
						// the Picture created above stays assigned to EmbedPicture.
						instance.Blip.Embed = null;
					}
					break;
				case "srcRect":
					instance.SourceRectangle = new Valrozo.Documents.Drawing.Rectangle();
					DrawingMapper.ReadRectangle((RectangleElement)childElement, instance.SourceRectangle);
					break;
			}
		}
	}

	/// <summary>
	/// Copies the two lock flags to clientData attributes only when they have values, so a
	/// LockFlags with both flags null yields a bare clientData element.
	/// </summary>
	public static void Serialize(LockFlags instance, ClientDataElement element)
	{
		if (instance.LockText.HasValue)
			element.LockText = BoolValue.FromBoolean(instance.LockText.Value);
		if (instance.LockAspect.HasValue)
			element.LockAspect = BoolValue.FromBoolean(instance.LockAspect.Value);
	}

	/// <summary>
	/// Each attribute is copied only when the XML element carries it with a value; an absent
	/// attribute leaves the flag null rather than false.
	/// </summary>
	public static void Deserialize(ClientDataElement element, LockFlags instance)
	{
		if (element.LockText != null && element.LockText.HasValue)
			instance.LockText = new bool?(element.LockText.Value);
		if (element.LockAspect != null && element.LockAspect.HasValue)
			instance.LockAspect = new bool?(element.LockAspect.Value);
	}

	/// <summary>
	/// Writes a column index as element text. A null value leaves the element without text, which
	/// Deserialize(MarkerColumnIndex...) reads back as null.
	/// </summary>
	public static void Serialize(System.Nullable<uint> value, MarkerColumnIndex element)
	{
		if (value.HasValue)
			element.SetText(value.ToString());
	}

	/// <summary>
	/// Parses the element text as an unsigned integer, and returns null for empty or missing text.
	/// uint.Parse throws on text that is not a whole non-negative number, such as -1 or 1.5, and on
	/// values above 4294967295.
	/// </summary>
	public static void Deserialize(MarkerColumnIndex element, out System.Nullable<uint> value)
	{
		value = new System.Nullable<uint>();
		if (!string.IsNullOrEmpty(element.Text))
			value = new System.Nullable<uint>(uint.Parse(element.Text));
	}

	/// <summary>
	/// Writes a column offset as signed text; a null value writes nothing.
	/// </summary>
	public static void Serialize(System.Nullable<int> value, MarkerColumnOffset element)
	{
		if (value.HasValue)
			element.SetText(value.ToString());
	}

	/// <summary>
	/// Signed counterpart used for column offsets, so a negative offset such as -9525 parses.
	/// int.Parse throws on text that is not numeric or is outside the int range.
	/// </summary>
	public static void Deserialize(MarkerColumnOffset element, out System.Nullable<int> value)
	{
		value = new System.Nullable<int>();
		if (!string.IsNullOrEmpty(element.Text))
			value = new System.Nullable<int>(int.Parse(element.Text));
	}

	/// <summary>
	/// Writes a connection shape. Model members map onto XML members with other names: Name goes to
	/// the macro attribute, IsVisible to published, Fill to the non-visual connector properties,
	/// and Properties to the shape properties. Child parts are set through typed properties on the
	/// element rather than appended.
	/// </summary>
	public static void Serialize(ShapeObject instance, XmlShapeObjectElement element, WriteContext context)
	{
		if (instance.Name != null)
			element.Macro = StringValue.FromString(instance.Name);
		if (instance.IsVisible.HasValue)
			element.Published = BoolValue.FromBoolean(instance.IsVisible.Value);
		if (instance.Style != null)
		{
			ShapeStyleElement shapeStyle = new ShapeStyleElement();
			AnchorReader.Serialize(instance.Style, shapeStyle);
			element.ShapeStyle = shapeStyle;
		}
		if (instance.Fill != null)
		{
			NonVisualConnectorProperties nonVisualProperties = new NonVisualConnectorProperties();
			AnchorReader.Serialize(instance.Fill, nonVisualProperties);
			element.NonVisualConnectionShapeProperties = nonVisualProperties;
		}
		if (instance.Properties != null)
		{
			ShapePropertiesElement shapeProperties = new ShapePropertiesElement();
			AnchorReader.Serialize(instance.Properties, shapeProperties, context);
			element.ShapeProperties = shapeProperties;
		}
	}

	/// <summary>
	/// Reverse of the connection-shape writer. The macro attribute fills Name, published fills
	/// IsVisible, nvCxnSpPr fills Fill, and spPr and style fill Properties and Style. Each
	/// recognised child gets a fresh model object, and unrecognised children are ignored.
	/// </summary>
	public static void Deserialize(XmlShapeObjectElement element, ShapeObject instance, PictureProvider context)
	{
		if (element.Macro != null && element.Macro.HasValue)
			instance.Name = element.Macro.Value;
		if (element.Published != null && element.Published.HasValue)
			instance.IsVisible = new bool?(element.Published.Value);
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "nvCxnSpPr":
					instance.Fill = new ShapeContainer();
					AnchorReader.Deserialize((NonVisualConnectorProperties)childElement, instance.Fill);
					break;
				case "spPr":
					instance.Properties = new Valrozo.Documents.Drawing.ShapeProperties();
					AnchorReader.Deserialize((ShapePropertiesElement)childElement, instance.Properties, context);
					break;
				case "style":
					instance.Style = new Valrozo.Documents.Drawing.ShapeStyle();
					AnchorReader.Deserialize((ShapeStyleElement)childElement, instance.Style);
					break;
			}
		}
	}

	/// <summary>
	/// Copies extent width and height. Each attribute is written only when its model value is set,
	/// so a Size2D holding only Cx yields an ext element with no cy.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Drawing.Size2D instance, ExtentElement element)
	{
		if (instance.Cx.HasValue)
			element.Cx = LongConverter2.FromInt64(instance.Cx.Value);
		if (instance.Cy.HasValue)
			element.Cy = LongConverter2.FromInt64(instance.Cy.Value);
	}

	/// <summary>
	/// Each dimension is copied only when its attribute exists with a value, so a missing attribute
	/// leaves that dimension null.
	/// </summary>
	public static void Deserialize(ExtentElement element, Valrozo.Documents.Drawing.Size2D instance)
	{
		if (element.Cx != null && element.Cx.HasValue)
			instance.Cx = new long?(element.Cx.Value);
		if (element.Cy != null && element.Cy.HasValue)
			instance.Cy = new long?(element.Cy.Value);
	}

	/// <summary>
	/// From and to markers share the marker child layout, so both overloads cast to MarkerElement
	/// and reuse the common marker writer.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Spreadsheets.Marker instance, FromMarkerElement element)
	{
		AnchorReader.Serialize(instance, (MarkerElement)element);
	}

	public static void Deserialize(FromMarkerElement element, Valrozo.Documents.Spreadsheets.Marker instance)
	{
		AnchorReader.Deserialize((MarkerElement)element, instance);
	}

	/// <summary>
	/// Writes a chart graphic frame. nvGraphicFramePr and xfrm are always produced: missing
	/// NonVisualProperties gives an empty non-visual element, and a missing Transform is written
	/// from a new Transform2D. When ChartSpace is set, a chart part is created and the frame's
	/// graphic data refers to it by relationship id. Without a ChartSpace, no graphic is written at
	/// all.
	/// </summary>
	public static void Serialize(ChartDrawing instance, GraphicFrameElement element, ExcelWritingContext context)
	{
		if (instance.Macro != null)
			element.Macro = StringValue.FromString(instance.Macro);
		if (instance.Published.HasValue)
			element.Published = BoolValue.FromBoolean(instance.Published.Value);
		if (instance.NonVisualProperties != null)
		{
			GraphicFrameNonVisualProperties nonVisualProperties = new GraphicFrameNonVisualProperties();
			element.NonVisualGraphicFrameProperties = nonVisualProperties;
			AnchorReader.Serialize(instance.NonVisualProperties, nonVisualProperties);
		}
		else
		{
			GraphicFrameNonVisualProperties nonVisualProperties = new GraphicFrameNonVisualProperties();
			element.NonVisualGraphicFrameProperties = nonVisualProperties;
		}
		if (instance.Transform != null)
		{
			GraphicFrameTransformElement transform = new GraphicFrameTransformElement();
			element.Transform = transform;
			AnchorReader.Serialize(instance.Transform, transform);
		}
		else
		{
			GraphicFrameTransformElement transform = new GraphicFrameTransformElement();
			element.Transform = transform;
			AnchorReader.Serialize(new Valrozo.Documents.Drawing.Transform2D(), transform);
		}
		if (instance.ChartSpace != null)
		{
			// The relationship id is taken once and used twice: as the id of the new chart part
			// and as the id on the chart reference inside graphicData. That shared id is how the
			// reader finds the part again.
			string relationshipId = context.RelationshipIds.NextId();
			ChartPart chartPart = context.Parts.AddNewPart<ChartPart>(relationshipId);
			chartPart.ChartSpace = new ChartSpaceElement();
			ChartSerializer.WriteChartSpace(instance.ChartSpace, chartPart.ChartSpace, context);
			GraphicElement graphic = new GraphicElement();
			TargetNode graphicData = new TargetNode();
			// The graphicData uri is the DrawingML chart namespace, which marks the reference it
			// contains as a chart reference.
			graphicData.Uri = StringValue.FromString("http://schemas.openxmlformats.org/drawingml/2006/chart");
			DataElement chartReference = new DataElement();
			chartReference.Id = StringValue.FromString(relationshipId);
			graphicData.Append(chartReference);
			graphic.GraphicData = graphicData;
			element.Graphic = graphic;
		}
	}

	/// <summary>
	/// Reads a chart graphic frame. The graphic child is first read into a ChartDataHolder. The
	/// chart part is looked up only when the holder has a non-empty chart relationship id, and
	/// ChartSpace stays null when that id is missing or resolves to something other than a
	/// ChartPart.
	/// </summary>
	public static void Deserialize(GraphicFrameElement element, ChartDrawing instance, SpreadsheetExporter context)
	{
		if (element.Macro != null && element.Macro.HasValue)
			instance.Macro = element.Macro.Value;
		if (element.Published != null && element.Published.HasValue)
			instance.Published = new bool?(element.Published.Value);
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "graphic":
					{
						ChartDataHolder holder = new ChartDataHolder();
						DrawingMapper.ReadGraphic((GraphicElement)childElement, holder);
						if (holder.GraphicData == null || holder.GraphicData.Chart == null || string.IsNullOrEmpty(holder.GraphicData.Chart.RelationshipId))
							break;
						ChartPart chartPart = context.Resolver.GetPartById(holder.GraphicData.Chart.RelationshipId) as ChartPart;
						if (chartPart == null)
							break;
						// ChartSpace is created only after a ChartPart has been found, so a frame
						// whose reference cannot be resolved keeps a null ChartSpace rather than
						// an empty one.
						instance.ChartSpace = new Valrozo.Documents.Drawing.Charts.ChartSpace();
						ChartSerializer.ReadChartSpace(chartPart.ChartSpace, instance.ChartSpace, context);
						break;
					}
				case "nvGraphicFramePr":
					instance.NonVisualProperties = new GraphicFrameProperties();
					AnchorReader.Deserialize((GraphicFrameNonVisualProperties)childElement, instance.NonVisualProperties);
					break;
				case "xfrm":
					instance.Transform = new Valrozo.Documents.Drawing.Transform2D();
					AnchorReader.Deserialize((GraphicFrameTransformElement)childElement, instance.Transform);
					break;
			}
		}
	}

	/// <summary>
	/// Writes a group shape: non-visual group properties, group shape properties, then one child
	/// element for each member that is set. Each member holds at most one child, so a group written
	/// here contains at most one shape, one graphic frame, one connection shape and one picture, in
	/// that order.
	/// </summary>
	public static void Serialize(ShapeDrawing instance, DrawingXmlElement element, ExcelWritingContext context)
	{
		if (instance.ShapeProperties != null)
		{
			GroupNonVisualProperties nonVisualProperties = new GroupNonVisualProperties();
			element.Append(nonVisualProperties);
			AnchorReader.Serialize(instance.ShapeProperties, nonVisualProperties);
		}
		if (instance.ShapeFormat != null)
		{
			GroupShapeProperties groupShapeProperties = new GroupShapeProperties();
			element.Append(groupShapeProperties);
			AnchorReader.Serialize(instance.ShapeFormat, groupShapeProperties, context);
		}
		if (instance.DrawingShape != null)
		{
			ShapeXml shape = new ShapeXml();
			element.Append(shape);
			AnchorReader.Serialize(instance.DrawingShape, shape, context);
		}
		if (instance.TextBody != null)
		{
			GraphicFrameElement graphicFrame = new GraphicFrameElement();
			element.Append(graphicFrame);
			// TextBody holds a ChartDrawing, so it is written as a graphic frame through the
			// chart-frame writer, which may register a chart part.
			AnchorReader.Serialize(instance.TextBody, graphicFrame, context);
		}
		if (instance.Extensions != null)
		{
			XmlShapeObjectElement connectionShape = new XmlShapeObjectElement();
			element.Append(connectionShape);
			AnchorReader.Serialize(instance.Extensions, connectionShape, context);
		}
		if (instance.PictureDrawing != null)
		{
			PictureShapeXml picture = new PictureShapeXml();
			element.Append(picture);
			AnchorReader.Serialize(instance.PictureDrawing, picture, context);
		}
	}

	/// <summary>
	/// Reads a group shape. Each child kind fills a single member, so when the XML has several sp,
	/// graphicFrame, pic or cxnSp children, only the last of each kind is kept. Nested grpSp
	/// children are not in the switch and are skipped.
	/// </summary>
	public static void Deserialize(DrawingXmlElement element, ShapeDrawing instance, SpreadsheetExporter context)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "sp":
					instance.DrawingShape = new Valrozo.Documents.Spreadsheets.Shape();
					AnchorReader.Deserialize((ShapeXml)childElement, instance.DrawingShape, context);
					break;
				case "graphicFrame":
					instance.TextBody = new ChartDrawing();
					AnchorReader.Deserialize((GraphicFrameElement)childElement, instance.TextBody, context);
					break;
				// As in the anchor path, relationship resolution runs after reading this
				// picture, so its link holds the target URI rather than the raw id.
				case "pic":
					instance.PictureDrawing = new Valrozo.Documents.Spreadsheets.PictureShape();
					AnchorReader.Deserialize((PictureShapeXml)childElement, instance.PictureDrawing, context);
					AnchorReader.Deserialize(context, instance.PictureDrawing);
					break;
				case "cxnSp":
					instance.Extensions = new ShapeObject();
					AnchorReader.Deserialize((XmlShapeObjectElement)childElement, instance.Extensions, context);
					break;
				case "grpSpPr":
					instance.ShapeFormat = new ShapeFormatting();
					AnchorReader.Deserialize((GroupShapeProperties)childElement, instance.ShapeFormat, context);
					break;
				case "nvGrpSpPr":
					instance.ShapeProperties = new ShapeProperties2();
					AnchorReader.Deserialize((GroupNonVisualProperties)childElement, instance.ShapeProperties);
					break;
			}
		}
	}

	/// <summary>
	/// Writes group shape properties. BlackWhiteMode is converted to PatternColorMode by a numeric
	/// enum cast, so the two enums must keep matching underlying values. Children follow a fixed
	/// order: transform, noFill, solidFill, blipFill, grpFill, effect list, effect DAG, then scene.
	/// </summary>
	public static void Serialize(ShapeFormatting instance, GroupShapeProperties element, ExcelWritingContext context)
	{
		if (instance.BlackWhiteMode.HasValue)
			element.BwMode = EnumConverter<PatternColorMode>.FromValue((PatternColorMode)instance.BlackWhiteMode.Value);
		if (instance.Transform != null)
		{
			Transform2DElement2 transform = new Transform2DElement2();
			element.Append(transform);
			DrawingMapper.WriteTransformGroup(instance.Transform, transform);
		}
		if (instance.NoFillOption != null)
		{
			NoFillElement noFill = new NoFillElement();
			element.Append(noFill);
			DrawingMapper.WriteNoFill(instance.NoFillOption, noFill, context);
		}
		if (instance.SolidColor != null)
		{
			SolidFillElement solidFill = new SolidFillElement();
			element.Append(solidFill);
			DrawingMapper.WriteSolidFill(instance.SolidColor, solidFill, context);
		}
		if (instance.Picture != null)
		{
			PictureBlipFillElement blipFill = new PictureBlipFillElement();
			element.Append(blipFill);
			// The group's picture fill uses the blip-fill writer in this class, so it also
			// registers image relationships and rewrites the model's Embed id.
			AnchorReader.Serialize(instance.Picture, blipFill, context);
		}
		if (instance.Outline != null)
		{
			FillStyleElement groupFill = new FillStyleElement();
			element.Append(groupFill);
			DrawingMapper.ApplyShapeContext(instance.Outline, groupFill, context);
		}
		if (instance.Effects != null)
		{
			EffectListElement effectList = new EffectListElement();
			element.Append(effectList);
			DrawingMapper.WriteEffectList(instance.Effects, effectList, context);
		}
		if (instance.EffectGroup != null)
		{
			EffectDagElement effectDag = new EffectDagElement();
			element.Append(effectDag);
			DrawingMapper.WriteEffectDag(instance.EffectGroup, effectDag);
		}
		if (instance.Scene != null)
		{
			Scene3DNode scene3D = new Scene3DNode();
			element.Append(scene3D);
			DrawingMapper.WriteScene3D(instance.Scene, scene3D);
		}
	}

	/// <summary>
	/// Reads group shape properties; bwMode is cast to BlackWhiteModeType by numeric value. Unlike
	/// ShapeProperties, each fill kind here has its own member, so noFill, solidFill, blipFill and
	/// grpFill can all be set at once when the XML contains them.
	/// </summary>
	public static void Deserialize(GroupShapeProperties element, ShapeFormatting instance, SpreadsheetExporter context)
	{
		if (element.BwMode != null && element.BwMode.HasValue)
			instance.BlackWhiteMode = new System.Nullable<Valrozo.Documents.Drawing.BlackWhiteModeType>((Valrozo.Documents.Drawing.BlackWhiteModeType)element.BwMode.Value);
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "noFill":
					instance.NoFillOption = new Valrozo.Documents.Drawing.NoFill();
					DrawingMapper.ReadNoFill((NoFillElement)childElement, instance.NoFillOption);
					break;
				case "solidFill":
					instance.SolidColor = new Valrozo.Documents.Drawing.SolidFill();
					DrawingMapper.ReadSolidFill((SolidFillElement)childElement, instance.SolidColor);
					break;
				case "blipFill":
					instance.Picture = new Valrozo.Documents.Drawing.BlipFill();
					// Uses the blip-fill reader in this class, so an embedded image is resolved
					// through context while the group properties are read.
					AnchorReader.Deserialize((PictureBlipFillElement)childElement, instance.Picture, context);
					break;
				case "scene3d":
					instance.Scene = new Valrozo.Documents.Drawing.Scene3D();
					DrawingMapper.ReadScene3D((Scene3DNode)childElement, instance.Scene);
					break;
				case "grpFill":
					instance.Outline = new XmlFillStyle();
					DrawingMapper.ApplyShapeTarget((FillStyleElement)childElement, instance.Outline);
					break;
				case "effectLst":
					instance.Effects = new Valrozo.Documents.Drawing.EffectList();
					DrawingMapper.ReadEffectList((EffectListElement)childElement, instance.Effects, context);
					break;
				case "effectDag":
					instance.EffectGroup = new Valrozo.Documents.Drawing.EffectContainer();
					DrawingMapper.ReadEffectDag((EffectDagElement)childElement, instance.EffectGroup);
					break;
				case "xfrm":
					instance.Transform = new Valrozo.Documents.Drawing.TransformGroup();
					DrawingMapper.ReadTransformGroup((Transform2DElement2)childElement, instance.Transform);
					break;
			}
		}
	}

	/// <summary>
	/// Writes the four parts of a marker, each only when it is set. The indexes are held as int but
	/// written as uint. In C#'s default unchecked context a negative index such as -1 would be
	/// written as 4294967295; offsets stay signed.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Spreadsheets.Marker instance, MarkerElement element)
	{
		if (instance.RowOffset.HasValue)
		{
			MarkerRowOffset rowOffset = new MarkerRowOffset();
			AnchorReader.Serialize(instance.RowOffset, rowOffset);
			element.RowOffset = rowOffset;
		}
		if (instance.ColumnIndex.HasValue)
		{
			MarkerColumnIndex columnIndex = new MarkerColumnIndex();
			AnchorReader.Serialize(new System.Nullable<uint>((uint)instance.ColumnIndex.Value), columnIndex);
			element.ColumnIndex = columnIndex;
		}
		if (instance.ColumnOffset.HasValue)
		{
			MarkerColumnOffset columnOffset = new MarkerColumnOffset();
			AnchorReader.Serialize(instance.ColumnOffset, columnOffset);
			element.ColumnOffset = columnOffset;
		}
		if (instance.RowIndex.HasValue)
		{
			MarkerRowIndex rowIndex = new MarkerRowIndex();
			AnchorReader.Serialize(new System.Nullable<uint>((uint)instance.RowIndex.Value), rowIndex);
			element.RowIndex = rowIndex;
		}
	}

	/// <summary>
	/// Reads a marker. The col and row text is parsed as uint and then cast to int, so in the
	/// default unchecked context 2147483648 becomes -2147483648. An empty col or row leaves the
	/// existing index untouched. Offsets are assigned directly, so an empty colOff or rowOff sets
	/// the offset to null.
	/// </summary>
	public static void Deserialize(MarkerElement element, Valrozo.Documents.Spreadsheets.Marker instance)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "col":
					System.Nullable<uint> columnIndex;
					AnchorReader.Deserialize((MarkerColumnIndex)childElement, out columnIndex);
					if (columnIndex.HasValue)
						instance.ColumnIndex = new int?((int)columnIndex.Value);
					break;
				case "colOff":
					System.Nullable<int> columnOffset;
					AnchorReader.Deserialize((MarkerColumnOffset)childElement, out columnOffset);
					instance.ColumnOffset = columnOffset;
					break;
				case "row":
					System.Nullable<uint> rowIndex;
					AnchorReader.Deserialize((MarkerRowIndex)childElement, out rowIndex);
					if (rowIndex.HasValue)
						instance.RowIndex = new int?((int)rowIndex.Value);
					break;
				case "rowOff":
					System.Nullable<int> rowOffset;
					AnchorReader.Deserialize((MarkerRowOffset)childElement, out rowOffset);
					instance.RowOffset = rowOffset;
					break;
			}
		}
	}

	/// <summary>
	/// Writes the non-visual connector properties held by a ShapeContainer: Connector becomes the
	/// connector drawing properties and CommonProperties becomes the shared cNvPr element.
	/// </summary>
	public static void Serialize(ShapeContainer instance, NonVisualConnectorProperties element)
	{
		if (instance.Connector != null)
		{
			ConnectorNonVisualDrawingProperties connectorProperties = new ConnectorNonVisualDrawingProperties();
			AnchorReader.Serialize(instance.Connector, connectorProperties);
			element.ConnectorDrawingProperties = connectorProperties;
		}
		if (instance.CommonProperties != null)
		{
			NonVisualDrawingProperties drawingProperties = new NonVisualDrawingProperties();
			AnchorReader.Serialize(instance.CommonProperties, drawingProperties);
			element.NonVisualDrawing = drawingProperties;
		}
	}

	/// <summary>
	/// Reads cNvCxnSpPr into Connector and cNvPr into CommonProperties; each case replaces any
	/// earlier value of the same kind.
	/// </summary>
	public static void Deserialize(NonVisualConnectorProperties element, ShapeContainer instance)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "cNvCxnSpPr":
					instance.Connector = new ConnectorStyle();
					AnchorReader.Deserialize((ConnectorNonVisualDrawingProperties)childElement, instance.Connector);
					break;
				case "cNvPr":
					instance.CommonProperties = new CommonProperties();
					AnchorReader.Deserialize((NonVisualDrawingProperties)childElement, instance.CommonProperties);
					break;
			}
		}
	}

	/// <summary>
	/// Writes connector connection sites and locks. StartSite and EndSite share one model type but
	/// map to different element types, and ShapeType supplies the connector lock flags through
	/// DrawingMapper.WriteBoolProperties.
	/// </summary>
	public static void Serialize(ConnectorStyle instance, ConnectorNonVisualDrawingProperties element)
	{
		if (instance.StartSite != null)
		{
			RectangleElementModel startConnection = new RectangleElementModel();
			DrawingMapper.WriteBaseRectangle(instance.StartSite, startConnection);
			element.StartConnection = startConnection;
		}
		if (instance.EndSite != null)
		{
			EndConnectionElement endConnection = new EndConnectionElement();
			DrawingMapper.WriteBaseRectangle(instance.EndSite, endConnection);
			element.EndConnection = endConnection;
		}
		if (instance.ShapeType != null)
		{
			BoolPropertySource connectorLocks = new BoolPropertySource();
			DrawingMapper.WriteBoolProperties(instance.ShapeType, connectorLocks);
			element.ConnectorLocks = connectorLocks;
		}
	}

	/// <summary>
	/// Reads the connector children; stCxn and endCxn each become a fresh UintRange, and cxnSpLocks
	/// fills ShapeType.
	/// </summary>
	public static void Deserialize(ConnectorNonVisualDrawingProperties element, ConnectorStyle instance)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "cxnSpLocks":
					instance.ShapeType = new ChartToggles();
					DrawingMapper.ReadBoolProperties((BoolPropertySource)childElement, instance.ShapeType);
					break;
				case "endCxn":
					instance.EndSite = new UintRange();
					DrawingMapper.ReadBaseRectangle((EndConnectionElement)childElement, instance.EndSite);
					break;
				case "stCxn":
					instance.StartSite = new UintRange();
					DrawingMapper.ReadBaseRectangle((RectangleElementModel)childElement, instance.StartSite);
					break;
			}
		}
	}

	/// <summary>
	/// Maps the shared cNvPr properties. The model's Name goes to the element's Description and the
	/// model's Description to the element's Name; the reader below applies the same mapping in
	/// reverse, so a read followed by a write puts each value back where it came from. Id is cast
	/// from int to uint.
	/// </summary>
	public static void Serialize(CommonProperties instance, NonVisualDrawingProperties element)
	{
		if (instance.Name != null)
			element.Description = StringValue.FromString(instance.Name);
		if (instance.Hidden.HasValue)
			element.Hidden = BoolValue.FromBoolean(instance.Hidden.Value);
		if (instance.Id.HasValue)
			element.Id = UIntValue.FromUInt32((uint)instance.Id.Value);
		if (instance.Description != null)
			element.Name = StringValue.FromString(instance.Description);
	}

	/// <summary>
	/// Reverse of the writer above. Id is cast back from uint to int, so in the default unchecked
	/// context an id above 2147483647 becomes negative.
	/// </summary>
	public static void Deserialize(NonVisualDrawingProperties element, CommonProperties instance)
	{
		if (element.Description != null && element.Description.HasValue)
			instance.Name = element.Description.Value;
		if (element.Hidden != null && element.Hidden.HasValue)
			instance.Hidden = new bool?(element.Hidden.Value);
		if (element.Id != null && element.Id.HasValue)
			instance.Id = new int?((int)element.Id.Value);
		if (element.Name != null && element.Name.HasValue)
			instance.Description = element.Name.Value;
	}

	/// <summary>
	/// Writes graphic frame locks as the only child of the frame's drawing properties, and only
	/// when Locks is set.
	/// </summary>
	public static void Serialize(GraphicFrameLocking instance, GraphicFrameDrawingProperties element)
	{
		if (instance.Locks != null)
		{
			GraphicFrameLocksElement locks = new GraphicFrameLocksElement();
			element.Append(locks);
			DrawingMapper.WriteFrameLocks(instance.Locks, locks);
		}
	}

	/// <summary>
	/// Only graphicFrameLocks is recognised; a later one replaces an earlier one.
	/// </summary>
	public static void Deserialize(GraphicFrameDrawingProperties element, GraphicFrameLocking instance)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			string localName = childElement.XmlName;
			if (localName != null && localName == "graphicFrameLocks")
			{
				instance.Locks = new Valrozo.Documents.Drawing.GraphicFrameLocks();
				DrawingMapper.ReadFrameLocks((GraphicFrameLocksElement)childElement, instance.Locks);
			}
		}
	}

	/// <summary>
	/// Writes the non-visual properties of a graphic frame: Locks becomes the graphic frame drawing
	/// properties and CommonProperties becomes cNvPr, both set through typed properties.
	/// </summary>
	public static void Serialize(GraphicFrameProperties instance, GraphicFrameNonVisualProperties element)
	{
		if (instance.Locks != null)
		{
			GraphicFrameDrawingProperties drawingProperties = new GraphicFrameDrawingProperties();
			element.GraphicFrameDrawing = drawingProperties;
			AnchorReader.Serialize(instance.Locks, drawingProperties);
		}
		if (instance.CommonProperties != null)
		{
			NonVisualDrawingProperties nonVisualDrawing = new NonVisualDrawingProperties();
			element.NonVisualDrawing = nonVisualDrawing;
			AnchorReader.Serialize(instance.CommonProperties, nonVisualDrawing);
		}
	}

	/// <summary>
	/// Reads cNvPr and cNvGraphicFramePr, creating fresh model objects; other children are ignored.
	/// </summary>
	public static void Deserialize(GraphicFrameNonVisualProperties element, GraphicFrameProperties instance)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "cNvPr":
					instance.CommonProperties = new CommonProperties();
					AnchorReader.Deserialize((NonVisualDrawingProperties)childElement, instance.CommonProperties);
					break;
				case "cNvGraphicFramePr":
					instance.Locks = new GraphicFrameLocking();
					AnchorReader.Deserialize((GraphicFrameDrawingProperties)childElement, instance.Locks);
					break;
			}
		}
	}

	/// <summary>
	/// Writes group shape locks as the only child of the group drawing properties, and only when
	/// Lock is set.
	/// </summary>
	public static void Serialize(ShapeLayout instance, GroupShapeDrawingProperties element)
	{
		if (instance.Lock != null)
		{
			GroupShapeLocksElement locks = new GroupShapeLocksElement();
			element.Append(locks);
			DrawingMapper.WriteLockSettings(instance.Lock, locks);
		}
	}

	/// <summary>
	/// Only grpSpLocks is recognised, and it is read into a fresh AxisToggles through
	/// DrawingMapper.ReadLockSettings.
	/// </summary>
	public static void Deserialize(GroupShapeDrawingProperties element, ShapeLayout instance)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			string localName = childElement.XmlName;
			if (localName != null && localName == "grpSpLocks")
			{
				instance.Lock = new AxisToggles();
				DrawingMapper.ReadLockSettings((GroupShapeLocksElement)childElement, instance.Lock);
			}
		}
	}

	/// <summary>
	/// Writes non-visual group properties: Layout becomes the group drawing properties and
	/// CommonProperties becomes cNvPr.
	/// </summary>
	public static void Serialize(ShapeProperties2 instance, GroupNonVisualProperties element)
	{
		if (instance.Layout != null)
		{
			GroupShapeDrawingProperties drawingProperties = new GroupShapeDrawingProperties();
			AnchorReader.Serialize(instance.Layout, drawingProperties);
			element.GroupShapeDrawing = drawingProperties;
		}
		if (instance.CommonProperties != null)
		{
			NonVisualDrawingProperties nonVisualDrawing = new NonVisualDrawingProperties();
			AnchorReader.Serialize(instance.CommonProperties, nonVisualDrawing);
			element.NonVisualDrawing = nonVisualDrawing;
		}
	}

	/// <summary>
	/// Reads cNvPr into CommonProperties and cNvGrpSpPr into Layout; each recognised child replaces
	/// any earlier value.
	/// </summary>
	public static void Deserialize(GroupNonVisualProperties element, ShapeProperties2 instance)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "cNvPr":
					instance.CommonProperties = new CommonProperties();
					AnchorReader.Deserialize((NonVisualDrawingProperties)childElement, instance.CommonProperties);
					break;
				case "cNvGrpSpPr":
					instance.Layout = new ShapeLayout();
					AnchorReader.Deserialize((GroupShapeDrawingProperties)childElement, instance.Layout);
					break;
			}
		}
	}

	/// <summary>
	/// Writes picture drawing properties. IsEnabled maps to the preferRelativeResize attribute, and
	/// Locks is appended as picLocks through DrawingMapper.WriteFontStyleFlags.
	/// </summary>
	public static void Serialize(ConnectionInfo2 instance, PictureDrawingPropertiesElement element)
	{
		if (instance.IsEnabled.HasValue)
			element.PreferRelativeResize = BoolValue.FromBoolean(instance.IsEnabled.Value);
		if (instance.Locks != null)
		{
			FontStyleTarget pictureLocks = new FontStyleTarget();
			element.Append(pictureLocks);
			DrawingMapper.WriteFontStyleFlags(instance.Locks, pictureLocks);
		}
	}

	/// <summary>
	/// preferRelativeResize is copied only when present; picLocks is the only child read, into a
	/// fresh ConnectionLocks.
	/// </summary>
	public static void Deserialize(PictureDrawingPropertiesElement element, ConnectionInfo2 instance)
	{
		if (element.PreferRelativeResize != null && element.PreferRelativeResize.HasValue)
			instance.IsEnabled = new bool?(element.PreferRelativeResize.Value);
		foreach (XmlNode childElement in element.ChildNodes)
		{
			string localName = childElement.XmlName;
			if (localName != null && localName == "picLocks")
			{
				instance.Locks = new ConnectionLocks();
				DrawingMapper.ReadFontStyleFlags((FontStyleTarget)childElement, instance.Locks);
			}
		}
	}

	/// <summary>
	/// Writes a picture's non-visual properties: CommonProperties becomes cNvPr and Info becomes
	/// the picture drawing properties.
	/// </summary>
	public static void Serialize(ShapeMetadata instance, PictureNonVisualProperties element)
	{
		if (instance.CommonProperties != null)
		{
			NonVisualDrawingProperties nonVisualDrawing = new NonVisualDrawingProperties();
			AnchorReader.Serialize(instance.CommonProperties, nonVisualDrawing);
			element.NonVisualDrawing = nonVisualDrawing;
		}
		if (instance.Info != null)
		{
			PictureDrawingPropertiesElement pictureDrawing = new PictureDrawingPropertiesElement();
			AnchorReader.Serialize(instance.Info, pictureDrawing);
			element.PictureDrawing = pictureDrawing;
		}
	}

	/// <summary>
	/// Reads cNvPr into CommonProperties and cNvPicPr into Info, with later children replacing
	/// earlier ones.
	/// </summary>
	public static void Deserialize(PictureNonVisualProperties element, ShapeMetadata instance)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "cNvPr":
					instance.CommonProperties = new CommonProperties();
					AnchorReader.Deserialize((NonVisualDrawingProperties)childElement, instance.CommonProperties);
					break;
				case "cNvPicPr":
					instance.Info = new ConnectionInfo2();
					AnchorReader.Deserialize((PictureDrawingPropertiesElement)childElement, instance.Info);
					break;
			}
		}
	}

	/// <summary>
	/// Writes shape drawing properties: IsTextBox maps to the TextBox attribute and ShapeLocks to
	/// the spLocks child.
	/// </summary>
	public static void Serialize(PictureLocking instance, ShapeDrawingPropertiesElement element)
	{
		if (instance.IsTextBox.HasValue)
			element.TextBox = BoolValue.FromBoolean(instance.IsTextBox.Value);
		if (instance.ShapeLocks != null)
		{
			ShapeLocksNode shapeLocks = new ShapeLocksNode();
			DrawingMapper.WriteShapeLocks(instance.ShapeLocks, shapeLocks);
			element.ShapeLocks = shapeLocks;
		}
	}

	/// <summary>
	/// The TextBox attribute is copied when present, and spLocks is read into a fresh ShapeLocks
	/// through DrawingMapper.CopyShapeLocks.
	/// </summary>
	public static void Deserialize(ShapeDrawingPropertiesElement element, PictureLocking instance)
	{
		if (element.TextBox != null && element.TextBox.HasValue)
			instance.IsTextBox = new bool?(element.TextBox.Value);
		foreach (XmlNode childElement in element.ChildNodes)
		{
			string localName = childElement.XmlName;
			if (localName != null && localName == "spLocks")
			{
				instance.ShapeLocks = new Valrozo.Documents.Drawing.ShapeLocks();
				DrawingMapper.CopyShapeLocks((ShapeLocksNode)childElement, instance.ShapeLocks);
			}
		}
	}

	/// <summary>
	/// Writes a shape's non-visual properties. CommonProperties is set through a property, while
	/// Locking is filled first and then appended as a child.
	/// </summary>
	public static void Serialize(PictureMetadata instance, ShapeNonVisualProperties element)
	{
		if (instance.CommonProperties != null)
		{
			NonVisualDrawingProperties nonVisualDrawing = new NonVisualDrawingProperties();
			AnchorReader.Serialize(instance.CommonProperties, nonVisualDrawing);
			element.NonVisualDrawing = nonVisualDrawing;
		}
		if (instance.Locking != null)
		{
			ShapeDrawingPropertiesElement shapeDrawing = new ShapeDrawingPropertiesElement();
			AnchorReader.Serialize(instance.Locking, shapeDrawing);
			element.Append(shapeDrawing);
		}
	}

	/// <summary>
	/// Reads cNvPr into CommonProperties and cNvSpPr into Locking.
	/// </summary>
	public static void Deserialize(ShapeNonVisualProperties element, PictureMetadata instance)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "cNvPr":
					instance.CommonProperties = new CommonProperties();
					AnchorReader.Deserialize((NonVisualDrawingProperties)childElement, instance.CommonProperties);
					break;
				case "cNvSpPr":
					instance.Locking = new PictureLocking();
					AnchorReader.Deserialize((ShapeDrawingPropertiesElement)childElement, instance.Locking);
					break;
			}
		}
	}

	/// <summary>
	/// Writes a one-cell anchor: the from marker is appended first, then the shared content
	/// follows. The cast to Anchor selects the shared overload; passed as OneCellAnchor, the call
	/// would resolve back to this method.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Spreadsheets.OneCellAnchor instance, IOneCellAnchorElement element, ExcelWritingContext context)
	{
		if (instance.FromMarker != null)
		{
			FromMarkerElement fromMarker = new FromMarkerElement();
			element.Append(fromMarker);
			AnchorReader.Serialize(instance.FromMarker, fromMarker);
		}
		AnchorReader.Serialize((Valrozo.Documents.Spreadsheets.Anchor)instance, element, context);
	}

	/// <summary>
	/// Reads a one-cell anchor in two passes: the first takes only from into a new Marker, and the
	/// second, through the Anchor overload, reads extent, drawing object and clientData.
	/// </summary>
	public static void Deserialize(IOneCellAnchorElement element, Valrozo.Documents.Spreadsheets.OneCellAnchor instance, SpreadsheetExporter context)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			string localName = childElement.XmlName;
			if (localName != null && localName == "from")
			{
				instance.FromMarker = new Valrozo.Documents.Spreadsheets.Marker();
				AnchorReader.Deserialize((FromMarkerElement)childElement, instance.FromMarker);
			}
		}
		AnchorReader.Deserialize(element, (Valrozo.Documents.Spreadsheets.Anchor)instance, context);
	}

	/// <summary>
	/// Writes a picture element: macro and published attributes, then nvPicPr, blipFill, spPr and
	/// style children in that order. The blip-fill writer registers image relationships, so the
	/// context must carry live parts and relationship ids.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Spreadsheets.PictureShape instance, PictureShapeXml picture, ExcelWritingContext context)
	{
		if (instance.Macro != null)
			picture.Macro = StringValue.FromString(instance.Macro);
		if (instance.Published.HasValue)
			picture.Published = BoolValue.FromBoolean(instance.Published.Value);
		if (instance.NonVisualPictureProperties != null)
		{
			PictureNonVisualProperties nonVisualPictureProperties = new PictureNonVisualProperties();
			picture.Append(nonVisualPictureProperties);
			AnchorReader.Serialize(instance.NonVisualPictureProperties, nonVisualPictureProperties);
		}
		if (instance.BlipFill != null)
		{
			PictureBlipFillElement blipFill = new PictureBlipFillElement();
			picture.Append(blipFill);
			AnchorReader.Serialize(instance.BlipFill, blipFill, context);
		}
		if (instance.ShapeProperties != null)
		{
			ShapePropertiesElement shapeProperties = new ShapePropertiesElement();
			picture.Append(shapeProperties);
			AnchorReader.Serialize(instance.ShapeProperties, shapeProperties, context);
		}
		if (instance.ShapeStyle != null)
		{
			ShapeStyleElement shapeStyle = new ShapeStyleElement();
			picture.Append(shapeStyle);
			AnchorReader.Serialize(instance.ShapeStyle, shapeStyle);
		}
	}

	/// <summary>
	/// Reads a picture element. An embedded image is resolved inside the blip-fill reader, but the
	/// blip's link id stays raw until the caller runs Deserialize(context, PictureShape).
	/// </summary>
	public static void Deserialize(PictureShapeXml element, Valrozo.Documents.Spreadsheets.PictureShape instance, SpreadsheetExporter context)
	{
		if (element.Macro != null && element.Macro.HasValue)
			instance.Macro = element.Macro.Value;
		if (element.Published != null && element.Published.HasValue)
			instance.Published = new bool?(element.Published.Value);
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "blipFill":
					instance.BlipFill = new Valrozo.Documents.Drawing.BlipFill();
					AnchorReader.Deserialize((PictureBlipFillElement)childElement, instance.BlipFill, context);
					break;
				case "nvPicPr":
					instance.NonVisualPictureProperties = new ShapeMetadata();
					AnchorReader.Deserialize((PictureNonVisualProperties)childElement, instance.NonVisualPictureProperties);
					break;
				case "spPr":
					instance.ShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
					AnchorReader.Deserialize((ShapePropertiesElement)childElement, instance.ShapeProperties, context);
					break;
				case "style":
					instance.ShapeStyle = new Valrozo.Documents.Drawing.ShapeStyle();
					AnchorReader.Deserialize((ShapeStyleElement)childElement, instance.ShapeStyle);
					break;
			}
		}
	}

	/// <summary>
	/// Writes a position's X and Y as attributes, each only when it has a value.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Drawing.Point2D instance, PositionElement element)
	{
		if (instance.X.HasValue)
			element.X = LongConverter2.FromInt64(instance.X.Value);
		if (instance.Y.HasValue)
			element.Y = LongConverter2.FromInt64(instance.Y.Value);
	}

	/// <summary>
	/// Each coordinate is copied only when its attribute is present, so a missing one stays null.
	/// </summary>
	public static void Deserialize(PositionElement element, Valrozo.Documents.Drawing.Point2D instance)
	{
		if (element.X != null && element.X.HasValue)
			instance.X = new long?(element.X.Value);
		if (element.Y != null && element.Y.HasValue)
			instance.Y = new long?(element.Y.Value);
	}

	/// <summary>
	/// Writes value.Value.ToString(), which gives the same digits the column writer gets from the
	/// nullable's ToString.
	/// </summary>
	public static void Serialize(System.Nullable<uint> value, MarkerRowIndex element)
	{
		if (value.HasValue)
			element.SetText(value.Value.ToString());
	}

	/// <summary>
	/// Same parsing as the column index: empty text gives null, and text that is not a non-negative
	/// whole number within the uint range throws.
	/// </summary>
	public static void Deserialize(MarkerRowIndex element, out System.Nullable<uint> value)
	{
		value = new System.Nullable<uint>();
		if (!string.IsNullOrEmpty(element.Text))
			value = new System.Nullable<uint>(uint.Parse(element.Text));
	}

	/// <summary>
	/// Writes a row offset as signed text; a null value writes nothing.
	/// </summary>
	public static void Serialize(System.Nullable<int> value, MarkerRowOffset element)
	{
		if (value.HasValue)
			element.SetText(value.ToString());
	}

	/// <summary>
	/// Empty text gives null; otherwise int.Parse must succeed or it throws.
	/// </summary>
	public static void Deserialize(MarkerRowOffset element, out System.Nullable<int> value)
	{
		value = new System.Nullable<int>();
		if (!string.IsNullOrEmpty(element.Text))
			value = new System.Nullable<int>(int.Parse(element.Text));
	}

	/// <summary>
	/// Writes a shape: the text-lock, macro, published and text-link attributes when set, then
	/// nvSpPr, spPr, style and txBody children in that order.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Spreadsheets.Shape instance, ShapeXml element, WriteContext context)
	{
		if (instance.LockText.HasValue)
			element.TextBoxLocked = BoolValue.FromBoolean(instance.LockText.Value);
		if (instance.Macro != null)
			element.Macro = StringValue.FromString(instance.Macro);
		if (instance.Published.HasValue)
			element.Published = BoolValue.FromBoolean(instance.Published.Value);
		if (instance.TextLink != null)
			element.TextLink = StringValue.FromString(instance.TextLink);
		if (instance.NonVisualShapeProperties != null)
		{
			ShapeNonVisualProperties nonVisualShapeProperties = new ShapeNonVisualProperties();
			element.Append(nonVisualShapeProperties);
			AnchorReader.Serialize(instance.NonVisualShapeProperties, nonVisualShapeProperties);
		}
		if (instance.ShapeProperties != null)
		{
			ShapePropertiesElement shapeProperties = new ShapePropertiesElement();
			element.Append(shapeProperties);
			AnchorReader.Serialize(instance.ShapeProperties, shapeProperties, context);
		}
		if (instance.ShapeStyle != null)
		{
			ShapeStyleElement shapeStyle = new ShapeStyleElement();
			element.Append(shapeStyle);
			AnchorReader.Serialize(instance.ShapeStyle, shapeStyle);
		}
		if (instance.TextBody != null)
		{
			ShapeTextBodyElement textBody = new ShapeTextBodyElement();
			element.Append(textBody);
			AnchorReader.Serialize(instance.TextBody, textBody);
		}
	}

	/// <summary>
	/// Reads a shape. Each attribute is copied only when present, and nvSpPr, spPr, style and
	/// txBody each fill a fresh model object. txBody gets the context because paragraph and
	/// list-style reading use it.
	/// </summary>
	public static void Deserialize(ShapeXml element, Valrozo.Documents.Spreadsheets.Shape instance, PictureProvider context)
	{
		if (element.TextBoxLocked != null && element.TextBoxLocked.HasValue)
			instance.LockText = new bool?(element.TextBoxLocked.Value);
		if (element.Macro != null && element.Macro.HasValue)
			instance.Macro = element.Macro.Value;
		if (element.Published != null && element.Published.HasValue)
			instance.Published = new bool?(element.Published.Value);
		if (element.TextLink != null && element.TextLink.HasValue)
			instance.TextLink = element.TextLink.Value;
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "nvSpPr":
					instance.NonVisualShapeProperties = new PictureMetadata();
					AnchorReader.Deserialize((ShapeNonVisualProperties)childElement, instance.NonVisualShapeProperties);
					break;
				case "spPr":
					instance.ShapeProperties = new Valrozo.Documents.Drawing.ShapeProperties();
					AnchorReader.Deserialize((ShapePropertiesElement)childElement, instance.ShapeProperties, context);
					break;
				case "style":
					instance.ShapeStyle = new Valrozo.Documents.Drawing.ShapeStyle();
					AnchorReader.Deserialize((ShapeStyleElement)childElement, instance.ShapeStyle);
					break;
				case "txBody":
					instance.TextBody = new Valrozo.Documents.Drawing.TextBody();
					AnchorReader.Deserialize((ShapeTextBodyElement)childElement, instance.TextBody, context);
					break;
			}
		}
	}

	/// <summary>
	/// Writes shape properties in the order xfrm, prstGeom, fill, ln, effectLst, effectDag,
	/// scene3d, sp3d. Fill can be one of several kinds and produces its own element through
	/// ToXmlElement. The early return when Shape3DType is null only skips the final sp3d child.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Drawing.ShapeProperties instance, ShapePropertiesElement properties, WriteContext context)
	{
		if (instance.BlackWhiteMode.HasValue)
			properties.BlackWhiteMode = EnumConverter<PatternColorMode>.FromValue((PatternColorMode)instance.BlackWhiteMode.Value);
		if (instance.Transform2D != null)
		{
			Transform2DElement transform = new Transform2DElement();
			properties.Append(transform);
			DrawingMapper.WriteTransform2D(instance.Transform2D, transform);
		}
		if (instance.PresetGeometry != null)
		{
			PresetGeometryElement presetGeometry = new PresetGeometryElement();
			properties.Append(presetGeometry);
			DrawingMapper.WritePresetGeometry(instance.PresetGeometry, presetGeometry);
		}
		if (instance.Fill != null)
			properties.Append(instance.Fill.ToXmlElement(context));
		if (instance.Outline != null)
		{
			LineElement outline = new LineElement();
			properties.Append(outline);
			DrawingMapper.WriteLineProperties(instance.Outline, outline, context);
		}
		if (instance.EffectList != null)
		{
			EffectListElement effectList = new EffectListElement();
			properties.Append(effectList);
			DrawingMapper.WriteEffectList(instance.EffectList, effectList, context);
		}
		if (instance.EffectDag != null)
		{
			EffectDagElement effectDag = new EffectDagElement();
			properties.Append(effectDag);
			DrawingMapper.WriteEffectDag(instance.EffectDag, effectDag);
		}
		if (instance.Scene3DType != null)
		{
			Scene3DNode scene3DType = new Scene3DNode();
			properties.Append(scene3DType);
			DrawingMapper.WriteScene3D(instance.Scene3DType, scene3DType);
		}
		if (instance.Shape3DType == null)
			return;
		Shape3DNode shape3DType = new Shape3DNode();
		properties.Append(shape3DType);
		DrawingMapper.WriteShape3D(instance.Shape3DType, shape3DType);
	}

	/// <summary>
	/// Reads shape properties. solidFill, pattFill, noFill, grpFill, gradFill and blipFill all
	/// write the single Fill member, so if more than one appears, the last in document order wins.
	/// Each fill is created as its concrete type and cast back when passed to its reader.
	/// </summary>
	public static void Deserialize(ShapePropertiesElement element, Valrozo.Documents.Drawing.ShapeProperties instance, PictureProvider context)
	{
		if (element.BlackWhiteMode != null && element.BlackWhiteMode.HasValue)
			instance.BlackWhiteMode = new System.Nullable<Valrozo.Documents.Drawing.BlackWhiteModeType>((Valrozo.Documents.Drawing.BlackWhiteModeType)element.BlackWhiteMode.Value);
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "solidFill":
					instance.Fill = new Valrozo.Documents.Drawing.SolidFill();
					DrawingMapper.ReadSolidFill((SolidFillElement)childElement, (Valrozo.Documents.Drawing.SolidFill)instance.Fill);
					break;
				case "ln":
					instance.Outline = new Valrozo.Documents.Drawing.LineProperties();
					DrawingMapper.ReadLineProperties((LineElement)childElement, instance.Outline);
					break;
				case "effectLst":
					instance.EffectList = new Valrozo.Documents.Drawing.EffectList();
					DrawingMapper.ReadEffectList((EffectListElement)childElement, instance.EffectList, context);
					break;
				case "pattFill":
					instance.Fill = new Valrozo.Documents.Drawing.PatternFill();
					DrawingMapper.ReadPatternFill((PatternFillElement2)childElement, (Valrozo.Documents.Drawing.PatternFill)instance.Fill);
					break;
				case "prstGeom":
					instance.PresetGeometry = new Valrozo.Documents.Drawing.PresetGeometry();
					DrawingMapper.ReadPresetGeometry((PresetGeometryElement)childElement, instance.PresetGeometry);
					break;
				case "noFill":
					instance.Fill = new Valrozo.Documents.Drawing.NoFill();
					DrawingMapper.ReadNoFill((NoFillElement)childElement, (Valrozo.Documents.Drawing.NoFill)instance.Fill);
					break;
				case "grpFill":
					instance.Fill = new XmlFillStyle();
					DrawingMapper.ApplyShapeTarget((FillStyleElement)childElement, (XmlFillStyle)instance.Fill);
					break;
				case "gradFill":
					instance.Fill = new Valrozo.Documents.Drawing.GradientFill();
					DrawingMapper.ReadGradientFill((GradientFillElement)childElement, (Valrozo.Documents.Drawing.GradientFill)instance.Fill);
					break;
				case "blipFill":
					instance.Fill = new Valrozo.Documents.Drawing.BlipFill();
					// This blipFill goes through DrawingMapper.ReadBlipFill with a
					// BlipFillElement, not through the picture blip-fill reader in this class.
					DrawingMapper.ReadBlipFill((BlipFillElement)childElement, (Valrozo.Documents.Drawing.BlipFill)instance.Fill, context);
					break;
				case "sp3d":
					instance.Shape3DType = new Valrozo.Documents.Drawing.Shape3D();
					DrawingMapper.ReadShape3D((Shape3DNode)childElement, instance.Shape3DType);
					break;
				case "scene3d":
					instance.Scene3DType = new Valrozo.Documents.Drawing.Scene3D();
					DrawingMapper.ReadScene3D((Scene3DNode)childElement, instance.Scene3DType);
					break;
				case "effectDag":
					instance.EffectDag = new Valrozo.Documents.Drawing.EffectContainer();
					DrawingMapper.ReadEffectDag((EffectDagElement)childElement, instance.EffectDag);
					break;
				case "xfrm":
					instance.Transform2D = new Valrozo.Documents.Drawing.Transform2D();
					DrawingMapper.ReadTransform2D((Transform2DElement)childElement, instance.Transform2D);
					break;
			}
		}
	}

	/// <summary>
	/// Writes the style references in lnRef, fillRef, effectRef, fontRef order; the early return
	/// only skips fontRef.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Drawing.ShapeStyle instance, ShapeStyleElement particularValue)
	{
		if (instance.LineReference != null)
		{
			LineRefElement lineReference = new LineRefElement();
			particularValue.Append(lineReference);
			DrawingMapper.WriteStyleMatrixReference(instance.LineReference, lineReference);
		}
		if (instance.FillReference != null)
		{
			FillRefElement fillReference = new FillRefElement();
			particularValue.Append(fillReference);
			DrawingMapper.WriteStyleMatrixReference(instance.FillReference, fillReference);
		}
		if (instance.EffectReference != null)
		{
			EffectRefElement effectReference = new EffectRefElement();
			particularValue.Append(effectReference);
			DrawingMapper.WriteStyleMatrixReference(instance.EffectReference, effectReference);
		}
		if (instance.FontReference == null)
			return;
		FontRefElement fontReference = new FontRefElement();
		particularValue.Append(fontReference);
		DrawingMapper.WriteFontReference(instance.FontReference, fontReference);
	}

	/// <summary>
	/// Reads the four style references; each recognised child replaces its member, and any other
	/// child is ignored.
	/// </summary>
	public static void Deserialize(ShapeStyleElement element, Valrozo.Documents.Drawing.ShapeStyle instance)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "effectRef":
					instance.EffectReference = new Valrozo.Documents.Drawing.StyleMatrixReference();
					DrawingMapper.ReadStyleMatrixReference((EffectRefElement)childElement, instance.EffectReference);
					break;
				case "fillRef":
					instance.FillReference = new Valrozo.Documents.Drawing.StyleMatrixReference();
					DrawingMapper.ReadStyleMatrixReference((FillRefElement)childElement, instance.FillReference);
					break;
				case "fontRef":
					instance.FontReference = new Valrozo.Documents.Drawing.FontReference();
					DrawingMapper.ReadFontReference((FontRefElement)childElement, instance.FontReference);
					break;
				case "lnRef":
					instance.LineReference = new Valrozo.Documents.Drawing.StyleMatrixReference();
					DrawingMapper.ReadStyleMatrixReference((LineRefElement)childElement, instance.LineReference);
					break;
			}
		}
	}

	/// <summary>
	/// Writes a text body. Body and list-style properties are set through typed properties, then
	/// each non-null paragraph is appended in list order. Null entries are skipped, so they are
	/// absent after a round trip. The list-style and paragraph writers are passed a null
	/// WriteContext.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Drawing.TextBody instance, ShapeTextBodyElement abstractTextBody)
	{
		if (instance.BodyProperties != null)
		{
			BodyPropertiesElement bodyProperties = new BodyPropertiesElement();
			DrawingMapper.WriteBodyProperties(instance.BodyProperties, bodyProperties);
			abstractTextBody.BodyProperties = bodyProperties;
		}
		if (instance.ListStyle != null)
		{
			ListStyleElement listStyle = new ListStyleElement();
			DrawingMapper.WriteListStyle(instance.ListStyle, listStyle, (WriteContext)null);
			abstractTextBody.ListStyle = listStyle;
		}
		foreach (Valrozo.Documents.Drawing.Paragraph paragraph in instance.Paragraphs)
		{
			if (paragraph != null)
			{
				ParagraphElement paragraph1 = new ParagraphElement();
				abstractTextBody.Append(paragraph1);
				DrawingMapper.WriteParagraph(paragraph, paragraph1, (WriteContext)null);
			}
		}
	}

	/// <summary>
	/// Reads a text body. Paragraphs are added to the existing Paragraphs collection in document
	/// order, so the TextBody must supply a non-null collection, and any paragraphs already in it
	/// stay ahead of the ones read here.
	/// </summary>
	public static void Deserialize(ShapeTextBodyElement element, Valrozo.Documents.Drawing.TextBody instance, PictureProvider context)
	{
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "p":
					{
						Valrozo.Documents.Drawing.Paragraph paragraph = new Valrozo.Documents.Drawing.Paragraph();
						DrawingMapper.ReadParagraph((ParagraphElement)childElement, paragraph, context);
						instance.Paragraphs.Add(paragraph);
						break;
					}
				case "bodyPr":
					instance.BodyProperties = new Valrozo.Documents.Drawing.BodyProperties();
					DrawingMapper.CopyBodyProperties((BodyPropertiesElement)childElement, instance.BodyProperties);
					break;
				case "lstStyle":
					instance.ListStyle = new Valrozo.Documents.Drawing.ListStyle();
					DrawingMapper.ReadListStyle((ListStyleElement)childElement, instance.ListStyle, context);
					break;
			}
		}
	}

	/// <summary>
	/// The to marker is written with the same MarkerElement writer as the from marker.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Spreadsheets.Marker instance, ToMarkerElement element)
	{
		AnchorReader.Serialize(instance, (MarkerElement)element);
	}

	/// <summary>
	/// Reads the to marker through the shared MarkerElement reader.
	/// </summary>
	public static void Deserialize(ToMarkerElement element, Valrozo.Documents.Spreadsheets.Marker instance)
	{
		AnchorReader.Deserialize((MarkerElement)element, instance);
	}

	/// <summary>
	/// Writes a graphic frame transform: the flip and rotation attributes when set, then extents
	/// and offset through DrawingMapper. The early return only skips the offset.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Drawing.Transform2D instance, GraphicFrameTransformElement transform)
	{
		if (instance.HorizontalFlip.HasValue)
			transform.HorizontalFlip = BoolValue.FromBoolean(instance.HorizontalFlip.Value);
		if (instance.Rotation.HasValue)
			transform.Rotation = IntConverter.FromInt32(instance.Rotation.Value);
		if (instance.VerticalFlip.HasValue)
			transform.VerticalFlip = BoolValue.FromBoolean(instance.VerticalFlip.Value);
		if (instance.Extents != null)
		{
			Size2DXml extents = new Size2DXml();
			DrawingMapper.WriteSize2D(instance.Extents, extents);
			transform.Extents = extents;
		}
		if (instance.Offset == null)
			return;
		Point2DSource offset = new Point2DSource();
		DrawingMapper.WritePoint2D(instance.Offset, offset);
		transform.Offset = offset;
	}

	/// <summary>
	/// Reads the flip and rotation attributes when present, then ext into a new Size2D and off into
	/// a new Point2D; each repeated child replaces the earlier one.
	/// </summary>
	public static void Deserialize(GraphicFrameTransformElement element, Valrozo.Documents.Drawing.Transform2D instance)
	{
		if (element.HorizontalFlip != null && element.HorizontalFlip.HasValue)
			instance.HorizontalFlip = new bool?(element.HorizontalFlip.Value);
		if (element.Rotation != null && element.Rotation.HasValue)
			instance.Rotation = new int?(element.Rotation.Value);
		if (element.VerticalFlip != null && element.VerticalFlip.HasValue)
			instance.VerticalFlip = new bool?(element.VerticalFlip.Value);
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "ext":
					instance.Extents = new Valrozo.Documents.Drawing.Size2D();
					DrawingMapper.ReadSize2D((Size2DXml)childElement, instance.Extents);
					break;
				case "off":
					instance.Offset = new Valrozo.Documents.Drawing.Point2D();
					DrawingMapper.ReadPoint2D((Point2DSource)childElement, instance.Offset);
					break;
			}
		}
	}

	/// <summary>
	/// Writes a two-cell anchor: the editAs attribute, the from marker set through FromMarker, the
	/// to marker appended, then the shared content through the cast to Anchor. EditAs is converted
	/// to AnchorType by a numeric enum cast, so those enum values must keep matching.
	/// </summary>
	public static void Serialize(Valrozo.Documents.Spreadsheets.TwoCellAnchor instance, ITwoCellAnchorElement anchor, ExcelWritingContext context)
	{
		if (instance.EditAs.HasValue)
			anchor.EditAs = EnumConverter<AnchorType>.FromValue((AnchorType)instance.EditAs.Value);
		if (instance.FromMarker != null)
		{
			FromMarkerElement fromMarker = new FromMarkerElement();
			anchor.FromMarker = fromMarker;
			AnchorReader.Serialize(instance.FromMarker, fromMarker);
		}
		if (instance.ToMarker != null)
		{
			ToMarkerElement toMarker = new ToMarkerElement();
			anchor.Append(toMarker);
			AnchorReader.Serialize(instance.ToMarker, toMarker);
		}
		AnchorReader.Serialize((Valrozo.Documents.Spreadsheets.Anchor)instance, anchor, context);
	}

	/// <summary>
	/// Reads editAs, from and to, then hands the element to the shared reader, which walks the
	/// children a second time. editAs is cast to EditAsType by numeric value.
	/// </summary>
	public static void Deserialize(ITwoCellAnchorElement element, Valrozo.Documents.Spreadsheets.TwoCellAnchor instance, SpreadsheetExporter context)
	{
		if (element.EditAs != null && element.EditAs.HasValue)
			instance.EditAs = new System.Nullable<Valrozo.Documents.Spreadsheets.EditAsType>((Valrozo.Documents.Spreadsheets.EditAsType)element.EditAs.Value);
		foreach (XmlNode childElement in element.ChildNodes)
		{
			switch (childElement.XmlName)
			{
				case "from":
					instance.FromMarker = new Valrozo.Documents.Spreadsheets.Marker();
					AnchorReader.Deserialize((FromMarkerElement)childElement, instance.FromMarker);
					break;
				case "to":
					instance.ToMarker = new Valrozo.Documents.Spreadsheets.Marker();
					AnchorReader.Deserialize((ToMarkerElement)childElement, instance.ToMarker);
					break;
			}
		}
		AnchorReader.Deserialize(element, (Valrozo.Documents.Spreadsheets.Anchor)instance, context);
	}
}
