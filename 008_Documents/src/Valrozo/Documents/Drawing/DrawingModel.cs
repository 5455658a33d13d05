/*
 * The data model for shapes, colours, effects, 3D settings, locks and text runs, mostly as
 * auto-properties with nullable types so that null marks a value that was never given. The three
 * colour models here derive from ColorModel and turn themselves into XML the same way:
 * ToXmlElement creates an empty element of its own type and has the matching DrawingMapper method
 * fill it from the model. RgbColorModelHex can also be built from a hex string, which its
 * constructor splits into colour bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Valrozo.Documents.Drawing
{
    #region Properties
    /// <summary>
    /// Edges are nullable ints, so each side can be absent on its own; nothing here checks that
    /// Left is below Right or Top below Bottom.
    /// </summary>
    public class Rectangle
    {
        public int? Bottom { get; set; }
        public int? Left { get; set; }
        public int? Right { get; set; }
        public int? Top { get; set; }
    }
    #endregion

    #region Colors
    #region Color Model
    public class RgbColorModelHex : ColorModel
    {
        public RgbColorModelHex()
        {

        }
        /// <summary>
        /// Parses value as hexadecimal with Int32.Parse and peels off the lowest byte three times:
        /// blue, then green, then red. For "FF8000" the number is 0xFF8000, giving Blue 0x00, Green
        /// 0x80 and Red 0xFF. A prefix such as "#" or "0x" makes Int32.Parse throw FormatException,
        /// and more than eight digits throw OverflowException.
        /// </summary>
        public RgbColorModelHex(string value)
        {
            // Null and the empty string both fail here with ArgumentNullException before any
            // parsing is tried.
            if (string.IsNullOrEmpty(value)) throw new ArgumentNullException("value");

            int colorValue = Int32.Parse(value, System.Globalization.NumberStyles.HexNumber);

            this.Blue = (byte)(colorValue & 0xFF);
            colorValue >>= 8;
            this.Green = (byte)(colorValue & 0xFF);
            colorValue >>= 8;
            // Anything above the third byte, such as the top two digits of an eight-digit string,
            // is not stored, and Alpha stays null.
            this.Red = (byte)(colorValue & 0xFF);
            colorValue >>= 8;
        }
        public byte? Red { get; set; }
        public byte? Green { get; set; }
        public byte? Blue { get; set; }
        public byte? Alpha { get; set; }
        /// <summary>
        /// Each call returns a new HexColorXml; its content is written by
        /// DrawingMapper.WriteHexColor from this object.
        /// </summary>
        internal override XmlNode ToXmlElement()
        {
            HexColorXml element = new HexColorXml();
            DrawingMapper.WriteHexColor(this, element);
            return element;
        }
    }

    public class RgbColorModelPercentage : ColorModel
    {
        public int? BluePortion { get; set; }
        public int? GreenPortion { get; set; }
        public int? RedPortion { get; set; }
        internal override XmlNode ToXmlElement()
        {
            PercentageColorXml element = new PercentageColorXml();
            DrawingMapper.WritePercentageColor(this, element);
            return element;
        }
    }

    public class SchemeColor : ColorModel
    {
        /// <summary>
        /// Val picks the scheme colour; the other nullable adjustments sit beside it, and the whole
        /// object, including them, is handed to DrawingMapper.WriteSchemeColor.
        /// </summary>
        public SchemeColorType? Val { get; set; }
        public int? Shade { get; set; }
        public int? Tint { get; set; }
        public int? SaturationModulation { get; set; }
        internal override XmlNode ToXmlElement()
        {
            SchemeColorNode element = new SchemeColorNode();
            DrawingMapper.WriteSchemeColor(this, element);
            return element;
        }
        public int? LuminanceOffset { get; set; }
        public int? LuminanceModulation { get; set; }
    }
    #endregion

    /// <summary>
    /// A named list type so a set of shape guides can be typed as one property, as
    /// PresetGeometry.AdjustValueList does.
    /// </summary>
    public class ShapeGuideList : List<ShapeGuide>
    {
    }

    public class ShapeGuide
    {
        /// <summary>
        /// Formula is kept as raw text; nothing here parses or checks it.
        /// </summary>
        public string Formula { get; set; }
        public string Name { get; set; }
    }
    #endregion

    #region Effect
    public class Rotation
    {
        public int? Latitude { get; set; }
        public int? Longitude { get; set; }
        public int? Revolution { get; set; }
    }
    #endregion

    #region Effects
    public class Reflection
    {
        public RectangleAlignmentType? Alignment { get; set; }
        public long? BlurRadius { get; set; }
        public int? Direction { get; set; }
        public long? Distance { get; set; }
        public int? EndAlpha { get; set; }
        public int? EndPosition { get; set; }
        public int? FadeDirection { get; set; }
        public int? HorizontalRatio { get; set; }
        public int? HorizontalSkew { get; set; }
        public bool? RotateWithShape { get; set; }
        public int? StartOpacity { get; set; }
        public int? StartPosition { get; set; }
        public int? VerticalRatio { get; set; }
        public int? VerticalSkew { get; set; }
    }
    #endregion

    #region Scene 3D
    public class Scene3D
    {
        public Backdrop Backdrop { get; set; }
        public Camera Camera { get; set; }
        public LightRig LightRig { get; set; }
    }
    #endregion

    #region Shape 3D
    public class Shape3D
    {
        public Bevel BevelBottom { get; set; }
        public Bevel BevelTop { get; set; }
        public ColorModel ContourColor { get; set; }
        public long? ContourWidth { get; set; }
        public ColorModel ExtrusionColor { get; set; }
        public long? ExtrusionHeight { get; set; }
        public PresetMaterialType? PresetMaterial { get; set; }
        public long? Z { get; set; }
    }
    #endregion

    #region Shape Locks
    public class ShapeLocks
    {
        public bool? NoAdjustHandles { get; set; }
        public bool? NoChangeArrowheads { get; set; }
        public bool? NoChangeAspect { get; set; }
        public bool? NoChangeShapeType { get; set; }
        public bool? NoEditPoints { get; set; }
        public bool? NoGrouping { get; set; }
        public bool? NoMove { get; set; }
        public bool? NoResize { get; set; }
        public bool? NoRotation { get; set; }
        public bool? NoSelection { get; set; }
        public bool? NoTextEdit { get; set; }
    }
    #endregion

    #region TextModel
    /// <summary>
    /// A run of text with its character properties; implementing IParagraphElement lets it be
    /// stored wherever that interface is accepted.
    /// </summary>
    public class Run : IParagraphElement
    {
        public TextCharacterProperties RunProperties { get; set; }
        public string Text { get; set; }
    }
    #endregion
}
