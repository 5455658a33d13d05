using System;
using System.Diagnostics.Contracts;
using Valrozo.Documents.Xml;
using Valrozo.Documents;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the properties of the paragraph.
    /// </summary>
    public class TextParagraphProperties
    {
        /// <summary>
        /// Every property is nullable or a reference, and null means the value is left unset
        /// instead of being set to a default.
        /// </summary>
        private Nullable<TextAlignmentType> _alignment;
        private Nullable<Int32> _defaultTabSize;
        private Nullable<Boolean> _eastAsianLineBreak;
        private Nullable<TextFontAlignmentType> _fontAlignment;
        /// <summary>
        /// Although the name suggests a measurement, this property holds a flag and not a size.
        /// </summary>
        private Nullable<Boolean> _height;
        private Nullable<Int32> _indent;
        private Nullable<Boolean> _latinLineBreak;
        private Nullable<Int32> _leftMargin;
        private Nullable<Int32> _level;
        private TextSpacing _lineSpacing;
        private Nullable<Int32> _rightMargin;
        private Nullable<Boolean> _rightToLeft;
        private TextSpacing _spaceAfter;
        private TextSpacing _spaceBefore;
        private Nullable<Boolean> _bulletFontText;
        private PictureBullet _pictureBullet;
        /// <summary>
        /// The bullet size is stored here both as a percentage and as a point value, and nothing in
        /// this class stops both from being set at the same time.
        /// </summary>
        private Nullable<Int32> _bulletSizePercentage;
        private Nullable<Int32> _bulletSizePoints;
        private Nullable<Boolean> _bulletColorText;
        private ColorModel _bulletColor;
        private Nullable<Boolean> _bulletSizeText;
        private TextFont _bulletFont;
        /// <summary>
        /// NoBullet, AutoNumberedBullet, CharacterBullet and PictureBullet each describe a kind of
        /// bullet, and this class does not stop more than one of them from being set at once.
        /// </summary>
        private Nullable<Boolean> _noBullet;
        private AutoNumberedBullet _autoNumberedBullet;
        /// <summary>
        /// A null value means no character has been given, and the class does not check how long
        /// the string is.
        /// </summary>
        private String _characterBullet;
        private TabStopList _tabStopList;
        private TextCharacterProperties _defaultRunProperties;

        /// <summary>
        /// Gets and sets paragraph alignment.
        /// </summary>
        public Nullable<TextAlignmentType> Alignment
        {
            get { return _alignment; }
            set { this._alignment = value; }
        }

        /// <summary>
        /// Gets and sets default size of tab in paragraph.
        /// </summary>
        public Nullable<Int32> DefaultTabSize
        {
            get { return _defaultTabSize; }
            set { this._defaultTabSize = value; }
        }

        /// <summary>
        /// Gets and sets whether lines of EA text are allowed to break at intersections between two EA char types or not.
        /// </summary>
        public Nullable<Boolean> EastAsianLineBreak
        {
            get { return _eastAsianLineBreak; }
            set { this._eastAsianLineBreak = value; }
        }

        /// <summary>
        /// Gets and sets the vertical alignment of the text run within its containing line or paragraph.
        /// </summary>
        public Nullable<TextFontAlignmentType> FontAlignment
        {
            get { return _fontAlignment; }
            set { this._fontAlignment = value; }
        }

        /// <summary>
        /// Gets and sets paragraph height.
        /// </summary>
        public Nullable<Boolean> Height
        {
            get { return _height; }
            set { this._height = value; }
        }

        /// <summary>
        /// Gets and sets size of indent for first line.
        /// </summary>
        public Nullable<Int32> Indent
        {
            get { return _indent; }
            set { this._indent = value; }
        }

        /// <summary>
        /// Gets and sets whether to break lines before each capital letter or not.
        /// </summary>
        public Nullable<Boolean> LatinLineBreak
        {
            get { return _latinLineBreak; }
            set { this._latinLineBreak = value; }
        }

        /// <summary>
        /// Gets and sets size of left margin.
        /// </summary>
        public Nullable<Int32> LeftMargin
        {
            get { return _leftMargin; }
            set { this._leftMargin = value; }
        }

        /// <summary>
        /// Gets and sets paragraph level.
        /// </summary>
        public Nullable<Int32> Level
        {
            get { return _level; }
            set { this._level = value; }
        }

        /// <summary>
        /// Gets and sets the spacing between lines in paragraph.
        /// </summary>
        public TextSpacing LineSpacing
        {
            get { return _lineSpacing; }
            set { this._lineSpacing = value; }
        }

        /// <summary>
        /// Gets and sets size of right margin.
        /// </summary>
        public Nullable<Int32> RightMargin
        {
            get { return _rightMargin; }
            set { this._rightMargin = value; }
        }

        /// <summary>
        /// Gets and sets whether paragraph is rendered from right to left or left to right.
        /// </summary>
        public Nullable<Boolean> RightToLeft
        {
            get { return _rightToLeft; }
            set { this._rightToLeft = value; }
        }

        /// <summary>
        /// Gets and sets the spacing after the last line of text in a text paragraph.
        /// </summary>
        public TextSpacing SpaceAfter
        {
            get { return _spaceAfter; }
            set { this._spaceAfter = value; }
        }

        /// <summary>
        /// Gets and sets the spacing before the first line of text in a text paragraph.
        /// </summary>
        public TextSpacing SpaceBefore
        {
            get { return _spaceBefore; }
            set { this._spaceBefore = value; }
        }

        /// <summary>
        /// Gets and sets whether follow bullet-character.
        /// </summary>
        public Nullable<Boolean> BulletFontText
        {
            get { return _bulletFontText; }
            set { this._bulletFontText = value; }
        }

        /// <summary>
        /// Gets and sets properties of picture-bullet.
        /// </summary>
        public PictureBullet PictureBullet
        {
            get { return _pictureBullet; }
            set { this._pictureBullet = value; }
        }

        /// <summary>
        /// Gets and sets scaling percentage size of bullet-point followed.
        /// </summary>
        public Nullable<Int32> BulletSizePercentage
        {
            get { return _bulletSizePercentage; }
            set { this._bulletSizePercentage = value; }
        }

        /// <summary>
        /// Gets and sets a specific font size for bullet-character. Specified in hundreds of a point.
        /// </summary>
        public Nullable<Int32> BulletSizePoints
        {
            // Under the unit in the summary, a value of 1200 would stand for a 12 point bullet.
            get { return _bulletSizePoints; }
            set { this._bulletSizePoints = value; }
        }

        /// <summary>
        /// Gets and sets whether follow bullet-color text.
        /// </summary>
        public Nullable<Boolean> BulletColorText
        {
            get { return _bulletColorText; }
            set { this._bulletColorText = value; }
        }

        /// <summary>
        /// Gets and sets bullet-point color.
        /// </summary>
        public ColorModel BulletColor
        {
            get { return _bulletColor; }
            set { this._bulletColor = value; }
        }

        /// <summary>
        /// Gets and sets whether follow bullet-point size.
        /// </summary>
        public Nullable<Boolean> BulletSizeText
        {
            get { return _bulletSizeText; }
            set { this._bulletSizeText = value; }
        }

        /// <summary>
        /// Gets and sets bullet-point font.
        /// </summary>
        public TextFont BulletFont
        {
            get { return _bulletFont; }
            set { this._bulletFont = value; }
        }

        /// <summary>
        /// Gets and sets whether no bullet.
        /// </summary>
        public Nullable<Boolean> NoBullet
        {
            get { return _noBullet; }
            set { this._noBullet = value; }
        }

        /// <summary>
        /// Gets and sets auto-numbered bullet-point type.
        /// </summary>
        public AutoNumberedBullet AutoNumberedBullet
        {
            get { return _autoNumberedBullet; }
            set { this._autoNumberedBullet = value; }
        }

        /// <summary>
        /// Gets and sets character used as bullet-point.
        /// </summary>
        public String CharacterBullet
        {
            get { return _characterBullet; }
            set { this._characterBullet = value; }
        }

        /// <summary>
        /// Gets and sets tab stops in paragraph.
        /// </summary>
        public TabStopList TabStopList
        {
            get { return _tabStopList; }
            set { this._tabStopList = value; }
        }

        /// <summary>
        /// Gets and sets run properties pertaining paragraph.
        /// </summary>
        public TextCharacterProperties DefaultRunProperties
        {
            get { return _defaultRunProperties; }
            set { this._defaultRunProperties = value; }
        }
    }

    /// <summary>
    /// Represents the properties of the paragraph.
    /// </summary>
    public class ParagraphProperties : TextParagraphProperties
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ParagraphProperties"/>.
        /// </summary>
        public ParagraphProperties()
        {
            // This sets fixed run defaults that the base class leaves null: a size of 1000, which
            // gives 10 points if the units are hundredths, with no bold, italic, underline or
            // strike, and a baseline of 0.
            this.DefaultRunProperties = new TextCharacterProperties()
            {
                FontSize = 1000,
                Bold = false,
                Italic = false,
                Underline = TextUnderlineType.None,
                Strike = TextStrikeType.NoStrike,
                Baseline = 0
            };
        }
    }
}
