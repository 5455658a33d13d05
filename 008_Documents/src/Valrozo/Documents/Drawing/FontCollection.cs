/*
 * Groups three script-specific fonts (complex script, East Asian and Latin) with a list of
 * supplemental fonts. Each property reads and writes its own field directly.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class FontCollection
    {
        private TextFont a;

        private TextFont b;

        private TextFont c;

        private List<SupplementalFont> d;

        public TextFont ComplexScriptFont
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

        public TextFont EastAsianFont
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

        public TextFont LatinFont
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

        public List<SupplementalFont> SupplementalFonts
        {
            get
            {
                return this.d;
            }
            set
            {
                this.d = value;
            }
        }

        /// <summary>
        /// Only SupplementalFonts is initialised, to an empty list, so callers can Add to it
        /// straight away. The three TextFont slots stay null. Assigning null to SupplementalFonts
        /// later removes that guarantee.
        /// </summary>
        public FontCollection()
        {
            this.SupplementalFonts = new List<SupplementalFont>();
        }
    }
}
