/*
 * Models a single text form field. The public constructor sets the default font, and Initialize
 * marks the field dictionary with FT Tx. Each setter compares against the stored value and writes
 * only on change: text goes to V, default text to DV, and the length limit to MaxLen, while the
 * boolean options toggle bits in the field flags. Draw places an existing appearance template or,
 * without one, renders the text straight onto the page; DrawContent renders the text into an
 * appearance drawable.
 */
using System;
using System.Drawing;
using Valrozo.Documents.Pdf.Primitives;

namespace Valrozo.Documents.Pdf.Annotations
{
  internal partial class TextField : FormField
  {
    /// <summary>
    /// Starts with empty text and default value and with spell checking on; unlike the public
    /// constructor, this one sets no font.
    /// </summary>
    internal TextField()
    {
      this.fieldText = string.Empty;
      this.defaultValue = string.Empty;
      this.spellCheck = true;
    }

    public TextField(Page page, string name) : 
      base(page, name)
    {
      this.fieldText = string.Empty;
      this.defaultValue = string.Empty;
      this.spellCheck = true;
      this.SetFont(Document.GetDefaultFont());
    }

    internal override void Draw()
    {
      base.Draw();
      // A prepared normal appearance takes precedence: its template is drawn at the appearance
      // bounds and the direct text rendering below is skipped.
      if (this.GetWidget().GetNormalAppearance() != null)
      {
        this.GetPage().GetGraphics().DrawTemplate(this.GetAppearance().GetTemplate(), this.GetAppearanceBounds());
        return;
      }
      // Without an appearance, the text is drawn onto the page graphics within the page bounds
      // using GetFont.
      DrawContext context = new DrawContext(this.GetBounds(), this.GetBackgroundColor(), this.GetForeColor(), this.GetDashPattern(), this.GetBorderStyle(), this.GetBorderWidth(), this.GetBorderColor(), this.GetRotation());
      Renderer.DrawInsetText(this.GetPage().GetGraphics(), context, this.GetText(), this.GetFont(), this.GetTextFormat());
    }

    protected override void DrawContent(Drawable drawable)
    {
      base.DrawContent(drawable);
      // Local coordinates: the rectangle starts at the origin with the field's size.
      DrawContext context = new DrawContext(new RectangleF(PointF.Empty, this.GetSize()), this.GetBackgroundColor(), this.GetForeColor(), this.GetDashPattern(), this.GetBorderStyle(), this.GetBorderWidth(), this.GetBorderColor(), this.GetRotation());
      string text = this.GetText();
      // When GetReadOnly is true, each character is drawn as '*', so "abc" appears as "***" in the
      // appearance; the stored text is unchanged.
      if (this.GetReadOnly())
      {
        text = string.Empty;
        for (int num = 0; num < this.GetText().Length; num++)
        {
          text += "*";
        }
      }
      // Uses the appearance font, whereas Draw uses GetFont.
      Renderer.DrawInsetText(drawable.GetGraphics(), context, text, this.GetAppearanceFont(), this.GetTextFormat());
    }

    protected override void Initialize()
    {
      base.Initialize();
      ((ControlBase) this).SetFieldFlags(this.GetFieldFlags() | DocumentFlags.DoNotSpellCheck);
      // FT Tx identifies the field dictionary as a text field.
      this.GetFieldDictionary().Set("FT", (ContentEntry) new PdfName("Tx"));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetDefaultValue()
    {
      return this.defaultValue;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetDefaultValue(string value)
    {
      // Null throws, but an empty string is accepted and written.
      if (value == null)
      {
        throw new ArgumentNullException("DefaultValue");
      }
      if (this.defaultValue != value)
      {
        this.defaultValue = value;
        // Stored as a PDF string under DV.
        this.GetFieldDictionary().SetString("DV", this.defaultValue);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetMultiline()
    {
      return this.multiline;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetMultiline(bool value)
    {
      if (this.multiline != value)
      {
        this.multiline = value;
        // On true a flag is OR-ed in and the method returns; on false the listed bit is masked out
        // of the flags.
        if (this.multiline)
        {
          this.SetFieldFlags(this.GetFieldFlags() | DocumentFlags.Comb);
          return;
        }
        this.SetFieldFlags(this.GetFieldFlags() & ~(DocumentFlags) 0x1000000);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int GetMaxLength()
    {
      return this.maxLength;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetMaxLength(int value)
    {
      // No range check is made; any int, including zero or a negative value, is written to MaxLen.
      if (this.maxLength != value)
      {
        this.maxLength = value;
        this.GetFieldDictionary().Set("MaxLen", this.maxLength);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetComb()
    {
      return this.comb;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetComb(bool value)
    {
      if (this.comb != value)
      {
        this.comb = value;
        if (this.comb)
        {
          this.SetFieldFlags(this.GetFieldFlags() | DocumentFlags.Multiline);
          // Turning comb on also raises the text format quality to High, and turning it off sets
          // Low.
          this.GetTextFormat().SetQuality(Quality.High);
          return;
        }
        this.SetFieldFlags(this.GetFieldFlags() & ~(DocumentFlags) 0x1000);
        this.GetTextFormat().SetQuality(Quality.Low);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetReadOnly()
    {
      return this.readOnly;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetReadOnly(bool value)
    {
      if (this.readOnly != value)
      {
        this.readOnly = value;
        if (this.readOnly)
        {
          this.SetFieldFlags(this.GetFieldFlags() | DocumentFlags.Password);
          return;
        }
        this.SetFieldFlags(this.GetFieldFlags() & ~(DocumentFlags) 0x2000);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetSpellCheck()
    {
      return this.spellCheck;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetSpellCheck(bool value)
    {
      if (this.spellCheck != value)
      {
        this.spellCheck = value;
        if (this.spellCheck)
        {
          this.SetFieldFlags(this.GetFieldFlags() & ~(DocumentFlags) 0x800000);
          return;
        }
        this.SetFieldFlags(this.GetFieldFlags() | DocumentFlags.DoNotScroll);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool GetDoNotScroll()
    {
      return this.doNotScroll;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetDoNotScroll(bool value)
    {
      if (this.doNotScroll != value)
      {
        this.doNotScroll = value;
        if (this.doNotScroll)
        {
          this.SetFieldFlags(this.GetFieldFlags() & ~(DocumentFlags) 0x400000);
          return;
        }
        this.SetFieldFlags(this.GetFieldFlags() | DocumentFlags.DoNotSpellCheck);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetText()
    {
      return this.fieldText;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetText(string value)
    {
      if (value == null)
      {
        throw new ArgumentNullException("Text");
      }
      // Unchanged text leaves V untouched; otherwise V is rewritten as a PDF string.
      if (this.fieldText != value)
      {
        this.fieldText = value;
        this.GetFieldDictionary().SetString("V", this.fieldText);
      }
    }
  }
}
