/*
 * Parses a copyrange token line into one or two cell positions and later combines the block
 * between them into a target cell on a worksheet. ParseArguments fills the tool's fields and
 * returns a clone; ComputeRange turns those fields into pixel points with the visitor's metrics
 * and calls Combine.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;

internal class XlsCopyRange : RangeTool
{
    private const string FUNCTION_ID = "copyrange";
    const PrintFlags c_transform_modes = PrintFlags.Merged | PrintFlags.Styles;
    const PrintFlags c_all_modes = (PrintFlags)0x7F;
    bool m_tile_h, m_tile_v;
    int m_right, m_bottom;

    public override void ComputeRange(Worksheet xls, Point offset, ref int minx, ref int miny, IList refs, IVisitor visitor)
    {
        // The target is p shifted by minx and miny minus offset; minx 7 with offset.X 5 gives dx
        // 2.
        int dx = minx - offset.X, dy = miny - offset.Y;
        Point p = CellPositionToPixel(offset, visitor.GetMetrics());
        Point q = RangeTool.CellPositionToPixel(offset, m_right, this.m_bottom, m_tile_h, m_tile_v, visitor.GetMetrics());
        Point s = p; s.Offset(dx, dy);
        CellRange copy_range = xls.GetRangeAccess().GetCell(s.X, s.Y);
        CellRange source_range = xls.GetRangeAccess().GetCellByBounds(p.X, p.Y, q.X, q.Y);
        // A trailing copyrange token limits the combine to merged and style modes.
        PrintFlags modes = m_trailing_id ? c_transform_modes : c_all_modes;
        xls.Combine(copy_range, source_range, modes);
    }

    public override RangeSettings ParseArguments(string token_line)
    {
        if (token_line == null) return null;
        if (token_line.Length == 0) return null;
        // Expected form is copyrange:first[:second][:copyrange], matched case-insensitively; a
        // trailing copyrange is dropped from count.
        string[] tokens = token_line.Split(':');
        int count = tokens.Length;
        if (tokens[0].ToLower() != FUNCTION_ID) return null;
        if (count > 1)
        {
            m_trailing_id = tokens[count - 1].ToLower() == FUNCTION_ID;
            if (m_trailing_id) count--;
        }
        int index = 1;
        if (index < count)
        {
            if (!RangeTool.TryParseCell(tokens[index], out m_left, out m_top, out m_mask_left, out m_mask_top)) return null;
            index++;
        }
        // With one cell the range collapses to that cell, copying its position and mask flags.
        if (index >= count)
        {
            this.m_right = m_left; m_bottom = m_top; m_tile_h = m_mask_left; m_tile_v = m_mask_top;
            return (RangeSettings)Clone();
        }
        if (!RangeTool.TryParseCell(tokens[index], out m_right, out m_bottom, out m_tile_h, out m_tile_v)) return null;
        return (RangeSettings)Clone();
    }

    public override bool SupportsCopy { get { return true; } }

    public override int Rank { get { return base.Rank + 1; } }
}
