/*
 * Describes a field element inside a paragraph. It implements IParagraphElement, so it can sit in
 * a Paragraph's Child list next to other elements. It stores an id, a type string, the text, and
 * its own paragraph and run formatting, each as a plain property over a private field with no
 * validation.
 */
using System;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class Field : IParagraphElement
    {
        private System.String a;

        private ParagraphProperties b;

        private TextCharacterProperties c;

        private System.String d;

        private System.String e;

        /// <summary>
        /// Id and Type are free strings. Nothing here checks their format or uniqueness, so
        /// duplicates and empty values pass through unchanged.
        /// </summary>
        public System.String Id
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

        public ParagraphProperties ParagraphProperties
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

        public TextCharacterProperties RunProperties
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

        public System.String Text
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

        public System.String Type
        {
            get
            {
                return this.e;
            }
            set
            {
                this.e = value;
            }
        }

        /// <summary>
        /// All five members start null. Unlike Paragraph, this constructor creates no default
        /// formatting objects.
        /// </summary>
        public Field()
        {
        }
    }
}
