/*
 * A ColorModel that holds hue, luminance and saturation as nullable Int32 values with no range
 * checks. It produces its XML through DrawingMapper. The implicit default constructor leaves all
 * three values null.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class HslColor : ColorModel
    {
        private Int32? a;

        private Int32? b;

        private Int32? c;

        public Int32? HueValue
        {
            get
            {
                return this.a;
            }
            set
            {
                this.a = value;
            }
        }

        public Int32? LumValue
        {
            get
            {
                return this.b;
            }
            set
            {
                this.b = value;
            }
        }

        public Int32? SatValue
        {
            get
            {
                return this.c;
            }
            set
            {
                this.c = value;
            }
        }

        /// <summary>
        /// Unlike the FillStyle overrides, this one takes no WriteContext. It builds an
        /// HslColorElement, passes it with this object to DrawingMapper.WriteHslColor, and returns
        /// that same element.
        /// </summary>
        internal override XmlNode ToXmlElement()
        {
            HslColorElement color = new HslColorElement();
            DrawingMapper.WriteHslColor(this, color);
            return color;
        }
    }
}
