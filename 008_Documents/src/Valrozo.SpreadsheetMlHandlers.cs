/*
 * Converts chartsheet model objects to and from SpreadsheetML XML nodes, with one Write and one
 * Read method for each kind of element. WriteChartsheet appends the chartsheet's children in a
 * fixed order and hands each section to its Write helper. Drawings go into a newly added drawing
 * part, and the relationship numbering for that part is kept in the shared ExcelWritingContext.
 * ReadChartsheetChildren walks the existing children by element name, creates a fresh model object
 * for each one it recognizes and fills it through the matching Read helper; drawings are followed
 * through their relationship id to their part. Every Write helper sets an attribute only when the
 * model value is non-null, and every Read helper assigns only when the attribute exists and has a
 * value, so missing data stays missing in both directions.
 */
using Valrozo.Documents.Spreadsheets;
using Picture = Valrozo.Documents.Drawing.Picture;

internal partial class SheetXmlConverter {

	/// <summary>
	/// Appends children to parent in the order of the Append calls below, and that order becomes
	/// the child order in the XML; SpreadsheetML expects chartsheet children in this sequence, so a
	/// new section must be inserted at its schema position. sheetPr is always appended, even when
	/// the model sets none of its properties; every other section is appended only when its model
	/// value is non-null.
	/// </summary>
	public static void WriteChartsheet(Chartsheet element, ParentElement2 parent, ExcelWritingContext context) {
		// Serialize the chart sheet properties.
		var sheetProperties = new ChartsheetPropertiesNode();
		parent.Append(new XmlNode[] { sheetProperties });
		WriteChartsheetProperties(element, sheetProperties);

		// Serialize 'Chartsheet.ChartsheetViews'.
		if (element.ChartsheetViews != null) {
			var sheetViews = new ChartsheetViewsNode();
			parent.Append(new XmlNode[] { sheetViews });
			WriteChartsheetViews(element.ChartsheetViews, sheetViews);
		}

		// Serialize 'Chartsheet.ChartsheetProtection'.
		if (element.ChartsheetProtection != null) {
			var sheetProtection = new ChartsheetProtectionNode();
			parent.Append(new XmlNode[] { sheetProtection });
			WriteChartsheetProtection(element.ChartsheetProtection, sheetProtection);
		}

		// Serialize 'Chartsheet.CustomChartsheetViews'.
		if (element.CustomChartsheetViews != null) {
			var customSheetViews = new CustomChartsheetViewsNode();
			parent.Append(new XmlNode[] { customSheetViews });
			WriteCustomChartsheetViews(element.CustomChartsheetViews, customSheetViews);
		}

		// Serialize 'Chartsheet.PageMargins'.
		if (element.PageMargins != null) {
			var pageMargins = new PageMarginsElement2();
			parent.Append(new XmlNode[] { pageMargins });
			WritePageMargins(element.PageMargins, pageMargins);
		}

		// Serialize 'Chartsheet.ChartSheetPageSetup'.
		if (element.ChartSheetPageSetup != null) {
			var pageSetup = new PageSetupNode2();
			parent.Append(new XmlNode[] { pageSetup });
			WritePageSetup(element.ChartSheetPageSetup, pageSetup);
		}

		// Serialize 'Chartsheet.HeaderFooter'.
		if (element.HeaderFooter != null) {
			var headerFooter = new HeaderFooterElement();
			parent.Append(new XmlNode[] { headerFooter });
			WriteHeaderFooter(element.HeaderFooter, headerFooter);
		}

		// Serialize 'Chartsheet.Drawings' into a new drawing part.
		if (element.Drawings != null && element.Drawings.Count > 0) {
			// One id serves two purposes: it registers the new part under the owner part, and it
			// is written as the drawing element's Id, so the reference resolves to this part when
			// the file is read back.
			var relationId = context.PictureIds.NextRelationshipId();
			var drawingPart = parent.OwnerPart().AddNewPart<DrawingPart>(relationId);
			// From here on, relationships created while the anchors are serialized belong to the
			// drawing part, and their ids are counted from 0 because relationship ids are numbered
			// per part; the context keeps these settings after this method returns.
			context.Parts = drawingPart;
			context.RelationshipIds = new UnsignedRelationshipIdCounter(0u);
			// The root must exist before WriteDrawings runs, because that method appends each
			// anchor to it.
			drawingPart.RootElement = new DrawingAnchorsNode();
			WriteDrawings(element.Drawings, drawingPart.RootElement, context);
			var drawing = new Drawing2();
			drawing.Id = StringValue.From(relationId);
			// The drawing element is appended only after the part's content has been written, so
			// it lands after headerFooter and before picture in the child order.
			parent.Append(new XmlNode[] { drawing });
		}

		// Serialize 'Chartsheet.BackgroundPicture'.
		if (element.BackgroundPicture != null) {
			var backgroundPicture = new BackgroundPictureElement();
			parent.Append(new XmlNode[] { backgroundPicture });
			WritePictureId(element.BackgroundPicture, backgroundPicture);
		}
	}

	/// <summary>
	/// Reads children in whatever order they appear and ignores unrecognized names. A repeated
	/// element replaces the object built from the earlier one, except drawings, which are added to
	/// element.Drawings. Each cast throws InvalidCastException if a child with a matching name is
	/// not of the expected node type.
	/// </summary>
	public static void ReadChartsheetChildren(ParentElement2 parent, Chartsheet element, SpreadsheetExporter exporter) {
		foreach (var child in parent.ChildElements()) {
			switch (child.ElementName) {
				case "pageSetup":
					// A new PageSetup is created for each occurrence, so values from an earlier
					// pageSetup are not merged into a later one.
					element.ChartSheetPageSetup = new PageSetup();
					ReadPageSetup((PageSetupNode2)child, element.ChartSheetPageSetup);
					break;
				case "sheetPr":
					// Unlike the other sections, sheetPr has no model object of its own; its
					// attributes and tab color are read straight onto the chartsheet.
					ReadChartsheetProperties((ChartsheetPropertiesNode)child, element);
					break;
				case "sheetProtection":
					element.ChartsheetProtection = new ChartsheetProtection();
					ReadChartsheetProtection((ChartsheetProtectionNode)child, element.ChartsheetProtection);
					break;
				case "sheetViews":
					element.ChartsheetViews = new ChartsheetViews();
					ReadChartsheetViews((ChartsheetViewsNode)child, element.ChartsheetViews);
					break;
				case "customSheetViews":
					element.CustomChartsheetViews = new SheetList2();
					ReadCustomChartsheetViews((CustomChartsheetViewsNode)child, element.CustomChartsheetViews);
					break;
				case "drawing":
					var drawing = (Drawing2)child;
					// A drawing element without an Id has no part to follow, so it contributes
					// nothing.
					if (drawing.Id == null) {
						break;
					}
					// The as cast yields null when the id names a part of another type; that case,
					// and a part with no root element, are both skipped.
					var drawingPart = parent.OwnerPart().GetPartById(drawing.Id.Value) as DrawingPart;
					if (drawingPart != null && drawingPart.RootElement != null) {
						// References inside the anchors resolve against the drawing part.
						exporter.Resolver = drawingPart;
						// Anchors are added to the existing element.Drawings, which is not created
						// here, so the chartsheet must already hold a collection. Resolver stays
						// set to this drawing part after the loop.
						ReadDrawings(drawingPart.RootElement, element.Drawings, exporter);
					}
					break;
				case "headerFooter":
					element.HeaderFooter = new HeaderFooter();
					ApplyHeaderFooter((HeaderFooterElement)child, element.HeaderFooter);
					break;
				case "pageMargins":
					element.PageMargins = new PageMargins();
					ReadPageMargins((PageMarginsElement2)child, element.PageMargins);
					break;
				case "picture":
					// The picture is filled before it is assigned, so BackgroundPicture is set
					// only after ReadPictureId returns without error.
					var picture = new Picture();
					ReadPictureId((BackgroundPictureElement)child, picture);
					element.BackgroundPicture = picture;
					break;
			}
		}
	}

	/// <summary>
	/// The int model values are cast to uint. They are expected to be non-negative, since a
	/// negative value does not map to a meaningful unsigned attribute. Id is a string and is
	/// written unchanged.
	/// </summary>
	public static void WritePageSetup(PageSetup element, PageSetupNode2 domElement) {
		if (element.BlackAndWhite != null) {
			domElement.BlackAndWhite = BoolValue.From(element.BlackAndWhite.Value);
		}
		if (element.Copies != null) {
			domElement.Copies = UIntValue.From((uint)element.Copies.Value);
		}
		if (element.Draft != null) {
			domElement.Draft = BoolValue.From(element.Draft.Value);
		}
		if (element.FirstPageNumber != null) {
			domElement.FirstPageNumber = UIntValue.From((uint)element.FirstPageNumber.Value);
		}
		if (element.HorizontalDpi != null) {
			domElement.HorizontalDpi = UIntValue.From((uint)element.HorizontalDpi.Value);
		}
		if (element.Id != null) {
			domElement.Id = StringValue.From(element.Id);
		}
		if (element.Orientation != null) {
			// Orientation is carried by its numeric value: a model value whose number is 2 becomes
			// the PageOrientation2 member numbered 2. ReadPageSetup casts back the same way, so
			// the two enums must keep the same numbering.
			domElement.Orientation = EnumConverter<PageOrientation2>.From((PageOrientation2)element.Orientation.Value);
		}
		if (element.PaperSize != null) {
			domElement.PaperSize = UIntValue.From((uint)element.PaperSize.Value);
		}
		if (element.UseFirstPageNumber != null) {
			domElement.UseFirstPageNumber = BoolValue.From(element.UseFirstPageNumber.Value);
		}
		if (element.UsePrinterDefaults != null) {
			domElement.UsePrinterDefaults = BoolValue.From(element.UsePrinterDefaults.Value);
		}
		if (element.VerticalDpi != null) {
			domElement.VerticalDpi = UIntValue.From((uint)element.VerticalDpi.Value);
		}
	}

	/// <summary>
	/// Mirrors WritePageSetup. An attribute that is absent, or present without a value, leaves the
	/// model property untouched, so reading into an object that already has values keeps them. The
	/// uint attributes are cast to int, so a value above int.MaxValue does not fit the int
	/// property.
	/// </summary>
	public static void ReadPageSetup(PageSetupNode2 domElement, PageSetup element) {
		if (domElement.BlackAndWhite != null) {
			if (domElement.BlackAndWhite.HasValue) {
				element.BlackAndWhite = domElement.BlackAndWhite.Value;
			}
		}
		if (domElement.Copies != null) {
			if (domElement.Copies.HasValue) {
				element.Copies = (int)domElement.Copies.Value;
			}
		}
		if (domElement.Draft != null) {
			if (domElement.Draft.HasValue) {
				element.Draft = domElement.Draft.Value;
			}
		}
		if (domElement.FirstPageNumber != null) {
			if (domElement.FirstPageNumber.HasValue) {
				element.FirstPageNumber = (int)domElement.FirstPageNumber.Value;
			}
		}
		if (domElement.HorizontalDpi != null) {
			if (domElement.HorizontalDpi.HasValue) {
				element.HorizontalDpi = (int)domElement.HorizontalDpi.Value;
			}
		}
		if (domElement.Id != null) {
			if (domElement.Id.HasValue) {
				element.Id = domElement.Id.Value;
			}
		}
		if (domElement.Orientation != null) {
			if (domElement.Orientation.HasValue) {
				// Reverse of the numeric enum mapping in WritePageSetup.
				element.Orientation = (OrientationType)domElement.Orientation.Value;
			}
		}
		if (domElement.PaperSize != null) {
			if (domElement.PaperSize.HasValue) {
				element.PaperSize = (int)domElement.PaperSize.Value;
			}
		}
		if (domElement.UseFirstPageNumber != null) {
			if (domElement.UseFirstPageNumber.HasValue) {
				element.UseFirstPageNumber = domElement.UseFirstPageNumber.Value;
			}
		}
		if (domElement.UsePrinterDefaults != null) {
			if (domElement.UsePrinterDefaults.HasValue) {
				element.UsePrinterDefaults = domElement.UsePrinterDefaults.Value;
			}
		}
		if (domElement.VerticalDpi != null) {
			if (domElement.VerticalDpi.HasValue) {
				element.VerticalDpi = (int)domElement.VerticalDpi.Value;
			}
		}
	}

	/// <summary>
	/// CodeName and Published become attributes of sheetPr. A tabColor child is added only when
	/// TabColor is set, and its content is filled by WriteColorElement.
	/// </summary>
	public static void WriteChartsheetProperties(Chartsheet element, ChartsheetPropertiesNode domElement) {
		if (element.CodeName != null) {
			domElement.CodeName = StringValue.From(element.CodeName);
		}
		if (element.Published != null) {
			domElement.Published = BoolValue.From(element.Published.Value);
		}
		if (element.TabColor != null) {
			var tabColor = new TabColorNode();
			domElement.Append(new XmlNode[] { tabColor });
			WriteColorElement(element.TabColor, tabColor);
		}
	}

	/// <summary>
	/// Reads the two attributes, then scans the children for tabColor. Any other child is ignored,
	/// and if tabColor appears twice, the last one wins.
	/// </summary>
	public static void ReadChartsheetProperties(ChartsheetPropertiesNode domElement, Chartsheet element) {
		if (domElement.CodeName != null) {
			if (domElement.CodeName.HasValue) {
				element.CodeName = domElement.CodeName.Value;
			}
		}
		if (domElement.Published != null) {
			if (domElement.Published.HasValue) {
				element.Published = domElement.Published.Value;
			}
		}
		// Children are read by name rather than by position, so tabColor is found wherever it sits
		// among the children.
		foreach (var descendant in domElement.ChildElements()) {
			switch (descendant.ElementName) {
				case "tabColor":
					element.TabColor = new Color();
					ReadColorElement((TabColorNode)descendant, element.TabColor);
					break;
			}
		}
	}

	/// <summary>
	/// HashValue and SaltValue are passed to Base64Value.From as they are stored in the model.
	/// SpinCount is cast from int to uint, so it is expected to be non-negative.
	/// </summary>
	public static void WriteChartsheetProtection(ChartsheetProtection element, ChartsheetProtectionNode domElement) {
		if (element.AlgorithmName != null) {
			domElement.AlgorithmName = StringValue.From(element.AlgorithmName);
		}
		if (element.Content != null) {
			domElement.Content = BoolValue.From(element.Content.Value);
		}
		if (element.HashValue != null) {
			domElement.HashValue = Base64Value.From(element.HashValue);
		}
		if (element.Objects != null) {
			domElement.Objects = BoolValue.From(element.Objects.Value);
		}
		if (element.Password != null) {
			domElement.Password = CellFormatElement.From(element.Password);
		}
		if (element.SaltValue != null) {
			domElement.SaltValue = Base64Value.From(element.SaltValue);
		}
		if (element.SpinCount != null) {
			domElement.SpinCount = UIntValue.From((uint)element.SpinCount.Value);
		}
	}

	/// <summary>
	/// Mirrors WriteChartsheetProtection attribute for attribute. Absent or valueless attributes
	/// leave the matching property as it was.
	/// </summary>
	public static void ReadChartsheetProtection(ChartsheetProtectionNode domElement, ChartsheetProtection element) {
		if (domElement.AlgorithmName != null) {
			if (domElement.AlgorithmName.HasValue) {
				element.AlgorithmName = domElement.AlgorithmName.Value;
			}
		}
		if (domElement.Content != null) {
			if (domElement.Content.HasValue) {
				element.Content = domElement.Content.Value;
			}
		}
		if (domElement.HashValue != null) {
			if (domElement.HashValue.HasValue) {
				element.HashValue = domElement.HashValue.Value;
			}
		}
		if (domElement.Objects != null) {
			if (domElement.Objects.HasValue) {
				element.Objects = domElement.Objects.Value;
			}
		}
		if (domElement.Password != null) {
			if (domElement.Password.HasValue) {
				element.Password = domElement.Password.Value;
			}
		}
		if (domElement.SaltValue != null) {
			if (domElement.SaltValue.HasValue) {
				element.SaltValue = domElement.SaltValue.Value;
			}
		}
		if (domElement.SpinCount != null) {
			if (domElement.SpinCount.HasValue) {
				// The spin count comes back as uint and is narrowed to int for the model.
				element.SpinCount = (int)domElement.SpinCount.Value;
			}
		}
	}

	/// <summary>
	/// WorkbookViewId and ZoomScale are cast from int to uint, so both are expected to be
	/// non-negative; the two flags are written as booleans.
	/// </summary>
	public static void WriteChartsheetView(ChartsheetView element, ChartsheetViewNode domElement) {
		if (element.TabSelected != null) {
			domElement.TabSelected = BoolValue.From(element.TabSelected.Value);
		}
		if (element.WorkbookViewId != null) {
			domElement.WorkbookViewId = UIntValue.From((uint)element.WorkbookViewId.Value);
		}
		if (element.ZoomScale != null) {
			domElement.ZoomScale = UIntValue.From((uint)element.ZoomScale.Value);
		}
		if (element.ZoomToFit != null) {
			domElement.ZoomToFit = BoolValue.From(element.ZoomToFit.Value);
		}
	}

	/// <summary>
	/// Reverse of WriteChartsheetView. The two uint attributes are narrowed to int.
	/// </summary>
	public static void ReadChartsheetView(ChartsheetViewNode domElement, ChartsheetView element) {
		if (domElement.TabSelected != null) {
			if (domElement.TabSelected.HasValue) {
				element.TabSelected = domElement.TabSelected.Value;
			}
		}
		if (domElement.WorkbookViewId != null) {
			if (domElement.WorkbookViewId.HasValue) {
				element.WorkbookViewId = (int)domElement.WorkbookViewId.Value;
			}
		}
		if (domElement.ZoomScale != null) {
			if (domElement.ZoomScale.HasValue) {
				element.ZoomScale = (int)domElement.ZoomScale.Value;
			}
		}
		if (domElement.ZoomToFit != null) {
			if (domElement.ZoomToFit.HasValue) {
				element.ZoomToFit = domElement.ZoomToFit.Value;
			}
		}
	}

	/// <summary>
	/// Null entries are skipped, so the number of sheetView children can be smaller than the
	/// collection's count. An empty collection still produces a sheetViews element, because the
	/// caller appends it before this loop runs.
	/// </summary>
	public static void WriteChartsheetViews(ChartsheetViews element, ChartsheetViewsNode domElement) {
		foreach (ChartsheetView item in element) {
			if (item != null) {
				var sheetView = new ChartsheetViewNode();
				domElement.Append(new XmlNode[] { sheetView });
				WriteChartsheetView(item, sheetView);
			}
		}
	}

	/// <summary>
	/// Only sheetView children are read. Each one is added in document order, so a write followed
	/// by a read keeps the views in sequence.
	/// </summary>
	public static void ReadChartsheetViews(ChartsheetViewsNode domElement, ChartsheetViews element) {
		foreach (var descendant in domElement.ChildElements()) {
			switch (descendant.ElementName) {
				case "sheetView":
					var chartsheetView = new ChartsheetView();
					ReadChartsheetView((ChartsheetViewNode)descendant, chartsheetView);
					element.Add(chartsheetView);
					break;
			}
		}
	}

	/// <summary>
	/// Writes model properties to attributes in fixed pairs: Name to Guid, SheetId to Scale, State
	/// to State and Hidden to ZoomToFit. ReadCustomSheetView uses the same pairs in reverse, so a
	/// round trip returns each value to the property it came from. The margins, page setup and
	/// header/footer children follow in that order.
	/// </summary>
	public static void WriteCustomSheetView(SheetInfo element, CustomSheetViewNode domElement) {
		if (element.Name != null) {
			domElement.Guid = StringValue.From(element.Name);
		}
		if (element.SheetId != null) {
			domElement.Scale = UIntValue.From((uint)element.SheetId.Value);
		}
		if (element.State != null) {
			// State is passed by its numeric value into Visibility2, and the read side casts it
			// back to SheetStateType.
			domElement.State = EnumConverter<Visibility2>.From((Visibility2)element.State.Value);
		}
		if (element.Hidden != null) {
			domElement.ZoomToFit = BoolValue.From(element.Hidden.Value);
		}
		if (element.Margins != null) {
			var pageMargins = new PageMarginsElement2();
			domElement.Append(new XmlNode[] { pageMargins });
			WritePageMargins(element.Margins, pageMargins);
		}
		if (element.Setup != null) {
			var pageSetup = new PageSetupNode2();
			domElement.Append(new XmlNode[] { pageSetup });
			WritePageSetup(element.Setup, pageSetup);
		}
		if (element.HeaderAndFooter != null) {
			var headerFooter = new HeaderFooterElement();
			domElement.Append(new XmlNode[] { headerFooter });
			WriteHeaderFooter(element.HeaderAndFooter, headerFooter);
		}
	}

	/// <summary>
	/// Attributes are read with the same pairs WriteCustomSheetView uses. The three child kinds may
	/// appear in any order, and any other child is ignored.
	/// </summary>
	public static void ReadCustomSheetView(CustomSheetViewNode domElement, SheetInfo element) {
		if (domElement.Guid != null) {
			if (domElement.Guid.HasValue) {
				element.Name = domElement.Guid.Value;
			}
		}
		if (domElement.Scale != null) {
			if (domElement.Scale.HasValue) {
				element.SheetId = (int)domElement.Scale.Value;
			}
		}
		if (domElement.State != null) {
			if (domElement.State.HasValue) {
				element.State = (SheetStateType)domElement.State.Value;
			}
		}
		if (domElement.ZoomToFit != null) {
			if (domElement.ZoomToFit.HasValue) {
				element.Hidden = domElement.ZoomToFit.Value;
			}
		}
		foreach (var descendant in domElement.ChildElements()) {
			switch (descendant.ElementName) {
				case "pageSetup":
					element.Setup = new PageSetup();
					ReadPageSetup((PageSetupNode2)descendant, element.Setup);
					break;
				case "headerFooter":
					element.HeaderAndFooter = new HeaderFooter();
					ApplyHeaderFooter((HeaderFooterElement)descendant, element.HeaderAndFooter);
					break;
				case "pageMargins":
					element.Margins = new PageMargins();
					ReadPageMargins((PageMarginsElement2)descendant, element.Margins);
					break;
			}
		}
	}

	/// <summary>
	/// Null entries are skipped, and each remaining SheetInfo becomes one customSheetView child in
	/// collection order.
	/// </summary>
	public static void WriteCustomChartsheetViews(SheetList2 element, CustomChartsheetViewsNode domElement) {
		foreach (SheetInfo item in element) {
			if (item != null) {
				var customSheetView = new CustomSheetViewNode();
				domElement.Append(new XmlNode[] { customSheetView });
				WriteCustomSheetView(item, customSheetView);
			}
		}
	}

	/// <summary>
	/// Only customSheetView children are read. Each one becomes a new SheetInfo that is added in
	/// document order.
	/// </summary>
	public static void ReadCustomChartsheetViews(CustomChartsheetViewsNode domElement, SheetList2 element) {
		foreach (var descendant in domElement.ChildElements()) {
			switch (descendant.ElementName) {
				case "customSheetView":
					var customChartsheetView = new SheetInfo();
					ReadCustomSheetView((CustomSheetViewNode)descendant, customChartsheetView);
					element.Add(customChartsheetView);
					break;
			}
		}
	}

	/// <summary>
	/// Copies each of the nineteen IdRecord properties onto one DrawingHeaderFooter2 attribute: the
	/// eighteen numeric values go to the header and footer attributes in the order listed, and
	/// Label goes to Id. ReadSheetView reads the same pairs in reverse, so a property survives a
	/// round trip only if both methods keep its pairing. No child elements are written.
	/// </summary>
	public static void WriteSheetView(IdRecord element, DrawingHeaderFooter2 domElement) {
		if (element.Left != null) {
			domElement.CenterFooterEven = UIntValue.From(element.Left.Value);
		}
		if (element.Top != null) {
			domElement.CenterFooterFirst = UIntValue.From(element.Top.Value);
		}
		if (element.Right != null) {
			domElement.CenterFooterOdd = UIntValue.From(element.Right.Value);
		}
		if (element.Bottom != null) {
			domElement.CenterHeaderEven = UIntValue.From(element.Bottom.Value);
		}
		if (element.ColumnSpan != null) {
			domElement.CenterHeaderFirst = UIntValue.From(element.ColumnSpan.Value);
		}
		if (element.RowSpan != null) {
			domElement.CenterHeaderOdd = UIntValue.From(element.RowSpan.Value);
		}
		if (element.Label != null) {
			// Label is the only string property here; every other value is passed to
			// UIntValue.From without a cast.
			domElement.Id = StringValue.From(element.Label);
		}
		if (element.Width != null) {
			domElement.LeftFooterEven = UIntValue.From(element.Width.Value);
		}
		if (element.Height != null) {
			domElement.LeftFooterFirst = UIntValue.From(element.Height.Value);
		}
		if (element.OffsetX != null) {
			domElement.LeftFooterOdd = UIntValue.From(element.OffsetX.Value);
		}
		if (element.OffsetY != null) {
			domElement.LeftHeaderEven = UIntValue.From(element.OffsetY.Value);
		}
		if (element.ExtentX != null) {
			domElement.LeftHeaderFirst = UIntValue.From(element.ExtentX.Value);
		}
		if (element.ExtentY != null) {
			domElement.LeftHeaderOdd = UIntValue.From(element.ExtentY.Value);
		}
		if (element.ChildOffsetX != null) {
			domElement.RightFooterEven = UIntValue.From(element.ChildOffsetX.Value);
		}
		if (element.ChildOffsetY != null) {
			domElement.RightFooterFirst = UIntValue.From(element.ChildOffsetY.Value);
		}
		if (element.ChildExtentX != null) {
			domElement.RightFooterOdd = UIntValue.From(element.ChildExtentX.Value);
		}
		if (element.ChildExtentY != null) {
			domElement.RightHeaderEven = UIntValue.From(element.ChildExtentY.Value);
		}
		if (element.RotationAngle != null) {
			domElement.RightHeaderFirst = UIntValue.From(element.RotationAngle.Value);
		}
		if (element.Flags != null) {
			domElement.RightHeaderOdd = UIntValue.From(element.Flags.Value);
		}
	}

	/// <summary>
	/// Reverse of WriteSheetView: each attribute that is present and has a value is copied back
	/// onto the IdRecord property it was written from.
	/// </summary>
	public static void ReadSheetView(DrawingHeaderFooter2 domElement, IdRecord element) {
		if (domElement.CenterFooterEven != null) {
			if (domElement.CenterFooterEven.HasValue) {
				element.Left = domElement.CenterFooterEven.Value;
			}
		}
		if (domElement.CenterFooterFirst != null) {
			if (domElement.CenterFooterFirst.HasValue) {
				element.Top = domElement.CenterFooterFirst.Value;
			}
		}
		if (domElement.CenterFooterOdd != null) {
			if (domElement.CenterFooterOdd.HasValue) {
				element.Right = domElement.CenterFooterOdd.Value;
			}
		}
		if (domElement.CenterHeaderEven != null) {
			if (domElement.CenterHeaderEven.HasValue) {
				element.Bottom = domElement.CenterHeaderEven.Value;
			}
		}
		if (domElement.CenterHeaderFirst != null) {
			if (domElement.CenterHeaderFirst.HasValue) {
				element.ColumnSpan = domElement.CenterHeaderFirst.Value;
			}
		}
		if (domElement.CenterHeaderOdd != null) {
			if (domElement.CenterHeaderOdd.HasValue) {
				element.RowSpan = domElement.CenterHeaderOdd.Value;
			}
		}
		if (domElement.Id != null) {
			if (domElement.Id.HasValue) {
				element.Label = domElement.Id.Value;
			}
		}
		if (domElement.LeftFooterEven != null) {
			if (domElement.LeftFooterEven.HasValue) {
				element.Width = domElement.LeftFooterEven.Value;
			}
		}
		if (domElement.LeftFooterFirst != null) {
			if (domElement.LeftFooterFirst.HasValue) {
				element.Height = domElement.LeftFooterFirst.Value;
			}
		}
		if (domElement.LeftFooterOdd != null) {
			if (domElement.LeftFooterOdd.HasValue) {
				element.OffsetX = domElement.LeftFooterOdd.Value;
			}
		}
		if (domElement.LeftHeaderEven != null) {
			if (domElement.LeftHeaderEven.HasValue) {
				element.OffsetY = domElement.LeftHeaderEven.Value;
			}
		}
		if (domElement.LeftHeaderFirst != null) {
			if (domElement.LeftHeaderFirst.HasValue) {
				element.ExtentX = domElement.LeftHeaderFirst.Value;
			}
		}
		if (domElement.LeftHeaderOdd != null) {
			if (domElement.LeftHeaderOdd.HasValue) {
				element.ExtentY = domElement.LeftHeaderOdd.Value;
			}
		}
		if (domElement.RightFooterEven != null) {
			if (domElement.RightFooterEven.HasValue) {
				element.ChildOffsetX = domElement.RightFooterEven.Value;
			}
		}
		if (domElement.RightFooterFirst != null) {
			if (domElement.RightFooterFirst.HasValue) {
				element.ChildOffsetY = domElement.RightFooterFirst.Value;
			}
		}
		if (domElement.RightFooterOdd != null) {
			if (domElement.RightFooterOdd.HasValue) {
				element.ChildExtentX = domElement.RightFooterOdd.Value;
			}
		}
		if (domElement.RightHeaderEven != null) {
			if (domElement.RightHeaderEven.HasValue) {
				element.ChildExtentY = domElement.RightHeaderEven.Value;
			}
		}
		if (domElement.RightHeaderFirst != null) {
			if (domElement.RightHeaderFirst.HasValue) {
				element.RotationAngle = domElement.RightHeaderFirst.Value;
			}
		}
		if (domElement.RightHeaderOdd != null) {
			if (domElement.RightHeaderOdd.HasValue) {
				element.Flags = domElement.RightHeaderOdd.Value;
			}
		}
	}

	/// <summary>
	/// The reverse of WriteDrawings: each two-cell, one-cell or absolute anchor becomes a drawing;
	/// any other child of the drawing part is skipped.
	/// </summary>
	public static void ReadDrawings(DrawingAnchorsNode domElement, Drawings element, SpreadsheetExporter exporter) {
		// Children are matched on their local name, so the namespace prefix does not matter. A
		// child with any other name reaches the continue and adds no Drawing.
		foreach (XmlNode child in domElement) {
			Anchor anchor;
			switch (child.ElementLocalName()) {
				case "twoCellAnchor":
					var twoCellAnchor = new TwoCellAnchor();
					AnchorReader.a((ITwoCellAnchorElement)child, twoCellAnchor, exporter);
					anchor = twoCellAnchor;
					break;
				case "oneCellAnchor":
					var oneCellAnchor = new OneCellAnchor();
					AnchorReader.a((IOneCellAnchorElement)child, oneCellAnchor, exporter);
					anchor = oneCellAnchor;
					break;
				case "absoluteAnchor":
					var absoluteAnchor = new AbsoluteAnchor();
					AnchorReader.a((IAbsoluteAnchorElement)child, absoluteAnchor, exporter);
					anchor = absoluteAnchor;
					break;
				default:
					continue;
			}
			// The Drawing takes both the anchor and the anchor's DrawingObject. This matches
			// WriteDrawings, which puts the DrawingObject onto the anchor before serializing it.
			element.Add(new Drawing { Anchor = anchor, DrawingObject = anchor.DrawingObject });
		}
	}

	/// <summary>
	/// Skips null items and items without an anchor; an item's DrawingObject is not written without
	/// its anchor. Anchors are appended in collection order. The context is expected to already
	/// target the drawing part, as WriteChartsheet arranges.
	/// </summary>
	public static void WriteDrawings(Drawings element, DrawingAnchorsNode domElement, ExcelWritingContext context) {
		foreach (Drawing item in element) {
			if (item != null && item.Anchor != null) {
				// Assign the drawing object to its anchor.
				item.Anchor.DrawingObject = item.DrawingObject;
				// The anchor is changed in place, and ToXmlElement then serializes it with the
				// object just assigned. Assigning after this call would serialize whatever object
				// the anchor held before.
				XmlNode absAnchor = item.Anchor.ToXmlElement(context);
				domElement.Append(new XmlNode[] { absAnchor });
			}
		}
	}

	/// <summary>
	/// Writes each SheetOptions property to one ObjectProperties attribute in fixed pairs, such as
	/// Description to AltText, IsHidden to AutoFill and Comment to Macro. ReadSheetProperties reads
	/// the same pairs back. An anchor child is added only when Geometry is set.
	/// </summary>
	public static void WriteSheetProperties(SheetOptions element, ObjectProperties domElement) {
		if (element.Description != null) {
			domElement.AltText = StringValue.From(element.Description);
		}
		if (element.IsHidden != null) {
			domElement.AutoFill = BoolValue.From(element.IsHidden.Value);
		}
		if (element.IsLocked != null) {
			domElement.AutoLine = BoolValue.From(element.IsLocked.Value);
		}
		if (element.IsPrinted != null) {
			domElement.AutoPict = BoolValue.From(element.IsPrinted.Value);
		}
		if (element.HasBorder != null) {
			domElement.Dde = BoolValue.From(element.HasBorder.Value);
		}
		if (element.ShowGridlines != null) {
			domElement.DefaultSize = BoolValue.From(element.ShowGridlines.Value);
		}
		if (element.ShowHeaders != null) {
			domElement.Disabled = BoolValue.From(element.ShowHeaders.Value);
		}
		if (element.Caption != null) {
			domElement.Id = StringValue.From(element.Caption);
		}
		if (element.IsSelected != null) {
			domElement.Locked = BoolValue.From(element.IsSelected.Value);
		}
		if (element.Comment != null) {
			domElement.Macro = StringValue.From(element.Comment);
		}
		if (element.IsDefault != null) {
			domElement.Print = BoolValue.From(element.IsDefault.Value);
		}
		if (element.IsVisible != null) {
			domElement.UiObject = BoolValue.From(element.IsVisible.Value);
		}
		if (element.Geometry != null) {
			// The anchor is appended before it is filled; WriteDrawingAnchor only sets its
			// content, so its position among the children is fixed here.
			var anchor = new AnchorElement();
			domElement.Append(new XmlNode[] { anchor });
			WriteDrawingAnchor(element.Geometry, anchor);
		}
	}

	/// <summary>
	/// Reverse of WriteSheetProperties with the same attribute pairs. Among the children, only
	/// anchor is recognized; it creates a new RangeBounds2, and a second anchor replaces the first.
	/// </summary>
	public static void ReadSheetProperties(ObjectProperties domElement, SheetOptions element) {
		if (domElement.AltText != null) {
			if (domElement.AltText.HasValue) {
				element.Description = domElement.AltText.Value;
			}
		}
		if (domElement.AutoFill != null) {
			if (domElement.AutoFill.HasValue) {
				element.IsHidden = domElement.AutoFill.Value;
			}
		}
		if (domElement.AutoLine != null) {
			if (domElement.AutoLine.HasValue) {
				element.IsLocked = domElement.AutoLine.Value;
			}
		}
		if (domElement.AutoPict != null) {
			if (domElement.AutoPict.HasValue) {
				element.IsPrinted = domElement.AutoPict.Value;
			}
		}
		if (domElement.Dde != null) {
			if (domElement.Dde.HasValue) {
				element.HasBorder = domElement.Dde.Value;
			}
		}
		if (domElement.DefaultSize != null) {
			if (domElement.DefaultSize.HasValue) {
				element.ShowGridlines = domElement.DefaultSize.Value;
			}
		}
		if (domElement.Disabled != null) {
			if (domElement.Disabled.HasValue) {
				element.ShowHeaders = domElement.Disabled.Value;
			}
		}
		if (domElement.Id != null) {
			if (domElement.Id.HasValue) {
				element.Caption = domElement.Id.Value;
			}
		}
		if (domElement.Locked != null) {
			if (domElement.Locked.HasValue) {
				element.IsSelected = domElement.Locked.Value;
			}
		}
		if (domElement.Macro != null) {
			if (domElement.Macro.HasValue) {
				element.Comment = domElement.Macro.Value;
			}
		}
		if (domElement.Print != null) {
			if (domElement.Print.HasValue) {
				element.IsDefault = domElement.Print.Value;
			}
		}
		if (domElement.UiObject != null) {
			if (domElement.UiObject.HasValue) {
				element.IsVisible = domElement.UiObject.Value;
			}
		}
		foreach (var descendant in domElement.ChildElements()) {
			switch (descendant.ElementName) {
				case "anchor":
					element.Geometry = new RangeBounds2();
					ReadDrawingAnchor((AnchorElement)descendant, element.Geometry);
					break;
			}
		}
	}

	/// <summary>
	/// The four FlagEntry properties map to attributes of the same names, and each is written only
	/// when it is non-null. No children are written.
	/// </summary>
	public static void WriteWorkbookProtection(FlagEntry element, OleItemElement domElement) {
		if (element.IsEnabled != null) {
			domElement.IsEnabled = BoolValue.From(element.IsEnabled.Value);
		}
		if (element.IsDirty != null) {
			domElement.IsDirty = BoolValue.From(element.IsDirty.Value);
		}
		if (element.Key != null) {
			domElement.Key = StringValue.From(element.Key);
		}
		if (element.IsReadOnly != null) {
			domElement.IsReadOnly = BoolValue.From(element.IsReadOnly.Value);
		}
	}

	/// <summary>
	/// Reverse of WriteWorkbookProtection. Each of the four properties is assigned only when its
	/// attribute is present and has a value; otherwise the property keeps its current value.
	/// </summary>
	public static void ReadWorkbookProtection(OleItemElement domElement, FlagEntry element) {
		if (domElement.IsEnabled != null) {
			if (domElement.IsEnabled.HasValue) {
				element.IsEnabled = domElement.IsEnabled.Value;
			}
		}
		if (domElement.IsDirty != null) {
			if (domElement.IsDirty.HasValue) {
				element.IsDirty = domElement.IsDirty.Value;
			}
		}
		if (domElement.Key != null) {
			if (domElement.Key.HasValue) {
				element.Key = domElement.Key.Value;
			}
		}
		if (domElement.IsReadOnly != null) {
			if (domElement.IsReadOnly.HasValue) {
				element.IsReadOnly = domElement.IsReadOnly.Value;
			}
		}
	}

}
