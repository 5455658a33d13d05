using System;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents the object options.
    /// </summary>
    internal class ObjectOptions
    {
        /// <summary>
        /// The index.
        /// </summary>
        private uint? _index;
        /// <summary>
        /// The locked flag.
        /// </summary>
        private bool? _locked;
        /// <summary>
        /// The hidden flag.
        /// </summary>
        private bool? _hidden;
        /// <summary>
        /// The identifier.
        /// </summary>
        private Guid? _identifier;
        /// <summary>
        /// The printable flag.
        /// </summary>
        private bool? _printable;
        /// <summary>
        /// The visible flag.
        /// </summary>
        private bool? _visible;
        /// <summary>
        /// The auto fill flag.
        /// </summary>
        private bool? _autoFill;
        /// <summary>
        /// The row index.
        /// </summary>
        private uint? _rowIndex;
        /// <summary>
        /// The resizable flag.
        /// </summary>
        private bool? _resizable;
        /// <summary>
        /// The caption.
        /// </summary>
        private string _caption;
        /// <summary>
        /// The selectable flag.
        /// </summary>
        private bool? _selectable;
        /// <summary>
        /// The movable flag.
        /// </summary>
        private bool? _movable;
        /// <summary>
        /// The anchor.
        /// </summary>
        private ObjectAnchor? _anchor;
        /// <summary>
        /// The filled flag.
        /// </summary>
        private bool? _filled;
        /// <summary>
        /// The editable flag.
        /// </summary>
        private bool? _editable;
        /// <summary>
        /// The display type.
        /// </summary>
        private ObjectDisplayType? _displayType;
        /// <summary>
        /// The enabled flag.
        /// </summary>
        private bool? _enabled;
        /// <summary>
        /// The printed flag.
        /// </summary>
        private bool? _printed;
        /// <summary>
        /// The fixed flag.
        /// </summary>
        private bool? _fixed;
        /// <summary>
        /// The column index.
        /// </summary>
        private uint? _columnIndex;
        /// <summary>
        /// The first row.
        /// </summary>
        private uint? _firstRow;
        /// <summary>
        /// The last row.
        /// </summary>
        private uint? _lastRow;
        /// <summary>
        /// The offset.
        /// </summary>
        private int? _offset;
        /// <summary>
        /// The size.
        /// </summary>
        private int? _size;
        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        public uint? Index
        {
            // Each property of this class is nullable, and null means not given rather than false
            // or zero; setters store values with no checks.
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }
        /// <summary>
        /// Gets or sets the locked flag.
        /// </summary>
        /// <value>The locked flag.</value>
        public bool? Locked
        {
            get
            {
                return _locked;
            }
            set
            {
                _locked = value;
            }
        }
        /// <summary>
        /// Gets or sets the hidden flag.
        /// </summary>
        /// <value>The hidden flag.</value>
        public bool? Hidden
        {
            get
            {
                return _hidden;
            }
            set
            {
                _hidden = value;
            }
        }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public Guid? Identifier
        {
            // Guid? keeps no identifier apart from Guid.Empty.
            get
            {
                return _identifier;
            }
            set
            {
                _identifier = value;
            }
        }
        /// <summary>
        /// Gets or sets the printable flag.
        /// </summary>
        /// <value>The printable flag.</value>
        public bool? Printable
        {
            // Printable and Printed are two independent flags; neither setter reads or changes the
            // other.
            get
            {
                return _printable;
            }
            set
            {
                _printable = value;
            }
        }
        /// <summary>
        /// Gets or sets the visible flag.
        /// </summary>
        /// <value>The visible flag.</value>
        public bool? Visible
        {
            // Visible and Hidden are stored separately and are not kept consistent by this class,
            // so both may be true at once.
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }
        /// <summary>
        /// Gets or sets the auto fill flag.
        /// </summary>
        /// <value>The auto fill flag.</value>
        public bool? AutoFill
        {
            get
            {
                return _autoFill;
            }
            set
            {
                _autoFill = value;
            }
        }
        /// <summary>
        /// Gets or sets the index of the row.
        /// </summary>
        /// <value>The index of the row.</value>
        public uint? RowIndex
        {
            // Row and column indexes are unsigned, so negative values cannot be stored, but no
            // upper limit is checked.
            get
            {
                return _rowIndex;
            }
            set
            {
                _rowIndex = value;
            }
        }
        /// <summary>
        /// Gets or sets the resizable flag.
        /// </summary>
        /// <value>The resizable flag.</value>
        public bool? Resizable
        {
            get
            {
                return _resizable;
            }
            set
            {
                _resizable = value;
            }
        }
        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption
        {
            get
            {
                return _caption;
            }
            // The caption is stored as given; null and empty strings are both accepted and kept
            // distinct.
            set
            {
                _caption = value;
            }
        }
        /// <summary>
        /// Gets or sets the selectable flag.
        /// </summary>
        /// <value>The selectable flag.</value>
        public bool? Selectable
        {
            get
            {
                return _selectable;
            }
            set
            {
                _selectable = value;
            }
        }
        /// <summary>
        /// Gets or sets the movable flag.
        /// </summary>
        /// <value>The movable flag.</value>
        public bool? Movable
        {
            get
            {
                return _movable;
            }
            set
            {
                _movable = value;
            }
        }
        /// <summary>
        /// Gets or sets the anchor.
        /// </summary>
        /// <value>The anchor.</value>
        public ObjectAnchor? Anchor
        {
            // A null anchor means none was given, which differs from the enum's default member.
            get
            {
                return _anchor;
            }
            set
            {
                _anchor = value;
            }
        }
        /// <summary>
        /// Gets or sets the filled flag.
        /// </summary>
        /// <value>The filled flag.</value>
        public bool? Filled
        {
            get
            {
                return _filled;
            }
            set
            {
                _filled = value;
            }
        }
        /// <summary>
        /// Gets or sets the editable flag.
        /// </summary>
        /// <value>The editable flag.</value>
        public bool? Editable
        {
            get
            {
                return _editable;
            }
            set
            {
                _editable = value;
            }
        }
        /// <summary>
        /// Gets or sets the display type.
        /// </summary>
        /// <value>The display type.</value>
        public ObjectDisplayType? DisplayType
        {
            get
            {
                return _displayType;
            }
            set
            {
                _displayType = value;
            }
        }
        /// <summary>
        /// Gets or sets the enabled flag.
        /// </summary>
        /// <value>The enabled flag.</value>
        public bool? Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }
        /// <summary>
        /// Gets or sets the printed flag.
        /// </summary>
        /// <value>The printed flag.</value>
        public bool? Printed
        {
            get
            {
                return _printed;
            }
            set
            {
                _printed = value;
            }
        }
        /// <summary>
        /// Gets or sets the fixed flag.
        /// </summary>
        /// <value>The fixed flag.</value>
        public bool? Fixed
        {
            get
            {
                return _fixed;
            }
            set
            {
                _fixed = value;
            }
        }
        /// <summary>
        /// Gets or sets the index of the column.
        /// </summary>
        /// <value>The index of the column.</value>
        public uint? ColumnIndex
        {
            get
            {
                return _columnIndex;
            }
            set
            {
                _columnIndex = value;
            }
        }
        /// <summary>
        /// Gets or sets the first row.
        /// </summary>
        /// <value>The first row.</value>
        public uint? FirstRow
        {
            // FirstRow is not checked against LastRow, so a first row after the last row is stored
            // unchanged.
            get
            {
                return _firstRow;
            }
            set
            {
                _firstRow = value;
            }
        }
        /// <summary>
        /// Gets or sets the last row.
        /// </summary>
        /// <value>The last row.</value>
        public uint? LastRow
        {
            get
            {
                return _lastRow;
            }
            set
            {
                _lastRow = value;
            }
        }
        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        public int? Offset
        {
            // Offset and Size are signed, unlike the index fields, so negative values can be
            // stored and are not rejected here.
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
            }
        }
        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        public int? Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }
    }
}
