/*
 * Holds one colour as a kind tag, an integer payload and a tint, where the payload is a palette
 * index, an ARGB value or a theme slot depending on the kind. ToColor resolves it to a
 * System.Drawing.Color through a Document2, and ResolveIndex and ApplyTo collapse it to a palette
 * index. The setters return early when kind and payload already match. Otherwise they overwrite
 * all three fields and invoke changedCallback, so whoever registers there hears about each real
 * change. Equality and hashing compare content rather than reference.
 */
using System;
using System.Drawing;

internal partial class ColorValue
{
    internal delegate void ChangedCallback();

    /// <summary>
    /// Invoked by SetIndex, SetArgb, SetColor, SetPaletteIndex and notifying CopyFrom calls after
    /// the fields change. A null value means no notification.
    /// </summary>
    internal ChangedCallback changedCallback;

    /// <summary>
    /// Its meaning follows type: a palette index for Indexed, a packed ARGB integer for Argb, a
    /// theme slot for Theme.
    /// </summary>
    private int value;

    private ColorKind type;

    private double tint;

    internal ColorValue(Alignment2 primitiveValue)
        : this(ColorKind.Indexed, (int)primitiveValue) { }

    internal ColorValue(Color color)
        : this(ColorKind.Argb, color.ToArgb()) { }

    internal ColorValue(ColorKind type, int value)
        : this(type, value, 0) { }

    internal ColorValue(ColorKind type, int value, double tint)
    {
        this.type = type;

        this.value = value;

        this.tint = tint;
    }

    internal ColorKind Kind
    {
        get { return type; }
    }

    internal double Amount
    {
        get { return tint; }
        set { tint = value; }
    }

    internal int Argb
    {
        get { return value; }
    }

    /// <summary>
    /// MemberwiseClone copies the delegate reference too, so the clone invokes the same
    /// changedCallback as the original.
    /// </summary>
    internal ColorValue Duplicate()
    {
        return (ColorValue)MemberwiseClone();
    }

    /// <summary>
    /// Converts an Argb or Theme colour into its resolved palette index through SetIndex, which
    /// also clears the tint and fires the callback.
    /// </summary>
    internal void ApplyTo(Document2 excel)
    {
        if (type != ColorKind.Indexed)
        {
            SetIndex(ResolveIndex(excel));
        }
    }

    internal void CopyFrom(ColorValue rhs, bool notify)
    {
        if (rhs == null)
        {
            throw new ArgumentNullException("rhs");
        }
        value = rhs.value;
        type = rhs.type;
        tint = rhs.tint;
        if (notify && changedCallback != null)
        {
            changedCallback();
        }
    }

    public override bool Equals(object obj)
    {
        ColorValue colorValue = obj as ColorValue;
        // When obj is not a ColorValue, colorValue is null and the operator below returns false
        // because this is never null.
        if (obj == null)
        {
            return false;
        }
        return colorValue == this;
    }

    /// <summary>
    /// Tint is left out of the hash, which still keeps equal values on equal hashes because
    /// equality also requires the same type and value.
    /// </summary>
    public override int GetHashCode()
    {
        return value.GetHashCode() ^ type.GetHashCode();
    }

    internal Alignment2 ResolveIndex(Document2 excel)
    {
        if (type == ColorKind.Indexed)
        {
            return (Alignment2)value;
        }
        // Non-indexed kinds are first turned into a concrete Color, including any tint, then
        // matched to a palette index, with 8 passed as given.
        return excel.GetColorIndex(ToColor(excel), 8);
    }

    internal Color ToColor(Document2 excel)
    {
        Color result = default(Color);
        switch (type)
        {
            case ColorKind.Indexed:
                result = excel.GetColor((Alignment2)value);
                break;
            case ColorKind.Argb:
                result = Color.FromArgb(value);
                break;
            case ColorKind.Theme:
                result = excel.GetColorInTheme(value);
                break;
            default:
                // Kinds other than Indexed, Argb and Theme have no conversion and throw.
                throw new CryptoException();
        }
        // A zero tint skips shading, so for example Argb with value -16777216 and tint 0 yields
        // opaque black unchanged.
        if (tint != 0d)
        {
            result = XmlDocumentReader.ShadeColor(result, tint);
        }
        return result;
    }

    /// <summary>
    /// Only indexed colours are remapped. SetIndex runs, and notifies, only when CellFormat4.Align
    /// returns a different index.
    /// </summary>
    internal void Reindex()
    {
        if (type != ColorKind.Indexed)
        {
            return;
        }
        Alignment2 index = CellFormat4.Align((Alignment2)value);
        if ((int)index != value)
        {
            SetIndex(index);
        }
    }

    public static bool operator ==(ColorValue left, ColorValue right)
    {
        if ((object)left == null)
        {
            return (object)right == null;
        }
        if ((object)right == null)
        {
            return false;
        }
        return left.type == right.type && left.value == right.value && left.tint == right.tint;
    }

    public static implicit operator ColorValue(Color color)
    {
        return new ColorValue(color);
    }

    public static bool operator !=(ColorValue left, ColorValue right)
    {
        return !(left == right);
    }

    /// <summary>
    /// A repeated call with the same index is a no-op. Any real change also drops the tint to 0.
    /// </summary>
    internal void SetIndex(Alignment2 index)
    {
        if (type == ColorKind.Indexed && value == (int)index)
        {
            return;
        }
        type = ColorKind.Indexed;
        value = (int)index;
        tint = 0d;
        if (changedCallback != null)
        {
            changedCallback();
        }
    }

    /// <summary>
    /// Unlike SetIndex, this keeps the current tint and never invokes changedCallback.
    /// </summary>
    internal void AssignIndex(Alignment2 value)
    {
        type = ColorKind.Indexed;
        this.value = (int)value;
    }

    internal void SetArgb(Color color)
    {
        int argb = color.ToArgb();
        if (type == ColorKind.Argb && value == argb)
        {
            return;
        }
        type = ColorKind.Argb;
        value = argb;
        tint = 0d;
        if (changedCallback != null)
        {
            changedCallback();
        }
    }

    internal void SetColor(Color color, Document2 excel)
    {
        SetColor(color, excel, 0d);
    }

    internal void SetColor(Color color, Document2 excel, double tintAndShade)
    {
        int argb = color.ToArgb();
        // The early return compares kind and ARGB only, so the same colour with a different
        // tintAndShade keeps the old tint.
        if (type == ColorKind.Argb && value == argb)
        {
            return;
        }
        type = ColorKind.Argb;
        value = argb;
        tint = tintAndShade;
        // When the file format reads as 0, the new ARGB is converted at once to a palette index.
        // ApplyTo then calls SetIndex, which switches the kind from Argb to Indexed, clears the
        // tint and fires the callback, so the return here avoids a second notification.
        if ((int)excel.GetFileFormat() == 0)
        {
            ApplyTo(excel);
            return;
        }
        if (changedCallback != null)
        {
            changedCallback();
        }
    }

    internal void SetPaletteIndex(int index, Document2 excel)
    {
        SetPaletteIndex(index, excel, 0d);
    }

    /// <summary>
    /// This stores the index as a Theme slot, not Indexed, and follows the same early-return and
    /// format-0 conversion rules as SetColor.
    /// </summary>
    internal void SetPaletteIndex(int index, Document2 excel, double tintAndShade)
    {
        if (type == ColorKind.Theme && value == index)
        {
            return;
        }
        type = ColorKind.Theme;
        value = index;
        tint = tintAndShade;
        if ((int)excel.GetFileFormat() == 0)
        {
            ApplyTo(excel);
            return;
        }
        if (changedCallback != null)
        {
            changedCallback();
        }
    }
}
