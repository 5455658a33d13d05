/*
 * Wraps a PatternFill and exposes its primary colour, secondary colour, palette indexes, shape
 * phase and direction through IColorCollection. Each setter first compares the new value with what
 * the fill reports and returns early when they match. Otherwise it brackets the single write to
 * the fill between AddRef and Resume. Refresh and Reset act on the fill's target proxy only when
 * GetRefCount is zero. In that case Refresh refreshes the proxy's parent and raises ColorChanged.
 */
using System;
using System.Drawing;

internal partial class ColorControl : ReferenceCounted, IColorCollection, IDisposableResource
{
    /// <summary>
    /// Every getter reads this fill and every setter writes to it. The parameterless constructor
    /// leaves it null.
    /// </summary>
    private PatternFill fill;

    public event EventHandler ColorChanged;

    public ColorControl()
    {
    }

    public ColorControl(PatternFill bindingList)
    {
        if (bindingList == null)
        {
            throw new ArgumentNullException("bindingList");
        }
        fill = bindingList;
    }

    /// <summary>
    /// With no outstanding references, this replaces fill with a duplicate built from its own
    /// target proxy before the base reset runs. The cast requires fill to be a ProxyWrapper at
    /// runtime.
    /// </summary>
    public override void Reset()
    {
        if (GetRefCount() == 0)
        {
            fill = fill.Duplicate(((ProxyWrapper)fill).GetTargetProxy());
        }
        base.Reset();
    }

    public int HasDifferent(IColorCollection other)
    {
        return fill.HasDifferent(other);
    }

    public override void Refresh()
    {
        base.Refresh();
        // The parent refresh and ColorChanged are skipped while GetRefCount is nonzero, so nested
        // changes raise the event only once the count is back at zero.
        if (GetRefCount() == 0)
        {
            ((CellFormat5)((ProxyWrapper)fill).GetTargetProxy()).GetParent().Refresh();
            if (ColorChanged != null)
            {
                ColorChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// This has no equality check, so the pattern reset always runs inside the AddRef/Resume pair.
    /// </summary>
    public void Recalculate()
    {
        AddRef();
        fill.ResetPattern();
        Resume();
    }

    void IColorCollection.Recalculate()
    {
        Recalculate();
    }

    public void Draw(Phase phase, Alignment3 style)
    {
        AddRef();
        fill.SetShapeAndEdge(phase, style);
        Resume();
    }

    /// <summary>
    /// Rejects direction values that are not allowed for the current phase. Ended, Empty2,
    /// Terminated and Failed reject Center, while Path rejects Reverse, Standard and Center. Any
    /// other phase accepts every direction.
    /// </summary>
    private void ValidateStyle(Alignment3 style)
    {
        switch (Palette())
        {
            case Phase.Ended:
            case Phase.Empty2:
            case Phase.Terminated:
            case Phase.Failed:
                if (style == Alignment3.Center)
                {
                    throw new ArgumentException("Location");
                }
                break;
            case Phase.Path:
                if (style == Alignment3.Reverse || style == Alignment3.Standard || style == Alignment3.Center)
                {
                    throw new ArgumentException("Location");
                }
                break;
        }
    }

    public Color Color
    {
        get { return fill.PrimaryColor(); }
    }

    Color IColorCollection.BackColor()
    {
        return this.Color;
    }

    /// <summary>
    /// Skipping an equal colour avoids an AddRef/Resume cycle, and with it a possible refresh, when
    /// nothing changes.
    /// </summary>
    public void BackColor(Color color)
    {
        if (color != this.Color)
        {
            AddRef();
            fill.BackColor(color);
            Resume();
        }
    }

    public Alignment2 ColorIndex
    {
        get { return fill.PrimaryPalette(); }
    }

    Alignment2 IColorCollection.Alignment()
    {
        return ColorIndex;
    }

    public void Alignment(Alignment2 index)
    {
        if (index != ColorIndex)
        {
            AddRef();
            fill.Alignment(index);
            Resume();
        }
    }

    public ColorValue PrimaryValue
    {
        get { return fill.GetTargetProxy(); }
    }

    public Color BaseColor
    {
        get { return fill.SecondaryColor(); }
    }

    public void ForeColor(Color color)
    {
        if (color != BaseColor)
        {
            AddRef();
            fill.ForeColor(color);
            Resume();
        }
    }

    public Alignment2 BaseIndex
    {
        get { return fill.SecondaryPalette(); }
    }

    public void Justification(Alignment2 index)
    {
        if (index != BaseIndex)
        {
            AddRef();
            fill.Justification(index);
            Resume();
        }
    }

    public ColorValue PaintSurface()
    {
        return fill.SecondaryFill();
    }

    public Phase Palette()
    {
        return fill.ShapeKind();
    }

    public void Palette(Phase phase)
    {
        if (phase != Palette())
        {
            AddRef();
            fill.ShapeKind(phase);
            Resume();
        }
    }

    public Alignment3 Style()
    {
        return fill.Direction();
    }

    /// <summary>
    /// Validation comes before the equality check, so a direction the current phase forbids throws
    /// ArgumentException even when it equals the stored one.
    /// </summary>
    public Alignment3 Source
    {
        set
        {
            ValidateStyle(value);
            if (value != Style())
            {
                AddRef();
                fill.Direction(value);
                Resume();
            }
        }
    }

    void IColorCollection.Style(Alignment3 style)
    {
        Source = style;
    }

    public PatternFill Store
    {
        get { return fill; }
    }
}
