using Valrozo.Documents.Spreadsheets;
using System;

/// <summary>
/// The names the converters and the drawing model call AnchorReader's mappers by: a for every
/// Serialize/Deserialize pair, WriteAnchorBase for the shared anchor content and WriteDrawing for
/// the drawing object of an anchor.
/// </summary>
internal partial class AnchorReader
{
	internal static void a(Valrozo.Documents.Spreadsheets.Anchor instance, ITwoCellAnchorElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void a(ITwoCellAnchorElement element, Valrozo.Documents.Spreadsheets.Anchor instance, SpreadsheetExporter context) => Deserialize(element, instance, context);
	internal static void a(IOneCellAnchorElement element, Valrozo.Documents.Spreadsheets.Anchor instance, SpreadsheetExporter context) => Deserialize(element, instance, context);
	internal static void a(Valrozo.Documents.Spreadsheets.Anchor instance, IAbsoluteAnchorElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void a(IAbsoluteAnchorElement element, Valrozo.Documents.Spreadsheets.Anchor instance, SpreadsheetExporter context) => Deserialize(element, instance, context);
	internal static void a(Valrozo.Documents.Spreadsheets.Anchor instance, IOneCellAnchorElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void a(AbsoluteAnchor instance, IAbsoluteAnchorElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void a(IAbsoluteAnchorElement element, AbsoluteAnchor instance, SpreadsheetExporter context) => Deserialize(element, instance, context);
	internal static void a(Valrozo.Documents.Drawing.BlipFill instance, PictureBlipFillElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void a(PictureBlipFillElement element, Valrozo.Documents.Drawing.BlipFill instance, SpreadsheetExporter context) => Deserialize(element, instance, context);
	internal static void a(LockFlags instance, ClientDataElement element) => Serialize(instance, element);
	internal static void a(ClientDataElement element, LockFlags instance) => Deserialize(element, instance);
	internal static void a(System.Nullable<uint> value, MarkerColumnIndex element) => Serialize(value, element);
	internal static void a(MarkerColumnIndex element, out System.Nullable<uint> value) => Deserialize(element, out value);
	internal static void a(System.Nullable<int> value, MarkerColumnOffset element) => Serialize(value, element);
	internal static void a(MarkerColumnOffset element, out System.Nullable<int> value) => Deserialize(element, out value);
	internal static void a(ShapeObject instance, XmlShapeObjectElement element, WriteContext context) => Serialize(instance, element, context);
	internal static void a(XmlShapeObjectElement element, ShapeObject instance, PictureProvider context) => Deserialize(element, instance, context);
	internal static void a(Valrozo.Documents.Drawing.Size2D instance, ExtentElement element) => Serialize(instance, element);
	internal static void a(ExtentElement element, Valrozo.Documents.Drawing.Size2D instance) => Deserialize(element, instance);
	internal static void a(Valrozo.Documents.Spreadsheets.Marker instance, FromMarkerElement element) => Serialize(instance, element);
	internal static void a(FromMarkerElement element, Valrozo.Documents.Spreadsheets.Marker instance) => Deserialize(element, instance);
	internal static void a(ChartDrawing instance, GraphicFrameElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void a(GraphicFrameElement element, ChartDrawing instance, SpreadsheetExporter context) => Deserialize(element, instance, context);
	internal static void a(ShapeDrawing instance, DrawingXmlElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void a(DrawingXmlElement element, ShapeDrawing instance, SpreadsheetExporter context) => Deserialize(element, instance, context);
	internal static void a(ShapeFormatting instance, GroupShapeProperties element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void a(GroupShapeProperties element, ShapeFormatting instance, SpreadsheetExporter context) => Deserialize(element, instance, context);
	internal static void a(Valrozo.Documents.Spreadsheets.Marker instance, MarkerElement element) => Serialize(instance, element);
	internal static void a(MarkerElement element, Valrozo.Documents.Spreadsheets.Marker instance) => Deserialize(element, instance);
	internal static void a(ShapeContainer instance, NonVisualConnectorProperties element) => Serialize(instance, element);
	internal static void a(NonVisualConnectorProperties element, ShapeContainer instance) => Deserialize(element, instance);
	internal static void a(ConnectorStyle instance, ConnectorNonVisualDrawingProperties element) => Serialize(instance, element);
	internal static void a(ConnectorNonVisualDrawingProperties element, ConnectorStyle instance) => Deserialize(element, instance);
	internal static void a(CommonProperties instance, NonVisualDrawingProperties element) => Serialize(instance, element);
	internal static void a(NonVisualDrawingProperties element, CommonProperties instance) => Deserialize(element, instance);
	internal static void a(GraphicFrameLocking instance, GraphicFrameDrawingProperties element) => Serialize(instance, element);
	internal static void a(GraphicFrameDrawingProperties element, GraphicFrameLocking instance) => Deserialize(element, instance);
	internal static void a(GraphicFrameProperties instance, GraphicFrameNonVisualProperties element) => Serialize(instance, element);
	internal static void a(GraphicFrameNonVisualProperties element, GraphicFrameProperties instance) => Deserialize(element, instance);
	internal static void a(ShapeLayout instance, GroupShapeDrawingProperties element) => Serialize(instance, element);
	internal static void a(GroupShapeDrawingProperties element, ShapeLayout instance) => Deserialize(element, instance);
	internal static void a(ShapeProperties2 instance, GroupNonVisualProperties element) => Serialize(instance, element);
	internal static void a(GroupNonVisualProperties element, ShapeProperties2 instance) => Deserialize(element, instance);
	internal static void a(ConnectionInfo2 instance, PictureDrawingPropertiesElement element) => Serialize(instance, element);
	internal static void a(PictureDrawingPropertiesElement element, ConnectionInfo2 instance) => Deserialize(element, instance);
	internal static void a(ShapeMetadata instance, PictureNonVisualProperties element) => Serialize(instance, element);
	internal static void a(PictureNonVisualProperties element, ShapeMetadata instance) => Deserialize(element, instance);
	internal static void a(PictureLocking instance, ShapeDrawingPropertiesElement element) => Serialize(instance, element);
	internal static void a(ShapeDrawingPropertiesElement element, PictureLocking instance) => Deserialize(element, instance);
	internal static void a(PictureMetadata instance, ShapeNonVisualProperties element) => Serialize(instance, element);
	internal static void a(ShapeNonVisualProperties element, PictureMetadata instance) => Deserialize(element, instance);
	internal static void a(Valrozo.Documents.Spreadsheets.OneCellAnchor instance, IOneCellAnchorElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void a(IOneCellAnchorElement element, Valrozo.Documents.Spreadsheets.OneCellAnchor instance, SpreadsheetExporter context) => Deserialize(element, instance, context);
	internal static void a(Valrozo.Documents.Spreadsheets.PictureShape instance, PictureShapeXml picture, ExcelWritingContext context) => Serialize(instance, picture, context);
	internal static void a(PictureShapeXml element, Valrozo.Documents.Spreadsheets.PictureShape instance, SpreadsheetExporter context) => Deserialize(element, instance, context);
	internal static void a(Valrozo.Documents.Drawing.Point2D instance, PositionElement element) => Serialize(instance, element);
	internal static void a(PositionElement element, Valrozo.Documents.Drawing.Point2D instance) => Deserialize(element, instance);
	internal static void a(System.Nullable<uint> value, MarkerRowIndex element) => Serialize(value, element);
	internal static void a(MarkerRowIndex element, out System.Nullable<uint> value) => Deserialize(element, out value);
	internal static void a(System.Nullable<int> value, MarkerRowOffset element) => Serialize(value, element);
	internal static void a(MarkerRowOffset element, out System.Nullable<int> value) => Deserialize(element, out value);
	internal static void a(Valrozo.Documents.Spreadsheets.Shape instance, ShapeXml element, WriteContext context) => Serialize(instance, element, context);
	internal static void a(ShapeXml element, Valrozo.Documents.Spreadsheets.Shape instance, PictureProvider context) => Deserialize(element, instance, context);
	internal static void a(Valrozo.Documents.Drawing.ShapeProperties instance, ShapePropertiesElement properties, WriteContext context) => Serialize(instance, properties, context);
	internal static void a(ShapePropertiesElement element, Valrozo.Documents.Drawing.ShapeProperties instance, PictureProvider context) => Deserialize(element, instance, context);
	internal static void a(Valrozo.Documents.Drawing.ShapeStyle instance, ShapeStyleElement particularValue) => Serialize(instance, particularValue);
	internal static void a(ShapeStyleElement element, Valrozo.Documents.Drawing.ShapeStyle instance) => Deserialize(element, instance);
	internal static void a(Valrozo.Documents.Drawing.TextBody instance, ShapeTextBodyElement abstractTextBody) => Serialize(instance, abstractTextBody);
	internal static void a(ShapeTextBodyElement element, Valrozo.Documents.Drawing.TextBody instance, PictureProvider context) => Deserialize(element, instance, context);
	internal static void a(Valrozo.Documents.Spreadsheets.Marker instance, ToMarkerElement element) => Serialize(instance, element);
	internal static void a(ToMarkerElement element, Valrozo.Documents.Spreadsheets.Marker instance) => Deserialize(element, instance);
	internal static void a(Valrozo.Documents.Drawing.Transform2D instance, GraphicFrameTransformElement transform) => Serialize(instance, transform);
	internal static void a(GraphicFrameTransformElement element, Valrozo.Documents.Drawing.Transform2D instance) => Deserialize(element, instance);
	internal static void a(Valrozo.Documents.Spreadsheets.TwoCellAnchor instance, ITwoCellAnchorElement anchor, ExcelWritingContext context) => Serialize(instance, anchor, context);
	internal static void a(ITwoCellAnchorElement element, Valrozo.Documents.Spreadsheets.TwoCellAnchor instance, SpreadsheetExporter context) => Deserialize(element, instance, context);

	internal static void WriteAnchorBase(Valrozo.Documents.Spreadsheets.Anchor instance, IOneCellAnchorElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void WriteAnchorBase(Valrozo.Documents.Spreadsheets.Anchor instance, ITwoCellAnchorElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	// The anchors pass themselves: their own overloads write the markers before the shared content.
	internal static void WriteAnchorBase(Valrozo.Documents.Spreadsheets.OneCellAnchor instance, IOneCellAnchorElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void WriteAnchorBase(Valrozo.Documents.Spreadsheets.TwoCellAnchor instance, ITwoCellAnchorElement element, ExcelWritingContext context) => Serialize(instance, element, context);
	internal static void WriteDrawing(Valrozo.Documents.Spreadsheets.PictureShape instance, PictureShapeXml picture, ExcelWritingContext context) => Serialize(instance, picture, context);
	internal static void WriteDrawing(Valrozo.Documents.Spreadsheets.Shape instance, ShapeXml element, WriteContext context) => Serialize(instance, element, context);
}
