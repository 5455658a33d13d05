/*
 * Controls a fill through one FillCore, covering colours, one- and two-colour gradients, textures,
 * pictures, transparency and visibility. The Set methods pass a style, path or image to the core
 * in a single call, while the properties read or write one attribute each. Gradient styles,
 * patterns and textures are public enums cast by number to internal ones.
 */
using System;
using System.Drawing;

namespace Valrozo.Documents.Xls
{
  public class XlsFillFormat
  {
    private FillCore _fill;

    internal XlsFillFormat(FillCore fill) => _fill = fill;

    /// <summary>
    /// The parameterless gradient overloads pass no style. The others pass the chosen
    /// XlsGradientStyle cast to Phase.
    /// </summary>
    public void SetOneColorGradient() => _fill.c();

    public void SetOneColorGradient(XlsGradientStyle style) => _fill.a((Phase) style);

    public void SetTwoColorGradient() => _fill.e();

    public void SetTwoColorGradient(XlsGradientStyle style) => _fill.b((Phase) style);

    public void SetUserPicture(string path) => _fill.a(path);

    public void SetUserPicture(Image image, string name) => _fill.a(image, name);

    public void SetUserTexture(string path) => _fill.a(path);

    public void SetUserTexture(Image image, string name) => _fill.b(image, name);

    public Color BackColor
    {
      get => this._fill.f();
      set => this._fill.a(value);
    }

    public XlsFillFormatType FillType
    {
      get => (XlsFillFormatType) this._fill.h();
      set => this._fill.a((Direction) value);
    }

    public Color ForeColor
    {
      get => this._fill.i();
      set => this._fill.b(value);
    }

    public XlsGradientColorType GradientColorType
    {
      get => (XlsGradientColorType) this._fill.k();
      set => _fill.a((GradientColorCode) value);
    }

    public Double GradientDegree
    {
      get => _fill.l();
      // The degree is a double passed to the core unchanged; no range check happens here.
      set => _fill.a(value);
    }

    public XlsGradientStyle GradientStyle
    {
      get => (XlsGradientStyle) _fill.m();
      set => _fill.c((Phase) value);
    }

    public XlsGradientPatternType GradientPattern
    {
      get => (XlsGradientPatternType) _fill.o();
      set => _fill.b((BorderKind) value);
    }

    /// <summary>
    /// Picture is read-only here; it is supplied through SetUserPicture.
    /// </summary>
    public Image Picture => _fill.p();

    public XlsTextureType Texture
    {
      get => (XlsTextureType) _fill.s();
      set => _fill.b((ColorStyleKind) value);
    }

    public double TransparencyFrom
    {
      get => _fill.t();
      set => _fill.b(value);
    }

    public double TransparencyTo
    {
      get => _fill.u();
      set => _fill.c(value);
    }

    public bool Visible
    {
      get => _fill.v();
      set => _fill.a(value);
    }
  }
}
