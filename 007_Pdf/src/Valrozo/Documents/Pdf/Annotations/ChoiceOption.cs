/*
 * Represents one option of a ChoiceField2 radio group, drawn through its own widget annotation.
 * SetOwner links the option to a field by parenting the widget to it and adding or removing the
 * widget in the page's annotation list. It then records the owner that Draw, Refresh, GetBounds
 * and GetCharacteristics read. ApplyLayout pre-renders the on/off and pressed appearances.
 * Refresh, also fired by widget change events, names the on state after the export value (or the
 * option's index) and switches the widget to it or to Off, depending on whether the owner's
 * selected item is this option.
 */
using System;
using System.Drawing;
using Valrozo.Documents.Pdf.Primitives;

namespace Valrozo.Documents.Pdf.Annotations
{
  internal partial class ChoiceOption : ShapeBase, IColorSpace
  {
    public ChoiceOption()
    {
      // Empty means no export value has been set; GetStateName then falls back to the option's
      // index.
      this.exportValue = string.Empty;
    }

    public ChoiceOption(string exportValue)
    {
      this.exportValue = string.Empty;
      // Goes through the setter, so null or empty input throws.
      this.SetExportValue(exportValue);
    }

    internal override void Draw()
    {
      // The widget is placed on the owner's page before drawing, so Draw needs an owner.
      this.AttachToPage(this.owner.GetPage(), this.GetWidget());
      DrawContext context = new DrawContext(this.GetBounds(), this.GetBackgroundColor(), this.GetForeColor(), this.GetDashPattern(), this.GetBorderStyle(), this.GetBorderWidth(), this.GetBorderColor(), this.GetRotation());
      Alignment2 state = Alignment2.Off;
      // Lit only when the owner has a selection and its selected value equals this export value;
      // options sharing an export value are therefore all drawn On.
      if (this.owner.GetSelectedIndex() >= 0 && this.owner.GetSelectedValue() == this.GetExportValue())
      {
        state = Alignment2.On;
      }
      Renderer.DrawSymbolLabel(this.owner.GetPage().GetGraphics(), context, this.GetAnchorCode(this.Anchor), state);
    }

    protected override void ApplyLayout()
    {
      base.ApplyLayout();
      // Appearance streams use local coordinates, so the rectangle starts at the origin with the
      // option's size instead of its page bounds.
      DrawContext context = new DrawContext(new RectangleF(PointF.Empty, this.GetSize()), this.GetBackgroundColor(), this.GetForeColor(), this.GetDashPattern(), this.GetBorderStyle(), this.GetBorderWidth(), this.GetBorderColor(), this.GetRotation());
      // Fills the four appearance streams (normal on and off, pressed on and off), each with its
      // matching Alignment2 state.
      Renderer.DrawSymbolLabel(this.GetWidget().GetMouseOverAppearance().GetNormal().GetOn().GetGraphics(), context, this.GetAnchorCode(this.Anchor), Alignment2.On);
      Renderer.DrawSymbolLabel(this.GetWidget().GetMouseOverAppearance().GetNormal().GetOff().GetGraphics(), context, this.GetAnchorCode(this.Anchor), Alignment2.Off);
      Renderer.DrawSymbolLabel(this.GetWidget().GetMouseOverAppearance().GetDown().GetOn().GetGraphics(), context, this.GetAnchorCode(this.Anchor), Alignment2.DownOn);
      Renderer.DrawSymbolLabel(this.GetWidget().GetMouseOverAppearance().GetDown().GetOff().GetGraphics(), context, this.GetAnchorCode(this.Anchor), Alignment2.DownOff);
    }

    private string GetStateName()
    {
      if (this.exportValue == string.Empty)
      {
        // For example, the third child with no export value gets the state name "2".
        return this.owner.Children().IndexOf(this).ToString();
      }
      return this.exportValue;
    }

    protected override void Initialize()
    {
      base.Initialize();
      // Any change to the widget re-runs Refresh, keeping the appearance state in step with the
      // selection.
      this.GetWidget().AddChanged(new EventHandler(this.OnWidgetChanged));
      this.Anchor = ValueKind.Circle;
    }

    internal override void Refresh()
    {
      base.Refresh();
      // Skipped when there is no owner, because GetCharacteristics is then null, and when the form
      // leaves appearance building to the viewer.
      if (this.GetCharacteristics() != null && !this.GetCharacteristics().GetNeedAppearances())
      {
        string text = this.GetStateName();
        // Normal and pressed on-states carry the same name, which the appearance state set below
        // refers to.
        this.GetWidget().GetMouseOverAppearance().GetNormal().SetOnName(text);
        this.GetWidget().GetMouseOverAppearance().GetDown().SetOnName(text);
        if (this.owner.GetSelectedItem() == this)
        {
          this.GetWidget().SetAppearanceState(this.GetStateName());
          return;
        }
        this.GetWidget().SetAppearanceState("Off");
      }
    }

    internal void SetOwner(ChoiceField2 value)
    {
      this.GetWidget().SetParent(value);
      HostContext host;
      // Attaching uses the new field's page, while detaching uses the current owner's page. The
      // owner must therefore still be set here; it is replaced only at the end.
      if (value != null)
      {
        host = value.GetPage() as HostContext;
      }
      else
      {
        host = this.owner.GetPage() as HostContext;
      }
      if (host != null)
      {
        if (value == null)
        {
          int index = host.GetAnnotations().IndexOf(this.GetWidget());
          host.GetAnnotations().RemoveAt(index);
        }
        else
        {
          host.GetAnnotations().Add(this.GetWidget());
        }
      }
      else
      {
        // Pages that are not HostContext are treated as LoadedPage, and their Annots array is
        // edited directly. An existing array is resolved, otherwise a new one is created, and the
        // array is written back to the page below.
        ChoiceField2 field = value ?? this.owner;
        LoadedPage page = field.GetPage() as LoadedPage;
        PdfDictionary dictionary = page.GetDictionary();
        PdfArray annots = null;
        if (dictionary.ContainsKey("Annots"))
        {
          annots = page.GetDocument().Resolve(dictionary.Get("Annots")) as PdfArray;
        }
        else
        {
          annots = new PdfArray();
        }
        // The widget is located in Annots through a reference to it.
        PdfReference reference = new PdfReference(this.GetWidget());
        if (value == null)
        {
          int index = annots.IndexOf(reference);
          // Removal is skipped when the widget is not listed.
          if (index >= 0)
          {
            annots.RemoveAt(index);
          }
        }
        else
        {
          // Moves the widget to the new page, keeping its rectangle, before listing it.
          this.MoveToPage(value.GetPage(), this.GetWidget().GetRectangle());
          annots.Add(reference);
        }
        field.GetPage().GetDictionary().Set("Annots", annots);
      }
      // Assigned last because both detach paths above read the previous owner.
      this.owner = value;
    }

    private void OnWidgetChanged(object sender, EventArgs e)
    {
      this.Refresh();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override RectangleF GetBounds()
    {
      RectangleF result = base.GetBounds();
      if (this.owner != null)
      {
        // Converted into coordinates of the owner's page; an unowned option returns the base
        // bounds unchanged.
        result = this.ToPageBounds(this.owner.GetPage(), result);
      }
      return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override void SetBounds(RectangleF value)
    {
      base.SetBounds(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override AcroForm GetCharacteristics()
    {
      if (this.owner != null)
      {
        return this.owner.GetCharacteristics();
      }
      return null;
    }

    [System.Runtime.CompilerServices.SpecialName]
    ContentEntry IColorSpace.GetContentEntry()
    {
      // Wherever the option is written as IColorSpace, such as in the owner's Kids collection, it
      // is represented by its widget's entry.
      return ((IColorSpace) this.GetWidget()).GetContentEntry();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetExportValue()
    {
      return this.exportValue;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetExportValue(string value)
    {
      // Null and empty both throw, so a value accepted here is never empty.
      if (value == null)
      {
        throw new ArgumentNullException("Value");
      }
      if (value.Length == 0)
      {
        throw new ArgumentException();
      }
      this.exportValue = value;
    }
  }
}
