/*
 * Defines a named cell style for a spreadsheet document. Each style keeps a FlagSet record, which
 * holds either a position in Names or a stored custom name, and a CellFormat5 model taken from the
 * owner document, whose index is copied back into the record. A built-in style is created by its
 * position in Names, and presets[i] holds the fill, font and border applied to position i when the
 * document's format is SerializationContext.Long. Refresh and Reset raise the changed and
 * refreshed events only when GetRefCount() is zero. Refresh also calls Inherit on every cell
 * format whose parent index matches this style. GetTargetProxy copies the model index into the
 * record before returning it.
 */
using System;
using System.             Collections.Generic;
using System.Drawing;
using System.Threading;
using Valrozo.Documents.Xls.DocProperties.Extension;
using Valrozo.Documents.Xls.Properties;

/// <summary>
/// Sorting through IComparable uses the presenter, then the model, then the name. CellView.Title
/// and INameProvider.gh both return Name().
/// </summary>
internal class CellStyle3 : ItemEditor, CellView, IComparable, INameProvider
{
    const int StateCount = 2;
    internal const int StateNone = 0;
    internal const int StateActive = 1;
    internal const int IndexUnset = -1;

    /// <summary>
    /// Equals the literal 0x0A that the built-in constructor compares against. Every preset below
    /// this position has no fill, font or border.
    /// </summary>
    const int FirstPresetIndex = 0x0A;
    const int LevelOffset = 0x01;
    /// <summary>
    /// Список названий встроенных форматов
    /// </summary>
    internal static readonly string[] Names = new string[]
    {
      Resources.format_standard,
      Resources.format_percent,
      Resources.format_percent2d,
      Resources.format_fract1d,
      Resources.format_fract2d,
      Resources.format_numeric,
      Resources.format_numeric_currency,
      Resources.format_numeric_currency_minus,
      Resources.format_numeric_sign,
      Resources.format_date_shortdate,
      Resources.format_date_longdate,
      Resources.format_time_short_h_m_am,
      Resources.format_time_long_h_m_s_am,
      Resources.format_time_short_h_m,
      "",
      Resources.format_exp,
      Resources.format_numeric2d,
      Resources.format_numeric_comma,
      Resources.format_numeric_comma2d,
      Resources.format_numeric_currency2d,
      Resources.format_numeric_currency_minus2d,
      Resources.format_numeric_sign2d,
      Resources.format_heading_contact1,
      Resources.format_heading_contact2,
      Resources.format_heading_contact3,
      Resources.format_heading_contact4,
      Resources.format_normal,
      Resources.format_good,
      Resources.format_bad,
      Resources.format_neutral,
      Resources.format_variable,
      Resources.format_formula,
      Resources.format_accent1,
      Resources.format_20_accent1,
      Resources.format_40_accent1,
      Resources.format_60_accent1,
      Resources.format_accent2,
      Resources.format_20_accent2,
      Resources.format_40_accent2,
      Resources.format_60_accent2,
      Resources.format_accent3,
      Resources.format_20_accent3,
      Resources.format_40_accent3,
      Resources.format_60_accent3,
      Resources.format_accent4,
      Resources.format_20_accent4,
      Resources.format_40_accent4,
      Resources.format_60_accent4,
      Resources.format_accent5,
      Resources.format_20_accent5,
      Resources.format_40_accent5,
      Resources.format_60_accent5,
      Resources.format_accent6,
      Resources.format_20_accent6,
    };

    /// <summary>
    /// Предопределённые значения форматов
    /// </summary>
    static readonly StyleEntry[] presets = new StyleEntry[CellStyle3.Names.Length];

    /// <summary>
    /// Changed only through SetDirty and read by AddRef. When it is true on either side of
    /// CompareTo, the name comparison is skipped.
    /// </summary>
    bool dirty;
    /// <summary>
    /// Holds this style's stored data: the built-in position or custom name, plus the model index
    /// copied in by GetOwnerProxy and the building constructor.
    /// </summary>
    FlagSet record;

    /// <summary>
    /// Raised by Refresh; handlers are added and removed through AddChanged2 and RemoveChanged2.
    /// </summary>
    EventHandler changed;
    /// <summary>
    /// Raised by Reset; handlers are added and removed through AddRefreshed and RemoveRefreshed.
    /// </summary>
    EventHandler refreshed;

    /// <summary>
    /// Fills presets in the same order as Names, so presets[i] belongs to Names[i]. num advances
    /// once per entry and must end at Names.Length (54); an unfilled slot stays null, and
    /// ApplyPreset would then throw NullReferenceException reading it. The fill, font and border
    /// variables are reused, but an entry only receives what its own StyleEntry call passes, so a
    /// two-argument entry never picks up an earlier border.
    /// </summary>
    static CellStyle3()
    {
        CellFormat fill;
        CellFont font;
        CellBorder border;
        int num = 0;
        // Positions 0 through 9 hold empty entries.
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        // Position 10 has a solid fill, a font in a ColorKind.c color, and one border style on all
        // four sides in a fixed gray.
        fill = new CellFormat(CellStyleKey.ab, Color.FromArgb(255, 255, 255, 204), Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        border = new CellBorder((ColorValue)Color.FromArgb(255, 178, 178, 178), global::BorderStyle.b);
        CellStyle3.presets[num] = new StyleEntry(fill, font, border);
        num++;
        font = new CellFont((ColorValue)Color.FromArgb(255, 255, 0, 0));
        CellStyle3.presets[num] = new StyleEntry(null, font);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        CellStyle3.presets[num] = new StyleEntry(null, null);
        num++;
        // Position 15 is the only entry with a Title. 0x12 gives size 18, against the default of
        // 11 used when no size is passed.
        font = new CellFont(new ColorValue(ColorKind.c, 3), 0x12, FontStyle.Bold, Resources.format_StyleName_title);
        CellStyle3.presets[num] = new StyleEntry(null, font);
        num++;
        font = new CellFont(new ColorValue(ColorKind.c, 3), 0xF, FontStyle.Bold);
        // Uses the four-side order left, right, top, bottom, so here only the bottom side gets
        // BorderStyle.f.
        border = new CellBorder(new ColorValue(ColorKind.c, 4), global::BorderStyle.a, global::BorderStyle.a, global::BorderStyle.a, global::BorderStyle.f);
        CellStyle3.presets[num] = new StyleEntry(null, font, border);
        num++;
        font = new CellFont(new ColorValue(ColorKind.c, 3), 0xD, FontStyle.Bold);
        border = new CellBorder(new ColorValue(ColorKind.c, 4, 0.499984740745262), global::BorderStyle.a, global::BorderStyle.a, global::BorderStyle.a, global::BorderStyle.f);
        CellStyle3.presets[num] = new StyleEntry(null, font, border);
        num++;
        border = new CellBorder(new ColorValue(ColorKind.c, 4, 0.3999755851924192), global::BorderStyle.a, global::BorderStyle.a, global::BorderStyle.a, global::BorderStyle.c);
        // This font is built inline with the default size of 11 and bold.
        CellStyle3.presets[num] = new StyleEntry(null, new CellFont(new ColorValue(ColorKind.c, 3), FontStyle.Bold), border);
        num++;
        font = new CellFont(new ColorValue(ColorKind.c, 3), FontStyle.Bold);
        CellStyle3.presets[num] = new StyleEntry(null, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, Color.FromArgb(255, 255, 204, 153), Color.Empty);
        font = new CellFont((ColorValue)Color.FromArgb(255, 63, 63, 118));
        border = new CellBorder((ColorValue)Color.FromArgb(255, 127, 127, 127), global::BorderStyle.b);
        CellStyle3.presets[num] = new StyleEntry(fill, font, border);
        num++;
        fill = new CellFormat(CellStyleKey.ab, Color.FromArgb(255, 242, 242, 242), Color.Empty);
        font = new CellFont((ColorValue)Color.FromArgb(255, 63, 63, 63), FontStyle.Bold);
        border = new CellBorder((ColorValue)Color.FromArgb(255, 63, 63, 63), global::BorderStyle.b);
        CellStyle3.presets[num] = new StyleEntry(fill, font, border);
        num++;
        fill = new CellFormat(CellStyleKey.ab, Color.FromArgb(255, 242, 242, 242), Color.Empty);
        font = new CellFont((ColorValue)Color.FromArgb(255, 250, 125, 0), FontStyle.Bold);
        border = new CellBorder((ColorValue)Color.FromArgb(255, 127, 127, 127), global::BorderStyle.b);
        CellStyle3.presets[num] = new StyleEntry(fill, font, border);
        num++;
        fill = new CellFormat(CellStyleKey.ab, Color.FromArgb(255, 165, 165, 165), Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0), FontStyle.Bold);
        border = new CellBorder((ColorValue)Color.FromArgb(255, 63, 63, 63), global::BorderStyle.g);
        CellStyle3.presets[num] = new StyleEntry(fill, font, border);
        num++;
        font = new CellFont((ColorValue)Color.FromArgb(255, 250, 125, 0));
        border = new CellBorder((ColorValue)Color.FromArgb(255, 255, 128, 1), global::BorderStyle.a, global::BorderStyle.a, global::BorderStyle.a, global::BorderStyle.g);
        CellStyle3.presets[num] = new StyleEntry(null, font, border);
        num++;
        font = new CellFont(new ColorValue(ColorKind.c, 1), FontStyle.Bold);
        border = new CellBorder(new ColorValue(ColorKind.c, 4), global::BorderStyle.a, global::BorderStyle.a, global::BorderStyle.b, global::BorderStyle.g);
        CellStyle3.presets[num] = new StyleEntry(null, font, border);
        num++;
        fill = new CellFormat(CellStyleKey.ab, Color.FromArgb(255, 198, 239, 206), Color.Empty);
        font = new CellFont((ColorValue)Color.FromArgb(255, 0, 97, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, Color.FromArgb(255, 255, 199, 206), Color.Empty);
        font = new CellFont((ColorValue)Color.FromArgb(255, 156, 0, 6));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, Color.FromArgb(255, 255, 235, 156), Color.Empty);
        font = new CellFont((ColorValue)Color.FromArgb(255, 156, 101, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        // From here through position 52, the entries come in groups of four for each ColorKind.c
        // value from 4 to 9: a plain fill, then three fills with an extra double argument. Within
        // each group the font color goes 0, 1, 1, 0.
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 4), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 4, 0.7999816888943144), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 4, 0.5999938962981048), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 4, 0.3999755851924192), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 5), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 5, 0.7999816888943144), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 5, 0.5999938962981048), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 5, 0.3999755851924192), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 6), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 6, 0.7999816888943144), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 6, 0.5999938962981048), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 6, 0.3999755851924192), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 7), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 7, 0.7999816888943144), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 7, 0.5999938962981048), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 7, 0.3999755851924192), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 8), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 8, 0.7999816888943144), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 8, 0.5999938962981048), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 8, 0.3999755851924192), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 9), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 9, 0.7999816888943144), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 9, 0.5999938962981048), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 1));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        fill = new CellFormat(CellStyleKey.ab, new ColorValue(ColorKind.c, 9, 0.3999755851924192), (ColorValue)Color.Empty);
        font = new CellFont(new ColorValue(ColorKind.c, 0));
        CellStyle3.presets[num] = new StyleEntry(fill, font);
        num++;
        // Position 53, the last one, sets only a gray italic font.
        font = new CellFont((ColorValue)Color.FromArgb(255, 127, 127, 127), FontStyle.Italic);
        CellStyle3.presets[num] = new StyleEntry(null, font);
        num++;
    }

    /// <summary>
    /// Adds a handler without a lock. It reads the current delegate, builds the combined one, and
    /// publishes it with CompareExchange only if changed still holds what was read. If another
    /// thread swapped the delegate in between, the returned value differs and the loop retries with
    /// it, so no concurrent subscription is lost.
    /// </summary>
    public void AddChanged2(EventHandler value)
    {
        EventHandler eventHandler = this.changed;
        EventHandler eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
            eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.changed, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    /// <summary>
    /// Uses the same retry loop with Delegate.Remove. Removing a handler that was never added
    /// leaves the list unchanged, and removing the last one leaves changed null, which Refresh
    /// checks for.
    /// </summary>
    public void RemoveChanged2(EventHandler value)
    {
        EventHandler eventHandler = this.changed;
        EventHandler eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
            eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.changed, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    /// <summary>
    /// Uses the same compare-and-retry pattern as AddChanged2, applied to refreshed.
    /// </summary>
    public void AddRefreshed(EventHandler value)
    {
        EventHandler eventHandler = this.refreshed;
        EventHandler eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
            eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.refreshed, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    /// <summary>
    /// Uses the same compare-and-retry pattern as RemoveChanged2. Reset copies refreshed to a local
    /// before testing it, so a concurrent removal cannot null it between the check and the call.
    /// </summary>
    public void RemoveRefreshed(EventHandler value)
    {
        EventHandler eventHandler = this.refreshed;
        EventHandler eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
            eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.refreshed, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    /// <summary>
    /// Builds a fresh record from RecordFactory2 and passes the value of record.b() to SelectItem.
    /// The named constructors run this first and then replace the record.
    /// </summary>
    public CellStyle3(Document2 document) : base(document)
    {
        this.record = (FlagSet)RecordFactory2.Create(RecordKind2.fj);
        this.SelectItem((int)this.record.b());
    }

    /// <summary>
    /// Keeps the caller's record object itself, so changes made through this style land in that
    /// same record.
    /// </summary>
    public CellStyle3(Document2 document, FlagSet record) : base(document)
    {
        this.record = record;
        this.SelectItem((int)this.record.b());
        // When record.d() is true and record.a() returns 0, the presenter starts out suspended.
        if (record.d() && record.a() == 0)
        {
            this.ItemPresenter.SetSuspended(true);
        }
    }

    public CellStyle3(Document2 document, string name) : this(document, name, null)
    {
    }

    public CellStyle3(Document2 document, string name, CellStyle3 template) : this(document, name, template, false)
    {
    }

    /// <summary>
    /// Chains to this(document) first, so SelectItem runs against a fresh factory record. The code
    /// below then replaces that record with a clone of the template's record, or with another fresh
    /// one.
    /// </summary>
    public CellStyle3(Document2 document, string name, CellStyle3 template, bool builtIn) : this(document)
    {
        if (template != null)
        {
            this.record = (template.record.Clone() as FlagSet);
        }
        else
        {
            this.record = (FlagSet)RecordFactory2.Create(RecordKind2.fj);
        }
        // num stays -1 for custom styles, which keeps the preset step at the end from running.
        int num = -1;
        if (!builtIn)
        {
            this.record.a(name);
        }
        else
        {
            // Array.IndexOf matches names with string equality. For example, a name equal to
            // Names[20] gives num 20, which is stored as a byte. A name not in the list throws
            // ArgumentOutOfRangeException before any model is created.
            num = Array.IndexOf<string>(CellStyle3.Names, name);
            if (num < 0)
            {
                throw new System.ArgumentOutOfRangeException(Strings.WRONG_BUILTIN_FORMAT_NAME, Resources.format);
            }
            this.record.b((byte)num);
        }
        this.record.a(builtIn);
        // With a template, the model comes from OwnerDocument.a applied to the template's Resume()
        // result; without one, it comes from OwnerDocument.q. In both cases the cast throws
        // InvalidCastException unless the result is a CellFormat5.
        if (template != null)
        {
            this.Model = (CellFormat5)this.OwnerDocument.a((ICellFormat)template.Resume(), true);
        }
        else
        {
            this.Model = (CellFormat5)this.OwnerDocument.q(true);
        }
        this.Model.d(this.OwnerDocument.av());
        this.Model.a(BoolTarget.Kind.a);
        // The model index is cast to ushort, so it is stored unchanged only up to 65535.
        // GetOwnerProxy repeats this step later.
        this.record.a((ushort)this.Model.GetIndex());
        this.record.a(builtIn);
        // Presets apply only to built-in styles in Long-format documents, and only from position
        // 10, where the non-empty entries begin. For example, num 20 applies the fill, font and
        // border of presets[20], while num 5 applies nothing.
        if (builtIn && this.OwnerDocument.GetFormat() == SerializationContext.Long)
        {
            if (num >= 0x0A)
            {
                this.ApplyPreset(num);
            }
        }
    }

    /// <summary>
    /// Raises refreshed only when GetRefCount() is zero. It does so before base.Reset runs, so
    /// handlers see the style as it was before the reset.
    /// </summary>
    public override void Reset()
    {
        if (this.GetRefCount() == 0)
        {
            EventHandler eventHandler = this.refreshed;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }
        base.Reset();
    }

    /// <summary>
    /// Takes the copy made by base.Convert and replaces its record with the result of
    /// DeepCopyHelper.CloneOrNull on this style's record.
    /// </summary>
    public override object Convert(object source)
    {
        CellStyle3 copy = (CellStyle3)base.Convert(source);
        copy.record = (FlagSet)DeepCopyHelper.CloneOrNull((ICloneable)this.record);
        return copy;
    }

    /// <summary>
    /// Сравнивает текущий экземпляр с другим объектом того же типа и возвращает число, указывающее,
    /// находится ли текущий экземпляр перед другим объектом, с тем же объектом или после него в порядке его сортировки.
    /// </summary>
    /// <param name="obj">Объект, с которым сравнивается данный экземпляр.</param>
    /// <returns>Знаковое целое, которое показывает относительное значения данного экземпляра и параметра <paramref name="obj"/>
    /// в порядке сортировки.</returns>
    public int CompareTo(object obj)
    {
        // Anything that is not a CellStyle3, null included, compares as 1, which places this style
        // after it.
        CellStyle3 other = obj as CellStyle3;
        if (other == null)
        {
            return 1;
        }
        // Keys are compared in order: wrapped presenter, then Model, then Name. A later key is
        // reached only when every earlier one is equal.
        int num = ItemPresenter.Wrapped().CompareTo(other.ItemPresenter.Wrapped());
        if (num != 0)
        {
            return num;
        }
        num = this.Model.CompareTo(other.Model);
        if (num != 0)
        {
            return num;
        }
        // num is 0 here. If either style is dirty, two styles with equal presenter and model count
        // as equal whatever their names are.
        if (this.dirty || other.dirty)
        {
            return num;
        }
        // string.CompareTo is culture-sensitive. If other.Name() is null, this returns 1; if
        // this.Name() is null, the call throws NullReferenceException.
        return this.Name().CompareTo(other.Name());
    }

    /// <summary>
    /// Only sides whose BorderStyle is not 0 are changed, each through its own call on format, and
    /// the color goes only to those sides. A null color leaves the existing side colors as they
    /// are.
    /// </summary>
    private void ApplyBorder(CellStyle3.CellBorder border, CellFormat5 format)
    {
        ColorValue color = border.Color;
        if (border.Left != 0)
        {
            format.b(border.Left);
            if (color != null)
            {
                format.dt().a(color, true);
            }
        }
        if (border.Right != 0)
        {
            format.a(border.Right);
            if (color != null)
            {
                format.dv().a(color, true);
            }
        }
        if (border.Top != 0)
        {
            format.e(border.Top);
            if (color != null)
            {
                format.dx().a(color, true);
            }
        }
        if (border.Bottom != 0)
        {
            format.c(border.Bottom);
            if (color != null)
            {
                format.dm().a(color, true);
            }
        }
    }

    /// <summary>
    /// Задаёт формат ячейки, соответствующий одному из предопределённых.
    /// </summary>
    /// <param name="index">Индекс предопределённого формата.</param>
    private void ApplyPreset(int index)
    {
        // index must lie within presets (0 to 53 with the current Names), or
        // IndexOutOfRangeException is thrown. Null parts are skipped, so an entry can change just
        // the font.
        CellStyle3.StyleEntry entry = CellStyle3.presets[index];
        CellFormat fill = entry.Fill;
        if (fill != null)
        {
            // The fill is applied to Model through XmlDocumentReader.ApplyCellFormat, the font to
            // ItemPresenter, and the border to Model.
            XmlDocumentReader.ApplyCellFormat(fill, this.Model);
        }
        CellStyle3.CellFont font = entry.Font;
        if (font != null)
        {
            this.ApplyFont(font, this.ItemPresenter);
        }
        CellStyle3.CellBorder border = entry.Border;
        if (border != null)
        {
            this.ApplyBorder(border, this.Model);
        }
    }

    /// <summary>
    /// All settings run after presenter.m() and finish with Resume() called through
    /// ReferenceCounted. Color and title are written only when they are non-null. Size, italic and
    /// bold are always written, so a preset without bold clears bold on the presenter.
    /// </summary>
    private void ApplyFont(CellStyle3.CellFont font, ItemWrapper3 presenter)
    {
        ColorValue color = font.Color;
        presenter.m();
        if (color != null)
        {
            presenter.Metrics().a(color, true);
        }
        // Size goes to Weight as a double, Italic goes to Selected, and Bold goes to Enabled.
        presenter.Weight((double)font.Size);
        presenter.Selected(font.Italic);
        presenter.Enabled(font.Bold);
        string title = font.Title;
        if (title != null)
        {
            presenter.Title(title);
        }
        ((ReferenceCounted)presenter).Resume();
    }

    /// <summary>
    /// base.Refresh runs first, then changed is raised if GetRefCount() is zero. After that,
    /// Inherit is called on every cell format whose parent index equals this style's Index.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
        if (this.GetRefCount() == 0)
        {
            if (this.changed != null)
            {
                this.changed(this, EventArgs.Empty);
            }
        }
        foreach (int current in this.FindReferencingFormats())
        {
            this.OwnerDocument.GetCellFormats().a(current).Inherit();
        }
    }

    /// <summary>
    /// Возвращает список индексов форматов, ссылающихся на текущий элемент.
    /// </summary>
    /// <returns>Объект <see cref="T:System.Collections.Generic.List`1"/>.</returns>
    private List<int> FindReferencingFormats()
    {
        // Scans every cell format of the owner document and returns matching positions in
        // ascending order, or an empty list if none match. For example, parent indices [0, 3, 3]
        // with Index 3 give [1, 2].
        List<int> list = new List<int>();
        VertexList formats = this.OwnerDocument.GetCellFormats();
        int num = this.Index();
        for (int i = 0; i < formats.Count; i++)
        {
            if (formats.a(i).GetParentIndex() == num)
            {
                list.Add(i);
            }
        }
        return list;
    }

    /// <summary>
    /// Throws ArgumentNullException when items is null. The record is added as it stands; unlike
    /// GetTargetProxy, this does not copy the model index into it first.
    /// </summary>
    public void WriteTo(ItemCollection2 items)
    {
        if (items == null)
        {
            throw new ArgumentNullException(Resources.nfmt);
        }
        items.AddItem((IArchiveWriter)this.record);
    }

    /// <summary>
    /// Copies the model's current index into the record as a ushort, the same step the building
    /// constructor performs.
    /// </summary>
    public void GetOwnerProxy()
    {
        this.record.a((ushort)this.Model.GetIndex());
    }

    /// <summary>
    /// Указывает, является ли этот формат встроенным.
    /// </summary>
    public bool AllSelected()
    {
        return this.record.d();
    }

    /// <summary>
    /// Возвращает индекс формата.
    /// </summary>
    public int Index()
    {
        return this.Model.GetIndex();
    }

    internal int s()
    {
        return this.Index();
    }

    /// <summary>
    /// Returns false when this style's name equals Names[0]. Otherwise it returns the negation of
    /// ComponentCollection.a, called with this style and the result of GetStyles().e for Names[0].
    /// </summary>
    public bool HasMatch()
    {
        string d = CellStyle3.Names[0];
        return !(this.Name() == d) && !ComponentCollection.a((CellView)this, this.OwnerDocument.GetStyles().e(d));
    }

    /// <summary>
    /// num means "use the stored name". It starts true for non-built-in styles; a built-in style
    /// sets it only when its Names entry is null or empty.
    /// </summary>
    public string Name()
    {
        string text = null;
        bool num = !this.AllSelected();
        if (!num)
        {
            int index = this.record.a();
            // A position from the record that falls outside Names is treated as 0 instead of
            // throwing.
            if (index >= CellStyle3.Names.Length || index < 0)
            {
                index = 0;
            }
            text = CellStyle3.Names[index];
            switch (index)
            {
                // For positions 1 and 2, record.h() + 1 is appended to the name. For example, h()
                // returning 0 gives Names[1] followed by "1".
                case 1:
                case 2:
                    text += (this.record.h() + 1).ToString();
                    break;
            }
            if (text != null)
            {
                num = (text.Length == 0);
            }
            else
            {
                num = true;
            }
        }
        // A custom style with no stored name returns null.
        if (num && this.record.g() != null)
        {
            text = this.record.g();
        }
        return text;
    }

    string CellView.Title()
    {
        return this.Name();
    }

    string INameProvider.gh()
    {
        return this.Name();
    }

    /// <summary>
    /// Has no side effects; it only reports the flag set by SetDirty.
    /// </summary>
    public bool AddRef()
    {
        return this.dirty;
    }

    public void SetDirty(bool value)
    {
        this.dirty = value;
    }

    /// <summary>
    /// Copies the model index into the record before returning it, so the caller gets the current
    /// index. The returned object is this style's own record.
    /// </summary>
    public FlagSet GetTargetProxy()
    {
        this.GetOwnerProxy();
        return this.record;
    }

    /// <summary>
    /// Holds one color for every side it sets, plus a style per side. The two-argument constructor
    /// gives all four sides the same style.
    /// </summary>
    private class CellBorder
    {
        public ColorValue Color;
        public BorderStyle Bottom;
        public BorderStyle Left;
        public BorderStyle Right;
        public BorderStyle Top;

        public CellBorder(ColorValue color, BorderStyle style)
        {
            this.Color = color;
            this.Left = this.Right = this.Top = this.Bottom = style;
        }

        public CellBorder(ColorValue color, BorderStyle left, BorderStyle right, BorderStyle top, BorderStyle bottom)
        {
            this.Color = color;
            this.Left = left;
            this.Right = right;
            this.Top = top;
            this.Bottom = bottom;
        }
    }

    /// <summary>
    /// Every constructor chains to the five-argument one, which fills in size 11, FontStyle.Regular
    /// and a null title when they are omitted.
    /// </summary>
    private class CellFont
    {
        public bool Bold;
        public ColorValue Color;
        public bool Italic;
        public string Title;
        public int Size;

        public CellFont(ColorValue color) : this(color, 11)
        {
        }

        public CellFont(ColorValue color, FontStyle style) : this(color, 11, style)
        {
        }

        public CellFont(ColorValue color, int size) : this(color, size, FontStyle.Regular)
        {
        }

        public CellFont(ColorValue color, int size, FontStyle style) : this(color, size, style, null)
        {
        }

        public CellFont(ColorValue color, int size, FontStyle style, string title)
        {
            this.Color = color;
            this.Size = size;
            // Only the Bold and Italic bits of FontStyle are kept. For example, Bold|Underline
            // gives Bold true and Italic false, and the underline is dropped.
            this.Bold = (((int)style & (int)FontStyle.Bold) != 0);
            this.Italic = (((int)style & (int)FontStyle.Italic) != 0);
            this.Title = title;
        }
    }

    /// <summary>
    /// Any of the three parts may be null; ApplyPreset skips the null ones.
    /// </summary>
    private class StyleEntry
    {
        public CellStyle3.CellBorder Border;
        public CellFormat Fill;
        public CellStyle3.CellFont Font;

        public StyleEntry(CellFormat fill, CellStyle3.CellFont font) : this(fill, font, null)
        {
        }

        public StyleEntry(CellFormat fill, CellStyle3.CellFont font, CellStyle3.CellBorder border)
        {
            this.Fill = fill;
            this.Font = font;
            this.Border = border;
        }
    }

    [Flags]
    private enum StyleFlags
    {
        None = 0x0,
        Primary = 0x1,
        Secondary = 0x2
    }
}
