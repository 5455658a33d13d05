/*
 * Represents a rectangular cell range in a formula as zero-based top, left, bottom and right
 * coordinates plus two flag bytes, whose bits 64 and 128 hold the relative-column and relative-row
 * state of the first and last corner. A span is built by parsing reference text through
 * AssignParsed, by reading the short (Default2) or long binary layout, or by copying, and
 * Serialize and GetSize mirror the same two layouts. Copy and move edits enter through
 * CloneWithValue, which goes through ShiftRange to ShiftRows, ShiftColumns or MoveWhole; those
 * call the Adjust and Move helpers, which change edges in place or build a new area on another
 * sheet. OffsetBy and MoveClamped shift only the relative coordinates, and the edge checks let
 * whole-row and whole-column spans be kept and formatted specially.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using sys = System;

// 範囲情報
internal class GridSpan : FormulaToken, IRectangleCloneable, ICellFactory
{
    /// <summary>
    /// Flag byte of the first corner: AssignParsed stores the first column's relative flag in bit
    /// 64 and the first row's in bit 128. It is serialized directly after the first column.
    /// </summary>
    private byte _dataflag;
    /// <summary>
    /// All four coordinates are zero-based: Resolve and the A1 formatting add 1 before use.
    /// </summary>
    private int _left;//始まりのカラム
    private int _top;//始まりの行。
    private int _right;//終わりのカラム
    private int _bottom;//終わりの行

    /// <summary>
    /// Flag byte of the last corner, with the same bit meanings for the last column (64) and last
    /// row (128); it is written as the final byte of both binary layouts.
    /// </summary>
    private byte _extraflag;

    /// <summary>
    /// Returns one descriptor per area kind, in the order value, array, then plain area.
    /// </summary>
    internal static CellDescriptor[] CreateDefaultOrientations()
    {
        return new[] { new CellDescriptor(TokenKind3.AreaValue), new CellDescriptor(TokenKind3.AreaArray), new CellDescriptor(TokenKind3.Area) };
    }

    /// <summary>
    /// 空の範囲情報の初期化
    /// </summary>
    public GridSpan()
    {} // 何もしない。

    // クローンの作成

    /// <summary>
    /// コピーコンストラクタ
    /// </summary>
    /// <param name="source">コピー元</param>
    public GridSpan(GridSpan source)
    {
        // Copies all six fields, so the new span has the same bounds and the same relative flags
        // as the source.
        this._top = source._top;
        this._bottom = source._bottom;
        this._left = source._left;
        this._dataflag = source._dataflag;
        this._right = source._right;
        this._extraflag = source._extraflag;
    }


    /// <summary>
    /// 範囲情報のコンストラクタ
    /// </summary>
    /// <param name="range">[シート名!][$]A1[:[シート名!][$]B4]</param>
    public GridSpan(string range, Document2 cache){
        // The regex must supply the named groups row1, col1, row2 and col2; a failed match throws
        // ArgumentException. The string is parsed with base row and column 0 and without
        // relative-range mode, and cache is only needed when a whole-row or whole-column range has
        // to be widened to the sheet size.
        Match M = ExcelReferenceParser.ArrayPattern.Match(range);
        string row1 = M.Groups["row1"].Value;
        string col1 = M.Groups["col1"].Value;
        string row2 = M.Groups["row2"].Value;
        string col2 = M.Groups["col2"].Value;
        if (!M.Success) throw new ArgumentException();
        AssignParsed(0, 0, row1, col1, row2, col2, false, cache);
    }

    /// <summary>
    /// バイナリデータから範囲情報を読み込みます。
    /// </summary>
    /// <param name="accessor">読み込み元</param>
    /// <param name="offset">データのオフセット位置</param>
    /// <param name="context">BIFFのバージョン</param>
    public GridSpan(BinaryAccessor accessor, int offset, SerializationContext context) : base(accessor, offset, context){} // 何もしない。

    /// <summary>
    /// The parameters come in top, left, bottom, right order, which differs from the field layout
    /// used by Read and Serialize.
    /// </summary>
    public GridSpan(int top, int left, int bottom, int right, byte flags, byte extraFlags)
    {
        this._top = top;
        this._bottom = bottom;
        this._left = left;
        this._right = right;
        this._dataflag = flags;
        this._extraflag = extraFlags;
    }
    public GridSpan(int t1Col, int t1Row, string c1, string r1, string c2, string r2, bool useA1RelativeRange, Document2 fmls)
    {
        this.AssignParsed(t1Col, t1Row, c1, r1, c2, r2, useA1RelativeRange, fmls);
    }
    /// <summary>
    /// Maps this token's kind to the codes 1 (Area), 2 (AreaValue) or 3 (AreaArray); any other kind
    /// throws in OrientationToCode.
    /// </summary>
    public virtual int ComputeCode()
    {
        return OrientationToCode(this.GetKind());
    }
    /// <summary>
    /// Inverse of IntToKind: Area gives 1, AreaValue gives 2, AreaArray gives 3, and any other kind
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public static int OrientationToCode(TokenKind3 kind)
    {
        switch (kind)
        {
            case TokenKind3.Area:
                {
                    return 1;
                }
            case TokenKind3.AreaValue:
                {
                    return 2;
                }
            case TokenKind3.AreaArray:
                {
                    return 3;
                }
            default:
                {
                    throw new sys.ArgumentOutOfRangeException(Module.Decode("", 8));
                }
        }
    }

    /// <summary>
    /// Converts a full-width or full-height span between the long and the short grid sizes. With
    /// toLegacy, a span running from column 0 to the last long column gets its right edge cut to
    /// the last short column; failing that, a span from row 0 to the last long row gets its bottom
    /// cut to the last short row. A span that still exceeds the short sizes on any edge is returned
    /// as a TextNode built by CreateCopy. Without toLegacy, the reverse widening is applied. The
    /// width test comes first, so a span that is both full width and full height only has its right
    /// edge changed.
    /// </summary>
    public GridSpan Adjust(bool toLegacy)
    {
        int longRows; int longColumns;
        int shortRows; int shortColumns;
        // Looks up the row and column counts of both layouts, so each edge can be compared with
        // the last index of either grid.
        InteropHelpers.GetDictionarySizes(out longRows, out longColumns, SerializationContext.Long);
        InteropHelpers.GetDictionarySizes(out shortRows, out shortColumns, SerializationContext.Default2);
        if (toLegacy){
            if (this.Left() == 0 && this.Right() == longColumns - 1)
            {
                this.SetRight(shortColumns - 1);
                return this;
            }
            if (this.Top() == 0 && this.Bottom() == longRows - 1)
            {
                this.SetBottom(shortRows - 1);
                return this;
            }
            if (this.Left() > shortColumns || this.Right() > shortColumns || this.Top() > shortRows || this.Bottom() > shortRows)
            {
                return CreateCopy();
            }

            return this;
        }

        if( this.Left() == 0 && this.Right() == shortColumns - 1 )
        {
            this.SetRight(longColumns - 1);
            return this;
        }
        if( this.Top() == 0 && this.Bottom() == shortRows - 1 )
        {
            this.SetBottom(longRows - 1);
        }

        return this;
    }

    /// <summary>
    /// コピー&ペーストでの数式のセル参照の変更のために使われます。
    /// </summary>
    public override FormulaToken OffsetBy(Document2 document, int rowOffset, int columnOffset)
    {
        // Builds a fresh token of the same kind and fills it from this span, subtracting the
        // offsets only from relative coordinates. For example, a relative top of 5 with rowOffset
        // 2 becomes 3, while an absolute top stays 5.
        WordDescriptor span = (WordDescriptor)ExcelReferenceParser.CreateFromToken(WordDescriptor.IntToKind(this.ComputeCode()));
        // A span that covers every column keeps its columns, and one that covers every row keeps
        // its rows, so the full extent is not shifted away.
        bool leftEdge = IsAtLeftEdge(document);
        bool bottomEdge = IsAtBottomEdge(document);
        span.SetTop(this.IsBit128Set() && !bottomEdge ? (Top() - rowOffset) : Top());
        span.Offset(this.IsBit64Set() && !leftEdge ? (short)(Left() - columnOffset) : (short)Left());
        // The flag bytes are copied unchanged, so relative state survives the shift.
        span.SetSecondary(this.Secondary());
        span.SetBottom(this.IsSecondaryBit128Set() && !bottomEdge ? (Bottom() - rowOffset) : Bottom());
        span.Size(this.IsSecondaryBit64Set() && !leftEdge ? (short)(Right() - columnOffset) : (short)Right());
        span.SetTertiary(this.Tertiary());
        return span;
    }



    public virtual FormulaToken CreateView()
    {
        // Builds a new node of this span's orientation through DefaultNodeFactory, passing this
        // span as the source.
        return DefaultNodeFactory.Instance.CreateAndInitialize(this.GetOrientation(), this);
    }
    FormulaToken IRectangleCloneable.a()
    {
        return CreateView();
    }

    /// <summary>
    /// Returns a TextNode built from this span instead of a GridSpan with the same bounds.
    /// </summary>
    public virtual GridSpan CreateCopy(){return new TextNode(this);}


    /// <summary>
    /// Handles a span whose left side lies in the moved block. A negative offset moves the start
    /// column through MoveStart. A positive offset that would push the left edge past the right
    /// edge leaves the span unchanged. Otherwise the left edge moves by the offset when the target
    /// lies wholly right of the source, or snaps to the column just after the source block when
    /// they overlap.
    /// </summary>
    private FormulaToken AdjustLeftColumn(int sheetIndex, int offset, Rectangle source, Rectangle target, ref bool changed, Document2 document)
    {
        if (offset < 0)
        {
            return this.MoveStart(sheetIndex, sheetIndex, 0, offset, ref changed, document);
        }
        if (this.Left() + offset > this.Right())
        {
            return this;
        }
        if (target.Left > source.Right)
        {
            this.SetLeft((byte)(this.Left() + offset));
        }
        else
        {
            // Example: source columns 0 to 4 and target columns 3 to 7 overlap, so the left edge
            // becomes column 5.
            this.SetLeft((byte)(source.Right + 1));
        }
        return this;
    }
    /// <summary>
    /// Row counterpart of AdjustLeftColumn: a negative offset goes through MoveStart, a move that
    /// would cross the bottom edge is ignored, and otherwise the top either shifts by the offset or
    /// snaps to the row after the source. Example: span rows 2 to 9, source rows 0 to 4, target
    /// rows 3 to 7, offset 3; target.Top 3 is not past source.Bottom 4, so the top becomes 5.
    /// </summary>
    private FormulaToken AdjustTopRow(int sheetIndex, int offset, Rectangle source, Rectangle target, ref bool changed, Document2 document)
    {
        if (offset < 0)
        {
            return this.MoveStart(sheetIndex, sheetIndex, offset, 0, ref changed, document);
        }
        if (this.Top() + offset > this.Bottom())
        {
            return this;
        }
        if (target.Top > source.Bottom)
        {
            this.SetTop((ushort)(this.Top() + offset));
        }
        else
        {
            this.SetTop((ushort)(source.Bottom + 1));
        }
        return this;
    }

    /// <summary>
    /// True only when both left-hand corners (top-left and bottom-left) lie in the area.
    /// </summary>
    private bool ContainsLeftSide(Rectangle area)
    {
        if (!FormulaToken.IsPointInRectangle(area, this.Top(), this.Left()))
        {
            return false;
        }
        return FormulaToken.IsPointInRectangle(area, this.Bottom(), this.Left());
    }

    /// <summary>
    /// True only when both top corners lie in the area.
    /// </summary>
    private bool ContainsTopSide(Rectangle area)
    {
        if (!FormulaToken.IsPointInRectangle(area, this.Top(), this.Left()))
        {
            return false;
        }
        return FormulaToken.IsPointInRectangle(area, this.Top(), this.Right());
    }

    /// <summary>
    /// True only when both right-hand corners lie in the area.
    /// </summary>
    private bool ContainsRightSide(Rectangle area)
    {
        if (!FormulaToken.IsPointInRectangle(area, this.Top(), this.Right()))
        {
            return false;
        }
        return FormulaToken.IsPointInRectangle(area, this.Bottom(), this.Right());
    }

    /// <summary>
    /// True only when both bottom corners lie in the area.
    /// </summary>
    private bool ContainsBottomSide(Rectangle area)
    {
        if (!FormulaToken.IsPointInRectangle(area, this.Bottom(), this.Left()))
        {
            return false;
        }
        return FormulaToken.IsPointInRectangle(area, this.Bottom(), this.Right());
    }

    /// <summary>
    /// Builds a ShortValue carrying the given index together with this span's bounds and both flag
    /// bytes. Its kind comes from ShortValue.IntToKind applied to this span's code.
    /// </summary>
    public FormulaToken MakeCellAt(int index)
    {
        TokenKind3 kind = ShortValue.IntToKind(OrientationToCode(this.GetKind()));
        FormulaToken cell = new ShortValue(index, this.Top(), this.Left(), this.Bottom(), this.Right(), this.Secondary(), this.Tertiary());
        cell.SetKind(kind);
        return cell;
    }
    FormulaToken ICellFactory.IntToKind(int index)
    {
        return this.MakeCellAt(index);
    }
    /// <summary>
    /// Converts this span's numeric code back into a kind through TextNode.IntToKind.
    /// </summary>
    public virtual TokenKind3 GetOrientation()
    {
        return TextNode.IntToKind(this.ComputeCode());
    }
    /// <summary>
    /// Converts the zero-based bounds to the one-based indices that GetRangeByBounds takes; a span
    /// at (0,0)-(2,1) asks for rows 1 to 3 and columns 1 to 2. A null sheet throws
    /// ArgumentNullException.
    /// </summary>
    public CellRange Resolve(Document2 document, Worksheet sheet)
    {
        if (sheet == null) throw new ArgumentNullException(Module.Decode("", 4));
        return sheet.GetRangeByBounds(this.Top() + 1, this.Left() + 1, this.Bottom() + 1, this.Right() + 1);
    }
    /// <summary>
    /// Built with FromLTRB from the inclusive bounds, so a single cell gives a rectangle of width
    /// and height 0.
    /// </summary>
    public Rectangle GetRectangle()
    {
        return Rectangle.FromLTRB(this.Left(), this.Top(), this.Right(), this.Bottom());
    }
    Rectangle IBoundable.b()
    {
        return this.GetRectangle();
    }
    /// <summary>
    /// Byte counts that match Serialize: the long layout is 1 + 4 + 4 + 4 + 1 + 4 + 1 = 19 (0x13)
    /// bytes, and the short layout is 1 + 2 + 2 + 1 + 1 + 1 + 1 = 9. The first byte is the one
    /// written before offset 1 in Serialize.
    /// </summary>
    public override int GetSize(SerializationContext context)
    {
        if (context == SerializationContext.Long)
        {
            return 0x13;
        }
        return 9;
    }
    /// <summary>
    /// Handles a same-sheet move by columns. If both the left and right sides lie in the source,
    /// the whole span moves. If only one side does, that edge is adjusted. Otherwise the span is
    /// only changed when it overlaps the target.
    /// </summary>
    private FormulaToken ShiftColumns(int sheetIndex, Rectangle source, int offset, Rectangle target, ref bool changed, Document2 document)
    {
        bool left = this.ContainsLeftSide(source);
        bool right = this.ContainsRightSide(source);
        Rectangle bounds = Rectangle.FromLTRB(this.Left(), this.Top(), this.Right(), this.Bottom());

        if (left && right)
        {
            return this.MoveWhole(sheetIndex, sheetIndex, 0, offset, ref changed, document);
        }
        if (left)
        {
            return this.AdjustLeftColumn(sheetIndex, offset, source, target, ref changed, document);
        }
        if (right)
        {
            return this.AdjustRightColumn(sheetIndex, offset, source, target, ref changed, document);
        }
        // A span that does not touch the target is unaffected by the pasted columns.
        Rectangle overlap = Rectangle.Intersect(bounds, target);
        if (overlap.IsEmpty)
        {
            return this;
        }
        // A span wholly inside the target and apart from the source becomes a TextNode copy, and
        // changed is left as it was.
        if (this.Encloses(target, bounds) && this.AreDisjoint(source, bounds))
        {
            return new TextNode(this);
        }
        // A span sharing the target's left or right edge is kept as is.
        if (this.Right() == target.Right)
        {
            return this;
        }
        if (this.Left() == target.Left)
        {
            return this;
        }
        // Otherwise the overlapped part is trimmed away. For a rightward move the left edge goes
        // just past the target, and for a leftward move the right edge stops just before it.
        // Example: span columns 3 to 10 and target columns 2 to 5 with a positive offset give a
        // new left of 6.
        if (offset >= 0)
        {
            this.SetLeft((byte)(target.Right + 1));
            return this;
        }
        this.SetRight((byte)(target.Left - 1));
        return this;
    }

    /// <summary>
    /// 個々の１バイトの値に対応する定数を返却。
    /// </summary>
    public static TokenKind3 IntToKind(int code)
    {
        // Decodes the code used in the binary token: 1 is Area, 2 is AreaValue, 3 is AreaArray,
        // and anything else throws.
        switch (code)
        {
            case 1:
                {
                    return TokenKind3.Area;
                }
            case 2:
                {
                    return TokenKind3.AreaValue;
                }
            case 3:
                {
                    return TokenKind3.AreaArray;
                }
            default:
                {
                    throw new sys.ArgumentOutOfRangeException(Module.Decode("", 0xe));
                }
        }
    }
    /// <summary>
    /// Reads the fields in the order top, bottom, first flags... no: top, bottom, left, first flag
    /// byte, right, last flag byte, and advances offset past what was read. Default2 reads 8 bytes,
    /// with 16-bit rows and 8-bit columns, and Long reads 18 bytes with 32-bit coordinates. Any
    /// other context throws NotSupportedException.
    /// </summary>
    public override void Read(BinaryAccessor accessor, ref int offset, SerializationContext context)
    {
        switch (context)
        {
            case SerializationContext.Default2:
                {
                    this._top = accessor.ReadUInt16(offset);
                    offset += 2;
                    this._bottom = accessor.ReadUInt16(offset);
                    offset += 2;
                    this._left = accessor.ReadByte(offset++);
                    this._dataflag = accessor.ReadByte(offset++);
                    this._right = accessor.ReadByte(offset++);
                    this._extraflag = accessor.ReadByte(offset++);
                    return;
                }
            case SerializationContext.Long:
                {
                    this._top = accessor.ReadInt32(offset);
                    offset += 4;
                    this._bottom = accessor.ReadInt32(offset);
                    offset += 4;
                    this._left = accessor.ReadInt32(offset);
                    offset += 4;
                    this._dataflag = accessor.ReadByte(offset++);
                    this._right = accessor.ReadInt32(offset);
                    offset += 4;
                    this._extraflag = accessor.ReadByte(offset++);
                    return;
                }
        }

        throw new NotSupportedException();
    }
    /// <summary>
    /// outerがinnerを完全に含むならばtrueを返却
    /// </summary>
    private bool Encloses(Rectangle outer, Rectangle inner)
    {
        // All comparisons are inclusive, so equal edges still count as enclosed.
        if (outer.Left > inner.Left)
        {
            return false;
        }
        if (outer.Right < inner.Right)
        {
            return false;
        }
        if (outer.Top > inner.Top)
        {
            return false;
        }
        return (outer.Bottom >= inner.Bottom);
    }
    /// <summary>
    /// True for a single-column span that also covers every row of the document.
    /// </summary>
    internal bool IsAtRightEdge(Document2 document)
    {
        return (this.Left() == this.Right() && this.IsAtBottomEdge(document));
    }
    /// <summary>
    /// True when the span runs from row 0 to the document's last row and both column flags agree. A
    /// null document always gives false. Formatting treats such a span as whole columns.
    /// </summary>
    internal bool IsAtBottomEdge(Document2 document)
    {
        return (this.Top() == 0 && (this.IsBit64Set() == this.IsSecondaryBit64Set()) && (document != null) && (this.Bottom() == (document.RowCount() - 1)));
    }
    /// <summary>
    /// True for a single-row span that also covers every column of the document.
    /// </summary>
    internal bool IsAtTopEdge(Document2 document)
    {
        return (this.Top() == this.Bottom() && this.IsAtLeftEdge(document));
    }
    /// <summary>
    /// True when the span runs from column 0 to the document's last column and both row flags
    /// agree. A null document gives false. Such a span is formatted as whole rows.
    /// </summary>
    internal bool IsAtLeftEdge(Document2 document)
    {
        return (this.Left() == 0 && (this.IsBit128Set() == this.IsSecondaryBit128Set()) && (document != null) && (this.Right() == (document.ColumnCount() - 1)));
    }
    /// <summary>
    /// Handles a span whose right side lies in the moved block. A positive offset moves the end
    /// column through MoveEnd. A negative offset that would take the right edge below the left edge
    /// leaves the span unchanged. Otherwise the right edge either shifts by the offset or is set
    /// from the source's left column.
    /// </summary>
    private FormulaToken AdjustRightColumn(int sheetIndex, int offset, Rectangle source, Rectangle target, ref bool changed, Document2 document)
    {
        if (offset > 0)
        {
            return this.MoveEnd(sheetIndex, sheetIndex, 0, offset, ref changed, document);
        }
        if (this.Right() + offset < this.Left())
        {
            return this;
        }
        if (target.Right > source.Left)
        {
            this.SetRight((byte)(this.Right() + offset));
        }
        else
        {
            this.SetRight((byte)(source.Left + 1));
        }
        return this;
    }
    /// <summary>
    /// Row counterpart of AdjustRightColumn: a positive offset goes through MoveEnd, a move that
    /// would cross the top edge is ignored, and otherwise the bottom either shifts by the offset or
    /// is set from the source's top row.
    /// </summary>
    private FormulaToken AdjustBottomRow(int sheetIndex, int offset, Rectangle source, Rectangle target, ref bool changed, Document2 document)
    {
        if (offset > 0)
        {
            return this.MoveEnd(sheetIndex, sheetIndex, offset, 0, ref changed, document);
        }
        if (this.Bottom() + offset < this.Top())
        {
            return this;
        }
        if (target.Bottom > source.Top)
        {
            this.SetBottom((ushort)(this.Bottom() + offset));
        }
        else
        {
            this.SetBottom((ushort)(source.Top + 1));
        }
        return this;
    }
    /// <summary>
    /// Builds a new area from the given span's bounds. Only when this span lies fully inside the
    /// source are the offsets added and the target sheet used; otherwise the area keeps its
    /// coordinates on the source sheet. Both flag bytes are always carried over.
    /// </summary>
    private FormulaToken CreateShifted(GridSpan span, int sourceSheet, Rectangle source, int targetSheet, int rowOffset, int columnOffset)
    {
        int sheet = sourceSheet;
        bool inside = this.ContainsAll(source);
        int start = span.Top();
        int t1Col = span.Left();
        int end = span.Bottom();
        int t2Col = span.Right();
        if (inside)
        {
            sheet = targetSheet;
            start += rowOffset;
            t1Col += columnOffset;
            end += rowOffset;
            t2Col += columnOffset;
        }
        return ElementFactory2.Instance.CreateArea(ShortValue.IntToKind(this.ComputeCode()), sheet, start, t1Col, end, t2Col, _dataflag, _extraflag);
    }
    /// <summary>
    /// Offsets are the distance between the top-left corners of target and source. Example: source
    /// rows 2 to 4 and target rows 5 to 7 in the same columns give rowOffset 3 and columnOffset 0,
    /// so the work goes to ShiftRows. A same-sheet move along only one axis goes to ShiftRows or
    /// ShiftColumns. A diagonal or cross-sheet move only moves the span when both its corners lie
    /// in the source, and any other span is returned unchanged.
    /// </summary>
    private FormulaToken ShiftRange(int sourceSheet, Rectangle source, int targetSheet, Rectangle target, ref bool changed, Document2 document)
    {
        int rowOffset = target.Top - source.Top;
        int columnOffset = target.Left - source.Left;
        // Pasting onto the same place on the same sheet changes nothing.
        if (rowOffset == 0 && columnOffset == 0 && sourceSheet == targetSheet)
        {
            return this;
        }
        bool startInside = FormulaToken.IsPointInRectangle(source, this.Top(), this.Left());
        bool endInside = FormulaToken.IsPointInRectangle(source, this.Bottom(), this.Right());
        if (columnOffset == 0 && sourceSheet == targetSheet)
        {
            return this.ShiftRows(sourceSheet, source, rowOffset, target, ref changed, document);
        }
        if (rowOffset == 0 && sourceSheet == targetSheet)
        {
            return this.ShiftColumns(sourceSheet, source, columnOffset, target, ref changed, document);
        }
        if (startInside && endInside)
        {
            return this.MoveWhole(sourceSheet, targetSheet, rowOffset, columnOffset, ref changed, document);
        }
        return this;
    }

    /// <summary>
    /// Moves only the coordinates whose relative bit is set, adding the offsets. If any resulting
    /// edge falls outside 0 to the last row or column, a new node of the same orientation is built
    /// from this span instead. Example: relative top 3 with rowOffset 2 becomes 5, but with only 5
    /// rows the last row index is 4, so the node replaces the span.
    /// </summary>
    public override FormulaToken MoveClamped(int rowOffset, int columnOffset, Document2 document)
    {
        GridSpan span = (GridSpan)base.MoveClamped(rowOffset, columnOffset, document);
        int top = this.IsBit128Set() ? this.Top() + rowOffset : this.Top();
        int left = this.IsBit64Set() ? this.Left() + columnOffset : this.Left();
        int bottom = this.IsSecondaryBit128Set() ? this.Bottom() + rowOffset : this.Bottom();
        int right = this.IsSecondaryBit64Set() ? this.Right() + columnOffset : this.Right();
        if (top < 0 || top > document.RowCount() - 1 || left < 0 || left > document.ColumnCount() - 1
            || bottom < 0 || bottom > document.RowCount() - 1 || right < 0 || right > document.ColumnCount() - 1)
        {
            return DefaultNodeFactory.Instance.CreateAndInitialize(this.GetOrientation(), this);
        }
        // The new bounds go onto the token returned by the base call, not onto this instance.
        span.SetTop(top);
        span.SetLeft(left);
        span.SetBottom(bottom);
        span.SetRight(right);
        return span;
    }

    /// <summary>
    /// Adjusts this reference after a block copy or move. A reference on the source sheet goes
    /// through ShiftRange. A reference on the target sheet of a cross-sheet move, in a formula
    /// whose cell lies inside the target block, is rebuilt by CreateShifted with changed set. Any
    /// other case returns the base result.
    /// </summary>
    public override FormulaToken CloneWithValue(int sheetIndex, int row, int column, int sourceSheet, Rectangle source, int targetSheet, Rectangle target, out bool changed, Document2 document)
    {
        GridSpan span = (GridSpan)base.CloneWithValue(sheetIndex, row, column, sourceSheet, source, targetSheet, target, out changed, document);
        if (sheetIndex == sourceSheet)
        {
            return this.ShiftRange(sourceSheet, source, targetSheet, target, ref changed, document);
        }
        if (sheetIndex != targetSheet || sourceSheet == targetSheet || !FormulaToken.IsPointInRectangle(target, row, column))
        {
            return span;
        }
        changed = true;
        return span.CreateShifted(span, sourceSheet, source, targetSheet, target.Top - source.Top, target.Left - source.Left);
    }

    /// <summary>
    /// Returns true when the rectangles share no row or no column, comparing edges inclusively.
    /// </summary>
    private bool AreDisjoint(Rectangle first, Rectangle second)
    {
        if (first.Top > second.Bottom)
        {
            return true;
        }
        if (first.Bottom < second.Top)
        {
            return true;
        }
        if (first.Left > second.Right)
        {
            return true;
        }
        return (first.Right < second.Left);
    }

    /// <summary>
    /// True when both the top-left and bottom-right corners lie in the area.
    /// </summary>
    private bool ContainsAll(Rectangle area)
    {
        if (!FormulaToken.IsPointInRectangle(area, this.Top(), this.Left()))
        {
            return false;
        }
        return FormulaToken.IsPointInRectangle(area, this.Bottom(), this.Right());
    }

    /// <summary>
    /// Moves the start corner by the offsets. A corner leaving the document gives a token of the
    /// same orientation made from this span's text. A corner that would pass the end corner leaves
    /// the span as is. On the same sheet this instance is changed in place; across sheets a new
    /// area on the target sheet keeps the old end corner.
    /// </summary>
    private FormulaToken MoveStart(int sourceSheet, int targetSheet, int rowOffset, int columnOffset, ref bool changed, Document2 document)
    {
        int top = this._top + rowOffset;
        int left = this._left + columnOffset;
        if (top < 0 || left < 0 || top > document.RowCount() - 1 || left > document.ColumnCount() - 1)
        {
            return ExcelReferenceParser.CreateFromText(this.GetOrientation(), this.ToString());
        }
        if (top > this._bottom || left > this._right)
        {
            return this;
        }
        if (sourceSheet == targetSheet)
        {
            this._top = top;
            this._left = left;
            changed = true;
            return this;
        }
        changed = true;
        return ElementFactory2.Instance.CreateArea(ShortValue.IntToKind(this.ComputeCode()), targetSheet, top, left, this._bottom, this._right, this._dataflag, this._extraflag);
    }
    /// <summary>
    /// Mirror of MoveStart for the end corner. It rejects moves that leave the document or cross
    /// the start corner, changes this instance on the same sheet, and otherwise builds a new area
    /// on the target sheet with the old start corner.
    /// </summary>
    private FormulaToken MoveEnd(int sourceSheet, int targetSheet, int rowOffset, int columnOffset, ref bool changed, Document2 document)
    {
        int bottom = this._bottom + rowOffset;
        int right = this._right + columnOffset;
        if (bottom < 0 || right < 0 || bottom > document.RowCount() - 1 || right > document.ColumnCount() - 1)
        {
            return ExcelReferenceParser.CreateFromText(this.GetOrientation(), this.ToString());
        }
        if (bottom < this._top || right < this._left)
        {
            return this;
        }
        if (sourceSheet == targetSheet)
        {
            this._bottom = bottom;
            this._right = right;
            changed = true;
            return this;
        }
        changed = true;
        return ElementFactory2.Instance.CreateArea(ShortValue.IntToKind(this.ComputeCode()), targetSheet, this._top, this._left, bottom, right, this._dataflag, this._extraflag);
    }

    /// <summary>
    /// 範囲情報の移動
    /// </summary>
    /// <param name="area">移動後位置</param>
    /// <returns></returns>
    public FormulaToken Crop(Rectangle area)
    {
        // Works on a clone, so this span is left as it is; all four edges are replaced by the
        // area's.
        GridSpan span = (GridSpan)this.Clone();
        span.SetLeft(area.Left);
        span.SetRight(area.Right);
        span.SetTop(area.Top);
        span.SetBottom(area.Bottom);
        return span;
    }
    FormulaToken IRectangleCloneable.a(Rectangle area)
    {
        return this.Crop(area);
    }
    /// <summary>
    /// Moves all four edges together when every edge stays inside the document, changing this
    /// instance on the same sheet or building a new area on the target sheet. In both cases changed
    /// is set.
    /// </summary>
    private FormulaToken MoveWhole(int sourceSheet, int targetSheet, int rowOffset, int columnOffset, ref bool changed, Document2 document)
    {
        if (_top + rowOffset >= 0 && _left + columnOffset >= 0 && _bottom + rowOffset <= document.RowCount() - 1 && _right + columnOffset <= document.ColumnCount() - 1)
        {
            if (sourceSheet == targetSheet)
            {
                this._top += rowOffset;
                this._bottom += rowOffset;
                this._left += columnOffset;
                this._right += columnOffset;
                changed = true;
                return this;
            }
            changed = true;
            return ElementFactory2.Instance.CreateArea(ShortValue.IntToKind(this.ComputeCode()), targetSheet, _top + rowOffset, _left + columnOffset, _bottom + rowOffset, _right + columnOffset, _dataflag, this._extraflag);
        }
        // When an edge would leave the sheet the span is not moved; a token of the same
        // orientation is built through CreateWithContext from this.b applied to the document's
        // parser.
        return ExcelReferenceParser.CreateWithContext(this.GetOrientation(), this.b(document.GetParser()), document);
    }

    /// <summary>
    /// Same-sheet move by rows, following the same pattern as ShiftColumns. Both horizontal sides
    /// in the source move the whole span, one side adjusts that edge, and otherwise an overlapped
    /// span is trimmed away from the target. Example: span rows 3 to 10 with target rows 2 to 5 and
    /// a positive offset gets a new top of 6.
    /// </summary>
    private FormulaToken ShiftRows(int sheetIndex, Rectangle source, int offset, Rectangle target, ref bool changed, Document2 document)
    {
        bool top = this.ContainsTopSide(source);
        bool bottom = this.ContainsBottomSide(source);
        Rectangle bounds = Rectangle.FromLTRB(this.Left(), this.Top(), this.Right(), this.Bottom());

        if (top && bottom)
        {
            return this.MoveWhole(sheetIndex, sheetIndex, offset, 0, ref changed, document);
        }
        if (top)
        {
            return this.AdjustTopRow(sheetIndex, offset, source, target, ref changed, document);
        }
        if (bottom)
        {
            return this.AdjustBottomRow(sheetIndex, offset, source, target, ref changed, document);
        }
        Rectangle overlap = Rectangle.Intersect(bounds, target);
        if (overlap.IsEmpty)
        {
            return this;
        }
        if (this.Bottom() == target.Bottom)
        {
            return this;
        }
        if (this.Top() == target.Top)
        {
            return this;
        }
        if (offset >= 0)
        {
            this.SetTop((ushort)(target.Bottom + 1));
            return this;
        }
        this.SetBottom((ushort)(target.Top - 1));
        return this;
    }
    /// <summary>
    /// Chooses among five shapes in fixed order. An R1C1 span covering every column is written as
    /// rows and one covering every row as columns, then the A1 forms of the same two, and otherwise
    /// the two corner references are joined. A span covering the whole sheet therefore formats as
    /// whole rows. A1 row numbers and column letters are the zero-based values plus 1.
    /// </summary>
    public override string FormatTextCulture(ExcelReferenceParser parser, int baseRow, int baseColumn, bool r1c1, NumberFormatInfo format, bool invariant)
    {
        int v = 1;
        Document2 document = (parser != null) ? parser.GetDocument() : null;
        bool wholeRows = IsAtLeftEdge(document);
        bool wholeColumns = IsAtBottomEdge(document);
        if (wholeRows && r1c1)
        {
            return CellRef.FormatBracketed(baseRow, Module.Decode("", v), this.Top(), this.IsBit128Set()) + Module.Decode("", v) + CellRef.FormatBracketed(baseRow, Module.Decode("", v), this.Bottom(), this.IsBit128Set());
        }
        if (wholeColumns && r1c1)
        {
            return CellRef.FormatBracketed(baseColumn, Module.Decode("", v), this.Left(), this.IsBit64Set()) + Module.Decode("", v) + CellRef.FormatBracketed(baseColumn, Module.Decode("", v), this.Right(), this.IsBit64Set());
        }
        if (wholeRows)
        {
            return Module.Decode("", v) + (this.Top() + 1).ToString() + Module.Decode("", v) + (this.Bottom() + 1).ToString();
        }
        if (wholeColumns)
        {
            return Module.Decode("", v) + CellRange2.ToColumnLetters(this.Left() + 1) + Module.Decode("", v) + CellRange2.ToColumnLetters(this.Right() + 1);
        }
        return CellRef.FormatReference(baseRow, baseColumn, this.Top(), this.Left(), this.IsBit128Set(), this.IsBit64Set(), r1c1) + Module.Decode("", v) + CellRef.FormatReference(baseRow, baseColumn, this.Bottom(), this.Right(), this.IsSecondaryBit128Set(), this.IsSecondaryBit64Set(), r1c1);
    }

    /// <summary>
    /// 始まりのカラム(英数字で表現できるカラム名ではない)
    /// </summary>
    public int Left(){ return this._left;}
    public void SetLeft(int value)
    {
        this._left = value;
    }
    internal byte Secondary()
    {
        return this._dataflag;
    }
    internal void SetSecondary(byte value)
    {
        this._dataflag = value;
    }

    /// <summary>
    /// 始まりの行
    /// </summary>
    /// <returns></returns>
    public int Top(){ return this._top;}
    public void SetTop(int value)
    {
        this._top = value;
    }
    /// <summary>
    /// Bit 64 of the first flag byte, set from the first column's relative flag in AssignParsed.
    /// </summary>
    public bool IsBit64Set()
    {
        return CellRef.HasFlag(this._dataflag, 64);
    }
    public void SetBit64(bool value)
    {
        this._dataflag = CellRef.SetFlagBit(this._dataflag, 64, value);
    }
    /// <summary>
    /// Bit 128 of the first flag byte, set from the first row's relative flag.
    /// </summary>
    public bool IsBit128Set()
    {
        return CellRef.HasFlag(this._dataflag, 128);
    }
    public void SetBit128(bool value)
    {
        this._dataflag = CellRef.SetFlagBit(this._dataflag, 128, value);
    }
    /// <summary>
    /// Bit 64 of the last flag byte, for the last column.
    /// </summary>
    public bool IsSecondaryBit64Set()
    {
        return CellRef.HasFlag(this._extraflag, 64);
    }
    public void SetSecondaryBit64(bool value)
    {
        this._extraflag = CellRef.SetFlagBit(this._extraflag, 64, value);
    }
    /// <summary>
    /// Bit 128 of the last flag byte, for the last row.
    /// </summary>
    public bool IsSecondaryBit128Set()
    {
        return CellRef.HasFlag(this._extraflag, 128);
    }
    public void SetSecondaryBit128(bool value)
    {
        this._extraflag = CellRef.SetFlagBit(this._extraflag, 128, value);
    }

    /// <summary>
    /// 終わりのカラム(英数字で表現できるカラム名ではない)
    /// </summary>
    public int Right(){ return this._right;}
    public void SetRight(int value)
    {
        this._right = value;
    }
    internal byte Tertiary()
    {
        return this._extraflag;
    }
    internal void SetTertiary(byte value)
    {
        this._extraflag = value;
    }

    /// <summary>
    /// 終わりの行。
    /// </summary>
    public int Bottom(){ return this._bottom;}
    public void SetBottom(int value)
    {
        this._bottom = value;
    }
    /// <summary>
    /// Fills the buffer from the base call from offset 1, in the same field order that Read uses,
    /// and ends with the last flag byte. In the short layout the coordinates are cast to 16-bit
    /// rows and 8-bit columns, and when any of them exceeds those ranges the first byte is set from
    /// GetOrientation.
    /// </summary>
    public override byte[] Serialize(SerializationContext context)
    {
        byte[] W = base.Serialize(context);
        int Y = 1;
        switch (context)
        {
            case SerializationContext.Default2:
                {
                    if (this._top > 65535 || this._bottom > 65535 || this._left > 255 || this._right > 255)
                    {
                        W[0] = (byte)this.GetOrientation();
                    }
                    byte[] Z = BitConverter.GetBytes((ushort)this._top);
                    Z.CopyTo(W, Y);
                    Y += 2;
                    Z = BitConverter.GetBytes((ushort)this._bottom);
                    Z.CopyTo(W, Y);
                    Y += 2;
                    W[Y++] = (byte)this._left;
                    W[Y++] = this._dataflag;
                    W[Y++] = (byte)this._right;
                    break;
                }
            case SerializationContext.Long:
                {
                    byte[] Z = BitConverter.GetBytes(this._top);
                    Z.CopyTo(W, Y);
                    Y += 4;
                    Z = BitConverter.GetBytes(this._bottom);
                    Z.CopyTo(W, Y);
                    Y += 4;
                    Z = BitConverter.GetBytes(this._left);
                    Z.CopyTo(W, Y);
                    Y += 4;
                    W[Y++] = this._dataflag;
                    Z = BitConverter.GetBytes(this._right);
                    Z.CopyTo(W, Y);
                    Y += 4;
                    break;
                }
        }
        // Written after the switch at the position both layouts end on: offset 8 for Default2 and
        // offset 18 for Long.
        W[Y] = this._extraflag;

        return W;
    }
    /// <summary>
    /// Parses each of the four axis texts against the base row or column and stores each one's
    /// relative flag in its matching bit. When both rows come back as -1 the span is widened to
    /// rows 0 to the last row, as for a column-only range; otherwise, when both columns are -1, it
    /// is widened to all columns. The document is only used in those two cases.
    /// </summary>
    internal void AssignParsed(int baseRow, int baseColumn, string firstRow, string firstColumn, string lastRow, string lastColumn, bool useA1RelativeRange, Document2 document)
    {
        int left;
        int top, right, bottom;
        bool relative;
        left = CellRef.ParseAxisWithFlag(baseColumn, firstColumn, useA1RelativeRange, out relative);
        this.SetBit64(relative);
        top = CellRef.ParseAxisOrNull(baseRow, firstRow, useA1RelativeRange, out relative);
        this.SetBit128(relative);
        right = CellRef.ParseAxisWithFlag(baseColumn, lastColumn, useA1RelativeRange, out relative);
        this.SetSecondaryBit64(relative);
        bottom = CellRef.ParseAxisOrNull(baseRow, lastRow, useA1RelativeRange, out relative);
        this.SetSecondaryBit128(relative);

        if (top == -1 && bottom == -1) { top = 0; bottom = document.RowCount() - 1; }
        else if (left == -1 && right == -1) { left = 0; right = document.ColumnCount() - 1; }
        this._top = top;
        this._bottom = bottom;
        this._left = left;
        this._right = right;
    }
    /// <summary>
    /// 範囲を文字列化する
    /// </summary>
    /// <param name="parser">文書を持つパーサー</param>
    /// <param name="baseRow">基準の行</param>
    /// <param name="baseColumn">基準のカラム</param>
    /// <param name="r1c1">R1C1形式ならtrue</param>
    /// <returns>範囲のアドレス</returns>
    public override string FormatText(ExcelReferenceParser parser, int baseRow, int baseColumn, bool r1c1)
    {
        int v = 12;
        Document2 document = (parser != null) ? parser.GetDocument() : null;
        bool wholeRows = IsAtLeftEdge(document);
        bool wholeColumns = IsAtBottomEdge(document);
        if (wholeRows && r1c1)
        {
            return CellRef.FormatBracketed(baseRow, Module.Decode("", v), this.Top(), this.IsBit128Set()) + Module.Decode("", v) + CellRef.FormatBracketed(baseRow, Module.Decode("", v), this.Bottom(), this.IsBit128Set());
        }
        if (wholeColumns && r1c1)
        {
            return CellRef.FormatBracketed(baseColumn, Module.Decode("", v), this.Left(), this.IsBit64Set()) + Module.Decode("", v) + CellRef.FormatBracketed(baseColumn, Module.Decode("", v), this.Right(), this.IsBit64Set());
        }
        if (wholeRows)
        {
            return Module.Decode("", v) + (this.Top() + 1).ToString() + Module.Decode("", v) + (this.Bottom() + 1).ToString();
        }
        if (wholeColumns)
        {
            return Module.Decode("", v) + CellRange2.ToColumnLetters(this.Left() + 1) + Module.Decode("", v) + CellRange2.ToColumnLetters(this.Right() + 1);
        }
        return CellRef.FormatReference(baseRow, baseColumn, this.Top(), this.Left(), this.IsBit128Set(), this.IsBit64Set(), r1c1) + Module.Decode("", v) + CellRef.FormatReference(baseRow, baseColumn, this.Bottom(), this.Right(), this.IsSecondaryBit128Set(), this.IsSecondaryBit64Set(), r1c1);
    }
}
