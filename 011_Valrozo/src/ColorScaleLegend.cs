/*
 * Keeps a short list of colored legend entries built from one of two fixed presets. Choosing
 * preset 2 or 3 checks the range, empties the shared list and refills it with that many ColoredKey
 * entries. Each entry pairs a SortOrder2 value, a resource text and a preset color. The
 * constructor picks preset 2, so the list holds two entries from the start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

internal class ColorScaleLegend : CommentInfo
{
    private static readonly Color[] TwoColorPalette = new Color[]
    {
        Color.FromArgb(0xFF, 0xFF, 0x71, 0x28),
        Color.FromArgb(0xFF, 0xFF, 0xEF, 0x9C)
    };

    private static readonly Color[] ThreeColorPalette = new Color[]
    {
        Color.FromArgb(0xFF, 0xF8, 0x69, 0x6B),
        Color.FromArgb(0xFF, 0xFF, 0xEB, 0x84),
        Color.FromArgb(0xFF, 0x63, 0xBE, 0x7B)
    };

    /// <summary>
    /// A single list instance lives as long as the object and is refilled in place, so a reference
    /// taken from Items sees every later palette change. Capacity 3 fits the larger preset.
    /// </summary>
    private IList<IColored> items = new List<IColored>(3);

    public ColorScaleLegend()
    {
        this.SelectPalette(2);
    }

    public IList<IColored> Items
    {
        get { return this.items; }
    }

    #region 公共方法
    #region 色阶
    /// <summary>
    /// 设置色阶的颜色样式。
    /// </summary>
    /// <param name="palette">预设的色阶（2 或 3）。</param>
    public void SelectPalette(int palette)
    {
        if (palette < 2 || palette > 3)
            throw new ArgumentOutOfRangeException(nameof(palette), palette, Res.Key1864);

        this.ApplyPalette(palette);
    }

    void CommentInfo.SelectPalette(int palette) => this.SelectPalette(palette);

    IList<IColored> CommentInfo.Items() => this.Items;

    private void ApplyPalette(int palette)
    {
        // Clearing first keeps entries from an earlier preset out of the new one: choosing 3 and
        // then 2 leaves exactly two entries.
        this.Items.Clear();

        switch (palette)
        {
            case 2:
                this.Items.Add(new ColoredKey(SortOrder2.Unsorted, Res.Key1877, TwoColorPalette[0]));
                this.Items.Add(new ColoredKey(SortOrder2.Descending, Res.Key1878, TwoColorPalette[1]));
                break;
            case 3:
                this.Items.Add(new ColoredKey(SortOrder2.Unsorted, Res.Key1713, ThreeColorPalette[0]));
                this.Items.Add(new ColoredKey(SortOrder2.Reverse, Res.Key1912, ThreeColorPalette[1]));
                this.Items.Add(new ColoredKey(SortOrder2.Descending, Res.Key1913, ThreeColorPalette[2]));
                break;
        }
    }
    #endregion
    #endregion
}
