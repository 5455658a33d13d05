/*
 * Writes chart formatting as XML through a caller-supplied XmlWriter: fills, line properties,
 * colors, images and styled text or cell blocks. WriteObjectContent is the main path for a row
 * source. It sends the fill to WriteItem, which picks a gradient, border, image, solid or pattern
 * writer by fill kind, and it sends line styling to WriteProperties, which looks up the static
 * linePatterns table. Every color ends in WriteColorDetails. Images are saved into the
 * DocumentPackage and registered in the ItemRegistry, and the registry key is written into the
 * XML. The only shared state is linePatterns, which is filled once and then only read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

/// <summary>
/// Every member except the empty instance constructor is static, so callers use the type directly;
/// each writing method closes every element it opens before it returns normally.
/// </summary>
internal class ChartXmlWriter
{
	/// <summary>
	/// Maps a line pattern code to a pair. Key becomes the value of the trailing element written by
	/// WriteColorAttribute. Value, when non-empty, switches that method from a solid fill to a
	/// patterned one. Codes not added here must be dealt with before the lookup in WriteProperties,
	/// or the indexer throws KeyNotFoundException.
	/// </summary>
	private static Dictionary<ChartLinePatternCode, KeyValuePair<string, string>> linePatterns;

	static ChartXmlWriter()
	{
		int num = 6;
		ChartXmlWriter.linePatterns = new Dictionary<ChartLinePatternCode, KeyValuePair<string, string>>();
		// Codes a through e carry an empty Value, so WriteColorAttribute writes them as a plain
		// color; g, h and i carry a non-empty Value and are written through WriteStyledValue with
		// a white background.
		ChartXmlWriter.linePatterns.Add(ChartLinePatternCode.a, new KeyValuePair<string, string>(Module.Decode("\u00CC\u000F\u0018\r\u000FEW\u0016\0\u0014\u001C\u0004\rA\0\u0015N", num), string.Empty));
		ChartXmlWriter.linePatterns.Add(ChartLinePatternCode.b, new KeyValuePair<string, string>(Module.Decode("\u00CC\u000F\u0015\r\u0016Y\\\f", num), string.Empty));
		ChartXmlWriter.linePatterns.Add(ChartLinePatternCode.c, new KeyValuePair<string, string>(Module.Decode("\u00CC\u000F\u0016\r\u000FEW\u0016\0\u0014\u001C\u0004\rA\0\u0015N", num), string.Empty));
		ChartXmlWriter.linePatterns.Add(ChartLinePatternCode.d, new KeyValuePair<string, string>(Module.Decode("\u00CC\u000F\u0012\u0004", num), string.Empty));
		ChartXmlWriter.linePatterns.Add(ChartLinePatternCode.e, new KeyValuePair<string, string>(Module.Decode("\u00CC\u000F\u0014\u001F\r\u0004", num), string.Empty));
		ChartXmlWriter.linePatterns.Add(ChartLinePatternCode.g, new KeyValuePair<string, string>(Module.Decode("\u00CC\u000F\u0013\u0015\u0012\u0010\u0012\b", num), Module.Decode("\u00CC\u000F\u001A\u0016", num)));
		ChartXmlWriter.linePatterns.Add(ChartLinePatternCode.h, new KeyValuePair<string, string>(Module.Decode("\u00CC\u000F\u0016\r\u0013\u0015\u0012\u0010\u0012\b", num), Module.Decode("\u00CC\u000F\u001A\u0016", num)));
		ChartXmlWriter.linePatterns.Add(ChartLinePatternCode.i, new KeyValuePair<string, string>(Module.Decode("\u00CC\u000F\u001B\u0004\u0010\u0015\u0012\u0010\u0012\b", num), Module.Decode("\u00CC\u000F\u0001\u0012\u0015\u0016Z", num)));
	}

	/// <summary>
	/// Holds no state of its own; all behaviour lives in static members.
	/// </summary>
	public ChartXmlWriter()
	{
	}

	/// <summary>
	/// The cast requires the fill to be a PatternFill, so any other FillCore throws
	/// InvalidCastException; its composite brush records are written into the current element by a
	/// new StyleWriter2.
	/// </summary>
	private static void WriteGradientFill(XmlWriter writer, FillCore fill, Document2 document)
	{
		PatternFill patternFill = (PatternFill)fill;
		RecordCollection brushes = patternFill.CompositeBrushes();
		StyleWriter2 styleWriter = new StyleWriter2();
		styleWriter.b(writer, brushes, document);
	}

	/// <summary>
	/// Both arguments are null-checked, then one empty element is written; the sheet supplies no
	/// content to it.
	/// </summary>
	private static void WriteShapeHeader(XmlWriter writer, IStyleSheet sheet)
	{
		int num = 9;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0002\u000B\u0018\u0017\u0015", num));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0002\u000B\u0018\u0017\u0015", num));
		}
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0002\u000B\u0018\u0017\u0015", num), Module.Decode("\u00CC\u000F\u0002\u000B\u0018\u0017\u0015", num));
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one element named by name, carrying a single attribute whose text is one of two fixed
	/// strings chosen by value; a null writer or name throws before anything is written.
	/// </summary>
	internal static void WriteNamedFlag(XmlWriter writer, string name, bool value)
	{
		int num = 13;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (name == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		writer.WriteStartElement(name, Module.Decode("", num));
		string text = value ? Module.Decode("", num) : Module.Decode("", num);
		writer.WriteAttributeString(Module.Decode("", num), text);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Picks a writer from the kind returned by fill.h(). A null fill writes nothing, and an
	/// unlisted kind throws NotSupportedException before any element is opened, so no half-written
	/// element is left behind.
	/// </summary>
	internal static void WriteItem(XmlWriter writer, IFillHost fill, DocumentPackage package, ItemRegistry registry)
	{
		int num = 0;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0013\u0016\u0001\u0012\u0007", num));
		}
		if (fill == null)
		{
			return;
		}
		switch (fill.h())
		{
			// Default2 and e both cast the fill to FillCore; Default2 additionally needs a
			// PatternFill inside WriteGradientFill.
			case Direction.Default2:
				ChartXmlWriter.WriteGradientFill(writer, (FillCore)fill, package.Source);
				return;
			case Direction.b:
				// Border case: BackColor() is the foreground, a() the background and o() the
				// border kind, and both colors are always written because both skip flags are
				// false.
				ChartXmlWriter.WriteBorderStyle(writer, fill.BackColor(), false, fill.a(), false, fill.o(), package.Source);
				return;
			case Direction.c:
				// Passes stretch as false, so the image takes the non-stretched branch of
				// WriteImage; a null fill.p() makes WriteImage throw ArgumentNullException.
				ChartXmlWriter.WriteImage(writer, fill.p(), package, registry, false);
				return;
			case Direction.d:
				ChartXmlWriter.WriteColorValue(writer, fill.BackColor(), false, package.Source);
				return;
			case Direction.e:
				ChartXmlWriter.WritePatternImage(writer, (FillCore)fill, package, registry);
				return;
			default:
				throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Gets the package through series.GetCommentsWriter().o() and the registry from
	/// series.GetExtras(), then delegates. A null source returns quietly, but only after writer and
	/// series are checked, so a null series still throws.
	/// </summary>
	internal static void WriteObjectBody(XmlWriter writer, IRowSource source, ChartSeries series, bool flag)
	{
		int num = 8;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (series == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (source == null)
		{
			return;
		}
		DocumentPackage package = series.GetCommentsWriter().o();
		ItemRegistry registry = series.GetExtras();
		ChartXmlWriter.WriteObjectContent(writer, source, package, registry, flag);
	}

	/// <summary>
	/// Once source is non-null, the wrapper element is always opened and closed, so it can come out
	/// empty when neither the fill nor the line branch applies.
	/// </summary>
	internal static void WriteObjectContent(XmlWriter writer, IRowSource source, DocumentPackage package, ItemRegistry registry, bool flag)
	{
		int num = 6;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u001B", num));
		}
		if (source == null)
		{
			return;
		}
		writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
		if (source.IsEnabled())
		{
			// A fill is written only when Events().u() is false and ab() is non-zero, and only if
			// Fill() implements IFillHost. When ab() is zero an empty element is written instead,
			// whatever u() returns. When u() is true and ab() is non-zero, neither is written.
			if (!source.Events().u() && (int)source.Events().ab() != 0)
			{
				IFillHost fill = source.Fill() as IFillHost;
				if (fill != null)
				{
					ChartXmlWriter.WriteItem(writer, fill, package, registry);
				}
			}
			else if ((int)source.Events().ab() == 0)
			{
				writer.WriteElementString(Module.Decode("", num), Module.Decode("", num), string.Empty);
			}
		}
		// Line properties need a visible source and a descriptor whose IsEnabled is false; Style()
		// must return non-null here because IsEnabled is read before WriteProperties' own null
		// test.
		if (source.IsVisible())
		{
			StyleDescriptor descriptor = source.Style();
			if (!descriptor.IsEnabled)
			{
				ChartXmlWriter.WriteProperties(writer, descriptor, flag, package.Source);
			}
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Calls the private overload with flag fixed to false.
	/// </summary>
	internal static void WriteProperties(XmlWriter writer, StyleDescriptor descriptor, Document2 document)
	{
		ChartXmlWriter.WriteProperties(writer, descriptor, false, document);
	}

	/// <summary>
	/// A null descriptor, or one with IsEnabled true, writes nothing. Otherwise one element gets a
	/// width attribute and then exactly one fill child chosen by LineStyle.
	/// </summary>
	private static void WriteProperties(XmlWriter writer, StyleDescriptor descriptor, bool flag, Document2 document)
	{
		int num = 11;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u001A\u0004\u0011\u0016\f", num));
		}
		if (descriptor == null)
		{
			return;
		}
		if (descriptor.IsEnabled)
		{
			return;
		}
		writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
		// Width is (FillPattern as a short, plus one) times 12700: FillPattern 0 gives 12700 and 2
		// gives 38100. Only -1 gives zero, and that result is replaced by 3175.
		int width = ((short)descriptor.FillPattern + 1) * 12700;
		if (width == 0)
		{
			width = 3175;
		}
		writer.WriteAttributeString(Module.Decode("", num), width.ToString());
		ChartLinePatternCode lineStyle = descriptor.LineStyle;
		// Code a writes a solid color from FillColor, with IsShadowed used as the no-fill flag;
		// code f writes an empty element; every other code goes through the linePatterns table.
		if (lineStyle == ChartLinePatternCode.a)
		{
			ChartXmlWriter.WriteColorValue(writer, (ColorValue)descriptor.FillColor, descriptor.IsShadowed, document);
		}
		else if (lineStyle == ChartLinePatternCode.f)
		{
			writer.WriteElementString(Module.Decode("", num), Module.Decode("", num), string.Empty);
		}
		else
		{
			// The indexer throws KeyNotFoundException for a code that is neither handled above nor
			// added in the static constructor.
			KeyValuePair<string, string> pattern = ChartXmlWriter.linePatterns[lineStyle];
			string key = pattern.Key;
			string value = pattern.Value;
			ChartXmlWriter.WriteColorAttribute(writer, (ColorValue)descriptor.FillColor, descriptor.IsShadowed, key, value, document);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Like WriteShapeHeader, checks both arguments and then writes one empty element with no
	/// content from the sheet.
	/// </summary>
	private static void WriteShapeStyle(XmlWriter writer, IStyleSheet sheet)
	{
		int num = 18;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M~Y\u0014\u001A\u0015J\b\u0014\u0011K", num));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M~Y\u0014\u001A\u0015J\b\u0014\u0011K", num));
		}
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M~Y\u0014\u001A\u0015J\b\u0014\u0011K", num), Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M~Y\u0014\u001A\u0015J\b\u0014\u0011K", num));
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes an element named by elementName, with attributes taken from the visual element, an
	/// optional fill child and three title-bearing children. A null or empty elementName throws
	/// ArgumentException before anything is written.
	/// </summary>
	internal static void WriteCellContent(XmlWriter writer, IVisualElement element, string elementName, Document2 document)
	{
		int num = 17;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (element == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (elementName == null || elementName.Length == 0)
		{
			throw new ArgumentException(Module.Decode("", num));
		}
		writer.WriteStartElement(elementName, Module.Decode("", num));
		string enabledValue = element.Enabled() ? Module.Decode("\u00CC\u000F\u001C\u0004\u001D\u0001|\u00158\u00017\u001E", num) : Module.Decode("", num);
		string selectedValue = element.Selected() ? Module.Decode("\u00CC\u000F\u0013\u0004\u001D\u0001|\u00168\u0017\u0017\f\u0016\u0010|\u00168\u0017\u00187\u001A\u0018<\u000B\u001A\f", num) : Module.Decode("\u00CC\u000F\u0013\u0016\u0001\u0012\u0007|\u00158\u00017\u001E", num);
		// A style-name attribute is added only when the element is a CellStyle2 and Self().af() is
		// non-null, and it is written ahead of the enabled and selected attributes.
		CellStyle2 cellStyle = element as CellStyle2;
		if (cellStyle != null)
		{
			string styleName = cellStyle.Self().af();
			if (styleName != null)
			{
				writer.WriteAttributeString(Module.Decode("\u00CC\u000F\u0013\u0010\u0001\u0002\r\u0015|\u0016\r\u0005", num), styleName);
			}
		}
		writer.WriteAttributeString(Module.Decode("", num), enabledValue);
		writer.WriteAttributeString(Module.Decode("", num), selectedValue);
		if (element.Hidden())
		{
			writer.WriteAttributeString(Module.Decode("\u00CC\u000F\u0013\u0004\u001D\u0001|\u0016\r\u0005", num), Module.Decode("\u00CC\u000F\u0013\u0004\u001D\u0001|\u0016\r\u0005", num));
		}
		// Weight is scaled by 100 and truncated toward zero: 1.5 becomes 150, and 0.333 becomes
		// 33.
		int weight = (int)(element.Weight() * 100d);
		writer.WriteAttributeString(Module.Decode("", num), weight.ToString());
		// The alignment attribute is left out for Horizontal; otherwise Both2 picks the first
		// string and any other value picks the second.
		if (element.Alignment() != Direction2.Horizontal)
		{
			string alignment = element.Alignment() == Direction2.Both2 ? Module.Decode("", num) : Module.Decode("", num);
			writer.WriteAttributeString(Module.Decode("", num), alignment);
		}
		// Required gives -25000, but Focused is checked afterwards and overrides it with 30000
		// when both hold; zero means the attribute is left out.
		int offset = 0;
		if (element.Required())
		{
			offset = -25000;
		}
		if (element.Focused())
		{
			offset = 30000;
		}
		if (offset != 0)
		{
			writer.WriteAttributeString(Module.Decode("\u00CC\u000F\u0013\u0010\u0001\u0002\r\u0015|\u00168\u0017\u00187\u001A\u0018<\u000B\u001A\f", num), offset.ToString());
		}
		// The fill child is written only for an unlocked element; its color is resolved by
		// document.a(element.Kind()) inside WriteFont.
		if (!element.IsLocked())
		{
			writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
			ChartXmlWriter.WriteFont(writer, element.Kind(), document);
			writer.WriteEndElement();
		}
		// Three child elements follow, each carrying Title() as an attribute value; the final
		// WriteEndElement then closes the element opened with elementName.
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0013\u001A\u0015\f", num), Module.Decode("\u00CC\u000F\u0013\u001A\u0015\f", num));
		writer.WriteAttributeString(Module.Decode("\u00CC\u000F\u0013\u0016\u0001\u0012\u0007|\u00168\u0017\u00187\u001A\u0018<\u000B\u001A\f", num), element.Title());
		writer.WriteEndElement();
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0013\u001A\u0015\f", num), Module.Decode("\u00CC\u000F\u0013\u001A\u0015\f", num));
		writer.WriteAttributeString(Module.Decode("\u00CC\u000F\u0013\u0016\u0001\u0012\u0007|\u00168\u0017\u00187\u001A\u0018<\u000B\u001A\f", num), element.Title());
		writer.WriteEndElement();
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0013\u001A\u0015\f", num), Module.Decode("\u00CC\u000F\u0013\u001A\u0015\f", num));
		writer.WriteAttributeString(Module.Decode("\u00CC\u000F\u0013\u0016\u0001\u0012\u0007|\u00168\u0017\u00187\u001A\u0018<\u000B\u001A\f", num), element.Title());
		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	/// <summary>
	/// Builds a nested block. It has a child holding one empty grandchild, then a child with the
	/// sheet's cell content and a text element holding sheet.Name(). The sheet is cast to
	/// IVisualElement, so a sheet without that interface throws InvalidCastException part-way
	/// through writing.
	/// </summary>
	private static void WriteTextBody(XmlWriter writer, IStyleSheet sheet, Document2 document)
	{
		int num = 18;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num), Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num));
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num), Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num));
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num), Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num));
		writer.WriteEndElement();
		writer.WriteEndElement();
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num), Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num));
		ChartXmlWriter.WriteCellContent(writer, (IVisualElement)sheet, Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num), document);
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num), Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B[C~i\u0015\u0010\u001B", num));
		writer.WriteString(sheet.Name());
		writer.WriteEndElement();
		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	/// <summary>
	/// A null or empty patternValue gives a solid color; otherwise a patterned fill uses
	/// patternValue as its preset, with a white background and noFill applied to both colors. A
	/// trailing element carrying patternName follows, and a null patternName throws there after the
	/// fill has already been written.
	/// </summary>
	internal static void WriteColorAttribute(XmlWriter writer, ColorValue color, bool noFill, string patternName, string patternValue, Document2 document)
	{
		int num = 16;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u001A\u0004\u0011\u001B-\u0013\n\u0011+", num));
		}
		if (patternValue == null || patternValue.Length == 0)
		{
			ChartXmlWriter.WriteColorValue(writer, color, noFill, document);
		}
		else
		{
			ColorValue background = new ColorValue(Color.White);
			ChartXmlWriter.WriteStyledValue(writer, color, noFill, background, noFill, patternValue, document);
		}
		ChartXmlWriter.WriteOptionalAttribute(writer, Module.Decode("", num), Module.Decode("", num), patternName);
	}

	/// <summary>
	/// The single attribute comes from AsiRegistrar.Instance.a((int)kind). Each skip flag leaves
	/// out its whole color child rather than writing an empty one.
	/// </summary>
	internal static void WriteBorderStyle(XmlWriter writer, ColorValue foreground, bool skipForeground, ColorValue background, bool skipBackground, BorderKind kind, Document2 document)
	{
		int num = 8;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
		writer.WriteAttributeString(Module.Decode("", num), AsiRegistrar.Instance.a((int)kind));
		if (!skipForeground)
		{
			writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
			ChartXmlWriter.WriteColor(writer, foreground.ToColor(document));
			writer.WriteEndElement();
		}
		if (!skipBackground)
		{
			writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
			ChartXmlWriter.WriteColor(writer, background.ToColor(document));
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Same layout as WriteBorderStyle, but the attribute holds the preset text; a null or empty
	/// preset throws ArgumentOutOfRangeException before anything is written.
	/// </summary>
	internal static void WriteStyledValue(XmlWriter writer, ColorValue foreground, bool skipForeground, ColorValue background, bool skipBackground, string preset, Document2 document)
	{
		int num = 10;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (preset == null || preset.Length == 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num));
		}
		writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
		writer.WriteAttributeString(Module.Decode("", num), preset);
		if (!skipForeground)
		{
			writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
			ChartXmlWriter.WriteColor(writer, foreground.ToColor(document));
			writer.WriteEndElement();
		}
		if (!skipBackground)
		{
			writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
			ChartXmlWriter.WriteColor(writer, background.ToColor(document));
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Saves the image into the package and registers a descriptor for "/" plus the returned name
	/// under a key from GenerateKey. That key is written as an attribute, and each call adds one
	/// registry entry.
	/// </summary>
	private static void WriteImage(XmlWriter writer, Image image, DocumentPackage package, ItemRegistry registry, bool stretch)
	{
		int num = 5;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0002$*=&", num));
		}
		if (image == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0002$*=&", num));
		}
		if (package == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0002$*=&", num));
		}
		if (registry == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0002$*=&", num));
		}
		// All four arguments are checked above, so a null one stops the call before the package,
		// registry or writer is touched.
		string imageName = package.SaveImage(image, null);
		string key = registry.GenerateKey();
		registry.a(key, new Descriptor("/" + imageName, Module.Decode("\u0002$*=&", num)));
		writer.WriteStartElement(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num));
		writer.WriteStartElement(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num));
		writer.WriteAttributeString(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num), key);
		writer.WriteEndElement();
		// stretch true writes an element with six fixed attributes; false writes an element
		// wrapping one empty child. WritePatternImage passes true, and WriteItem's image case
		// passes false.
		if (stretch)
		{
			writer.WriteStartElement(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num));
			writer.WriteAttributeString(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num));
			writer.WriteAttributeString(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num));
			writer.WriteAttributeString(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num));
			writer.WriteAttributeString(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num));
			writer.WriteAttributeString(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num));
			writer.WriteAttributeString(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num));
			writer.WriteEndElement();
		}
		else
		{
			writer.WriteStartElement(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num));
			writer.WriteElementString(Module.Decode("\u0002$*=&", num), Module.Decode("\u0002$*=&", num), string.Empty);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// The color reaches WriteColorDetails with index, shade and tint all -1, so the element holds
	/// only the rgb attribute.
	/// </summary>
	internal static void WriteColor(XmlWriter writer, Color color)
	{
		ChartXmlWriter.WriteColorWithIndex(writer, color, -1);
	}

	internal static void WriteFont(XmlWriter writer, Alignment2 kind, Document2 document)
	{
		// The color is resolved by document.a(kind) before it is written.
		ChartXmlWriter.WriteColorWithIndex(writer, document.a(kind), -1);
	}

	internal static void WriteColorWithIndex(XmlWriter writer, Color color, int index)
	{
		ChartXmlWriter.WriteColorDetails(writer, color, -1, -1, -1);
	}

	/// <summary>
	/// A negative index, shade or tint leaves that part out. When tint and shade are both
	/// non-negative, tint wins. Either one is written as an empty element, an element with the
	/// value, then another empty element.
	/// </summary>
	internal static void WriteColorDetails(XmlWriter writer, Color color, int index, int shade, int tint)
	{
		int num = 16;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("TPPpQ_UqSvRsF~", num));
		}
		writer.WriteStartElement(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), Module.Decode("TPPpFqSt\000{\u0006s\t~", num));
		// ToArgb puts alpha in the high byte, and masking with 16777215 keeps only red, green and
		// blue: opaque white 0xFFFFFFFF becomes 16777215, and 0x80FF0000 becomes 0xFF0000.
		int rgb = color.ToArgb() & 16777215;
		writer.WriteAttributeString(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), rgb.ToString(Module.Decode("TPPpFqSt\000{\u0006s\t~", num)));
		if (index >= 0)
		{
			writer.WriteStartElement(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), Module.Decode("TPPpFqSt\000{\u0006s\t~", num));
			writer.WriteAttributeString(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), index.ToString());
			writer.WriteEndElement();
		}
		if (tint >= 0)
		{
			writer.WriteElementString(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), Module.Decode("TPPpFqSt\000{\u0006s\t~", num), string.Empty);
			writer.WriteStartElement(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), Module.Decode("TPPpFqSt\000{\u0006s\t~", num));
			writer.WriteAttributeString(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), tint.ToString());
			writer.WriteEndElement();
			writer.WriteElementString(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), Module.Decode("TPPpFqSt\000{\u0006s\t~", num), string.Empty);
		}
		else if (shade >= 0)
		{
			writer.WriteElementString(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), Module.Decode("TPPpFqSt\000{\u0006s\t~", num), string.Empty);
			writer.WriteStartElement(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), Module.Decode("TPPpFqSt\000{\u0006s\t~", num));
			writer.WriteAttributeString(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), shade.ToString());
			writer.WriteEndElement();
			writer.WriteElementString(Module.Decode("TPPpFqSt\000{\u0006s\t~", num), Module.Decode("TPPpFqSt\000{\u0006s\t~", num), string.Empty);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// The header, style and text body are written in that order inside an element named by
	/// elementName, which is not validated here.
	/// </summary>
	internal static void WriteNamedElement(XmlWriter writer, IStyleSheet sheet, Document2 document, string elementName)
	{
		int num = 11;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0007\u0011\u0007\\\u001C\u0004\u0010\f\u0017", num));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0007\u0011\u0007\\\u001C\u0004\u0010\f\u0017", num));
		}
		writer.WriteStartElement(elementName, Module.Decode("", num));
		ChartXmlWriter.WriteShapeHeader(writer, sheet);
		ChartXmlWriter.WriteShapeStyle(writer, sheet);
		ChartXmlWriter.WriteTextBody(writer, sheet, document);
		writer.WriteEndElement();
	}

	/// <summary>
	/// The element is always written; with noFill true it stays empty and no color is resolved.
	/// </summary>
	internal static void WriteColorValue(XmlWriter writer, ColorValue color, bool noFill, Document2 document)
	{
		int num = 19;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0013\u0001\u000E\u0011S\u001D\u0014", num));
		}
		writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
		if (!noFill)
		{
			ChartXmlWriter.WriteColor(writer, color.ToColor(document));
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Passes package.Source on as the document; WriteTemplateElement then gets the package again
	/// through document.GetPackage().
	/// </summary>
	internal static void WriteItem(XmlWriter writer, IStyleSheet sheet, DocumentPackage package, ItemRegistry registry)
	{
		ChartXmlWriter.WriteTemplateElement(writer, sheet, package.Source, registry);
	}

	internal static void WriteTemplateElement(XmlWriter writer, IStyleSheet sheet, Document2 document, ItemRegistry registry)
	{
		int num = 16;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u000E\u0010\u001A\u0015\u001C", num));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u000E\u0010\u001A\u0015\u001C", num));
		}
		string name = sheet.Name();
		// A null or empty sheet name writes nothing and leaves the registry untouched.
		if (name == null || name.Length <= 0)
		{
			return;
		}
		DocumentPackage package = document.GetPackage();
		writer.WriteStartElement(Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B|V\u0019\u0012\u0006G\u0011\u0014", num), Module.Decode("\u00CC\u000F\u0005\u0011\u001A\\M{B|V\u0019\u0012\u0006G\u0011\u0014", num));
		ChartXmlWriter.WriteStyleSheetGroup(writer, sheet, document);
		// Border() must return something implementing IRowSource, or the cast throws
		// InvalidCastException after the outer element and style group are already written.
		ChartXmlWriter.WriteObjectContent(writer, (IRowSource)sheet.Border(), package, registry, false);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Wraps one WriteNamedElement call, under a fixed element name, inside a fixed outer element.
	/// </summary>
	private static void WriteStyleSheetGroup(XmlWriter writer, IStyleSheet sheet, Document2 document)
	{
		int num = 14;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		writer.WriteStartElement(Module.Decode("", num), Module.Decode("", num));
		ChartXmlWriter.WriteNamedElement(writer, sheet, document, Module.Decode("", num));
		writer.WriteEndElement();
	}

	private static void WritePatternImage(XmlWriter writer, FillCore fill, DocumentPackage package, ItemRegistry registry)
	{
		int num = 10;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0013\0\u0004\u001E\u001C\t\u0010\u0017", num));
		}
		if (fill == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0013\0\u0004\u001E\u001C\t\u0010\u0017", num));
		}
		if (package == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0013\0\u0004\u001E\u001C\t\u0010\u0017", num));
		}
		if (registry == null)
		{
			throw new ArgumentNullException(Module.Decode("\u00CC\u000F\u0013\0\u0004\u001E\u001C\t\u0010\u0017", num));
		}
		Image image;
		// Kind u uses the fill's own image. Any other kind builds an image from cached bytes,
		// keyed by a fixed prefix followed by the kind's numeric value, such as prefix plus "3".
		ColorStyleKind colorStyle = fill.s();
		if (colorStyle == ColorStyleKind.u)
		{
			image = fill.p();
		}
		else
		{
			string prefix = Module.Decode("\u00CC\u000F\u0013\0\u0004\u001E\u001C\t\u0010\u0017", num);
			int styleCode = (int)colorStyle;
			// The cached array must be at least 25 bytes long. Those first 25 are replaced by the
			// header that PatternFill.WriteHeader writes from the same data, and the rest follows
			// unchanged: 89 bytes give a 64-byte body. Fewer than 25 give a negative array size
			// and throw OverflowException.
			byte[] data = PatternFill.GetCachedBytes(prefix + styleCode.ToString());
			byte[] body = new byte[data.Length - 25];
			Array.Copy(data, 25, body, 0, body.Length);
			MemoryStream memoryStream = new MemoryStream();
			PatternFill.WriteHeader(memoryStream, data);
			memoryStream.Write(body, 0, body.Length);
			image = OwnerContext.a(memoryStream);
		}
		// Pattern images are always written stretched, whichever branch produced them.
		ChartXmlWriter.WriteImage(writer, image, package, registry, true);
	}

	/// <summary>
	/// Forwards to WriteOptionalAttribute with a fixed namespace, so value must be non-null here
	/// too.
	/// </summary>
	internal static void WriteTextElement(XmlWriter writer, string elementName, string value)
	{
		int num = 12;
		ChartXmlWriter.WriteOptionalAttribute(writer, elementName, Module.Decode("", num), value);
	}

	/// <summary>
	/// Writes an element with a single attribute holding value; a null writer, elementName or value
	/// throws ArgumentNullException before anything is written.
	/// </summary>
	internal static void WriteOptionalAttribute(XmlWriter writer, string elementName, string namespaceUri, string value)
	{
		int num = 3;
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (elementName == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (value == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		writer.WriteStartElement(elementName, namespaceUri);
		writer.WriteAttributeString(Module.Decode("", num), value);
		writer.WriteEndElement();
	}
}
