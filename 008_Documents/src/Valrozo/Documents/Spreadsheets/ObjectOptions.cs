using System;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents the object options.
    /// </summary>
    internal partial class ObjectOptions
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
        // Each property of this class is nullable, and null means not given rather than false
        // or zero; setters store values with no checks.
        public uint? Index()
        {
            return _index;
        }

        public void SetIndex(uint? value)
        {
            _index = value;
        }
        /// <summary>
        /// Gets or sets the locked flag.
        /// </summary>
        /// <value>The locked flag.</value>
        public bool? Locked()
        {
            return _locked;
        }

        public void SetLocked(bool? value)
        {
            _locked = value;
        }
        /// <summary>
        /// Gets or sets the hidden flag.
        /// </summary>
        /// <value>The hidden flag.</value>
        public bool? Hidden()
        {
            return _hidden;
        }

        public void SetHidden(bool? value)
        {
            _hidden = value;
        }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        // Guid? keeps no identifier apart from Guid.Empty.
        public Guid? Identifier()
        {
            return _identifier;
        }

        public void SetIdentifier(Guid? value)
        {
            _identifier = value;
        }
        /// <summary>
        /// Gets or sets the printable flag.
        /// </summary>
        /// <value>The printable flag.</value>
        // Printable and Printed are two independent flags; neither setter reads or changes the
        // other.
        public bool? Printable()
        {
            return _printable;
        }

        public void SetPrintable(bool? value)
        {
            _printable = value;
        }
        /// <summary>
        /// Gets or sets the visible flag.
        /// </summary>
        /// <value>The visible flag.</value>
        // Visible and Hidden are stored separately and are not kept consistent by this class,
        // so both may be true at once.
        public bool? Visible()
        {
            return _visible;
        }

        public void SetVisible(bool? value)
        {
            _visible = value;
        }
        /// <summary>
        /// Gets or sets the auto fill flag.
        /// </summary>
        /// <value>The auto fill flag.</value>
        public bool? AutoFill()
        {
            return _autoFill;
        }

        public void SetAutoFill(bool? value)
        {
            _autoFill = value;
        }
        /// <summary>
        /// Gets or sets the index of the row.
        /// </summary>
        /// <value>The index of the row.</value>
        // Row and column indexes are unsigned, so negative values cannot be stored, but no
        // upper limit is checked.
        public uint? RowIndex()
        {
            return _rowIndex;
        }

        public void SetRowIndex(uint? value)
        {
            _rowIndex = value;
        }
        /// <summary>
        /// Gets or sets the resizable flag.
        /// </summary>
        /// <value>The resizable flag.</value>
        public bool? Resizable()
        {
            return _resizable;
        }

        public void SetResizable(bool? value)
        {
            _resizable = value;
        }
        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption()
        {
            return _caption;
        }

        // The caption is stored as given; null and empty strings are both accepted and kept
        // distinct.
        public void SetCaption(string value)
        {
            _caption = value;
        }
        /// <summary>
        /// Gets or sets the selectable flag.
        /// </summary>
        /// <value>The selectable flag.</value>
        public bool? Selectable()
        {
            return _selectable;
        }

        public void SetSelectable(bool? value)
        {
            _selectable = value;
        }
        /// <summary>
        /// Gets or sets the movable flag.
        /// </summary>
        /// <value>The movable flag.</value>
        public bool? Movable()
        {
            return _movable;
        }

        public void SetMovable(bool? value)
        {
            _movable = value;
        }
        /// <summary>
        /// Gets or sets the anchor.
        /// </summary>
        /// <value>The anchor.</value>
        // A null anchor means none was given, which differs from the enum's default member.
        public ObjectAnchor? Anchor()
        {
            return _anchor;
        }

        public void SetAnchor(ObjectAnchor? value)
        {
            _anchor = value;
        }
        /// <summary>
        /// Gets or sets the filled flag.
        /// </summary>
        /// <value>The filled flag.</value>
        public bool? Filled()
        {
            return _filled;
        }

        public void SetFilled(bool? value)
        {
            _filled = value;
        }
        /// <summary>
        /// Gets or sets the editable flag.
        /// </summary>
        /// <value>The editable flag.</value>
        public bool? Editable()
        {
            return _editable;
        }

        public void SetEditable(bool? value)
        {
            _editable = value;
        }
        /// <summary>
        /// Gets or sets the display type.
        /// </summary>
        /// <value>The display type.</value>
        public ObjectDisplayType? DisplayType()
        {
            return _displayType;
        }

        public void SetDisplayType(ObjectDisplayType? value)
        {
            _displayType = value;
        }
        /// <summary>
        /// Gets or sets the enabled flag.
        /// </summary>
        /// <value>The enabled flag.</value>
        public bool? Enabled()
        {
            return _enabled;
        }

        public void SetEnabled(bool? value)
        {
            _enabled = value;
        }
        /// <summary>
        /// Gets or sets the printed flag.
        /// </summary>
        /// <value>The printed flag.</value>
        public bool? Printed()
        {
            return _printed;
        }

        public void SetPrinted(bool? value)
        {
            _printed = value;
        }
        /// <summary>
        /// Gets or sets the fixed flag.
        /// </summary>
        /// <value>The fixed flag.</value>
        public bool? Fixed()
        {
            return _fixed;
        }

        public void SetFixed(bool? value)
        {
            _fixed = value;
        }
        /// <summary>
        /// Gets or sets the index of the column.
        /// </summary>
        /// <value>The index of the column.</value>
        public uint? ColumnIndex()
        {
            return _columnIndex;
        }

        public void SetColumnIndex(uint? value)
        {
            _columnIndex = value;
        }
        /// <summary>
        /// Gets or sets the first row.
        /// </summary>
        /// <value>The first row.</value>
        // FirstRow is not checked against LastRow, so a first row after the last row is stored
        // unchanged.
        public uint? FirstRow()
        {
            return _firstRow;
        }

        public void SetFirstRow(uint? value)
        {
            _firstRow = value;
        }
        /// <summary>
        /// Gets or sets the last row.
        /// </summary>
        /// <value>The last row.</value>
        public uint? LastRow()
        {
            return _lastRow;
        }

        public void SetLastRow(uint? value)
        {
            _lastRow = value;
        }
        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        // Offset and Size are signed, unlike the index fields, so negative values can be
        // stored and are not rejected here.
        public int? Offset()
        {
            return _offset;
        }

        public void SetOffset(int? value)
        {
            _offset = value;
        }
        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        public int? Size()
        {
            return _size;
        }

        public void SetSize(int? value)
        {
            _size = value;
        }
    }
}
