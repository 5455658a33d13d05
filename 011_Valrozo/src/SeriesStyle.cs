/*
 * Holds a cloneable style made of a fill color, two cap objects, a rotation, a spacing and an
 * enabled flag, with defaults set in the constructor. Explicit ICellStyle2 members reach these
 * properties through forwarders whose names differ from the properties they reach. Equality covers
 * all six fields and compares caps by reference. A shallow copy from Duplicate therefore equals
 * its source, while two separately constructed styles do not, because each one builds its own cap
 * objects.
 */
using System;
using System.Drawing;

internal class SeriesStyle : ICellStyle2, ICloneable
{
    /// <summary>Whether two styles are the same (both missing, or equal).</summary>
    internal static bool ValuesEqual(SeriesStyle first, SeriesStyle second)
    {
        // object.Equals returns true for two nulls and false when only one is null. Otherwise it
        // calls the Equals override below.
        return object.Equals(first, second);
    }

    private static readonly Color DefaultFillColor = Color.FromArgb(0xFF, 0x63, 0x8E, 0xC6);

    private Color fillColor;
    private bool isEnabled;
    private int rotation;
    private int spacing;
    private IDisplayTarget startCap;
    private IDisplayTarget endCap;

    public SeriesStyle()
    {
        this.fillColor = DefaultFillColor;
        this.isEnabled = true;
        this.rotation = 90;
        this.spacing = 10;
        this.startCap = new OwnerKey(SortOrder2.Descending, Module.Decode("", 3));
        this.endCap = new OwnerKey(SortOrder2.Unsorted, Module.Decode("", 3));
    }

    #region 属性
    public Color FillColor
    {
        get { return this.fillColor; }
        set { this.fillColor = value; }
    }

    public IDisplayTarget StartCap
    {
        get { return this.startCap; }
        set { this.startCap = value; }
    }

    public IDisplayTarget EndCap
    {
        get { return this.endCap; }
        set { this.endCap = value; }
    }

    public int Rotation
    {
        get { return this.rotation; }
        set { this.rotation = value; }
    }

    public int Spacing
    {
        get { return this.spacing; }
        set { this.spacing = value; }
    }

    public bool IsEnabled
    {
        get { return this.isEnabled; }
        set { this.isEnabled = value; }
    }

    /// <summary>
    /// FontColor and the FillColor(Color) setter reach FillColor, Duplicate reaches StartCap,
    /// FillColor() reaches EndCap, GetHashCode reaches Rotation, Rotation() reaches Spacing and
    /// EndCap reaches IsEnabled.
    /// </summary>
    Color ICellStyle2.FontColor() => this.FillColor;

    IDisplayTarget ICellStyle2.Duplicate() => this.StartCap;

    IDisplayTarget ICellStyle2.FillColor() => this.EndCap;

    int ICellStyle2.GetHashCode() => this.Rotation;

    int ICellStyle2.Rotation() => this.Spacing;

    bool ICellStyle2.EndCap() => this.IsEnabled;

    void ICellStyle2.FillColor(Color value) => this.FillColor = value;

    void ICellStyle2.Rotation(int value) => this.Rotation = value;

    void ICellStyle2.Spacing(int value) => this.Spacing = value;

    void ICellStyle2.IsEnabled(bool value) => this.IsEnabled = value;
    #endregion

    #region 静态方法
    #region 比较系列
    /// <summary>
    /// 比较左侧样式与右侧样式是否相等。
    /// </summary>
    /// <param name="x">左侧样式。</param>
    /// <param name="y">右侧样式。</param>
    /// <returns>如果左侧样式与右侧样式相等返回 true ，否则返回 false 。</returns>
    public static bool operator ==(SeriesStyle x, SeriesStyle y)
    {
        // object.Equals is used here instead of ==, because == on SeriesStyle would call this same
        // operator again and never return.
        if (object.Equals(x, null))
            return object.Equals(y, null);

        if (object.Equals(y, null))
            return false;

        // The cap fields are interface typed, so == compares them by reference. Colors are
        // compared by ARGB value, so a named color equals an unnamed color with the same channels.
        return x.endCap == y.endCap
            && x.startCap == y.startCap
            && x.fillColor.ToArgb() == y.fillColor.ToArgb()
            && x.rotation == y.rotation
            && x.spacing == y.spacing
            && x.isEnabled == y.isEnabled;
    }

    /// <summary>
    /// 比较左侧样式与右侧样式是否不相等。
    /// </summary>
    /// <param name="x">左侧样式。</param>
    /// <param name="y">右侧样式。</param>
    /// <returns>如果左侧样式与右侧样式不相等返回 true ，否则返回 false 。</returns>
    public static bool operator !=(SeriesStyle x, SeriesStyle y)
    {
        return !(x == y);
    }
    #endregion
    #endregion

    #region 公共方法
    #region 副本
    /// <summary>
    /// 创建当前对象的浅表副本。
    /// </summary>
    /// <returns>新的样式。</returns>
    internal SeriesStyle Duplicate()
    {
        // MemberwiseClone copies the cap references, not the cap objects. The copy therefore
        // shares its caps with this style and compares equal to it.
        return (SeriesStyle)this.MemberwiseClone();
    }

    object ICloneable.Clone() => this.Duplicate();
    #endregion

    #region 比较
    /// <summary>
    /// 判断对象是否与指定的对象相等。
    /// </summary>
    /// <param name="value">指定的对象。</param>
    /// <returns>如果指定的对象与此对象相等，返回真，否则返回假。</returns>
    public override bool Equals(object value)
    {
        SeriesStyle other = value as SeriesStyle;
        if (other == null)
            return false;

        return this == other;
    }

    /// <summary>
    /// 作为默认哈希函数。
    /// </summary>
    /// <returns>此对象的哈希代码。</returns>
    public override int GetHashCode()
    {
        // Hashes the same six fields that == compares. Equal styles share their cap objects, so
        // they give equal codes.
        return this.endCap.GetHashCode() ^ this.startCap.GetHashCode() ^ this.fillColor.ToArgb().GetHashCode() ^ this.rotation.GetHashCode() ^ this.spacing.GetHashCode() ^ this.isEnabled.GetHashCode();
    }
    #endregion
    #endregion
}
