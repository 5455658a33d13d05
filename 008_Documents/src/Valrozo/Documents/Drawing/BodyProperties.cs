using System;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the properties of the shape's text body.
    /// </summary>
    public class BodyProperties
    {
        /// <summary>
        /// Gets and sets anchoring position of text in body according to the shape.
        /// </summary>
        public Nullable<TextAnchoringType> Anchor { get; set; }

        /// <summary>
        /// Gets and sets whether the anchoring of this text body within its bounding box is centered.
        /// </summary>
        public Nullable<Boolean> AnchorCenter { get; set; }

        /// <summary>
        /// Gets and sets bottom inset used for internal margin.
        /// </summary>
        public Nullable<Int32> BottomInset { get; set; }

        /// <summary>
        /// Gets and sets column count of text in this text body.
        /// </summary>
        public Nullable<Int32> ColumnCount { get; set; }

        /// <summary>
        /// Gets and sets column spacing of text in body.
        /// </summary>
        public Nullable<Int32> ColumnSpacing { get; set; }

        /// <summary>
        /// Gets and sets whether the text layout should use line layout behavior (line heights) from PowerPoint 2007 and earlier versions.
        /// </summary>
        public Nullable<Boolean> CompatibleLineSpacing { get; set; }

        /// <summary>
        /// Gets and sets whether anti-alias the text within this shape.
        /// </summary>
        public Nullable<Boolean> ForceAntiAlias { get; set; }

        /// <summary>
        /// Gets and sets whether the text has been converted into a WordArt image.
        /// </summary>
        /// <remarks>
        /// The WordArt has either been formatted within an application to look like WordArt or it was imported from a format that supports rich text, but not WordArt directly.
        /// The document generator may have written out placeholder graphics in addition to this text.
        /// </remarks>
        public Nullable<Boolean> FromWordArt { get; set; }

        /// <summary>
        /// Gets and sets horizontal overflow type of text in this shape. This specifies whether text is clipped or can freely extend outside of the bounding box, horizontally.
        /// </summary>
        public Nullable<TextHorizontalOverflowType> HorizontalOverflow { get; set; }

        /// <summary>
        /// Gets and sets left inset used for internal margin.
        /// </summary>
        public Nullable<Int32> LeftInset { get; set; }

        /// <summary>
        /// Gets and sets preset text warp of this text body.
        /// </summary>
        public PresetTextWrap PresetTextWrap { get; set; }

        /// <summary>
        /// Gets and sets right inset used for internal margin.
        /// </summary>
        public Nullable<Int32> RightInset { get; set; }

        /// <summary>
        /// Gets and sets whether right to left columns are supported.
        /// </summary>
        public Nullable<Boolean> RightToLeftColumns { get; set; }

        /// <summary>
        /// Gets and sets in what angle in 60ths of a degree is the text in this shape rotated.
        /// </summary>
        public Nullable<Int32> Rotation { get; set; }

        /// <summary>
        /// Gets and sets top inset used for internal margin.
        /// </summary>
        public Nullable<Int32> TopInset { get; set; }

        /// <summary>
        /// Gets and sets whether the text is always readable from bottom to top, regardless of rotation.
        /// </summary>
        public Nullable<Boolean> UpRight { get; set; }

        /// <summary>
        /// Gets and sets whether use paragraph spacing or not.
        /// </summary>
        public Nullable<Boolean> UseParagraphSpacing { get; set; }

        /// <summary>
        /// Gets and sets whether text is horizontal, vertical or vertical overflows.
        /// </summary>
        public Nullable<TextVerticalType> Vertical { get; set; }

        /// <summary>
        /// Gets and sets vertical overflow type of text in this shape. This specifies whether text is clipped or can freely extend outside of the bounding box, vertically.
        /// </summary>
        public Nullable<TextVerticalOverflowType> VerticalOverflow { get; set; }

        /// <summary>
        /// Gets and sets whether text should wrap within this shape's bounding box.
        /// </summary>
        public Nullable<TextWrappingType> Wrap { get; set; }

        /// <summary>
        /// Gets and sets whether shape should be autofit, meaning the shape is recalculated based upon its text after every text change.
        /// </summary>
        public Nullable<Boolean> ShapeAutoFit { get; set; }

        /// <summary>
        /// Gets and sets whether the text should be auto sized so that it fits into the shape.
        /// </summary>
        public Nullable<Boolean> NoAutoFit { get; set; }

        /// <summary>
        /// Gets and sets 3D properties of scene.
        /// </summary>
        public Scene3D Scene3DType { get; set; }

        /// <summary>
        /// Gets and sets properties of auto fit of normal size.
        /// </summary>
        public NormalAutoFit NormalAutoFit { get; set; }

        /// <summary>
        /// Gets and sets whether use flat text.
        /// </summary>
        public Nullable<Int64> FlatText { get; set; }

        /// <summary>
        /// Gets and sets 3D properties of perspective.
        /// </summary>
        public Shape3D Shape3DType { get; set; }
    }
}
