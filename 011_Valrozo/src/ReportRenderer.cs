/*
 * Renders a rectangular block of worksheet cells into a GDI+ image, either a Bitmap or a Metafile,
 * and can also write it to a stream. Each public Render method goes through RenderImageCore, which
 * builds a row GridAxis and a column GridAxis, sizes the image and hands it to PaintSheet.
 * PaintSheet draws fixed layers on one Graphics: a white fill, grid lines, cell backgrounds,
 * merged-area backgrounds, cell text with borders, merged-area text and then pictures, so each
 * later layer covers the earlier ones. Private helpers work out text placement, rotation, text
 * spilling into neighbouring cells, and how the ends of double borders meet. The only state held
 * between calls is the layoutEngine instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using StringAlign = System.Drawing.StringAlignment;

internal class ReportRenderer
{
    /// <summary>
    /// Sentinel Style outside the real side values. GetAdjacentSides returns it for sides with no
    /// adjacent pair, such as the diagonals, and ComputeJoin tests for it.
    /// </summary>
    private const Style NoSide = (Style)(-1);

    /// <summary>
    /// A single instance adjusts formats in both FillCellBackground and DrawText, and it is kept
    /// for every render made with this renderer.
    /// </summary>
    private LayoutEngine layoutEngine = new LayoutEngine();

    /// <summary>
    /// PaintEntries calls this once per merged-area entry; FillMergedBackground and DrawMergedText
    /// have this shape.
    /// </summary>
    private delegate void CellPainter(Worksheet sheet, RectangleTable.RectangleEntry entry, int firstRow, int firstColumn, Graphics g, GridAxis rows, GridAxis columns);

    /// <summary>
    /// PaintBlocks calls this once per cell with the cell's pixel rectangle; FillCellBackground has
    /// this shape.
    /// </summary>
    private delegate void BlockPainter(CellRange range, Rectangle bounds, Graphics g);

    /// <summary>
    /// Returns the translation that moves a set of points into the requested alignment inside
    /// bounds, using only their bounding box. Example: the corners (0,0), (-20,0), (-20,100) and
    /// (0,100) with Near/Near give minX -20 and minY 0, so the offset is (20,0).
    /// </summary>
    private PointF GetAlignmentOffset(PointF[] points, Rectangle bounds, StringAlign horizontal, StringAlign vertical)
    {
        // Because min starts at MaxValue and max at MinValue, the first point sets all four
        // values. An empty array leaves them unchanged.
        float offsetX = 0, offsetY = 0, minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;

        for (int i = 0, l = points.Length; i < l; i++)
        {
            var p = points[i];

            if (p.X < minX) { minX = p.X; }
            if (p.Y < minY) { minY = p.Y; }
            if (p.X > maxX) { maxX = p.X; }
            if (p.Y > maxY) { maxY = p.Y; }
        }

        // Center halves the space that remains after maxX: for maxX 40 in bounds 100 wide, the
        // offset is 30. Far with bounds 50 wide and maxX 0 gives 50. Alignments outside the three
        // cases leave the offset at zero.
        switch (horizontal)
        {
            case StringAlign.Near: offsetX = -minX; break;
            case StringAlign.Center: offsetX = (bounds.Width - maxX) / 2; break;
            case StringAlign.Far: offsetX = bounds.Width - maxX; break;
        }

        switch (vertical)
        {
            case StringAlign.Near: offsetY = -minY; break;
            case StringAlign.Center: offsetY = (bounds.Height - maxY) / 2; break;
            case StringAlign.Far: offsetY = bounds.Height - maxY; break;
        }

        return new PointF(offsetX, offsetY);
    }

    #region Range

    /// <summary>
    /// 截取指定范围的单元格图像。
    /// </summary>
    /// <param name="sheet">要截取范围的工作表。</param>
    /// <param name="firstRow">截取区域起始行。</param>
    /// <param name="firstColumn">截取区域起始列。</param>
    /// <param name="lastRow">截取区域结束行。</param>
    /// <param name="lastColumn">截取区域结束列。</param>
    /// <returns>包含范围图像的 <see cref="Image"/> 对象。</returns>
    public Image RenderImage(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
    {
        // No stream is passed, so the bitmap is only returned. The EMF type has no effect in
        // Bitmap mode.
        return RenderImageCore(sheet, firstRow, firstColumn, lastRow, lastColumn, ToggleMode.Bitmap, null, EmfType.EmfOnly);
    }

    /// <summary>
    /// 截取指定范围的单元格图像，并保存到流。
    /// </summary>
    /// <param name="sheet">要截取范围的工作表。</param>
    /// <param name="firstRow">截取区域起始行。</param>
    /// <param name="firstColumn">截取区域起始列。</param>
    /// <param name="lastRow">截取区域结束行。</param>
    /// <param name="lastColumn">截取区域结束列。</param>
    /// <param name="mode">图像的种类（位图或向量图）。</param>
    /// <param name="stream">用于保存图像的流。</param>
    /// <returns>包含范围图像的 <see cref="Image"/> 对象。</returns>
    public Image RenderImageToStream(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, ToggleMode mode, System.IO.Stream stream)
    {
        // In Bitmap mode the image is saved to the stream after painting. In Metafile mode the
        // stream receives the recording made while painting.
        return RenderImageCore(sheet, firstRow, firstColumn, lastRow, lastColumn, mode, stream, EmfType.EmfOnly);
    }

    /// <summary>
    /// 截取指定范围的单元格向量图像，并保存到流。
    /// </summary>
    /// <param name="sheet">要截取范围的工作表。</param>
    /// <param name="firstRow">截取区域起始行。</param>
    /// <param name="firstColumn">截取区域起始列。</param>
    /// <param name="lastRow">截取区域结束行。</param>
    /// <param name="lastColumn">截取区域结束列。</param>
    /// <param name="emfType">向量图像使用的 EMF 类型。</param>
    /// <param name="stream">用于保存图像的流。</param>
    /// <returns>包含范围图像的 <see cref="Image"/> 对象。</returns>
    public Image RenderEmf(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, EmfType emfType, System.IO.Stream stream)
    {
        // Forces Metafile mode so that emfType reaches the Metafile constructor in CreateImage.
        return RenderImageCore(sheet, firstRow, firstColumn, lastRow, lastColumn, ToggleMode.Metafile, stream, emfType);
    }

    /// <summary>
    /// 截取指定范围的单元格图像，并根据指定的图像种类保存到流。
    /// </summary>
    /// <param name="sheet">要截取范围的工作表。</param>
    /// <param name="firstRow">截取区域起始行。</param>
    /// <param name="firstColumn">截取区域起始列。</param>
    /// <param name="lastRow">截取区域结束行。</param>
    /// <param name="lastColumn">截取区域结束列。</param>
    /// <param name="mode">图像的种类（位图或向量图）。</param>
    /// <param name="stream">用于保存图像的流。</param>
    /// <param name="emfType">向量图像使用的 EMF 类型。</param>
    /// <returns>包含范围图像的 <see cref="Image"/> 对象。</returns>
    public Image RenderImageCore(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, ToggleMode mode, System.IO.Stream stream, EmfType emfType)
    {
        // 获取截取范围的行高和列宽
        var rows = new GridAxis(new GridAxis.SizeCallback(sheet.s));
        // Every later step takes positions and sizes from these two axes, so the same objects are
        // passed down to all painters.
        var columns = new GridAxis(new GridAxis.SizeCallback(sheet.GetRowIndex));

        // The values returned for the full row span and column span become the image height and
        // width.
        var h = rows.a(firstRow, lastRow);
        var w = columns.a(firstColumn, lastColumn);
        var img = CreateImage(w, h, mode, stream, emfType);

        PaintSheet(img, sheet, firstRow, firstColumn, lastRow, lastColumn, rows, columns, w, h);

        // A Metafile wrote itself into its stream while PaintSheet drew on it, so only a Bitmap
        // needs an explicit Save here.
        if (mode == ToggleMode.Bitmap && stream != null)
        {
            // A Bitmap created in memory reports MemoryBmp, which has no encoder, so it is saved
            // as BMP. Any other raw format is saved as it is.
            var format = img.RawFormat.Equals(ImageFormat.MemoryBmp) ? ImageFormat.Bmp : img.RawFormat;
            img.Save(stream, format);
        }

        return img;
    }

    #endregion

    /// <summary>
    /// 在指定的图像对象上，绘制范围内的元素。
    /// </summary>
    private void PaintSheet(Image target, Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, GridAxis rows, GridAxis columns, int width, int height)
    {
        // In Metafile mode, disposing this Graphics at the end of the using block also completes
        // the recording.
        using (var g = Graphics.FromImage(target))
        {
            // The white fill gives every area that nothing else covers an opaque background, for
            // both kinds of image.
            g.FillRectangle(Brushes.White, new Rectangle(0, 0, width, height));

            // Grid lines go first so that cell fills can cover them. For cells with no fill,
            // FillBackground keeps a one-pixel inset so the lines stay visible.
            DrawGridLines(sheet, firstRow, firstColumn, lastRow, lastColumn, g, rows, columns, width, height);
            PaintBlocks(sheet, firstRow, firstColumn, lastRow, lastColumn, g, rows, columns, new BlockPainter(FillCellBackground));
            // Merged areas are filled after the per-cell backgrounds, so their fill covers the
            // cells they span.
            PaintEntries(sheet, firstRow, firstColumn, lastRow, lastColumn, g, rows, columns, new CellPainter(FillMergedBackground));
            DrawCellTexts(sheet, firstRow, firstColumn, lastRow, lastColumn, g, rows, columns);
            // Merged text follows cell text, and pictures come last, so pictures lie on top of
            // everything else.
            PaintEntries(sheet, firstRow, firstColumn, lastRow, lastColumn, g, rows, columns, new CellPainter(DrawMergedText));
            DrawPictures(sheet, g, firstRow, firstColumn, lastRow, lastColumn, rows, columns);
        }
    }

    /// <summary>
    /// 根据给出的宽高和图像种类创建一个图像。
    /// </summary>
    private Image CreateImage(int width, int height, ToggleMode mode, System.IO.Stream stream, EmfType emfType)
    {
        // Any mode other than Bitmap or Metafile throws ArgumentOutOfRangeException.
        switch (mode)
        {
            case ToggleMode.Bitmap:
                return new Bitmap(width, height);
            case ToggleMode.Metafile:
                {
                    // Without a caller stream, the metafile records into a new MemoryStream that
                    // only the returned image refers to.
                    if (stream == null) { stream = new MemoryStream(); }

                    // A Metafile needs a reference device context. A temporary bitmap of the same
                    // size provides one and is disposed once the Metafile exists.
                    using (var reference = new Bitmap(width, height))
                    using (var g = Graphics.FromImage(reference))
                    {
                        var hdc = g.GetHdc();
                        var frame = new Rectangle(0, 0, width, height);
                        // The pixel frame fixes the metafile's size at width by height.
                        var image = new Metafile(stream, hdc, frame, MetafileFrameUnit.Pixel, emfType);
                        // The HDC is released before the Graphics is disposed at the end of the
                        // using block.
                        g.ReleaseHdc();
                        return image;
                    }
                }
            default:
                throw new ArgumentOutOfRangeException(nameof(mode));
        }
    }

    /// <summary>
    /// Builds a pen with the border colour forced opaque, a width from GetBorderWidth and a dash
    /// pattern from GetDashStyle.
    /// </summary>
    private Pen CreatePen(ICommentSettings border)
    {
        var pen = new Pen(ToOpaque(border.GetTint()), GetBorderWidth(border));
        pen.DashStyle = GetDashStyle(border);
        return pen;
    }

    /// <summary>
    /// 填充单元格背景。
    /// </summary>
    private void FillBackground(ISheetFormat format, Rectangle bounds, Graphics g)
    {
        // Rectangles with zero or negative size, for example from hidden rows or columns, are
        // skipped.
        if (bounds.Height <= 0 || bounds.Width <= 0)
        {
            return;
        }

        // Any fill key other than None is painted over the whole rectangle with the brush from
        // CreateFillBrush, which also covers the grid line pixels.
        if (format.Alignment() != CellStyleKey.None)
        {
            var brush = CreateFillBrush(format);
            g.FillRectangle(brush, bounds);
            brush.Dispose();
            return;
        }

        // 无填充时保留网格线
        bounds.Offset(1, 1);
        // Together with the offset above, this turns bounds (10,20,50,30) into (11,21,49,29), so
        // the white fill no longer covers the grid line pixels at x 10 and y 20.
        bounds.Width -= 1;
        bounds.Height -= 1;

        // AdjustForBorders grows each bordered side back out, so a bordered edge is covered again
        // before its border is drawn over it.
        var borders = format.Handle();
        bounds = AdjustForBorders(bounds, borders);

        g.FillRectangle(Brushes.White, bounds);
    }

    /// <summary>
    /// Takes the format from the cell's layout view, lets layoutEngine adjust it for this range,
    /// and fills the cell rectangle with the result.
    /// </summary>
    private void FillCellBackground(CellRange range, Rectangle bounds, Graphics g)
    {
        var format = (range.LayoutView() as BoundWrapper).n();
        format = layoutEngine.a(range, format);

        FillBackground(format, bounds, g);
    }

    /// <summary>
    /// Double borders need two offset lines and lookups of neighbouring cells; every other style is
    /// drawn as one line.
    /// </summary>
    private void DrawBorder(BorderSetCore borders, ICommentSettings border, int x1, int y1, int x2, int y2, Graphics g, CellRange range)
    {
        if (border.GetOwner() == BorderStyle.Double)
        {
            DrawDoubleBorder(borders, border, x1, y1, x2, y2, g, range);
            return;
        }

        DrawSingleBorder(border, x1, y1, x2, y2, g);
    }

    /// <summary>
    /// 绘制单元格的四边及对角线边框。
    /// </summary>
    private void DrawBorders(BorderSetCore borders, Rectangle bounds, Graphics g, CellRange range)
    {
        // All four sides are always passed on, because DrawSingleBorder itself skips style None.
        var border = borders.a(Style.Left2);
        DrawBorder(borders, border, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom, g, range);

        border = borders.a(Style.Right2);
        DrawBorder(borders, border, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom, g, range);

        border = borders.a(Style.Top2);
        DrawBorder(borders, border, bounds.Left, bounds.Top, bounds.Right, bounds.Top, g, range);

        border = borders.a(Style.Bottom2);
        DrawBorder(borders, border, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom, g, range);

        // Diagonals are drawn only when GetVisible reports true. The down diagonal runs from
        // top-left to bottom-right, the up diagonal from bottom-left to top-right.
        border = borders.a(Style.DiagonalDown);
        if (border.GetVisible())
        {
            DrawBorder(borders, border, bounds.Left, bounds.Top, bounds.Right, bounds.Bottom, g, range);
        }

        border = borders.a(Style.DiagonalUp);
        if (border.GetVisible())
        {
            DrawBorder(borders, border, bounds.Left, bounds.Bottom, bounds.Right, bounds.Top, g, range);
        }
    }

    /// <summary>
    /// 在指定的位置绘制指定单元格的内容。
    /// </summary>
    private void DrawCellText(BoundStub cell, Rectangle bounds, Rectangle textBounds, Graphics g)
    {
        // Both checks throw ArgumentNullException before anything is looked up on the cell.
        if (cell == null)
        {
            throw new ArgumentNullException(nameof(cell));
        }

        if (g == null)
        {
            throw new ArgumentNullException(nameof(g));
        }

        // The cell's format is looked up by index in the format collection reached through the
        // cell, and DrawText then does all the painting.
        var index = cell.fn();
        var format = cell.f0().GetCellFormats().a(index);

        DrawText(format, cell, bounds, textBounds, g);
    }

    /// <summary>
    /// 在指定的位置绘制文本和边框。
    /// </summary>
    private void DrawText(CellFormat5 format, CellRange range, Rectangle bounds, Rectangle textBounds, Graphics g)
    {
        // The format passes through layoutEngine first, so the alignment, rotation and borders
        // used below all come from the adjusted format.
        format = layoutEngine.a(range, format);

        var layout = format.Layout();
        var brush = new SolidBrush(ToOpaque(layout.Tint()));
        // When Hidden() reports true, the flags stay at their default and text may wrap inside
        // textBounds. Otherwise NoWrap keeps it on one line.
        var flags = format.Hidden() ? default(StringFormatFlags) : StringFormatFlags.NoWrap;
        var stringFormat = new StringFormat(flags);

        stringFormat.Alignment = GetHorizontalAlignment(format, range);
        stringFormat.LineAlignment = GetVerticalAlignment(format);
        // Trimming None stops GDI+ from shortening text that does not fit.
        stringFormat.Trimming = StringTrimming.None;

        var text = range.GetValueText();
        // Order 255 turns the text into one character per line before it is drawn.
        text = StackText(text, format.Order());
        var font = layout.GetFont();

        // Orders 0 and 255 are drawn without rotation, since 255 is already stacked. Every other
        // order goes through DrawRotatedText.
        if (format.Order() == 255 || format.Order() == 0)
        {
            g.DrawString(text, font, brush, textBounds, stringFormat);
        }
        else
        {
            DrawRotatedText(textBounds, format, range, text, g, font, brush, stringFormat);
        }

        brush.Dispose();

        // Borders are drawn after the text and around the cell's own rectangle, not the widened
        // text rectangle.
        DrawBorders(format.Handle(), bounds, g, range);
    }

    /// <summary>
    /// 逐个单元格绘制范围内的文本。
    /// </summary>
    private void DrawCellTexts(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, Graphics g, GridAxis rows, GridAxis columns)
    {
        // Two BoundStub objects are reused for every cell: one holds the cell itself, the other
        // lets GetTextBounds probe neighbours.
        var cell = new BoundStub(sheet.h7(), sheet);
        var neighbour = new BoundStub(sheet.h7(), sheet);

        cell.f0().ColumnCount();

        for (int row = firstRow; row <= lastRow; row++)
        {
            // The value from rows.a over the rows before this one is used as the row's y position,
            // and rows.b gives its height.
            var y = rows.a(firstRow, row - 1);
            var height = rows.b(row);

            // Rows whose height is zero or less take no space and are skipped without drawing
            // text.
            if (height <= 0)
            {
                continue;
            }

            for (int column = firstColumn; column <= lastColumn; column++)
            {
                var x = columns.a(firstColumn, column - 1);

                cell.AssignBounds(row, column);

                // Cells for which IsSameRange reports true get no text here, and neither do
                // zero-width columns.
                if (cell.IsSameRange())
                {
                    continue;
                }

                var width = columns.b(column);

                if (width <= 0)
                {
                    continue;
                }

                var bounds = new Rectangle(x, y, width, height);
                // The text rectangle can be wider than the cell when the content spills into
                // neighbouring cells.
                var textBounds = GetTextBounds(cell, bounds, columns, firstColumn, neighbour);

                DrawCellText(cell, bounds, textBounds, g);
            }
        }
    }

    /// <summary>
    /// Draws a double border as two parallel lines, one on each side of the edge. ComputeJoin
    /// adjusts the ends of each line so they meet neighbouring double borders.
    /// </summary>
    private void DrawDoubleBorder(BorderSetCore borders, ICommentSettings border, int x1, int y1, int x2, int y2, Graphics g, CellRange range)
    {
        var pen = CreatePen(border);
        // The side is read from the border object. dx and dy point outward from the cell; for
        // example, Left gives (-1,0) and Bottom gives (0,1).
        var side = (border as CellFormat4).Kind();
        int dx, dy;

        switch (side)
        {
            case Style.Left2:
                dx = -1;
                dy = 0;
                break;

            case Style.Top2:
                dx = 0;
                dy = -1;
                break;

            case Style.Bottom2:
                dx = 0;
                dy = 1;
                break;

            case Style.Right2:
                dx = 1;
                dy = 0;
                break;

            // Sides other than the four edges, such as the diagonals, use (1,1).
            default:
                dx = 1;
                dy = 1;
                break;
        }

        // The inner line is drawn at minus the offset and the outer line at plus it, so the pair
        // sits one pixel either side of the edge.
        DrawInnerLine(g, pen, borders, side, x1, y1, x2, y2, dx, dy, range);
        DrawOuterLine(g, pen, borders, side, x1, y1, x2, y2, dx, dy, range);
    }

    /// <summary>
    /// 绘制网格线。
    /// </summary>
    private void DrawGridLines(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, Graphics g, GridAxis rows, GridAxis columns, int width, int height)
    {
        // When IsSelectionFull reports false, no grid lines are drawn.
        if (!sheet.IsSelectionFull())
        {
            return;
        }

        // Pens.LightGray is a shared system pen that must not be disposed, so the same gi() test
        // decides disposal at the end.
        var pen = sheet.gi() ? Pens.LightGray : new Pen(sheet.GetWorkbook().a(sheet.gv()));

        // The top edge is drawn first, then one line below each row at the running total. Rows of
        // 20 and 15 give lines at y 0, 20 and 35, and a zero-height row repeats the previous line.
        g.DrawLine(pen, 0, 0, width, 0);

        for (int row = firstRow, y = 0; row <= lastRow; row++)
        {
            y += rows.b(row);
            g.DrawLine(pen, 0, y, width, y);
        }

        // Columns follow the same pattern, starting from the left edge at x 0.
        g.DrawLine(pen, 0, 0, 0, height);

        for (int column = firstColumn, x = 0; column <= lastColumn; column++)
        {
            x += columns.b(column);
            g.DrawLine(pen, x, 0, x, height);
        }

        if (!sheet.gi())
        {
            pen.Dispose();
        }
    }

    /// <summary>
    /// 绘制与范围相交的图片。
    /// </summary>
    private void DrawPictures(Worksheet sheet, Graphics g, int firstRow, int firstColumn, int lastRow, int lastColumn, GridAxis rows, GridAxis columns)
    {
        // When gk() is false, no pictures are drawn.
        if (!sheet.gk())
        {
            return;
        }

        var pictures = ((SheetBase)sheet).GetImageStore();
        // The values at the column and row just before the range, and at its last column and row,
        // form the visible box. Pictures are tested against this box and shifted by its left and
        // top.
        var left = columns.a(firstColumn - 1);
        var top = rows.a(firstRow - 1);
        var right = columns.a(lastColumn);
        var bottom = rows.a(lastRow);

        for (int i = 0, l = pictures.Count; i < l; i++)
        {
            var picture = pictures.a(i);

            // A picture is skipped when its rectangle, taken as x e0, y ep, width d8 and height
            // es, lies wholly outside the box. Touching an edge still counts as overlapping.
            if (picture.ep() > bottom
                || picture.ep() + picture.es() < top
                || picture.e0() > right
                || picture.e0() + picture.d8() < left)
            {
                continue;
            }

            var bounds = new Rectangle(picture.e0(), picture.ep(), picture.d8(), picture.es());
            // Shifting by the box origin converts sheet coordinates into image coordinates; any
            // part beyond the image edge is cut off.
            bounds.Offset(-left, -top);

            g.DrawImage(picture.u(), bounds);
        }
    }

    /// <summary>
    /// Draws the half of a double border that lies inside the cell. The join tests start from the
    /// cell itself, with the negated direction passed as the shifts.
    /// </summary>
    private void DrawInnerLine(Graphics g, Pen pen, BorderSetCore borders, Style side, int x1, int y1, int x2, int y2, int dx, int dy, CellRange range)
    {
        GetAdjacentSides(side, out var first, out var second);

        // Both ends start at the side direction. ComputeJoin overwrites one coordinate of each
        // with ±1 when the target cell lies inside the sheet.
        int startX = dx, endX = dx, startY = dy, endY = dy;
        var row = range.FirstRow();
        var column = range.FirstColumn();
        var sheet = range.GetWorksheet();

        // For the start end, second is passed as otherSide and first as side; the end call swaps
        // them.
        ComputeJoin(sheet, row, column, -dx, -dy, ref startX, ref startY, false, borders, second, first, true);
        ComputeJoin(sheet, row, column, -dx, -dy, ref endX, ref endY, false, borders, first, second, false);

        g.DrawLine(pen, x1 - startX, y1 - startY, x2 - endX, y2 - endY);
    }

    /// <summary>
    /// 绘制合并单元格的内容。
    /// </summary>
    private void DrawMergedText(Worksheet sheet, RectangleTable.RectangleEntry entry, int firstRow, int firstColumn, Graphics g, GridAxis rows, GridAxis columns)
    {
        // The merged area's format comes from the sheet's range map. Its top-left cell is fetched
        // through GetRangeByPoint with Top and Left each raised by one.
        var format = sheet.GetRangeMap().a(entry);
        var bounds = GetEntryBounds(sheet, entry, firstRow, firstColumn, rows, columns);
        var range = sheet.GetRangeByPoint(entry.Top + 1, entry.Left + 1);

        // Areas with no visible height or width, for example when all their rows are hidden, draw
        // nothing. Text and borders use the whole merged rectangle as both bounds.
        if (bounds.Height > 0 && bounds.Width > 0)
        {
            DrawText(format, range, bounds, bounds, g);
        }
    }

    /// <summary>
    /// 填充合并单元格的背景。
    /// </summary>
    private void FillMergedBackground(Worksheet sheet, RectangleTable.RectangleEntry entry, int firstRow, int firstColumn, Graphics g, GridAxis rows, GridAxis columns)
    {
        // Uses the same lookup as DrawMergedText and fills the whole merged rectangle through
        // FillBackground.
        var format = sheet.GetRangeMap().a(entry);
        var bounds = GetEntryBounds(sheet, entry, firstRow, firstColumn, rows, columns);

        if (bounds.Height > 0 && bounds.Width > 0)
        {
            FillBackground(format, bounds, g);
        }
    }

    /// <summary>
    /// Style None draws nothing. Any other style gets a one-off pen that is disposed after the line
    /// is drawn.
    /// </summary>
    private void DrawSingleBorder(ICommentSettings border, int x1, int y1, int x2, int y2, Graphics g)
    {
        if (border.GetOwner() == BorderStyle.None)
        {
            return;
        }

        using (var pen = CreatePen(border))
        {
            g.DrawLine(pen, x1, y1, x2, y2);
        }
    }

    /// <summary>
    /// Draws the half of a double border outside the cell, testing joins against the neighbouring
    /// cell one step away along dx and dy.
    /// </summary>
    private void DrawOuterLine(Graphics g, Pen pen, BorderSetCore borders, Style side, int x1, int y1, int x2, int y2, int dx, int dy, CellRange range)
    {
        GetAdjacentSides(side, out var first, out var second);

        int startX = dx, endX = dx, startY = dy, endY = dy;
        var row = range.FirstRow() + dy;
        var column = range.FirstColumn() + dx;
        // The neighbour's format supplies the borders passed to ComputeJoin. outward is set to
        // true, so ComputeJoin inverts its double-border test.
        var neighbour = range.GetWorksheet().GetRangeByPoint(row, column).Format();

        ComputeJoin(range.GetWorksheet(), row, column, dx, dy, ref startX, ref startY, true, neighbour, second, first, true);
        ComputeJoin(range.GetWorksheet(), row, column, dx, dy, ref endX, ref endY, true, neighbour, first, second, false);

        // The offsets are added here, while DrawInnerLine subtracts them, which puts this line on
        // the opposite side of the edge.
        g.DrawLine(pen, x1 + startX, y1 + startY, x2 + endX, y2 + endY);
    }

    /// <summary>
    /// 绘制旋转的文本。
    /// </summary>
    private void DrawRotatedText(Rectangle bounds, CellFormat5 format, CellRange range, string text, Graphics g, Font font, Brush brush, StringFormat stringFormat)
    {
        // The saved state is restored at the end so the rotation does not carry into later drawing
        // on the same Graphics.
        var state = g.Save();

        int x = bounds.X,
            y = bounds.Y;

        var matrix = new Matrix();
        // The angle comes from ToRotationAngle: order 45 gives -45 and order 135 gives 45.
        var angle = ToRotationAngle(format.Order());
        // The size returned here is treated as the unrotated text box whose corners are rotated to
        // work out alignment.
        var size = range.GetWorksheet().a(range, false, true);

        double a = bounds.X, b = bounds.Y;

        // Rotating about the top-left corner of the bounds maps that corner to itself, so x and y
        // end up at bounds.X and bounds.Y after rounding.
        matrix.RotateAt(angle, new PointF((float)a, (float)b));

        var points = new PointF[] { new PointF((float)a, (float)b) };

        matrix.TransformPoints(points);

        x = (int)Math.Round(points[0].X);
        y = (int)Math.Round(points[0].Y);

        // The corners of the rotated text box are aligned within bounds using the StringFormat
        // alignments chosen in DrawText.
        var pos = GetAlignmentOffset(GetRotatedCorners(size, angle), bounds, stringFormat.Alignment, stringFormat.LineAlignment);

        // 旋转文本
        matrix.Translate(pos.X, pos.Y, MatrixOrder.Append);

        // The translation was appended after the rotation, so it applies in page coordinates and
        // moves the rotated text box into its aligned place.
        g.Transform = matrix;

        g.DrawString(text, font, brush, x, y, stringFormat);

        g.Restore(state);
    }

    /// <summary>
    /// 计算指定单元格内容向相邻空白单元格延伸后的范围。
    /// </summary>
    private Rectangle GetTextBounds(CellRange range, Rectangle bounds, GridAxis columns, int firstColumn, BoundStub neighbour)
    {
        // Cells where HasUnsetCells or IsHidden reports true keep their own rectangle.
        if (range.HasUnsetCells() || range.IsHidden())
        {
            return bounds;
        }

        // With no flagged cells and no label, the text does not spill.
        if (!range.HasFlaggedCells() && range.ReadLabel() == null)
        {
            return bounds;
        }

        var row = range.FirstRow();
        var start = range.FirstColumn();
        var column = start;
        var sheet = range.GetWorksheet();
        // The owning workbook's ColumnCount limits the scan to the right, and column 0 limits it
        // to the left.
        var lastColumn = sheet.GetOwnerWorkbook().ColumnCount();
        // size.Width, truncated to an int, is the text width that is compared with the cell width.
        var size = sheet.a(range, false, false);
        var width = columns.b(start);
        var textWidth = (int)size.Width;

        // Text that fits, such as 50 pixels in a 64-pixel cell, keeps the cell's own rectangle.
        if (textWidth <= width)
        {
            return bounds;
        }

        // 右对齐的内容向左伸展，其它向右伸展
        var step = range.LayoutView().Dock() == Stage.Right ? -1 : 1;

        // neighbour always points one step past the current column, so the loop checks the cell it
        // would grow into next.
        neighbour.AssignBounds(row, column + step);

        // Example: text 150 wide, columns 64 wide and step 1. After one step the width is 128,
        // after two it is 192, and the loop stops two columns past the start. It also stops at the
        // first neighbour where HasUnsetCells is false, or at the sheet edge.
        while (neighbour.HasUnsetCells() && column < lastColumn && column > 0 && textWidth > width)
        {
            width += columns.b(neighbour.FirstColumn());
            column += step;
            neighbour.AssignBounds(row, column + step);
        }

        // Taking the min and max covers both directions. columns.a over left..right gives the
        // width, and over firstColumn..left-1 it gives the x position.
        var left = Math.Min(column, range.FirstColumn());
        var right = Math.Max(column, range.FirstColumn());
        var x = columns.a(firstColumn, left - 1);

        return new Rectangle(x, bounds.Y, columns.a(left, right), bounds.Height);
    }

    /// <summary>
    /// Thin and patterned styles map to width 1, medium styles to 2, thick to 3 and hair to 0.5.
    /// Anything else, None included, maps to 0.
    /// </summary>
    private float GetBorderWidth(ICommentSettings border)
    {
        switch (border.GetOwner())
        {
            case BorderStyle.Thin:
            case BorderStyle.Dashed:
            case BorderStyle.Dotted:
            case BorderStyle.Double:
            case BorderStyle.DashDot:
            case BorderStyle.DashDotDot:
            case BorderStyle.SlantDashDot:
                return 1f;
            case BorderStyle.Medium:
            case BorderStyle.MediumDashed:
            case BorderStyle.MediumDashDot:
            case BorderStyle.MediumDashDotDot:
                return 2f;
            case BorderStyle.Thick:
                return 3f;
            case BorderStyle.Hair:
                return 0.5f;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// Returns a new brush, which the caller disposes. Solid uses BorderColor() made opaque. Every
    /// other key gets a HatchBrush with ShadowColor() as the foreground and BorderColor() as the
    /// background, both used as they are.
    /// </summary>
    private Brush CreateFillBrush(ISheetFormat format)
    {
        if (format.Alignment() == CellStyleKey.Solid)
        {
            return new SolidBrush(ToOpaque(format.BorderColor()));
        }

        HatchStyle style;

        switch (format.Alignment())
        {
            case CellStyleKey.Percent50: style = HatchStyle.Percent50; break;
            case CellStyleKey.Percent70: style = HatchStyle.Percent70; break;
            case CellStyleKey.Percent25: style = HatchStyle.Percent25; break;
            case CellStyleKey.DarkHorizontal: style = HatchStyle.DarkHorizontal; break;
            case CellStyleKey.DarkVertical: style = HatchStyle.DarkVertical; break;
            case CellStyleKey.DarkDownwardDiagonal: style = HatchStyle.DarkDownwardDiagonal; break;
            case CellStyleKey.DarkUpwardDiagonal: style = HatchStyle.DarkUpwardDiagonal; break;
            case CellStyleKey.ForwardDiagonal: style = HatchStyle.ForwardDiagonal; break;
            case CellStyleKey.Percent75: style = HatchStyle.Percent75; break;
            case CellStyleKey.Horizontal: style = HatchStyle.Horizontal; break;
            case CellStyleKey.Vertical: style = HatchStyle.Vertical; break;
            case CellStyleKey.LightDownwardDiagonal: style = HatchStyle.LightDownwardDiagonal; break;
            case CellStyleKey.LightUpwardDiagonal: style = HatchStyle.LightUpwardDiagonal; break;
            case CellStyleKey.SmallGrid: style = HatchStyle.SmallGrid; break;
            case CellStyleKey.Percent60: style = HatchStyle.Percent60; break;
            case CellStyleKey.Percent10: style = HatchStyle.Percent10; break;
            case CellStyleKey.Percent05: style = HatchStyle.Percent05; break;
            // Keys with no mapping fall back to Percent05, the same pattern Percent05 itself uses.
            default: style = HatchStyle.Percent05; break;
        }

        return new HatchBrush(style, format.ShadowColor(), format.BorderColor());
    }

    /// <summary>
    /// Values above 90 map to rotation - 90, so 135 gives 45. Values up to 90 are negated, so 30
    /// gives -30. The only caller never passes 0 or 255 here.
    /// </summary>
    private int ToRotationAngle(int rotation)
    {
        if (rotation > 90)
        {
            return rotation - 90;
        }

        return -rotation;
    }

    /// <summary>
    /// Dashed styles map to Dash and Dotted to Dot. The DashDot styles, SlantDashDot included, map
    /// to DashDot, and the DashDotDot styles to DashDotDot. Everything else, Double and Hair among
    /// them, is Solid.
    /// </summary>
    private DashStyle GetDashStyle(ICommentSettings border)
    {
        switch (border.GetOwner())
        {
            case BorderStyle.Dashed:
            case BorderStyle.MediumDashed:
                return DashStyle.Dash;
            case BorderStyle.Dotted:
                return DashStyle.Dot;
            case BorderStyle.DashDot:
            case BorderStyle.MediumDashDot:
            case BorderStyle.SlantDashDot:
                return DashStyle.DashDot;
            case BorderStyle.DashDotDot:
            case BorderStyle.MediumDashDotDot:
                return DashStyle.DashDotDot;
            default:
                return DashStyle.Solid;
        }
    }

    /// <summary>
    /// General alignment depends on content. Stacked text (order 255) is centred, and content that
    /// fails the value checks goes Near. Otherwise the number format found by Level() decides: Near
    /// if it classifies the average value as Text, Far if not.
    /// </summary>
    private StringAlign GetHorizontalAlignment(ICellFormat format, CellRange range)
    {
        switch (format.Dock())
        {
            case Stage.General:
                {
                    if (format.Order() == 255)
                    {
                        return StringAlign.Center;
                    }

                    if (!range.HasValidValues()
                        && (!range.CheckFlagD() || range.ReadLabel() != null || range.HasFlagsCD() || range.HasFlags()))
                    {
                        return StringAlign.Near;
                    }

                    var document = range.GetWorksheet().GetWorkbook();
                    var entry = document.GetNumberFormats().a(format.Level());

                    return entry.GetValue(range.GetAverageValue()) == Level.Text ? StringAlign.Near : StringAlign.Far;
                }
            // These are centred within the rectangle that is passed to DrawString.
            case Stage.Center:
            case Stage.CenterAcrossSelection:
                return StringAlign.Center;
            case Stage.Right:
                return StringAlign.Far;
            // Any other value, left alignment included, is drawn Near.
            default:
                return StringAlign.Near;
        }
    }

    /// <summary>
    /// 计算合并区域在图像上的范围。
    /// </summary>
    private Rectangle GetEntryBounds(Worksheet sheet, RectangleTable.RectangleEntry entry, int firstRow, int firstColumn, GridAxis rows, GridAxis columns)
    {
        // Positions come from the axes at the area's Top and Left, minus the values just before
        // the first rendered row and column, which makes them relative to the image.
        int y = rows.a(entry.Top),
            x = columns.a(entry.Left);

        y -= rows.a(firstRow - 1);
        x -= columns.a(firstColumn - 1);

        // Height and width use the spans Top+1..Bottom+1 and Left+1..Right+1, the same shift by
        // one used with GetRangeByPoint.
        int h = rows.a(entry.Top + 1, entry.Bottom + 1),
            w = columns.a(entry.Left + 1, entry.Right + 1);

        sheet.GetRangeByPoint(entry.Top + 1, entry.Left + 1);

        return new Rectangle(x, y, w, h);
    }

    /// <summary>
    /// Returns the two sides that meet the ends of an edge: Top and Bottom for Left and Right, Left
    /// and Right for Top and Bottom, and NoSide for both in any other case.
    /// </summary>
    private void GetAdjacentSides(Style side, out Style first, out Style second)
    {
        first = NoSide;
        second = NoSide;

        switch (side)
        {
            case Style.Left2:
            case Style.Right2:
                first = Style.Top2;
                second = Style.Bottom2;
                return;
            case Style.Top2:
            case Style.Bottom2:
                first = Style.Left2;
                second = Style.Right2;
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Top maps to Near and Center to Center. Every other value, bottom included, maps to Far.
    /// </summary>
    private StringAlign GetVerticalAlignment(ICellFormat format)
    {
        switch (format.Mode())
        {
            case Step.Top:
                return StringAlign.Near;
            case Step.Center:
                return StringAlign.Center;
            default:
                return StringAlign.Far;
        }
    }

    /// <summary>
    /// Visits each cell in the range row by row and hands its rectangle to the painter, reusing one
    /// BoundStub for every cell.
    /// </summary>
    private void PaintBlocks(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, Graphics g, GridAxis rows, GridAxis columns, BlockPainter painter)
    {
        var cell = new BoundStub(sheet.h7(), sheet);

        for (int row = firstRow; row <= lastRow; row++)
        {
            var y = rows.a(firstRow, row - 1);
            // Zero-height rows are skipped here but zero-width columns are not, because
            // FillBackground ignores empty rectangles itself.
            var height = rows.b(row);

            if (height <= 0)
            {
                continue;
            }

            for (int column = firstColumn; column <= lastColumn; column++)
            {
                var x = columns.a(firstColumn, column - 1);

                cell.AssignBounds(row, column);

                var width = columns.b(column);
                var bounds = new Rectangle(x, y, width, height);

                // The painter receives the same BoundStub on every call, so it must not keep it
                // after returning.
                painter(cell, bounds, g);
            }
        }
    }

    private void PaintEntries(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, Graphics g, GridAxis rows, GridAxis columns, CellPainter painter)
    {
        // A sheet without range items has no merged areas to paint.
        if (!sheet.HasRangeItems())
        {
            return;
        }

        var list = new List<RectangleTable.RectangleEntry>();
        // Each entry left in list by the range-map call is passed to the painter once, in list
        // order.
        sheet.GetRangeMap().a(sheet.GetRangeByBounds(firstRow, firstColumn, lastRow, lastColumn), list);

        for (int i = 0, l = list.Count; i < l; i++)
        {
            painter(sheet, list[i], firstRow, firstColumn, g, rows, columns);
        }
    }

    /// <summary>
    /// Forces alpha to 255, so ARGB (128,10,20,30) becomes (255,10,20,30) and partly transparent
    /// colours paint solid.
    /// </summary>
    private Color ToOpaque(Color color)
    {
        return Color.FromArgb(255, color.R, color.G, color.B);
    }

    /// <summary>
    /// Returns the four corners of a box of the given size placed at the origin, rotated about the
    /// origin by angle degrees. For a 100 by 20 box at 90 degrees they become about (0,0), (-20,0),
    /// (-20,100) and (0,100).
    /// </summary>
    private PointF[] GetRotatedCorners(SizeF size, int angle)
    {
        var matrix = new Matrix();
        var corners = new PointF[]
        {
            new PointF(0f, 0f),
            new PointF(0f, size.Height),
            new PointF(size.Width, size.Height),
            new PointF(size.Width, 0f)
        };

        matrix.Rotate(angle);
        matrix.TransformPoints(corners);

        return corners;
    }

    /// <summary>
    /// 计算双线边框端点与相邻边框的衔接偏移量。
    /// </summary>
    private void ComputeJoin(Worksheet sheet, int row, int column, int rowShift, int columnShift, ref int x, ref int y, bool outward, BorderSetCore borders, Style otherSide, Style side, bool atStart)
    {
        // If the target lies outside rows 1..RowCount or columns 1..ColumnCount, x and y are left
        // unchanged and the end keeps its starting offset.
        var targetRow = row + rowShift;
        var targetColumn = column + columnShift;
        var document = sheet.GetWorkbook();
        var lastRow = document.RowCount();
        var lastColumn = document.ColumnCount();

        if (targetRow <= 0 || targetRow > lastRow || targetColumn <= 0 || targetColumn > lastColumn)
        {
            return;
        }

        var neighbour = sheet.GetRangeByPoint(row + rowShift, column + columnShift).Format();
        // The end counts as a double join if this cell's side border or the neighbour's otherSide
        // border is Double. For the outer line this result is inverted.
        var isDouble = borders.a(side).GetOwner() == BorderStyle.Double
            || neighbour.a(otherSide).GetOwner() == BorderStyle.Double;

        if (outward)
        {
            isDouble = !isDouble;
        }

        int shift;

        // Example: a double join gives -1 at the start and 1 at the end, and without one the signs
        // flip. A side of NoSide never counts as a double join.
        if (side != NoSide && isDouble)
        {
            shift = atStart ? -1 : 1;
        }
        else
        {
            shift = atStart ? 1 : -1;
        }

        // Only one coordinate is written: x when columnShift is nonzero, otherwise y. Nothing is
        // written when both shifts are zero.
        if (columnShift != 0)
        {
            x = shift;
        }
        else if (rowShift != 0)
        {
            y = shift;
        }
    }

    /// <summary>
    /// Grows the rectangle by one pixel toward each side that has a border; a left border turns
    /// (11,21,49,29) into (10,21,50,29).
    /// </summary>
    private Rectangle AdjustForBorders(Rectangle bounds, BorderSetCore borders)
    {
        if (borders.a(Style.Left2).GetOwner() != BorderStyle.None)
        {
            bounds.Offset(-1, 0);
            bounds.Width += 1;
        }

        if (borders.a(Style.Top2).GetOwner() != BorderStyle.None)
        {
            bounds.Offset(0, -1);
            bounds.Height += 1;
        }

        if (borders.a(Style.Bottom2).GetOwner() != BorderStyle.None)
        {
            bounds.Height += 1;
        }

        if (borders.a(Style.Right2).GetOwner() != BorderStyle.None)
        {
            bounds.Width += 1;
        }

        return bounds;
    }

    /// <summary>
    /// Only rotation 255 changes the text: a newline goes after each character, so "abc" becomes
    /// "a\nb\nc\n", and an empty string stays empty.
    /// </summary>
    private string StackText(string text, int rotation)
    {
        if (rotation == 255)
        {
            var builder = new StringBuilder(text);

            for (int i = 0, off = 1, l = text.Length; i < l; i++)
            {
                // off advances by two because each insertion pushes the next character one place
                // to the right.
                builder.Insert(off, '\n');
                off += 2;
            }

            text = builder.ToString();
        }

        return text;
    }
}
