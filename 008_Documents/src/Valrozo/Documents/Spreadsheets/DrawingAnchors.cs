using System;
using System.Collections.Generic;
using System.Linq;
using Valrozo.Documents.Drawing;

namespace Valrozo.Documents.Spreadsheets {
	/// <summary>
	/// Base class for different types of anchors for drawings
	/// </summary>
	public abstract class Anchor {
		/// <summary>
		/// Constructor
		/// </summary>
		public Anchor() {
		}

		/// <summary>
		/// Gets / sets the extent
		/// </summary>
		public Size2D Extent { get; set; }

		/// <summary>
		/// Gets / sets the drawing object
		/// </summary>
		internal DrawableObject DrawingObject { get; set; }

		/// <summary>
		/// Gets / sets the client data
		/// </summary>
		internal LockFlags ClientData { get; set; }

		/// <summary>
		/// Each anchor subclass builds its own XML element, while shared anchor content is written
		/// through AnchorReader.
		/// </summary>
		internal abstract XmlFragment ToXmlElement(ExcelWritingContext excel2010WritingContext);
	}

	/// <summary>
	/// Represents a drawing in a worksheet
	/// </summary>
	public class Drawing {
		/// <summary>
		/// Constructor
		/// </summary>
		public Drawing() {
		}

		/// <summary>
		/// Constructor with inputs
		/// </summary>
		/// <param name="anchor">anchor to set</param>
		/// <param name="drawing">drawing to set</param>
		public Drawing(Anchor anchor, DrawableObject drawing) {
			if (anchor == null)
				throw new ArgumentNullException("anchor");
			if (drawing == null)
				throw new ArgumentNullException("drawing");
			Anchor = anchor;
			DrawingObject = drawing;
		}

		/// <summary>
		/// Constructor with inputs
		/// </summary>
		/// <param name="anchor">anchor to set</param>
		/// <param name="chartSpace">chart space to set</param>
		public Drawing(Anchor anchor, Valrozo.Documents.Drawing.Charts.ChartSpace chartSpace) {
			if (anchor == null)
				throw new ArgumentNullException("anchor");
			if (chartSpace == null)
				throw new ArgumentNullException("chartSpace");
			Anchor = anchor;
			// The id and reference are fixed, so several charts built with this constructor all
			// carry id 1 and the name "Chart 1".
			ChartDrawing chart = new ChartDrawing();
			chart.Id = 1;
			chart.ReferenceId = "Chart 1";
			chart.Chart = chartSpace;
			DrawingObject = chart;
		}

		/// <summary>
		/// Gets / sets the anchor
		/// </summary>
		public Anchor Anchor { get; set; }

		/// <summary>
		/// Gets / sets the drawing object
		/// </summary>
		public DrawableObject DrawingObject { get; set; }
	}
	
	/// <summary>
	/// This class represents a collection of drawings in a worksheet.
	/// </summary>
	public class Drawings : System.Collections.Generic.List<Drawing> {
		/// <summary>
		/// Constructor
		/// </summary>
		public Drawings() {
		}

		/// <summary>
		/// Adds anchor and chart to this class
		/// </summary>
		/// <param name="anchor">anchor to add</param>
		/// <param name="chart">chart to add</param>
		public void Add(Anchor anchor, Valrozo.Documents.Drawing.Charts.ChartSpace chart) {
			if (anchor == null)
				throw new ArgumentNullException("anchor");
			if (chart == null) 
				throw new ArgumentNullException("chart");

			// Unlike the Drawing constructor, no id or reference is set on this chart.
			ChartDrawing theChart = new ChartDrawing();
			theChart.Chart = chart;
			
			// The cast selects the (Anchor, DrawableObject) constructor and so skips the overload
			// that would assign the fixed chart id.
			this.Add(new Drawing(anchor, (DrawableObject)theChart));
		}
	}

	/// <summary>
	/// This class is effectively a cell reference (row and column index) and offsets within
	/// that cell.
	/// </summary>
	public class Marker {
		/// <summary>
		/// Gets / sets the RowOffset of the marker
		/// </summary>
		public int? RowOffset { get; set; }

		/// <summary>
		/// Gets / sets the ColumnIndex of the marker
		/// </summary>
		public int? ColumnIndex { get; set; }

		/// <summary>
		/// Gets / sets the ColumnOffset of the marker
		/// </summary>
		public int? ColumnOffset { get; set; }

		/// <summary>
		/// Gets / sets the RowIndex of the marker
		/// </summary>
		public int? RowIndex { get; set; }
	}

	/// <summary>
	/// An anchor that places a drawing at a single cell marker.
	/// </summary>
	public class OneCellAnchor : Anchor {
		/// <summary>
		/// Gets / sets the marker
		/// </summary>
		public Marker FromMarker { get; set; }

		internal override XmlFragment ToXmlElement(ExcelWritingContext excel2010WritingContext) {
			IOneCellAnchorElement oneCellAnchor = new IOneCellAnchorElement();
			AnchorReader.WriteAnchorBase(this, oneCellAnchor, excel2010WritingContext);
			return oneCellAnchor;
		}
	}

	/// <summary>
	/// Class that represents a picture drawing object.
	/// </summary>
	public class PictureShape : Valrozo.Documents.Drawing.DrawableObject {
		/// <summary>
		/// Constructor
		/// </summary>
		public PictureShape() {
			// The metadata object and its CommonProperties are created here, so the accessors
			// below work at once.
			NonVisualPictureProperties = new ShapeMetadata();
			NonVisualPictureProperties.CommonProperties = new CommonProperties();
		}

        /// <summary>Gets / sets the description of the picture</summary>
        public string Description {
            get {
                // Description and Name are stored crosswise: Description goes to
                // CommonProperties.Name and Name goes to CommonProperties.Description. Shape uses
                // the same mapping.
                return NonVisualPictureProperties.CommonProperties.Name;
            }
            set {
                NonVisualPictureProperties.CommonProperties.Name = value;
            }
        }

        /// <summary>Gets / sets the hiding state of the picture</summary>
        public bool? Hidden {
            get {
                return NonVisualPictureProperties.CommonProperties.Hidden;
            }
            set {
                NonVisualPictureProperties.CommonProperties.Hidden = value;
            }
        }

        internal int? Id {
            get {
                return NonVisualPictureProperties.CommonProperties.Id;
            }
            set {
                NonVisualPictureProperties.CommonProperties.Id = value;
            }
        }

        /// <summary>Gets / sets the picture name</summary>
        public string Name {
            get {
                return NonVisualPictureProperties.CommonProperties.Description;
            }
            set {
                NonVisualPictureProperties.CommonProperties.Description = value;
            }
        }

		/// <summary>Gets / sets the macro</summary>
		public string Macro { get; set; }

		/// <summary>Gets / sets if this is published</summary>
		public bool? Published { get; set; }

		internal ShapeMetadata NonVisualPictureProperties { get; set; }
		
		/// <summary>Gets / sets blip fill</summary>
		public Valrozo.Documents.Drawing.BlipFill BlipFill { get; set; }
		
		/// <summary>Gets / sets the shape properties</summary>
		public Valrozo.Documents.Drawing.ShapeProperties ShapeProperties { get; set; }
		
		/// <summary>Gets / sets the shape style</summary>
		public Valrozo.Documents.Drawing.ShapeStyle ShapeStyle { get; set; }

		/// <summary>Gets / sets the picture</summary>
		public Valrozo.Documents.Drawing.Picture Picture {
			get {
				// Returns null whenever the fill or blip is missing, so reading this never creates
				// either of them.
				return BlipFill != null && BlipFill.Blip != null ? BlipFill.Blip.EmbedPicture : null;
			}
			set {
				// The setter creates any missing fill and blip, so assigning null still leaves
				// empty fill and blip objects in place.
				if (BlipFill == null)
					BlipFill = new Valrozo.Documents.Drawing.BlipFill();
				if (BlipFill.Blip == null)
					BlipFill.Blip = new Valrozo.Documents.Drawing.Blip();
				BlipFill.Blip.EmbedPicture = value;
			}
		}

		internal override XmlFragment ToXmlElement(object excel2010WritingContext) {
			PictureShapeXml picture = new PictureShapeXml();
			var ctx = (ExcelWritingContext)excel2010WritingContext;
			// A new id is taken from the context on every write, so the same picture written twice
			// receives two different ids.
			Id = ctx.NextAxisId();
			if (string.IsNullOrEmpty(Name))
				Name = string.Format("Picture {0}", Id);
			AnchorReader.WriteDrawing(this, picture, ctx);
			return picture;
		}
	}
	
	/// <summary>
	/// Class that represents a shape drawing object.
	/// </summary>
	public class Shape : Valrozo.Documents.Drawing.DrawableObject {
		/// <summary>
		/// Constructor
		/// </summary>
		public Shape() {
			// As in PictureShape, CommonProperties is created here, so the accessors of a new
			// shape work at once.
			PictureMetadata properties = new PictureMetadata();
			properties.CommonProperties = new CommonProperties();
			properties.Locking = new PictureLocking();
			NonVisualShapeProperties = properties;
		}

        /// <summary>Gets / sets the description of the shape</summary>
        public string Description {
            get {
                return NonVisualShapeProperties.CommonProperties.Name;
            }
            set {
                NonVisualShapeProperties.CommonProperties.Name = value;
            }
        }

        /// <summary>Gets / sets the hiding state of the shape</summary>
        public bool? Hidden {
            get {
                return NonVisualShapeProperties.CommonProperties.Hidden;
            }
            set {
                NonVisualShapeProperties.CommonProperties.Hidden = value;
            }
        }

        internal int? Id {
            get {
                return NonVisualShapeProperties.CommonProperties.Id;
            }
            set {
                NonVisualShapeProperties.CommonProperties.Id = value;
            }
        }

        /// <summary>Gets / sets the shape name</summary>
        public string Name {
            get {
                return NonVisualShapeProperties.CommonProperties.Description;
            }
            set {
                NonVisualShapeProperties.CommonProperties.Description = value;
            }
        }

		/// <summary>Gets / sets the LockText</summary>
		public bool? LockText { get; set; }

		/// <summary>Gets / sets the macro</summary>
		public string Macro { get; set; }

		/// <summary>Gets / sets if this is published</summary>
		public bool? Published { get; set; }

		/// <summary>Gets / sets the text link</summary>
		public string TextLink { get; set; }

		internal PictureMetadata NonVisualShapeProperties { get; set; }

		/// <summary>Gets / sets the shape properties</summary>
		public Valrozo.Documents.Drawing.ShapeProperties ShapeProperties { get; set; }

		/// <summary>Gets / sets the shape style</summary>
		public Valrozo.Documents.Drawing.ShapeStyle ShapeStyle { get; set; }

		/// <summary>Gets / sets the text body</summary>
		public Valrozo.Documents.Drawing.TextBody TextBody { get; set; }

		internal override XmlFragment ToXmlElement(object excel2010WritingContext) {
			ShapeXml shape = new ShapeXml();
			AnchorReader.WriteDrawing(this, shape, (WriteContext)(ExcelWritingContext)excel2010WritingContext);
			return shape;
		}
    }

	/// <summary>
	/// An anchor that spans a drawing from one cell marker to another.
	/// </summary>
	public class TwoCellAnchor : Anchor {
		/// <summary>
		/// Constructor
		/// </summary>
		public TwoCellAnchor() : this (0, 0, 0, 0)	{
		}

		/// <summary>
		/// Constructor defining the cells for which this anchor applies
		/// </summary>
		/// <param name="firstRow">first row</param>
		/// <param name="firstColumn">first col</param>
		/// <param name="lastRow">last row</param>
		/// <param name="lastColumn">last col</param>
		public TwoCellAnchor(int firstRow, int firstColumn, int lastRow, int lastColumn) {
			if (firstRow < 0)
				throw new ArgumentOutOfRangeException("firstRow");
			if (firstColumn < 0)
				throw new ArgumentOutOfRangeException("firstColumn");
			if (lastRow < 0)
				throw new ArgumentOutOfRangeException("lastRow");
			if (lastColumn < 0)
				throw new ArgumentOutOfRangeException("lastColumn");
			// Equal first and last indexes are allowed, so a single cell is a valid span; only a
			// reversed span is refused.
			if (firstRow > lastRow)
				throw new ArgumentException("firstRow is greater than lastRow");
			if (firstColumn > lastColumn)
				throw new ArgumentException("firstColumn is greater than lastColumn");
			// Both markers begin with zero offsets, so the drawing runs exactly from the corner of
			// the first cell to the corner of the last.
			FromMarker = new Marker() {
				ColumnIndex = firstColumn,
				ColumnOffset = 0,
				RowIndex = firstRow,
				RowOffset = 0
			};
			ToMarker = new Marker() {
				ColumnIndex = lastColumn,
				ColumnOffset = 0,
				RowIndex = lastRow,
				RowOffset = 0
			};
		}

		/// <summary>
		/// Gets / sets the editAs attribute
		/// </summary>
		public EditAsType? EditAs { get; set; }

		/// <summary>
		/// Gets / sets the FromMarker
		/// </summary>
		public Marker FromMarker { get; set; }

		/// <summary>
		/// Gets / sets the toMarker attribute
		/// </summary>
		public Marker ToMarker { get; set; }

		internal override XmlFragment ToXmlElement(ExcelWritingContext excel2010WritingContext) {
			ITwoCellAnchorElement twoCellAnchor = new ITwoCellAnchorElement();
			AnchorReader.WriteAnchorBase(this, twoCellAnchor, excel2010WritingContext);
			return twoCellAnchor;
		}
	}
}
