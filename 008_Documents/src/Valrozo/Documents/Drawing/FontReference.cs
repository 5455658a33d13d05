/*
 * Points at a font through a nullable FontCollectionIndexType and carries an optional ColorModel.
 * A null Index means no index was given, which the nullable keeps separate from every enum value.
 * Both members start null.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class FontReference
    {
        private FontCollectionIndexType? a;

        private ColorModel b;

        public FontCollectionIndexType? Index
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

        public ColorModel ColorModel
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

        public FontReference()
        {
        }
    }
}
