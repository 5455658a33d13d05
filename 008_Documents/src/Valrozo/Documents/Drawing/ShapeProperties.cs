using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Defines the set of common properties applied to a shape.
    /// </summary>
    /// <seealso cref="Valrozo.Documents.Drawing.BodyProperties"/>
    /// <seealso cref="Valrozo.Documents.Drawing.ListStyle"/>
    /// <seealso cref="Valrozo.Documents.Drawing.ShapeStyle"/>
    public class ShapeProperties
    {

        /// <summary>
        /// Gets or sets the black/white display mode of a particular shape.
        /// </summary>
        public BlackWhiteModeType? BlackWhiteMode { get; set; }

        /// <summary>
        /// Gets or sets the general container for 3D effects to be applied to a shape and is an element within the preset/custom geometry set.
        /// </summary>
        public EffectContainer EffectDag { get; set; }

        /// <summary>
        /// Gets or sets the fill to be applied to the bounding box extents of a shape.
        /// </summary>
        public FillStyle Fill { get; set; }

        /// <summary>
        /// Gets or sets the effects to be applied to a shape.
        /// </summary>
        public EffectList EffectList { get; set; }

        /// <summary>
        /// Gets or sets the preset 3D shape to use to render the corresponding shape.
        /// </summary>
        public PresetGeometry PresetGeometry { get; set; }

        /// <summary>
        /// Gets or sets the outline to be applied to the bounding box extents of a shape.
        /// </summary>
        public LineProperties Outline { get; set; }

        /// <summary>
        /// Gets or sets a container of the 3D scene properties specification of a 2D object for 3-D.
        /// </summary>
        public Scene3D Scene3DType { get; set; }

        /// <summary>
        /// Gets or sets the group of properties which define the visual shape properties that can be applied to a shape.
        /// </summary>
        public Shape3D Shape3DType { get; set; }

        /// <summary>
        /// Gets or sets the transform to be applied to the corresponding shape.
        /// </summary>
        public Transform2D Transform2D { get; set; }

    }
    /// <summary>
    /// Groups references into the theme's style matrices for a shape's effect, fill, font and line.
    /// Any reference left null is simply not set on the shape.
    /// </summary>
    public class ShapeStyle
    {
        /// <summary>
        /// Effect, fill and line share the StyleMatrixReference type, so each pairs a matrix index
        /// with a colour; the font goes through its own FontReference type.
        /// </summary>
        public StyleMatrixReference EffectReference { get; set; }
        public StyleMatrixReference FillReference { get; set; }
        public FontReference FontReference { get; set; }
        public StyleMatrixReference LineReference { get; set; }
    }
    /// <summary>
    /// The nullable long lets an unset radius stay distinct from an explicit radius of zero.
    /// </summary>
    public class SoftEdge
    {
        public long? Radius { get; set; }
    }
    /// <summary>
    /// A fill of one colour. Unlike the other types in this file, it produces its own XML element
    /// during export.
    /// </summary>
    public class SolidFill : FillStyle
    {

        /// <summary>
        /// This colour model is the value the mapper writes into the fill element.
        /// </summary>
        public ColorModel ColorModel { get; set; }

				/// <summary>
				/// Every call builds a new element, so exporting the same fill twice gives two
				/// separate nodes. The write context is passed to the mapper together with this
				/// fill.
				/// </summary>
				internal override XmlNode ToXmlElement(
        WriteContext context
    ) {
            SolidFillElement item = new SolidFillElement();
            // The element must exist before the mapper fills it in. Returning it afterwards means
            // the caller always gets a fully populated node.
            DrawingMapper.WriteSolidFill(this, item, context);
            return item;
        }
        
    }
    public class Stretch
    {
        public Rectangle FillRectangle { get; set; }
    }
    /// <summary>
    /// Points into a theme style matrix by index and can carry its own colour alongside that index.
    /// </summary>
    public class StyleMatrixReference
    {

        /// <summary>
        /// Null means no index is set, which is not the same as index zero.
        /// </summary>
        public int? Index { get; set; }
        public ColorModel ColorModel { get; set; }

    }
    public class SupplementalFont
    {
        public string Script { get; set; }
        public string Typeface { get; set; }
    }
    /// <summary>
    /// A colour named by a system colour type rather than given by value.
    /// </summary>
    public class SystemColor : ColorModel
    {
        /// <summary>
        /// Null leaves the system colour type unset.
        /// </summary>
        public SystemColorType? Val { get; set; }


				/// <summary>
				/// Unlike SolidFill.ToXmlElement, this overload takes no write context, so the
				/// mapper receives only the colour and a new element. Each call returns a fresh
				/// element.
				/// </summary>
				internal override XmlNode ToXmlElement()
        {
            var item = new SystemColorElement();
            DrawingMapper.WriteSystemColor(this, item);
            return item;
        }

    }
    public class TabStop
    {
        public TextTabAlignmentType? Alignment { get; set; }
        public int? Position { get; set; }
    }
    /// <summary>
    /// Keeps tab stops in insertion order. As a plain List, it accepts duplicates and null entries
    /// without checks.
    /// </summary>
    public class TabStopList : List<TabStop>
    {
    }
    
    /// <summary>
    /// Represents the properties of a text run.
    /// </summary>
    public class TextCharacterProperties
    {
        /// <summary>
        /// Specifies a generic extension to support language-specific attribute(s).
        /// </summary>
        public string AlternativeLanguage
        {
            get; set;
        }

        /// <summary>
        /// Specifies the baseline value for both subscript and superscript fonts.
        /// </summary>
        public int? Baseline
        {
            get; set;
        }

        /// <summary>
        /// Specifies whether the text is to be formatted as bold font.
        /// </summary>
        public bool? Bold
        {
            get; set;
        }

        /// <summary>
        /// Specifies the bookmark text of an element in a slide.
        /// </summary>
        public string Bookmark
        {
            get; set;
        }

        /// <summary>
        /// Specifies the capitalization to use for all of the characters in the corresponding text run.
        /// </summary>
        public TextCapsType? Capital
        {
            get; set;
        }

        /// <summary>
        /// Specifies whether this text run has been modified since the last save operation.
        /// </summary>
        public bool? Dirty
        {
            get; set;
        }

        /// <summary>
        /// Specifies the height of the text in this run.
        /// </summary>
        public int? FontSize
        {
            get; set;
        }

        /// <summary>
        /// Specifies whether the text is to be formatted as italic font.
        /// </summary>
        public bool? Italic
        {
            get; set;
        }

        /// <summary>
        /// Specifies the minimum font size at which character-level kerning occurs for this text run.
        /// </summary>
        public int? Kerning
        {
            get; set;
        }

        /// <summary>
        /// Specifies whether to put all East Asian characters in an upright or em space.
        /// </summary>
        public bool? Kumimoji
        {
            get; set;
        }

        /// <summary>
        /// Specifies the case-sensitive language code used for all characters in this text run.
        /// </summary>
        public string Language
        {
            get; set;
        }

        /// <summary>
        /// Specifies whether this text shall be checked for spelling or grammatical errors during proofing.
        /// </summary>
        public bool? NoProof
        {
            get; set;
        }

        /// <summary>
        /// Specifies whether the text to use LatinFont if supplied instead of the EastAsianFont for all English characters.
        /// </summary>
        public bool? NormalizeHeight
        {
            get; set;
        }

        /// <summary>
        /// Specifies whether this text clean property of the corresponding text run has been modified since the last recalc operation.
        /// </summary>
        internal bool? SmartTagClean
        {
            get; set;
        }

        /// <summary>
        /// Specifies a unique identifier for the language smart tag in the corresponding text run.
        /// </summary>
        internal uint? SmartTagId
        {
            get; set;
        }

        /// <summary>
        /// Specifies the character spacing adjustment for this text run.
        /// </summary>
        public int? Spacing
        {
            get; set;
        }

        /// <summary>
        /// Specifies a bool on whether this particular text section has had spell check manually applied to it.
        /// </summary>
        public bool? SpellingError
        {
            get; set;
        }

        /// <summary>
        /// Specifies the type of strikethrough to apply to the corresponding run of text.
        /// </summary>
        public TextStrikeType? Strike
        {
            get; set;
        }

        /// <summary>
        /// Specifies the type of underline to apply to the corresponding run of text.
        /// </summary>
        public TextUnderlineType? Underline
        {
            get; set;
        }

        /// <summary>
        /// Specifies the type of fill that shall be applied to the corresponding text.
        /// </summary>
        public FillStyle Fill
        {
            get; set;
        }

        /// <summary>
        /// Specifies the LatinFont
        /// </summary>
        public TextFont LatinFont
        {
            get; set;
        }

        /// <summary>
        /// Specifies the EastAsianFont
        /// </summary>
        public TextFont EastAsianFont
        {
            get; set;
        }
        
        /// <summary>
        /// Specifies the ComplexScriptFont
        /// </summary>
        public TextFont ComplexScriptFont
        {
            get; set;
        }
        
        /// <summary>
        /// Specifies the outline color of the corresponding text.
        /// </summary>
        public LineProperties Outline
        {
            get; set;
        }


    }
    
    /// <summary>
    /// Describes one font, with optional character set and pitch family values beside the typeface
    /// name. Panose is kept as a raw string.
    /// </summary>
    public class TextFont
    {
        public short? CharacterSet { get; set; }
        public string Panose { get; set; }
        public short? PitchFamily { get; set; }
        public string Typeface { get; set; }
    }
    /// <summary>
    /// Holds spacing either as a percentage or as points; both are nullable, and this type does not
    /// enforce that only one is set.
    /// </summary>
    public class TextSpacing
    {
        public int? SpacingPercent { get; set; }
        public int? SpacingPoints { get; set; }
    }
}
