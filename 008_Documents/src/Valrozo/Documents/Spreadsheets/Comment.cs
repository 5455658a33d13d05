/*
 * Holds one cell comment: author, cell reference, rich text and stacking order, plus ids, a guid,
 * a shape and text properties kept internal to the assembly. Most properties store their value as
 * given; CommentText and the three text layout properties instead create their backing object on
 * first access, so even a read can add state.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class Comment
    {
        private RichText _commentText;
        private uint? _authorId;
        private string _author;
        private string _guid;
        private string _ref;
        private uint? _shapeId;
        private TextStyle _commentProperties;
        private int? _ZIndex;
        private Shape2 _vmlShape;

        public Comment() { }

        internal uint? AuthorId
        {
            get { return _authorId; }
            set { _authorId = value; }
        }

        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        internal string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        public string Reference
        {
            get { return _ref; }
            set { _ref = value; }
        }

        internal uint? ShapeId
        {
            get { return _shapeId; }
            set { _shapeId = value; }
        }

        /// <summary>
        /// Assigning null is allowed: the next read puts a new empty RichText in its place. Reads
        /// return the stored object, so edits to it change this comment.
        /// </summary>
        public RichText CommentText
        {
            get
            {
                if (_commentText == null) _commentText = new RichText();
                return _commentText;
            }
            set { _commentText = value; }
        }

        internal TextStyle CommentProperties
        {
            get { return _commentProperties; }
            set { _commentProperties = value; }
        }

        /// <summary>
        /// Nullable, so null means no stacking order has been set; no range is enforced.
        /// </summary>
        public int? ZIndex
        {
            get { return _ZIndex; }
            set { _ZIndex = value; }
        }

        /// <summary>
        /// This and the two alignment properties share one TextStyle in CommentProperties, which a
        /// getter creates if absent, so merely reading leaves CommentProperties non-null.
        /// </summary>
        public bool? AutoScale
        {
            get
            {
                if (CommentProperties == null) CommentProperties = new TextStyle();

                return CommentProperties.GetUnderline();
            }
            set
            {
                if (CommentProperties == null) CommentProperties = new TextStyle();

                CommentProperties.SetUnderline(value);
            }
        }

        public TextHorizontalAlignmentType? TextHorizontalAlignment
        {
            get
            {
                if (CommentProperties == null) CommentProperties = new TextStyle();

                return CommentProperties.GetHorizontalAlignment();
            }
            set
            {
                if (CommentProperties == null) CommentProperties = new TextStyle();

                CommentProperties.SetHorizontalAlignment(value);
            }
        }

        public TextVerticalAlignmentType? TextVerticalAlignment
        {
            get
            {
                if (CommentProperties == null) CommentProperties = new TextStyle();

                return CommentProperties.GetVerticalAlignment();
            }
            set
            {
                if (CommentProperties == null) CommentProperties = new TextStyle();

                CommentProperties.SetVerticalAlignment(value);
            }
        }

        internal Shape2 CommentShape
        {
            get { return _vmlShape; }
            set { _vmlShape = value; }
        }
    }
}
