using System.Collections.Generic;
using Paragraphs = System.Collections.Generic.List<Valrozo.Documents.Drawing.Paragraph>;
using Valrozo.Documents.Xml;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the content of the shape.
    /// </summary>
    public class TextBody
    {
        /// <summary>
        /// Every property starts non-null through the constructor, but the setters accept null, so
        /// callers reading these fields cannot assume a value is present.
        /// </summary>
        private ListStyle _listStyle;
        private BodyProperties _bodyProperties;
        private Paragraphs _paragraphs;

        /// <summary>
        /// Creates a new instance of the <see cref="TextBody"/> class.
        /// </summary>
        public TextBody()
        {
            // New bodies start unrotated and horizontal, so these two properties are set from the
            // start while every other body property stays null.
            this.BodyProperties = new BodyProperties() { Rotation = 0, Vertical = TextVerticalType.Horizontal };
            this.ListStyle = new ListStyle();
            // A new body starts with one empty paragraph rather than an empty list, so code that
            // walks the paragraphs always finds at least one.
            this.Paragraphs = new Paragraphs() { new Paragraph() };
        }

        /// <summary>
        /// Gets and sets list style elements for each level.
        /// </summary>
        public ListStyle ListStyle
        {
            get { return _listStyle; }
            set { this._listStyle = value; }
        }

        /// <summary>
        /// Gets and sets properties of the text body.
        /// </summary>
        public BodyProperties BodyProperties
        {
            get { return _bodyProperties; }
            set { this._bodyProperties = value; }
        }

        /// <summary>
        /// Gets and sets collection of paragraphs included shape text.
        /// </summary>
        public Paragraphs Paragraphs
        {
            get { return _paragraphs; }
            set { this._paragraphs = value; }
        }
    }
}
