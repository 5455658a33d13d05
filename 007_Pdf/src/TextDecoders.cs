using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// One operator of a content stream with its operands, as SeldaDexParser reads them: Operands holds the
/// operand bytes, Operator the operator.
/// </summary>
internal class ContentToken
{
	public List<byte[]> Operands = new List<byte[]>();
	public string Operator;
}

/// <summary>
/// Turns the bytes of a shown string into glyphs with their text and metrics.
/// </summary>
internal interface FontDecoder
{
	bool a();
	bool b();
	List<DecodedGlyph> MeasureGlyphs(byte[] data, bool hex);
}

/// <summary>
/// Decodes the strings of a Type0 font: two-byte codes, the text from the font's ToUnicode map
/// (or from the code itself for the UCS-2 CMaps), widths from the descendant font's W and DW.
/// </summary>
internal class CidFontDecoder : FontDecoder
{
	private ToUnicodeCMap toUnicode;
	private bool ucs2;
	private bool vertical;
	private float defaultWidth = 1000f;
	private Dictionary<int, float> widths = new Dictionary<int, float>();
	private float height = 700f;

	public CidFontDecoder(PdfDictionary fontDictionary)
	{
		PdfName encoding = PdfHelpers.CastAs<PdfName>(fontDictionary.Get("Encoding"));
		if (encoding != null)
		{
			ucs2 = encoding.Value().Contains("UCS2") || encoding.Value().Contains("UTF16");
			vertical = encoding.Value().EndsWith("-V");
		}
		ContentStream map = PdfHelpers.CastAs<ContentStream>(fontDictionary.Get("ToUnicode"));
		if (map != null)
		{
			map.Decode();
			toUnicode = new ToUnicodeCMap(map.GetData());
		}
		PdfArray descendants = PdfHelpers.CastAs<PdfArray>(fontDictionary.Get("DescendantFonts"));
		PdfDictionary cidFont = descendants == null || descendants.Count() == 0 ? null : PdfHelpers.CastAs<PdfDictionary>(descendants.Get(0));
		if (cidFont != null)
		{
			PdfInteger dw = PdfHelpers.CastAs<PdfInteger>(cidFont.Get("DW"));
			if (dw != null)
			{
				defaultWidth = dw.FloatValue();
			}
			ReadWidths(PdfHelpers.CastAs<PdfArray>(cidFont.Get("W")));
			PdfDictionary descriptor = PdfHelpers.CastAs<PdfDictionary>(cidFont.Get("FontDescriptor"));
			PdfInteger capHeight = descriptor == null ? null : PdfHelpers.CastAs<PdfInteger>(descriptor.Get("CapHeight"));
			if (capHeight != null && capHeight.FloatValue() > 0f)
			{
				height = capHeight.FloatValue();
			}
		}
	}

	private void ReadWidths(PdfArray w)
	{
		if (w == null)
		{
			return;
		}
		int i = 0;
		while (i + 1 < w.Count())
		{
			PdfInteger first = PdfHelpers.CastAs<PdfInteger>(w.Get(i));
			PdfArray list = PdfHelpers.CastAs<PdfArray>(w.Get(i + 1));
			if (first == null)
			{
				break;
			}
			if (list != null)
			{
				for (int k = 0; k < list.Count(); k++)
				{
					PdfInteger value = PdfHelpers.CastAs<PdfInteger>(list.Get(k));
					widths[first.IntValue() + k] = value == null ? defaultWidth : value.FloatValue();
				}
				i += 2;
			}
			else if (i + 2 < w.Count())
			{
				PdfInteger last = PdfHelpers.CastAs<PdfInteger>(w.Get(i + 1));
				PdfInteger value = PdfHelpers.CastAs<PdfInteger>(w.Get(i + 2));
				for (int c = first.IntValue(); last != null && value != null && c <= last.IntValue() && c - first.IntValue() < 65536; c++)
				{
					widths[c] = value.FloatValue();
				}
				i += 3;
			}
			else
			{
				break;
			}
		}
	}

	public bool a()
	{
		return vertical;
	}

	public bool b()
	{
		return vertical;
	}

	public List<DecodedGlyph> MeasureGlyphs(byte[] data, bool hex)
	{
		List<DecodedGlyph> list = new List<DecodedGlyph>();
		for (int i = 0; i + 1 < data.Length; i += 2)
		{
			int code = (data[i] << 8) | data[i + 1];
			string text;
			if (toUnicode == null || !toUnicode.TryMapCode(code.ToString("X4"), out text))
			{
				text = ucs2 ? ((char)code).ToString() : "?";
			}
			float width;
			if (!widths.TryGetValue(code, out width))
			{
				width = defaultWidth;
			}
			list.Add(new DecodedGlyph(text, width, height));
		}
		return list;
	}
}
