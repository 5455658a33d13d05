/*
 * Serializes chart axis objects to XML through a caller-supplied XmlWriter. WriteValue is the
 * public entry point. It dispatches on State.Fill() to one of four element writers: page renderer,
 * extended page renderer, chart control or counter. Each of those opens its own element, has
 * WriteAxisCommon write the shared body, appends its own children and closes the element.
 * WriteAxisCommon calls the smaller writers in a fixed order, so the child order in the output
 * follows that call sequence. Two static tables, built once, map ColorMode and ItemMode values to
 * the text written for them.
 */
using System;
using System.Xml;
using System.Collections.Generic;

internal class XmlWriterHelper
{
    /// <summary>
    /// Multiplier that WriteTiming applies to Axis.Index() to get a millisecond count: 60 seconds
    /// times 1000 milliseconds.
    /// </summary>
    internal const int MillisecondsPerMinute = 60000;

    /// <summary>
    /// Text that WriteColorMode writes for each ColorMode. The static constructor adds exactly four
    /// entries, so looking up any other value throws KeyNotFoundException.
    /// </summary>
    private static Dictionary<ColorMode, String> ColorModeNames;

    /// <summary>
    /// Text that WriteItemMode writes for each ItemMode. It holds four entries, and any
    /// unregistered value makes the indexer throw KeyNotFoundException.
    /// </summary>
    private static Dictionary<ItemMode, String> ItemModeNames;

    static XmlWriterHelper()
    {
        // Index is passed unchanged to every Decode call in the method, and each method sets its
        // own value.
        Int32 Index; Index = 10;
        // Capacity matches the four entries added below. Add would throw on a repeated key, and
        // each key here appears once.
        ColorModeNames = new Dictionary<ColorMode, String>(4);
        ItemModeNames = new Dictionary<ItemMode, String>(4);
        ColorModeNames.Add(ColorMode.Stroke, Module.Decode("", Index));
        ColorModeNames.Add(ColorMode.Fill, Module.Decode("", Index));
        ColorModeNames.Add(ColorMode.Both, Module.Decode("", Index));
        ColorModeNames.Add(ColorMode.Empty, Module.Decode("", Index));
        ItemModeNames.Add(ItemMode.a, Module.Decode("", Index));
        ItemModeNames.Add(ItemMode.b, Module.Decode("", Index));
        ItemModeNames.Add(ItemMode.c, Module.Decode("", Index));
        ItemModeNames.Add(ItemMode.d, Module.Decode("", Index));
    }

    /// <summary>
    /// Builds the enum value's name in lower case with an 's' appended, so a member named Top would
    /// give "tops". Despite the name it writes nothing; callers pass the result to
    /// WriteTextElement.
    /// </summary>
    private String WriteSubCollect(DockPosition Element)
    {
        return Element.ToString().ToLower()+'s';
    }

    /// <summary>
    /// Picks a companion object from the axis's series, using Fill() and cn(). It returns null for
    /// a null axis and for any Fill() other than a or b, for example c. WriteAxisCommon uses the
    /// result only when it is a ChartControl.
    /// </summary>
    internal static IDocumentState ResolveContent(AxisCore Axis)
    {
        ChartSeries Series; BindingMode Mode;
        if (Axis == null)
            return null;
        Series = Axis.c4();
        Mode = Axis.Fill();
        switch (Mode)
        {
            case BindingMode.a:
                if (Axis.cn()) {return Series.GetActiveConfig();}
                else           {return Series.GetPairedConfig();}
            case BindingMode.b:
                if (Axis.cn()) {return Series.GetPrimaryProfile();}
                else           {return Series.GetSecondaryProfile();}
        }
        return null;
    }

    /// <summary>
    /// A null writer throws, but a null State writes nothing and returns quietly.
    /// </summary>
    public void WriteValue(XmlWriter Writer, IDocumentState State)
    {
        PageRenderer Renderer; Int32 Index; Index = 2;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (State == null)
            return;
        // The casts below throw InvalidCastException when State's runtime type does not match what
        // its mode expects.
        switch (State.Fill())
        {
            case BindingMode.a:
                Renderer = (PageRenderer)State;
                // Within mode a, at() is checked before am(). A renderer with at() true is written
                // as a chart control even if am() is Mode2.b, and State must then also be a
                // ChartControl.
                if (Renderer.at())
                {
                    this.WriteChartControl(Writer, (ChartControl)State);
                }
                else if (Renderer.am() == Mode2.b)
                {
                    this.WritePageRendererExtended(Writer, Renderer);
                }
                else
                {
                    this.WritePageRenderer(Writer, Renderer);
                }
                break;
            case BindingMode.b: this.WriteChartControl(Writer, (ChartControl)State); break;
            case BindingMode.c: this.WriteCounter(Writer, (Counter)State); break;
            // Only modes a, b and c can be serialized.
            default: throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Writes the shared children in this order: bm() text, scaling, optional dl() flag, binding
    /// kind, grid lines, optional template, header, two item modes, color mode, wrapped font,
    /// linked id, the resolved name/value element, then timing. The caller must already have opened
    /// the enclosing element, and this method leaves it open.
    /// </summary>
    private void WriteAxisCommon(XmlWriter Writer, AxisCore Axis)
    {
        ChartSeries Series; DocumentPackage Package; ItemRegistry Registry; ChartControl Control;
        String Value, Name; Int32 Index; Index = 14;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Axis == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Series = Axis.c4();
        // Package supplies the font source for WriteFont below. Registry goes to the template
        // writer.
        Package = Series.GetCommentsWriter().o();
        Registry = Series.GetExtras();
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Axis.bm().ToString());
        this.WriteScaling(Writer, Axis);
        if (Axis.dl())
            ChartXmlWriter.WriteNamedFlag(Writer, Module.Decode("", Index), true);
        this.WriteBindingKind(Writer, Axis);
        this.WriteGridLines(Writer, Axis);
        // The template is written only when Title() is non-null, although its content comes from
        // Layout().
        if (Axis.Title() != null)
            ChartXmlWriter.WriteTemplateElement(Writer, Axis.Layout(), Series.GetOwnerWorkbook(), Registry);
        this.WriteHeader(Writer, Axis);
        this.WriteItemMode(Writer, Module.Decode("", Index), Axis.Alignment());
        this.WriteItemMode(Writer, Module.Decode("", Index), Axis.Padding());
        this.WriteColorMode(Writer, Axis);
        // WriteFont's output is nested inside this element, which is closed right after.
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        ChartXmlWriter.WriteFont(Writer, Axis.Font(), Package.Source);
        Writer.WriteEndElement();
        this.WriteLinkedId(Writer, Axis);
        // Default name and value. They change only when ResolveContent yields a ChartControl.
        Value = Module.Decode("", Index);
        Name = Module.Decode("", Index);
        Control = ResolveContent(Axis) as ChartControl;
        if (Control != null)
        {
            // If q() is true, only the value is swapped. If q() and ae() are both false, s() is
            // written as a number under a different name. If q() is false and ae() is true, both
            // defaults stay.
            if (Control.q())
            {
                Value = Module.Decode("", Index);
            }
            else if (!Control.ae())
            {
                Value = XmlConvert.ToString(Control.s());
                Name = Module.Decode("", Index);
            }
        }
        ChartXmlWriter.WriteTextElement(Writer, Name, Value);
        this.WriteTiming(Writer, Axis);
    }

    /// <summary>
    /// Chooses one of six strings from the combination of Fill() (a, b or c) and cn(). Any other
    /// Fill() leaves Value null, and the element is still written with it.
    /// </summary>
    private void WriteBindingKind(XmlWriter Writer, AxisCore Axis)
    {
        String Value; Int32 Index; Index = 19;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Axis == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Value = null;
        switch (Axis.Fill())
        {
            case BindingMode.a:
                if (Axis.cn()) {Value = Module.Decode("", Index);}
                else           {Value = Module.Decode("", Index);}
                break;
            case BindingMode.b:
                if (Axis.cn()) {Value = Module.Decode("", Index);}
                else           {Value = Module.Decode("", Index);}
                break;
            case BindingMode.c:
                if (Axis.cn()) {Value = Module.Decode("", Index);}
                else           {Value = Module.Decode("", Index);}
                break;
        }
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Value);
    }

    private void WritePageRenderer(XmlWriter Writer, PageRenderer Renderer)
    {
        Int32 Index; Index = 10;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Renderer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        this.WriteAxisCommon(Writer, Renderer);
        // The flag appears only for Mode2.c. Mode2.b renderers never reach this method because
        // WriteValue routes them to WritePageRendererExtended.
        if (Renderer.am() == Mode2.c)
            ChartXmlWriter.WriteNamedFlag(Writer, Module.Decode("", Index), true);
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Renderer.@as().ToString());
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Renderer.ap().ToString());
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Renderer.ay().ToString());
        Writer.WriteEndElement();
    }

    /// <summary>
    /// Writes bm() of a partner axis, the same accessor WriteAxisCommon writes first for the axis
    /// itself. For modes a and b the partner is chosen as in ResolveContent. Mode c always uses
    /// GetActiveConfig whatever cn() returns, and any other mode throws.
    /// </summary>
    private void WriteLinkedId(XmlWriter Writer, AxisCore Axis)
    {
        AxisCore Linked; ChartSeries Series; Boolean IsSecondary; Int32 Index; Index = 9;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Axis == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Series = Axis.c4();
        IsSecondary = Axis.cn();
        switch (Axis.Fill())
        {
            case BindingMode.a:
                // The cast throws InvalidCastException if the series returns something that is not
                // an AxisCore.
                if (IsSecondary) {Linked = (AxisCore)Series.GetActiveConfig();}
                else             {Linked = (AxisCore)Series.GetPairedConfig();}
                break;
            case BindingMode.b:
                if (IsSecondary) {Linked = Series.GetPrimaryProfile();}
                else             {Linked = Series.GetSecondaryProfile();}
                break;
            case BindingMode.c:
                Linked = (AxisCore)Series.GetActiveConfig();
                break;
            default: throw new CryptoException();
        }
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Linked.bm().ToString());
    }

    private void WritePageRendererExtended(XmlWriter Writer, PageRenderer Renderer)
    {
        String Value; Int32 Index; Index = 5;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Renderer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        this.WriteAxisCommon(Writer, Renderer);
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Renderer.@as().ToString());
        // Each optional value is skipped when its guard returns true: ax() for aq(), g() for m(),
        // j() for p().
        if (!Renderer.ax())
        {
            Value = this.WriteSubCollect(Renderer.aq());
            ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Value);
        }
        if (!Renderer.g())
            ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), XmlConvert.ToString(Renderer.m()));
        if (!Renderer.j())
            ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), XmlConvert.ToString(Renderer.p()));
        Value = this.WriteSubCollect(Renderer.au());
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Value);
        Value = this.WriteSubCollect(Renderer.ar());
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Value);
        Writer.WriteEndElement();
    }

    /// <summary>
    /// A Size of zero writes nothing at all. Automatic writes the numeric Value, so 10.5 becomes
    /// "10.5". Any other size is cast to Stamp and written by name, and Value is then ignored.
    /// </summary>
    private void WriteFontSize(XmlWriter Writer, FontSize Size, Double Value)
    {
        String Text; Int32 Index; Index = 0;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Size == 0)
            return;
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        if (Size == FontSize.Automatic)
        {
            Text = XmlConvert.ToString(Value);
            ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Text);
        }
        else
        {
            Text = ((Stamp)Size).ToString();
            ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Text);
        }
        Writer.WriteEndElement();
    }

    /// <summary>
    /// The two grid lines are independent. IsVisible() gates Origin() and IsLocked() gates
    /// Margin(), so both, either or neither may be written.
    /// </summary>
    private void WriteGridLines(XmlWriter Writer, AxisCore Axis)
    {
        Document2 Document; Int32 Index; Index = 6;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Axis == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Document = Axis.c4().GetOwnerWorkbook();
        if (Axis.IsVisible())
            this.WriteGridLine(Writer, Axis.Origin(), Module.Decode("", Index), Document);
        if (Axis.IsLocked())
            this.WriteGridLine(Writer, Axis.Margin(), Module.Decode("", Index), Document);
    }

    /// <summary>
    /// A null or empty Name throws. The element is always opened and closed, and it gets a
    /// properties child only when Style is non-null and IsEnabled is false; otherwise it is written
    /// empty.
    /// </summary>
    private void WriteGridLine(XmlWriter Writer, GridLineCore Line, String Name, Document2 Document)
    {
        StyleDescriptor Style; Int32 Index; Index = 15;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Line == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (String.IsNullOrEmpty(Name))
            throw new ArgumentOutOfRangeException(Module.Decode("", Index));
        Writer.WriteStartElement(Name, Module.Decode("", Index));
        Style = Line.ak();
        if (Style != null && !Style.IsEnabled)
        {
            Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
            ChartXmlWriter.WriteProperties(Writer, Style, Document);
            Writer.WriteEndElement();
        }
        Writer.WriteEndElement();
    }

    /// <summary>
    /// Writes Caption() as an attribute plus a flag that is true only when ch() is negative: -1
    /// gives true, while 0 or 5 gives false.
    /// </summary>
    private void WriteHeader(XmlWriter Writer, AxisCore Axis)
    {
        Boolean IsReversed; Int32 Index; Index = 18;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Axis == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        Writer.WriteAttributeString(Module.Decode("", Index), Axis.Caption());
        IsReversed = Axis.ch() < 0;
        XmlBoolWriter.a(Writer, Module.Decode("", Index), IsReversed, false);
        Writer.WriteEndElement();
    }

    /// <summary>
    /// Every axis gets the b4()-driven string. Only a ChartControl can also get the constant from
    /// the k() check and the a3() and o() values.
    /// </summary>
    private void WriteScaling(XmlWriter Writer, AxisCore Axis)
    {
        ChartControl Control; String Value; Int32 Index; Index = 3;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Axis == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        Control = Axis as ChartControl;
        if (Control != null && Control.k())
            ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), XmlConvert.ToString(10));
        if (Axis.b4()) {Value = Module.Decode("", Index);}
        else           {Value = Module.Decode("", Index);}
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Value);
        if (Control != null)
        {
            if (!Control.h())
                ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), XmlConvert.ToString(Control.a3()));
            if (!Control.i())
                ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), XmlConvert.ToString(Control.o()));
        }
        Writer.WriteEndElement();
    }

    /// <summary>
    /// Counter body: the common children followed by q() and u() in their ToString form.
    /// </summary>
    private void WriteCounter(XmlWriter Writer, Counter Element)
    {
        Int32 Index; Index = 5;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Element == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        this.WriteAxisCommon(Writer, Element);
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Element.q().ToString());
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Element.u().ToString());
        Writer.WriteEndElement();
    }

    /// <summary>
    /// Writes an outer element holding one child with a duration attribute and a two-level wrapper
    /// around Shadow() cell content. The three closing calls at the end close the two wrapper
    /// levels and then the outer element.
    /// </summary>
    private void WriteTiming(XmlWriter Writer, AxisCore Axis)
    {
        Int32 Duration, Index; Index = 7;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Axis == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        // For example, Index() of 5 gives 300000 milliseconds. Values above 35791 exceed the Int32
        // range.
        Duration = Axis.Index() * MillisecondsPerMinute;
        Writer.WriteAttributeString(Module.Decode("", Index), Duration.ToString());
        Writer.WriteEndElement();
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        ChartXmlWriter.WriteCellContent(Writer, Axis.Shadow(), Module.Decode("", Index), Axis.c4().GetOwnerWorkbook());
        Writer.WriteEndElement();
        Writer.WriteEndElement();
        Writer.WriteEndElement();
    }

    /// <summary>
    /// Throws KeyNotFoundException if Mode() is not one of the four ColorMode values registered in
    /// the static constructor.
    /// </summary>
    private void WriteColorMode(XmlWriter Writer, AxisCore Axis)
    {
        String Value; Int32 Index; Index = 12;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Axis == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Value = ColorModeNames[Axis.Mode()];
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Value);
    }

    /// <summary>
    /// Name is the element name chosen by the caller. Mode must be one of the four registered
    /// ItemMode values.
    /// </summary>
    private void WriteItemMode(XmlWriter Writer, String Name, ItemMode Mode)
    {
        String Value; Int32 Index; Index = 19;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (String.IsNullOrEmpty(Name))
            throw new ArgumentException(Module.Decode("", Index));
        Value = ItemModeNames[Mode];
        ChartXmlWriter.WriteTextElement(Writer, Name, Value);
    }

    /// <summary>
    /// Chart control body: common children, a fixed text element, m() and p() when g() and j() are
    /// false, then a font size element built from bg() and bj().
    /// </summary>
    private void WriteChartControl(XmlWriter Writer, ChartControl Control)
    {
        Int32 Index; Index = 3;
        if (Writer == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        if (Control == null)
            throw new ArgumentNullException(Module.Decode("", Index));
        Writer.WriteStartElement(Module.Decode("", Index), Module.Decode("", Index));
        this.WriteAxisCommon(Writer, Control);
        ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), Module.Decode("", Index));
        if (!Control.g())
            ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), XmlConvert.ToString(Control.m()));
        if (!Control.j())
            ChartXmlWriter.WriteTextElement(Writer, Module.Decode("", Index), XmlConvert.ToString(Control.p()));
        // WriteFontSize writes nothing when bg() is zero.
        this.WriteFontSize(Writer, Control.bg(), Control.bj());
        Writer.WriteEndElement();
    }
}
