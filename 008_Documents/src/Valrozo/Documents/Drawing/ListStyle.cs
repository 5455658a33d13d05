using Valrozo.Documents;
using Valrozo.Documents.Xml;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the properties of the text list style per level.
    /// </summary>
    public class ListStyle
    {
        /// <summary>
        /// Every level starts null, and a null level means that level sets no paragraph properties
        /// of its own.
        /// </summary>
        private TextParagraphProperties _defaultParagraphProperties;
        /// <summary>
        /// Levels one to nine each get a separate field and property rather than an array, so a
        /// level can only be reached by its name and there is no way to index into them by number.
        /// </summary>
        private TextParagraphProperties _level1ParagraphProperties;
        private TextParagraphProperties _level2ParagraphProperties;
        private TextParagraphProperties _level3ParagraphProperties;
        private TextParagraphProperties _level4ParagraphProperties;
        private TextParagraphProperties _level5ParagraphProperties;
        private TextParagraphProperties _level6ParagraphProperties;
        private TextParagraphProperties _level7ParagraphProperties;
        private TextParagraphProperties _level8ParagraphProperties;
        private TextParagraphProperties _level9ParagraphProperties;

        /// <summary>
        /// Gets and sets default paragraph properties.
        /// </summary>
        public TextParagraphProperties DefaultParagraphProperties
        {
            get { return _defaultParagraphProperties; }
            set { this._defaultParagraphProperties = value; }
        }

        /// <summary>
        /// Gets and sets paragraph properties for level-1.
        /// </summary>
        public TextParagraphProperties Level1ParagraphProperties
        {
            get { return _level1ParagraphProperties; }
            set { this._level1ParagraphProperties = value; }
        }

        /// <summary>
        /// Gets and sets paragraph properties for level-2.
        /// </summary>
        public TextParagraphProperties Level2ParagraphProperties
        {
            get { return _level2ParagraphProperties; }
            set { this._level2ParagraphProperties = value; }
        }

        /// <summary>
        /// Gets and sets paragraph properties for level-3.
        /// </summary>
        public TextParagraphProperties Level3ParagraphProperties
        {
            get { return _level3ParagraphProperties; }
            set { this._level3ParagraphProperties = value; }
        }

        /// <summary>
        /// Gets and sets paragraph properties for level-4.
        /// </summary>
        public TextParagraphProperties Level4ParagraphProperties
        {
            get { return _level4ParagraphProperties; }
            set { this._level4ParagraphProperties = value; }
        }

        /// <summary>
        /// Gets and sets paragraph properties for level-5.
        /// </summary>
        public TextParagraphProperties Level5ParagraphProperties
        {
            get { return _level5ParagraphProperties; }
            set { this._level5ParagraphProperties = value; }
        }

        /// <summary>
        /// Gets and sets paragraph properties for level-6.
        /// </summary>
        public TextParagraphProperties Level6ParagraphProperties
        {
            get { return _level6ParagraphProperties; }
            set { this._level6ParagraphProperties = value; }
        }

        /// <summary>
        /// Gets and sets paragraph properties for level-7.
        /// </summary>
        public TextParagraphProperties Level7ParagraphProperties
        {
            get { return _level7ParagraphProperties; }
            set { this._level7ParagraphProperties = value; }
        }

        /// <summary>
        /// Gets and sets paragraph properties for level-8.
        /// </summary>
        public TextParagraphProperties Level8ParagraphProperties
        {
            get { return _level8ParagraphProperties; }
            set { this._level8ParagraphProperties = value; }
        }

        /// <summary>
        /// Gets and sets paragraph properties for level-9.
        /// </summary>
        public TextParagraphProperties Level9ParagraphProperties
        {
            get { return _level9ParagraphProperties; }
            set { this._level9ParagraphProperties = value; }
        }
    }
}
