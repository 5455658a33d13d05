/*
 * Describes a picture fill as a Blip plus an optional DPI, rotation flag, source rectangle,
 * stretch and tile. As a FillStyle, it turns itself into XML by creating a BlipFillElement and
 * letting DrawingMapper.WriteBlipFill fill that element from this object, using the caller's write
 * context.
 */
using System.Xml;

namespace Valrozo.Documents.Drawing
{
    public class BlipFill : FillStyle
    {
        /// <summary>
        /// This is reached through the FillStyle base type, so a BlipFill stored in a
        /// BackgroundFillStyleList is written out through this override.
        /// </summary>
        internal override XmlNode ToXmlElement(WriteContext context)
        {
            BlipFillElement blipFill = new BlipFillElement();
            DrawingMapper.WriteBlipFill(this, blipFill, context);
            return blipFill;
        }

        private Blip blip;
        private int? dpi;
        private bool? rotateWithShape;
        private Rectangle sourceRectangle;
        /// <summary>
        /// Stretch and Tile are separate fields, and nothing in this class stops both from being
        /// set at once.
        /// </summary>
        private Stretch stretch;
        private Tile tile;

        public Blip Blip
        {
            get
            {
                return this.blip;
            }
            set
            {
                this.blip = value;
            }
        }

        public int? Dpi
        {
            get
            {
                return this.dpi;
            }
            set
            {
                this.dpi = value;
            }
        }

        public bool? RotateWithShape
        {
            get
            {
                return this.rotateWithShape;
            }
            set
            {
                this.rotateWithShape = value;
            }
        }

        public Rectangle SourceRectangle
        {
            get
            {
                return this.sourceRectangle;
            }
            set
            {
                this.sourceRectangle = value;
            }
        }

        public Stretch Stretch
        {
            get
            {
                return this.stretch;
            }
            set
            {
                this.stretch = value;
            }
        }

        public Tile Tile
        {
            get
            {
                return this.tile;
            }
            set
            {
                this.tile = value;
            }
        }
    }
}
