/*
 * Represents a paragraph of drawing text: its paragraph properties, an ordered list of
 * IParagraphElement children such as Field, and the run properties for the end of the paragraph.
 * The constructor fills all three, so a new paragraph can be used without null checks.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valrozo.Documents.Drawing
{
    public class Paragraph
    {
        private ParagraphProperties a;

        private List<IParagraphElement> b;

        private TextCharacterProperties c;

        public ParagraphProperties ParagraphProperties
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

        public List<IParagraphElement> Child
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

        public TextCharacterProperties EndParagraphRunProperties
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

        public Paragraph()
        {
            // Child starts as an empty list, so elements can be appended at once, and the list
            // keeps them in the order they were added.
            this.Child = new List<IParagraphElement>();
            TextCharacterProperties textCharacterProperty = new TextCharacterProperties();
            // The end-of-paragraph run properties default to language en-US. Each paragraph gets
            // its own TextCharacterProperties instance, so changing one paragraph's end properties
            // does not affect another.
            textCharacterProperty.Language = "en-US";
            this.EndParagraphRunProperties = textCharacterProperty;
            // ParagraphProperties also starts as a fresh object rather than null. The setters can
            // still replace any of these three members with null later.
            this.ParagraphProperties = new ParagraphProperties();
        }
    }
}
