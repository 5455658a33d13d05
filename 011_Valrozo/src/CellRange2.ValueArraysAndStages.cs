/*
 * Writes values into a sheet and lays out multi-cell ranges by rank. The Set*Values methods share
 * one guard: after calling l, they write only when the range is a single cell whose common
 * formatted text equals the first argument, and then pass the data to engine anchored at the first
 * row and column. Apply reads EmitFlags bits and runs up to five passes in a fixed order: b,
 * ApplyStages, a, ApplyOutline, then ApplyPreset. The ApplyRank methods build font variants from
 * element 0 of sheet.GetFonts() and paint them onto edge and body rectangles through ApplyElement,
 * where later calls overwrite earlier ones on shared cells.
 */
using System;
using System.Data;

internal partial class CellRange2 : CellBase, IWorkbookReader, CellAddress, IColumnProvider, System.IDisposable
{
    public void SetTextValue(System.String A_0, System.String A_1)
    {
        this.l();

        // A multi-cell range or a text that does not match makes the call do nothing, with no
        // error; for example, a cell showing "Total" ignores SetTextValue("Sum", ...).
        if (IsSingleCell() == true && this.GetCommonFormattedText() == A_0)
        {
            SetText(A_1);
        }
    }

    public void SetTableValues(System.String A_0, System.Data.DataTable A_1, System.Boolean A_2)
    {
        this.l();

        if (IsSingleCell() == true && this.GetCommonFormattedText() == A_0)
        {
            // The single cell is only the anchor: its first row and first column become the start
            // position for WriteTable, and A_2 passes through unchanged.
            engine.WriteTable(A_1, A_2, GetFirstRow(), FirstColumn());
        }
    }

    public void SetNumericValues(System.String A_0, System.Double[] A_1, System.Boolean A_2)
    {
        this.l();

        if (IsSingleCell() == true && this.GetCommonFormattedText() == A_0)
        {
            // The argument order differs between engine calls: WriteDoubles, WriteInts and
            // WriteStrings take the array, row, column and then A_2, while WriteTable and
            // WriteColumn take A_2 before the position.
            engine.WriteDoubles(A_1, GetFirstRow(), FirstColumn(), A_2);
        }
    }

    public void SetIntValues(System.String A_0, System.Int32[] A_1, System.Boolean A_2)
    {
        this.l();

        if (IsSingleCell() == true && this.GetCommonFormattedText() == A_0)
        {
            engine.WriteInts(A_1, GetFirstRow(), FirstColumn(), A_2);
        }
    }

    public void SetTextValues(System.String A_0, System.String[] A_1, System.Boolean A_2)
    {
        this.l();

        if (IsSingleCell() == true && this.GetCommonFormattedText() == A_0)
        {
            engine.WriteStrings(A_1, GetFirstRow(), FirstColumn(), A_2);
        }
    }

    public void SetColumnValues(System.String A_0, System.Data.DataColumn A_1, System.Boolean A_2)
    {
        this.l();

        if (IsSingleCell() == true && this.GetCommonFormattedText() == A_0)
        {
            engine.WriteColumn(A_1, A_2, GetFirstRow(), FirstColumn());
        }
    }

    /// <summary>
    /// Works whether or not a cache exists; nulling the reference and resetting cacheLoaded
    /// together leave the two fields agreeing with each other: no cache, not loaded.
    /// </summary>
    internal void ClearCache()
    {
        if (cellCache != null)
        {
            cellCache.Clear();
        }
        cellCache = null;
        cacheLoaded = false;
    }

    public void Apply(Rank A_0)
    {
        // EmitFlags.b is the default set of passes.
        this.Apply(A_0, EmitFlags.b);
    }

    public void Apply(Rank A_0, EmitFlags A_1)
    {
        // Single cells are refused before any flag is read, so even a zero flag set throws for
        // them.
        if (IsSingleCell() == true)
        {
            throw new System.NotSupportedException(Module.Decode("抏朱⾪ᠭ⌰㼳抏朱⾪ᠭ⌰㼳傏敲₅", 14));
        }

        // With no bits set nothing runs, not even ApplyPreset.
        if ((int)A_1 == 0)
        {
            return;
        }

        // Most bits switch one pass each. d and c run no pass of their own and are forwarded to
        // ApplyPreset as its two booleans; for example, g|d runs b and then ApplyPreset with its
        // first boolean true.
        bool applyFirst = (A_1 & EmitFlags.g) == EmitFlags.g;
        bool applyStages = (A_1 & EmitFlags.a) == EmitFlags.a;
        bool applySecond = (A_1 & EmitFlags.h) == EmitFlags.h;
        bool applyOutline = (A_1 & EmitFlags.f) == EmitFlags.f;
        bool edgeBottom = (A_1 & EmitFlags.d) == EmitFlags.d;
        bool edgeInner = (A_1 & EmitFlags.c) == EmitFlags.c;

        // The passes run in this order on every call, so a later pass can overwrite cell settings
        // written by an earlier one.
        if (applyFirst == true)
        {
            this.b(A_0);
        }

        if (applyStages == true)
        {
            this.ApplyStages(A_0);
        }

        if (applySecond == true)
        {
            this.a(A_0);
        }

        if (applyOutline == true)
        {
            this.ApplyOutline(A_0);
        }

        // This is reached whenever any bit is set; ApplyPreset itself returns when neither d nor c
        // was set.
        this.ApplyPreset(A_0, edgeBottom, edgeInner);
    }

    /// <summary>
    /// Gives every cell in the inclusive rectangle rows A_1..A_2, columns A_3..A_4 the stage A_0,
    /// together with Mode Step.c and zero Order and Priority. One BoundStub is moved from cell to
    /// cell with AssignBounds rather than built per cell. An empty rectangle (A_1 &gt; A_2 or A_3
    /// &gt; A_4) touches nothing.
    /// </summary>
    private void SetStage(Stage A_0, int A_1, int A_2, int A_3, int A_4)
    {
        BoundStub stub = new BoundStub(this.RowStore(), ed());

        for (int row = A_1; row <= A_2; ++row)
        {
            for (int col = A_3; col <= A_4; ++col)
            {
                stub.AssignBounds(row, col);
                CellView view = stub.LayoutView();
                view.Dock(A_0);
                view.Mode(Step.c);
                view.Order(0);
                view.Priority(0);
            }
        }
    }

    /// <summary>
    /// Splits the range into corner, left column, top row and body. For rows 1..3 and columns 1..3
    /// with a rank other than q or n: the body (rows 2..3, columns 2..3) and the corner (1,1) get
    /// Stage.a, (3,1) and (2,1) get Stage.b, and (1,2)..(1,3) get Stage.c or Stage.d. In a
    /// single-row range the body and left-column rectangles are empty, so only the corner and top
    /// row are set.
    /// </summary>
    private void ApplyStages(Rank A_0)
    {
        int top = this.TopRow();
        int bottom = GetRowStart();
        int left = LeftColumn();
        int right = GetColumnEnd();

        // Rank.q stages the whole range uniformly and skips the edge split.
        if (A_0 == Rank.q)
        {
            this.SetStage(Stage.a, top, bottom, left, right);
            return;
        }

        this.SetStage(Stage.a, top + 1, bottom, left + 1, right);
        this.SetStage(Stage.a, top, top, left, left);

        // The guard stops a single-row range from restaging its top-left corner as Stage.b.
        if (top != bottom)
        {
            this.SetStage(Stage.b, bottom, bottom, left, left);
        }

        Stage stage = A_0 == Rank.n ? Stage.a : Stage.b;
        // bottom - 1 stops short of the bottom-left cell already set above, so the two calls never
        // overlap.
        this.SetStage(stage, top + 1, bottom - 1, left, left);

        // Ranks listed in SecondaryTypes give the top row Stage.d; all others give it Stage.c.
        stage = System.Array.IndexOf(SecondaryTypes, A_0) == -1 ? Stage.c : Stage.d;
        this.SetStage(stage, top, top, left + 1, right);
    }

    /// <summary>
    /// Copies the properties of A_0 into a new element taken from the layout view of the top-left
    /// cell, then points every cell of the rectangle at that one element by its index. Because each
    /// cell stores only an index, a later call covering the same cells replaces the earlier
    /// assignment, and the ApplyRank methods depend on this order.
    /// </summary>
    private void ApplyElement(IVisualElement A_0, int A_1, int A_2, int A_3, int A_4)
    {
        if (A_0 == null) throw new System.ArgumentNullException(Module.Decode("抐ᬒ㬔ը嘖嘚塜↞⤠ᴢ⼤㼦", 5));

        // An empty rectangle returns before any element is created, which happens for edge cases
        // such as top + 1 > bottom in a single-row range.
        if (A_1 > A_2 || A_3 > A_4)
        {
            return;
        }

        BoundStub stub = new BoundStub(this.RowStore(), ed());
        stub.AssignBounds(A_1, A_3);
        IVisualElement target = stub.LayoutView().Layout();
        ((IDisposableResource)target).AddRef();
        target.Enabled(A_0.Enabled());
        target.Kind(A_0.Kind());
        target.Title(A_0.Title());
        target.Selected(A_0.Selected());
        target.Expanded(A_0.Expanded());
        target.Pinned(A_0.Pinned());
        target.Weight(A_0.Weight());
        target.Hidden(A_0.Hidden());
        target.Required(A_0.Required());
        target.Focused(A_0.Focused());
        target.Hidden(A_0.Hidden());
        target.Alignment(A_0.Alignment());
        ((IDisposableResource)target).Resume();

        // The index is read once and shared; the loop only repositions the stub and casts each
        // cell's view to ItemEditor to store it.
        int index = stub.cursor.GetIndex();

        for (int row = A_1; row <= A_2; ++row)
        {
            for (int col = A_3; col <= A_4; ++col)
            {
                stub.AssignBounds(row, col);
                ItemEditor editor = (ItemEditor)((object)stub.LayoutView());
                editor.SetIndex(index);
            }
        }
    }

    /// <summary>
    /// Dispatches to the preset for ranks a through h; A_1 and A_2 are the d and c bits from Apply.
    /// Because of the early return, an unlisted rank throws only when a preset was actually
    /// requested.
    /// </summary>
    private void ApplyPreset(Rank A_0, bool A_1, bool A_2)
    {
        if (A_1 == false && A_2 == false)
        {
            return;
        }

        switch (A_0)
        {
            case Rank.a:
                {
                    this.a(A_1, A_2);
                    break;
                }

            case Rank.b:
                {
                    this.ApplyRankB(A_1, A_2);
                    break;
                }

            case Rank.c:
                {
                    this.ApplyRankC(A_1, A_2);
                    break;
                }

            case Rank.d:
                {
                    this.ApplyRankD(A_1, A_2);
                    break;
                }

            case Rank.e:
                {
                    this.ApplyRankE(A_1, A_2);
                    break;
                }

            case Rank.f:
                {
                    this.ApplyRankF(A_1, A_2);
                    break;
                }

            case Rank.g:
                {
                    this.ApplyRankG(A_1, A_2);
                    break;
                }

            case Rank.h:
                {
                    this.ApplyRankH(A_1, A_2);
                    break;
                }

            default:
                {
                    // Any rank not listed above, including q and n which ApplyStages handles, ends
                    // here.
                    throw new System.NotSupportedException("Некорректное значение параметра '" + A_0.ToString() + "'.");
                }
        }
    }

    /// <summary>
    /// Each CreateCopy starts from the previous variant, so changes accumulate. The top-right
    /// corner gets Selected, Enabled and size 9, and the top-row interior gets all of those plus
    /// Key p.
    /// </summary>
    private void ApplyRankE(bool A_0, bool A_1)
    {
        if (A_0 == false)
        {
            return;
        }

        int top = this.TopRow();
        int bottom = GetRowStart();
        int left = LeftColumn();
        int right = GetColumnEnd();
        NodeCollection4 border = sheet.GetFonts();

        FontItem font = (FontItem)border.a(0);
        font = font.CreateCopy(border);
        this.ApplyElement(font, top + 1, bottom, left + 1, right);
        this.ApplyElement(font, top, top, left, left);
        this.ApplyElement(font, top + 1, bottom - 1, left, left);
        font = font.CreateCopy(border);
        font.Selected(true);

        if (top != bottom)
        {
            // Skipped in a single-row range, so the corner keeps the base font.
            this.ApplyElement(font, bottom, bottom, left, left);
        }

        font = font.CreateCopy(border);
        font.Enabled(true);
        font.Size(9d);

        if (left != right)
        {
            this.ApplyElement(font, top, top, right, right);
        }

        font = font.CreateCopy(border);
        font.Key(Alignment2.p);
        this.ApplyElement(font, top, top, left + 1, right - 1);
    }

    private void ApplyRankF(bool A_0, bool A_1)
    {
        if (A_0 == false)
        {
            return;
        }

        NodeCollection4 border = sheet.GetFonts();
        FontItem font = (FontItem)border.a(0);
        font = font.CreateCopy(border);
        // Unlike the other presets, this one takes its bounds from GetFirstRow and FirstColumn and
        // covers the whole range with one unmodified copy.
        this.ApplyElement(font, GetFirstRow(), GetRowStart(), FirstColumn(), GetColumnEnd());
    }

    /// <summary>
    /// Variants build on one another. The top-row interior inherits Selected from the left-column
    /// variant and adds size 9. The bottom-left variant turns Selected off and sets size 10 while
    /// keeping Enabled.
    /// </summary>
    private void ApplyRankG(bool A_0, bool A_1)
    {
        if (A_0 == false)
        {
            return;
        }

        int top = this.TopRow();
        int bottom = GetRowStart();
        int left = LeftColumn();
        int right = GetColumnEnd();
        NodeCollection4 border = sheet.GetFonts();

        FontItem font = (FontItem)border.a(0);
        font = font.CreateCopy(border);
        this.ApplyElement(font, top, top, left, left);
        this.ApplyElement(font, top + 1, bottom, left + 1, right);
        font = font.CreateCopy(border);
        font.Selected(true);
        this.ApplyElement(font, top + 1, bottom - 1, left, left);
        font = font.CreateCopy(border);
        font.Size(9d);
        this.ApplyElement(font, top, top, left + 1, right - 1);
        font = font.CreateCopy(border);
        font.Enabled(true);
        font.Selected(true);

        if (left != right)
        {
            this.ApplyElement(font, top, top, right, right);
        }

        font = font.CreateCopy(border);
        font.Enabled(true);
        font.Selected(false);
        font.Size(10d);

        if (top != bottom)
        {
            this.ApplyElement(font, bottom, bottom, left, left);
        }
    }

    private void ApplyRankH(bool A_0, bool A_1)
    {
        if (A_0 == false)
        {
            return;
        }

        int top = this.TopRow();
        int bottom = GetRowStart();
        int left = LeftColumn();
        int right = GetColumnEnd();
        NodeCollection4 border = sheet.GetFonts();

        FontItem font = (FontItem)border.a(0);
        font = font.CreateCopy(border);
        // The base font covers the whole left column, rows top through bottom, so the Underline
        // variants below only affect columns from left + 1. For rows 1..4: the body is row 2, rows
        // 1 and 3 get Diagonal, and row 4 gets Vertical. For rows 1..2: the body is empty, the
        // bottom - 1 step is skipped, and row 2 gets Vertical.
        this.ApplyElement(font, top, bottom, left, left);
        this.ApplyElement(font, top + 1, bottom - 2, left + 1, right);
        font = font.CreateCopy(border);
        font.Underline(Direction2.Diagonal);
        this.ApplyElement(font, top, top, left + 1, right);

        // Needs at least three rows; with two rows, bottom - 1 is the top row, which already has
        // Diagonal.
        if (bottom - top > 1)
        {
            this.ApplyElement(font, bottom - 1, bottom - 1, left + 1, right);
        }

        font = font.CreateCopy(border);
        font.Underline(Direction2.Vertical);

        if (top != bottom)
        {
            this.ApplyElement(font, bottom, bottom, left + 1, right);
        }
    }

    private void ApplyRankB(bool A_0, bool A_1)
    {
        if (A_0 == false)
        {
            return;
        }

        int top = this.TopRow();
        int bottom = GetRowStart();
        int left = LeftColumn();
        int right = GetColumnEnd();
        bool singleRow = top == bottom;

        FontItem font = (FontItem)sheet.GetFonts().a(0);
        font = font.CreateCopy(sheet.GetFonts());
        this.ApplyElement(font, top + 1, bottom, left + 1, right);
        // A single-row range includes the bottom row in the left column because there is no
        // separate bottom-left step for it.
        int lastRow = singleRow == true ? bottom : bottom - 1;
        this.ApplyElement(font, top, lastRow, left, left);
        font = font.CreateCopy(sheet.GetFonts());
        font.Enabled(true);
        this.ApplyElement(font, top, top, left + 1, right);

        if (singleRow == false)
        {
            this.ApplyElement(font, bottom, bottom, left, left);
        }

        if (left != right)
        {
            this.ApplyElement(font, top, top, right, right);
        }

        // This overwrites the top-row interior just painted with the Enabled variant, so only the
        // rightmost cell of the top row keeps Enabled. For columns 1..4, columns 2..3 end up
        // Selected and column 4 stays Enabled.
        font = font.CreateCopy(sheet.GetFonts());
        font.Enabled(false);
        font.Selected(true);
        this.ApplyElement(font, top, top, left + 1, right - 1);
    }

    private void ApplyRankC(bool A_0, bool A_1)
    {
        if (A_0 == false)
        {
            return;
        }

        int top = this.TopRow();
        int bottom = GetRowStart();
        int left = LeftColumn();
        int right = GetColumnEnd();
        NodeCollection4 border = sheet.GetFonts();

        FontItem font = (FontItem)border.a(0);
        font = font.CreateCopy(border);
        this.ApplyElement(font, top + 1, bottom, left + 1, right);
        this.ApplyElement(font, top, top, left, left);
        font = font.CreateCopy(border);
        font.Enabled(true);
        this.ApplyElement(font, top + 1, bottom - 1, left, left);
        font = font.CreateCopy(border);
        // Key k is added to the Enabled variant, so the bottom-left cell has both.
        font.Key(Alignment2.k);

        if (top != bottom)
        {
            this.ApplyElement(font, bottom, bottom, left, left);
        }

        font = font.CreateCopy(border);
        // Enabled is switched off for the top-row interior, then on again for the top-right cell,
        // which also keeps size 9 and Key ce.
        font.Enabled(false);
        font.Size(9d);
        font.Key(Alignment2.ce);
        this.ApplyElement(font, top, top, left + 1, right - 1);
        font = font.CreateCopy(border);
        font.Enabled(true);

        if (left != right)
        {
            this.ApplyElement(font, top, top, right, right);
        }
    }

    private void ApplyRankD(bool A_0, bool A_1)
    {
        if (A_0 == false)
        {
            return;
        }

        int top = this.TopRow();
        int bottom = GetRowStart();
        int left = LeftColumn();
        int right = GetColumnEnd();
        NodeCollection4 border = sheet.GetFonts();

        FontItem font = (FontItem)border.a(0);
        font = font.CreateCopy(border);
        font.Key(Alignment2.k);
        this.ApplyElement(font, top + 1, bottom, left + 1, right);
        this.ApplyElement(font, top, top, left, left);
        font = font.CreateCopy(border);
        font.Enabled(true);
        font.Key(Alignment2.b);
        // The left column from top + 1 through bottom, including the bottom-left cell, shares the
        // Enabled, Key b variant.
        this.ApplyElement(font, top + 1, bottom, left, left);
        font = font.CreateCopy(border);
        font.Key(Alignment2.ce);
        font.Selected(true);
        font.Size(9d);
        // Key ce, Selected and size 9 are added to that Enabled variant for the whole top row
        // right of the corner.
        this.ApplyElement(font, top, top, left + 1, right);
    }

    private void ApplyOutline(Rank A_0)
    {
        // Runs only for Rank.q and for ranks in PrimaryTypes. Rows from GetFirstRow() + 1 to
        // GetRowStart() get a level in every cell: 0 for q, otherwise 44 for the first of those
        // rows and 43 below it. The first row is never touched; for rows 5..8, row 6 gets 44 and
        // rows 7 and 8 get 43.
        bool plain = A_0 == Rank.q;

        if (plain == false && System.Array.IndexOf(PrimaryTypes, A_0) == -1)
        {
            return;
        }

        BoundStub stub = new BoundStub(this.RowStore(), engine);
        int level = 0;
        int lastRow = GetRowStart();

        for (int row = GetFirstRow() + 1; row <= lastRow; ++row)
        {
            int lastColumn = GetColumnEnd();

            for (int col = FirstColumn(); col <= lastColumn; ++col)
            {
                stub.AssignBounds(row, col);
                CellView view = stub.LayoutView();

                if (plain == false)
                {
                    level = row == GetFirstRow() + 1 ? 44 : 43;
                }

                view.Level(level);
            }
        }
    }

    private void ApplyAlignment(Alignment2 A_0, int A_1, int A_2, int A_3, int A_4)
    {
        // Forwards to a with Alignment2.b and CellStyleKey.ab fixed as its last two arguments.
        this.a(A_0, A_1, A_2, A_3, A_4, Alignment2.b, CellStyleKey.ab);
    }
}
