/*
 * Holds one region's key, bounds, order, text, style and two point arrays, all passed to the
 * constructor and returned by the getters as stored.
 */
using System.Drawing;

internal class LabeledRegion {
    private long key;
    private Rectangle bounds;
    private int order;
    private byte[] textBytes;
    private string text;
    private Point[] outline;
    private Point[] anchor;
    private TextStyle style = TextStyle.a;

    internal LabeledRegion(long key, Rectangle bounds, int order, string text, TextStyle style, Point[] anchor, Point[] outline) {
        this.key = key;
        this.bounds = bounds;
        this.order = order;
        this.text = text;
        this.style = style;
        this.anchor = anchor;
        this.outline = outline;
    }

    internal long Key() {
        return this.key;
    }

    public Rectangle Bounds() {
        return this.bounds;
    }

    public int Order() {
        return this.order;
    }

    public string Text() {
        return this.text;
    }

    /// <summary>
    /// Builds a fresh array on each call by casting every char to a byte, which keeps only its low
    /// 8 bits. So 'A' gives 65, but chars above 255 lose their high byte. The array is also stored
    /// in textBytes, replaced on each call.
    /// </summary>
    public byte[] TextBytes() {
        this.textBytes = new byte[this.text.Length];
        for (int index = 0; index < this.textBytes.Length; index++) {
            this.textBytes[index] = (byte)this.text[index];
        }
        return this.textBytes;
    }

    public Point[] Outline() {
        return this.outline;
    }

    public TextStyle Style() {
        return this.style;
    }

    public Point[] Anchor() {
        return this.anchor;
    }
}
