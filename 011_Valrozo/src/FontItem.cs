/*
 * Wraps one font record (FontProperties) for a document and adds GDI+ font creation and text
 * measurement on top of it. Every constructor runs through the (OwnerContext, object) constructor,
 * which builds a default record from the owner's values, creates the colour object and resolves
 * the Document2 host; the other constructors then replace or fill the record and call SyncColor so
 * the colour matches it. Property setters write into the record and usually call Refresh, which
 * calls x(false) on the host document. Colour edits flow the other way, through the OnColorChanged
 * callback, back into the record. The Font object is built on the first GetFont call and kept in a
 * field after that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Sizes are stored in the record in twentieths of a point, and the weight values 700 and 400 stand
/// for bold and regular.
/// </summary>
internal class FontItem : ProxyWrapper, ICloneable, IComparable, CellStyle2, IValueConverter
{
    /// <summary>
    /// Only a FontItem or an ItemWrapper3 is accepted; anything else throws ArgumentException. The
    /// record is cloned so the two items never share it. SyncColor then moves the colour, which the
    /// chained constructor built from the default record, onto the copied record's index.
    /// </summary>
    public FontItem(IVisualElement A_0)
    : this((OwnerContext)A_0.GetOwnerProxy(), A_0.GetTargetProxy())
    {
        if (A_0 is FontItem)
        {
            this.settings = (FontProperties) ((FontItem) A_0).FontSettings().Clone();
        }
        else if (A_0 is ItemWrapper3)
        {
            this.settings = (FontProperties) ((ItemWrapper3) A_0).Wrapped().FontSettings().Clone();
        }
        else
        {
            throw new ArgumentException("");
        }
        this.SyncColor();
    }

    /// <summary>
    /// cacheIndex starts at -1 (no table position) and the character set at 1. The size comes from
    /// the owner's ab() value converted to twentieths, so 11 becomes 220. ResolveDocument throws
    /// when no Document2 can be found, so every constructor needs one.
    /// </summary>
    public FontItem(OwnerContext A_0, object A_1) : base(A_0, A_1)
    {
        this.cacheIndex = -1;
        this.charSet = 1;
        this.settings = (FontProperties) RecordFactory2.Create(RecordKind2.cw);
        this.settings.a(this.GetOwner2().m());
        this.settings.a((ushort)Weight(this.GetOwner2().ab()));
        this.InitializeColor();
        this.ResolveDocument();
    }

    /// <summary>
    /// The record is stored as given, without cloning, so later edits through this item change the
    /// caller's record too.
    /// </summary>
    public FontItem(OwnerContext A_0, object A_1, FontProperties A_2) : this(A_0, A_1)
    {
        this.settings = A_2;
        this.SyncColor();
    }

    public FontItem(OwnerContext A_0, object A_1, RecordReader A_2) : this(A_0, A_1)
    {
        this.Load(A_2);
    }

    public FontItem(OwnerContext A_0, object A_1, Font A_2) : this(A_0, A_1)
    {
        this.SetFont(A_2);
    }

    public void Reset()
    {
    }

    void IDisposableResource.AddRef()
    {
        this.Reset();
    }

    public object Clone()
    {
        return this.CloneItem();
    }

    /// <summary>
    /// The copy is bound to A_0 and gets a cloned record and no table position. Its character set
    /// is not taken from this item; it keeps the constructor's value of 1.
    /// </summary>
    public FontItem CreateCopy(object A_0)
    {
        FontItem item = new FontItem(this.Owner(), A_0);
        item.disposed = this.disposed;
        item.cacheIndex = -1;
        item.settings = (FontProperties) this.settings.Clone();
        item.SyncColor();
        return item;
    }

    /// <summary>
    /// The order is decided by the record comparison first, then by the character-set difference,
    /// then by colour. Colour can only add 0 or 1, never -1. For example, with equal records and
    /// character sets 1 and 0 the result is 1. A null argument or one that is not a FontItem
    /// throws.
    /// </summary>
    public int CompareTo(object A_0)
    {
        FontItem other = A_0 as FontItem;
        if (null != other)
        {
            int num;
            if (this.color == other.color)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            int num2 = num;
            int num3 = this.settings.a(other.settings);
            if (num3 == 0)
            {
                num3 = this.charSet - other.charSet;
            }
            if (num3 == 0)
            {
                num3 = num2;
            }
            return num3;
        }
        throw new ArgumentNullException("");
    }

    public void CopyFrom(FontItem A_0)
    {
        this.settings.a(A_0.settings);
        // The record is copied from A_0 into this item, but the character-set byte moves the other
        // way, from this item into A_0.
        A_0.GraphicsUnit(this.GraphicsUnit());
    }

    public void ApplyChanges()
    {
    }

    void IDisposableResource.Resume()
    {
        this.ApplyChanges();
    }

    /// <summary>
    /// The hash comes from the record, so comparing hashes is a cheap early exit before the full
    /// record Equals.
    /// </summary>
    public override bool Equals(object A_0)
    {
        FontItem other = A_0 as FontItem;
        if (null != other)
        {
            if ((this.charSet != other.charSet) || (!(this.color == other.color)))
                return false;
            if (this.GetHashCode() != other.GetHashCode())
            {
                return false;
            }
            if (!other.settings.Equals(this.settings))
            {
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// The size in points is derived from the record's twentieths value.
    /// </summary>
    public Font GetFont()
    {
        if (null == this.font)
        {
            this.font = this.CreateFont((float)this.Weight());
        }
        return this.font;
    }

    /// <summary>
    /// The bold, italic, underline and strikeout flags are taken from Enabled, Selected, a nonzero
    /// Alignment and Hidden. The size is in points, and the character-set byte is passed as the GDI
    /// character set.
    /// </summary>
    public Font CreateFont(float A_0)
    {
        FontStyle style = FontStyle.Regular;
        if (this.Enabled())
        {
            style |= FontStyle.Bold;
        }
        if (this.Selected())
        {
            style |= FontStyle.Italic;
        }
        if (0 != this.Alignment())
        {
            style |= FontStyle.Underline;
        }
        if (this.Hidden())
        {
            style |= FontStyle.Strikeout;
        }
        return new Font(this.Title(), A_0, style, System.Drawing.GraphicsUnit.Point, this.charSet);
    }

    public override int GetHashCode()
    {
        return this.settings.GetHashCode();
    }

    private void InitializeColor()
    {
        // The callback means that any change made through the colour object is written back into
        // this record by OnColorChanged.
        this.color = new ColorValue((Alignment2) this.settings.m());
        this.color.changedCallback = new ColorValue.ChangedCallback(this.OnColorChanged);
    }

    private void ResolveDocument()
    {
        this.document = this.GetAs(typeof(Document2)) as Document2;
        if (this.document == null)
        {
            throw new ArgumentException("");
        }
    }

    public SizeF MeasureChar(char A_0)
    {
        // Three copies of the character are measured, and element 1 is the middle one, measured
        // alone by the range (1,1). Its size is therefore taken with a neighbour on each side
        // instead of at the string edge.
        return this.MeasureCharacterRanges2(new string(A_0, 3), FontItem.measureRanges)[1];
    }

    public SizeF[] MeasureCharacterRanges2(string A_0, CharacterRange[] A_1)
    {
        Font font = this.GetFont();
        StringFormat format = new StringFormat();
        format.SetMeasurableCharacterRanges(A_1);
        format.FormatFlags = StringFormatFlags.NoClip;
        // The 1000 by 1000 layout box together with NoClip keeps long strings from being cut off
        // in the measured regions.
        Region[] regionArray = this.Graphics().MeasureCharacterRanges(A_0, font, new RectangleF(0f, 0f, 1000f, 1000f), format);
        SizeF[] sizeFArray = new SizeF[regionArray.Length];
        for (int i = 0; i < regionArray.Length; i++)
        {
            RectangleF bounds = regionArray[i].GetBounds(this.Graphics());
            sizeFArray[i] = new SizeF(bounds.Width, bounds.Height);
        }
        return sizeFArray;
    }

    public SizeF MeasureTextSize(string A_0)
    {
        // The int.MaxValue bounds stop any wrapping, and NoPadding leaves out the margins that
        // TextRenderer normally adds.
        Size size = System.Windows.Forms.TextRenderer.MeasureText(A_0, this.GetFont(), new Size(0x7fffffff, 0x7fffffff), TextFormatFlags.NoPadding);
        return new SizeF((float) size.Width, (float) size.Height);
    }

    public SizeF MeasureString(string A_0)
    {
        StringFormat format = new StringFormat(StringFormat.GenericTypographic);
        format.Alignment = StringAlignment.Near;
        format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;
        format.SetMeasurableCharacterRanges(FontItem.measureRanges);
        Graphics graphics = this.Graphics();
        TextRenderingHint textRenderingHint = graphics.TextRenderingHint;
        // Measurement runs with anti-aliasing, and the caller's hint is put back after the
        // MeasureString call.
        graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
        // The point size is enlarged before measuring. Bold under 10pt is scaled by 1.15, bold at
        // 10pt or more and regular under 10pt by 1.07, and regular at 10pt or more is left
        // unchanged. So 9pt bold is measured at about 10.35pt.
        double num = this.Weight();
        if (this.Enabled())
        {
            num *= (this.Weight() < 10.0) ? ((double) 1.15f) : ((double) 1.07f);
        }
        else
        {
            if (this.Weight() < 10.0)
            {
                num *= (double) 1.07f;
            }
        }
        SizeF ef = graphics.MeasureString(A_0, this.CreateFont((float)num), 0x7fffffff, format);
        graphics.TextRenderingHint = textRenderingHint;
        return ef;
    }

    private void Load(RecordReader A_0)
    {
        // The IsAtEnd result is discarded. The entry that is read must be a FontProperties, or the
        // cast throws InvalidCastException.
        A_0.IsAtEnd();
        RecordBase2 record = A_0.ReadEntry();
        record.ek();
        this.settings = (FontProperties) record;
        this.SyncColor();
    }

    /// <summary>
    /// The size is truncated to a whole number before it is stored, so 10.5pt becomes 10pt. An
    /// underlined font maps to Direction2.Vertical, any other to Direction2.Horizontal.
    /// </summary>
    public void SetFont(Font A_0)
    {
        if (null == A_0)
        {
            throw new ArgumentNullException("");
        }
        this.FamilyName(A_0.Name);
        this.Size((double)((int)A_0.Size));
        this.Hidden(A_0.Strikeout);
        this.Enabled(A_0.Bold);
        this.Selected(A_0.Italic);
        this.Underline(A_0.Underline ? Direction2.Vertical : Direction2.Horizontal);
        this.SyncColor();
    }

    private void OnChanged(ErrorDetail A_0)
    {
        if (this.changeHandler != null)
        {
            // Handlers receive this item as the sender.
            this.changeHandler(this, A_0);
        }
    }

    public void Accept(ItemCollection2 A_0)
    {
        A_0.AddItem(this.settings);
    }

    public void Refresh()
    {
        this.GraphicsHost().x(false);
    }

    internal static double ToPointSize(int A_0)
    {
        // Converts twentieths to points, for example 220 to 11.0.
        return A_0 / 20f;
    }

    internal static int Weight(double A_0)
    {
        // The cast truncates toward zero, so fractions of a twentieth are lost.
        return (int) (A_0 * 20.0);
    }

    object IValueConverter.Convert(object A_0)
    {
        return this.CreateCopy(A_0);
    }

    public FontItem CloneItem()
    {
        // MemberwiseClone is shallow, so the clone starts with this item's document, cache index,
        // handlers and cached Font reference; only the record is replaced by a copy.
        FontItem item = this.MemberwiseClone() as FontItem;
        item.settings = this.settings.Clone() as FontProperties;
        // A colour of its own: the shared one would write a colour change into this font's record.
        item.InitializeColor();
        item.SyncColor();
        return item;
    }

    private void SyncColor()
    {
        this.color.SetIndex((Alignment2) this.settings.m());
    }

    /// <summary>
    /// With no map, A_0 is returned unchanged; otherwise the mapped value is returned, or 0 when
    /// the key is missing. With the map {3: 7}, 3 gives 7 and 5 gives 0.
    /// </summary>
    internal static int LookupCacheIndex(int A_0, IDictionary A_1, ControlSite A_2)
    {
        int num;
        if (null == A_1)
        {
            return A_0;
        }
        object obj2 = A_1[A_0];
        if (obj2 != null)
        {
            num = (int) obj2;
        }
        else
        {
            num = 0;
        }
        return num;
    }

    private void OnColorChanged()
    {
        // The colour index is resolved against the document before it is stored in the record,
        // then the host is refreshed.
        this.settings.c((ushort) this.color.ResolveIndex(this.document));
        this.Refresh();
    }

    internal void AddChangeHandler(ChangeHandler A_0)
    {
        // This is a lock-free update: if another thread changed the field between the read and the
        // swap, CompareExchange returns the newer delegate and the combine is retried on it.
        ChangeHandler p = this.changeHandler;
        while (true)
        {
            ChangeHandler objB = p;
            ChangeHandler local2 = (ChangeHandler) Delegate.Combine(objB, A_0);
            p = Interlocked.CompareExchange<ChangeHandler>(ref this.changeHandler, local2, objB);
            if (p == objB)
            {
                return;
            }
        }
    }

    /// <summary>
    /// This is the same retry loop as AddChangeHandler, but with Delegate.Remove.
    /// </summary>
    internal void RemoveChangeHandler(ChangeHandler A_0)
    {
        ChangeHandler p = this.changeHandler;
        while (true)
        {
            ChangeHandler objB = p;
            ChangeHandler local2 = (ChangeHandler) Delegate.Remove(objB, A_0);
            p = Interlocked.CompareExchange<ChangeHandler>(ref this.changeHandler, local2, objB);
            if (p == objB)
            {
                return;
            }
        }
    }

    public bool Enabled()
    {
        // Any weight of 700 or more counts, so 800 also reports true.
        return (this.settings.j() >= 700);
    }

    public void Enabled(bool A_0)
    {
        ushort num;
        if (A_0)
        {
            num = 700;
        }
        else
        {
            num = 400;
        }
        // The record is written only when the bold state flips, so clearing it on a weight of 600
        // leaves 600 in place instead of writing 400.
        if (A_0 != this.Enabled())
        {
            this.settings.b(num);
            this.Refresh();
        }
    }

    internal Graphics Graphics()
    {
        return this.GraphicsHost().a5();
    }

    /// <summary>
    /// Returns the character-set byte that CreateFont passes to Font.
    /// </summary>
    public byte GraphicsUnit()
    {
        return this.charSet;
    }

    public void GraphicsUnit(byte A_0)
    {
        this.charSet = A_0;
    }

    public Alignment2 Kind()
    {
        // The stored colour index is resolved against the host document.
        return this.color.ResolveIndex(this.document);
    }

    public void Key(Alignment2 A_0)
    {
        this.color.SetIndex(A_0);
    }

    void IVisualElement.Kind(Alignment2 A_0)
    {
        this.Key(A_0);
    }

    public ColorValue Cache()
    {
        return this.color;
    }

    public FontItem Self()
    {
        return this;
    }

    public string Title()
    {
        return this.settings.o();
    }

    public void FamilyName(string A_0)
    {
        // Refresh runs only when the name actually changes.
        if (A_0 != this.settings.o())
        {
            this.settings.a(A_0);
            this.Refresh();
        }
    }

    void IVisualElement.Title(string A_0)
    {
        this.FamilyName(A_0);
    }

    internal int CacheIndex()
    {
        return this.cacheIndex;
    }

    internal void CacheIndex(int A_0)
    {
        if (this.cacheIndex != A_0)
        {
            this.cacheIndex = A_0;
        }
    }

    public bool IsLocked()
    {
        return false;
    }

    public bool Selected()
    {
        return this.settings.a();
    }

    public void Selected(bool A_0)
    {
        if (this.settings.a() != A_0)
        {
            this.settings.d(A_0);
            this.Refresh();
        }
    }

    public string Text()
    {
        return this.text;
    }

    public void Text(string A_0)
    {
        this.text = A_0;
    }

    public bool Expanded()
    {
        return this.settings.k();
    }

    public void Expanded(bool A_0)
    {
        // This setter writes and refreshes even when the value is unchanged.
        this.settings.c(A_0);
        this.Refresh();
    }

    public bool Pinned()
    {
        return this.settings.b();
    }

    public void Pinned(bool A_0)
    {
        this.settings.b(A_0);
        this.Refresh();
    }

    internal Document2 GraphicsHost()
    {
        // The document is looked up again only if the field is still null.
        if (this.document == null)
        {
            this.document = (Document2) this.GetAs(typeof(Document2));
        }
        return this.document;
    }

    public FontProperties FontSettings()
    {
        return this.settings;
    }

    public Color Tint()
    {
        return this.color.ToColor(this.document);
    }

    public void Color(Color A_0)
    {
        this.color.SetColor(A_0, this.document);
    }

    void IVisualElement.Tint(Color A_0)
    {
        this.Color(A_0);
    }

    public double Weight()
    {
        return (((double) this.settings.n()) / 20.0);
    }

    public void Size(double A_0)
    {
        // Accepted sizes run from 1 to 409 points, and values outside that range throw. They are
        // stored as twentieths, truncated, so 12.5 becomes 250.
        if ((A_0 < 1.0) || (A_0 > 409.0))
        {
            throw new ArgumentOutOfRangeException("", A_0, "");
        }
        ushort num = (ushort) (A_0 * 20.0);
        if (this.settings.n() != num)
        {
            this.settings.a(num);
            this.Refresh();
        }
    }

    void IVisualElement.Weight(double A_0)
    {
        this.Size(A_0);
    }

    public bool Hidden()
    {
        return this.settings.i();
    }

    public void Hidden(bool A_0)
    {
        this.settings.a(A_0);
        this.Refresh();
    }

    public bool Required()
    {
        return (FillMode.c == this.settings.g());
    }

    public void Required(bool A_0)
    {
        // Required and Focused share one FillMode field. Clearing either one writes FillMode.a,
        // and clearing Required while the value is FillMode.b does nothing because of this guard.
        if (A_0 != this.Required())
        {
            if (!A_0)
            {
                this.settings.a(FillMode.a);
            }
            else
            {
                this.settings.a(FillMode.c);
            }
            this.Refresh();
        }
    }

    public bool Focused()
    {
        return (this.settings.g() == FillMode.b);
    }

    /// <summary>
    /// Setting this to true replaces a Required value of FillMode.c with FillMode.b.
    /// </summary>
    public void Focused(bool A_0)
    {
        if (A_0 != this.Focused())
        {
            if (!A_0)
            {
                this.settings.a(FillMode.a);
            }
            else
            {
                this.settings.a(FillMode.b);
            }
            this.Refresh();
        }
    }

    /// <summary>Position of the font in the workbook's font table.</summary>
    internal int GetIndex()
    {
        return this.CacheIndex();
    }

    int CellStyle2.Sequence()
    {
        return this.CacheIndex();
    }

    public Direction2 Alignment()
    {
        return this.settings.f();
    }

    public void Underline(Direction2 A_0)
    {
        // The value is written and refreshed even when it is unchanged.
        this.settings.a(A_0);
        this.Refresh();
    }

    void IVisualElement.Alignment(Direction2 A_0)
    {
        this.Underline(A_0);
    }

    public FillMode Anchor()
    {
        return this.settings.g();
    }

    public void Anchor(FillMode A_0)
    {
        // Unlike the other setters, this one does not call Refresh.
        this.settings.a(A_0);
    }

    static FontItem()
    {
        // Range 0 covers the first two characters and range 1 covers only the second, which
        // MeasureChar relies on when it reads element 1.
        FontItem.measureRanges = new CharacterRange[] { new CharacterRange(0, 2), new CharacterRange(1, 1) };
    }

    private static readonly CharacterRange[] measureRanges;
    private Document2 document;
    /// <summary>
    /// This byte is compared in Equals and CompareTo and passed to Font as the GDI character set.
    /// </summary>
    private byte charSet;
    private ColorValue color;
    private FontProperties settings;
    /// <summary>
    /// Built once by GetFont and reused after that.
    /// </summary>
    private Font font;
    /// <summary>
    /// -1 means the font has no position in the table.
    /// </summary>
    private int cacheIndex;
    private string text;
    private ChangeHandler changeHandler;
    internal const int DefaultSpacing = 4;
    /// <summary>
    /// This and BoldScaleFactor match the factors written inline in MeasureString.
    /// </summary>
    private const float SmallScaleFactor = 1.07f;
    private const int NoCacheIndex = -1;
    private const int ReservedSize = 0x40;
    private const float BoldScaleFactor = 1.15f;
    internal const ushort BoldWeight = 700;
    internal const ushort RegularWeight = 400;
}
