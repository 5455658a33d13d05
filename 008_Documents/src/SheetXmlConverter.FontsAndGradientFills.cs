/*
 * Converts spreadsheet model objects for filter columns, fonts, header and footer text, function
 * groups and gradient fills to and from XML element objects, and copies fonts and gradient fills
 * between model instances. Write methods set an attribute only when the model value is present,
 * create each child element, append it to the parent and then pass it to the Write method for that
 * child. Read methods do the reverse: they guard each optional value with a null check and
 * HasValueCore, and dispatch child nodes on their local name. Nested structures are handled by
 * each level calling the next one down, such as fonts inside a font list or stops inside a
 * gradient fill. Color and marker conversion goes to shared overloads that take base element
 * types.
 */
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter
{
	/// <summary>
	/// Each attribute is copied only when it is non-null and HasValueCore reports a value, so an
	/// absent attribute leaves the target's existing value untouched. Each recognised child creates
	/// a fresh object, so if two filters children appear, the later one replaces the earlier.
	/// </summary>
	public static void ReadFilterColumn(FilterColumnElement source, FilterColumn target)
	{
		if (source.n() != null && source.n().HasValueCore())
		{
			target.ColumnId = (int)source.n().a();
		}
		if (source.r() != null && source.r().HasValueCore())
		{
			target.HiddenButton = source.r().a();
		}
		if (source.c() != null && source.c().HasValueCore())
		{
			target.ShowButton = source.c().a();
		}
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string text;
			// A null local name skips the node entirely.
			if ((text = node.ElementLocalName()) != null)
			{
				// The nested negated comparisons form a four-way dispatch on dynamicFilter,
				// filters, iconFilter and top10; any other name falls through and is ignored.
				if (!(text == "dynamicFilter"))
				{
					if (!(text == "filters"))
					{
						if (!(text == "iconFilter"))
						{
							if (text == "top10")
							{
								target.Top10 = new Top10();
								ReadTop10((Top10Element)node, target.Top10);
							}
						}
						else
						{
							target.IconFilter = new IconFilter();
							ReadIconFilter((IconFilterElement)node, target.IconFilter);
						}
					}
					else
					{
						target.Filters = new Filters();
						ReadFilters((FiltersElement)node, target.Filters);
					}
				}
				else
				{
					target.DynamicFilter = new DynamicFilter();
					ReadDynamicFilter((DynamicFilter2)node, target.DynamicFilter);
				}
			}
		}
	}

	/// <summary>
	/// Each non-null Filter gets its own element, which is appended to the target before
	/// WriteFilter fills it, so element order follows the collection's enumeration order; null
	/// entries emit nothing.
	/// </summary>
	public static void WriteFilters(Filters source, FiltersElement target)
	{
		if (source.Blank.HasValue)
		{
			target.a(BoolValue.a(source.Blank.Value));
		}
		if (source.CalendarType.HasValue)
		{
			// The model CalendarType is cast through its numeric value into CalendarType2, so the
			// two enums must keep matching underlying values; ReadFilters applies the reverse
			// cast.
			target.a(EnumConverter<CalendarType2>.b((CalendarType2)source.CalendarType.Value));
		}
		foreach (Filter filter in source)
		{
			if (filter != null)
			{
				FilterElement element = new FilterElement();
				target.a(new XmlNode[] { element });
				WriteFilter(filter, element);
			}
		}
	}

	/// <summary>
	/// Only children named filter are read, and each becomes a new Filter appended in document
	/// order, so three filter elements yield three items in the same order. Other children are
	/// ignored.
	/// </summary>
	public static void ReadFilters(FiltersElement source, Filters target)
	{
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Blank = source.b().a();
		}
		if (source.a() != null && source.a().HasValueCore())
		{
			target.CalendarType = (CalendarType)source.a().a();
		}
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string text;
			if ((text = node.ElementLocalName()) != null && text == "filter")
			{
				Filter item = new Filter();
				ReadFilter((FilterElement)node, item);
				target.Add(item);
			}
		}
	}

	/// <summary>
	/// Stores the string as the element's text content, then writes the same fixed enum value that
	/// WriteFooterText writes.
	/// </summary>
	public static void WriteHeaderText(string source, FirstFooterNode target)
	{
		target.SetText(source);
		target.a(EnumConverter<ColumnWidthMode>.b(ColumnWidthMode.b));
	}

	/// <summary>
	/// Reads back only the text; the enum value set on the write side is not consulted.
	/// </summary>
	public static void ReadHeaderText(FirstFooterNode source, out string target)
	{
		target = source.Text();
	}

	public static void WriteFooterText(string source, FirstHeaderNode target)
	{
		target.SetText(source);
		target.a(EnumConverter<ColumnWidthMode>.b(ColumnWidthMode.b));
	}

	public static void ReadFooterText(FirstHeaderNode source, out string target)
	{
		target = source.Text();
	}

	/// <summary>
	/// Every property is assigned one to one, including nulls, so afterwards the target matches the
	/// source even where the target previously held other values. Color is the only property
	/// assigned from Clone rather than by reference, and a null source color clears the target's
	/// color.
	/// </summary>
	public static void CopyFont(Font source, Font target)
	{
		target.Bold = source.Bold;
		target.Italic = source.Italic;
		target.Strike = source.Strike;
		target.Condense = source.Condense;
		target.Extend = source.Extend;
		target.Outline = source.Outline;
		target.Shadow = source.Shadow;
		target.Underline = source.Underline;
		target.VerticalTextAlignment = source.VerticalTextAlignment;
		target.FontSize = source.FontSize;
		target.Color = ((source.Color == null) ? null : ((Color)source.Color.Clone()));
		target.FontName = source.FontName;
		target.FontFamilyNumbering = source.FontFamilyNumbering;
		target.FontCharSet = source.FontCharSet;
		target.FontScheme = source.FontScheme;
	}

	/// <summary>
	/// Emits one child element for each property that differs from its implied default. Flags are
	/// written only when true, underline only when not None, vertical alignment only when not
	/// Baseline, and family and charset only when non-zero. Size, color, name and scheme are
	/// written whenever present. For example, a font with Bold = false and Italic = true produces
	/// only the italic child, because a false flag is represented by the element's absence.
	/// Children are appended in the fixed order of these checks, whatever order the properties were
	/// set in.
	/// </summary>
	public static void WriteFontElements(Font source, FontElement target)
	{
		if (source.Bold.HasValue)
		{
			if (source.Bold.Value)
			{
				BoldElement bold = new BoldElement();
				target.a(new XmlNode[] { bold });
				WriteOptionalBool(source.Bold, bold);
			}
		}
		if (source.Italic.HasValue && source.Italic.Value)
		{
			BoolAttributeTarget italic = new BoolAttributeTarget();
			target.a(new XmlNode[] { italic });
			WriteNullableBool(source.Italic, italic);
		}
		if (source.Strike.HasValue && source.Strike.Value)
		{
			BoolValueSetter strike = new BoolValueSetter();
			target.a(new XmlNode[] { strike });
			WriteNullableBool(source.Strike, strike);
		}
		if (source.Condense.HasValue && source.Condense.Value)
		{
			BooleanValueSink condense = new BooleanValueSink();
			target.a(new XmlNode[] { condense });
			WriteBooleanValue(source.Condense, condense);
		}
		if (source.Extend.HasValue && source.Extend.Value)
		{
			BooleanAttributeWriter extend = new BooleanAttributeWriter();
			target.a(new XmlNode[] { extend });
			WriteBooleanAttribute(source.Extend, extend);
		}
		if (source.Outline.HasValue && source.Outline.Value)
		{
			BoolPropertyTarget outline = new BoolPropertyTarget();
			target.a(new XmlNode[] { outline });
			WriteNullableBoolFlag(source.Outline, outline);
		}
		if (source.Shadow.HasValue && source.Shadow.Value)
		{
			ShadowElement shadow = new ShadowElement();
			target.a(new XmlNode[] { shadow });
			WriteShadowFlag(source.Shadow, shadow);
		}
		if (source.Underline.HasValue && source.Underline.Value != UnderlineType.None)
		{
			UnderlineElement underline = new UnderlineElement();
			target.a(new XmlNode[] { underline });
			WriteUnderline(source.Underline, underline);
		}
		if (source.VerticalTextAlignment.HasValue)
		{
			if (source.VerticalTextAlignment.Value != VerticalAlignmentRunType.Baseline)
			{
				VerticalAlignElement verticalAlign = new VerticalAlignElement();
				target.a(new XmlNode[] { verticalAlign });
				WriteVerticalAlignment(source.VerticalTextAlignment, verticalAlign);
			}
		}
		if (source.FontSize.HasValue)
		{
			FontSizeElement fontSize = new FontSizeElement();
			target.a(new XmlNode[] { fontSize });
			WriteFontSize(source.FontSize, fontSize);
		}
		if (source.Color != null)
		{
			ColorElement color = new ColorElement();
			target.a(new XmlNode[] { color });
			WriteColor(source.Color, color);
		}
		if (source.FontName != null)
		{
			FontNameElement fontName = new FontNameElement();
			target.a(new XmlNode[] { fontName });
			WriteFontName(source.FontName, fontName);
		}
		if (source.FontFamilyNumbering.HasValue && source.FontFamilyNumbering.Value != 0)
		{
			FontFamilyElement fontFamily = new FontFamilyElement();
			target.a(new XmlNode[] { fontFamily });
			WriteFontFamily(source.FontFamilyNumbering, fontFamily);
		}
		if (source.FontCharSet.HasValue && source.FontCharSet.Value != 0)
		{
			FontCharSetElement fontCharSet = new FontCharSetElement();
			target.a(new XmlNode[] { fontCharSet });
			WriteFontCharSet(source.FontCharSet, fontCharSet);
		}
		if (source.FontScheme.HasValue)
		{
			FontSchemeElement fontScheme = new FontSchemeElement();
			target.a(new XmlNode[] { fontScheme });
			WriteFontScheme(source.FontScheme, fontScheme);
		}
	}

	/// <summary>
	/// Children are dispatched on their local name, and unknown names are ignored. Properties whose
	/// element is absent are left unchanged on the target. A repeated element overwrites the value
	/// read from an earlier one.
	/// </summary>
	public static void ReadFontElements(FontElement source, Font target)
	{
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string text = node.ElementLocalName();
			switch (text)
			{
			case "b":
				// For each flag element, the null branch sets the flag to true, matching the write
				// side, where an element exists only for a true flag; the other branch converts
				// the stored value, so an explicit false still reads as false.
				if (((BoldElement)node).a() != null)
				{
					target.Bold = BoolValue.b(((BoldElement)node).a());
				}
				else
				{
					target.Bold = true;
				}
				break;
			case "color":
				ReadColor((ColorElement)node, out Color color);
				target.Color = color;
				break;
			case "condense":
				if (((BooleanValueSink)node).a() != null)
				{
					target.Condense = BoolValue.b(((BooleanValueSink)node).a());
				}
				else
				{
					target.Condense = true;
				}
				break;
			case "extend":
				if (((BooleanAttributeWriter)node).a() != null)
				{
					target.Extend = BoolValue.b(((BooleanAttributeWriter)node).a());
				}
				else
				{
					target.Extend = true;
				}
				break;
			case "charset":
				ReadFontCharSet((FontCharSetElement)node, out int? fontCharSet);
				target.FontCharSet = fontCharSet;
				break;
			case "family":
				ReadFontFamily((FontFamilyElement)node, out int? fontFamilyNumbering);
				target.FontFamilyNumbering = fontFamilyNumbering;
				break;
			case "name":
				ReadFontName((FontNameElement)node, out string fontName);
				target.FontName = fontName;
				break;
			case "scheme":
				ReadFontScheme((FontSchemeElement)node, out FontSchemeType? fontScheme);
				target.FontScheme = fontScheme;
				break;
			// Unlike the flag cases, the null branch here leaves FontSize unchanged instead of
			// supplying a default.
			case "sz":
				if (((FontSizeElement)node).a() != null)
				{
					target.FontSize = new double?(DoubleValue2.b(((FontSizeElement)node).a()));
				}
				break;
			case "i":
				if (((BoolAttributeTarget)node).a() != null)
				{
					target.Italic = BoolValue.b(((BoolAttributeTarget)node).a());
				}
				else
				{
					target.Italic = true;
				}
				break;
			case "outline":
				if (((BoolPropertyTarget)node).a() != null)
				{
					target.Outline = BoolValue.b(((BoolPropertyTarget)node).a());
				}
				else
				{
					target.Outline = true;
				}
				break;
			case "shadow":
				if (((ShadowElement)node).a() != null)
				{
					target.Shadow = BoolValue.b(((ShadowElement)node).a());
				}
				else
				{
					target.Shadow = true;
				}
				break;
			case "strike":
				if (((BoolValueSetter)node).a() != null)
				{
					target.Strike = BoolValue.b(((BoolValueSetter)node).a());
				}
				else
				{
					target.Strike = true;
				}
				break;
			case "u":
				ReadUnderline((UnderlineElement)node, out UnderlineType? underline);
				target.Underline = underline;
				break;
			case "vertAlign":
				ReadVerticalAlignment((VerticalAlignElement)node, out VerticalAlignmentRunType? verticalTextAlignment);
				target.VerticalTextAlignment = verticalTextAlignment;
				break;
			}
		}
	}

	/// <summary>
	/// A null source leaves the element without a value, which ReadFontCharSet then reads back as
	/// null.
	/// </summary>
	public static void WriteFontCharSet(int? source, FontCharSetElement target)
	{
		if (source.HasValue)
		{
			target.a(IntConverter.a(source.Value));
		}
	}

	/// <summary>
	/// Starting from null means a missing or empty attribute yields null rather than zero; the
	/// family, name, scheme and size readers follow the same pattern.
	/// </summary>
	public static void ReadFontCharSet(FontCharSetElement source, out int? target)
	{
		target = null;
		if (source.a() != null && source.a().HasValueCore())
		{
			target = new int?(source.a().a());
		}
	}

	/// <summary>
	/// Unlike WriteFontFamily, this always makes the call and passes null when there is no value.
	/// </summary>
	public static void WriteIntegerValue(int? source, FontFamilyNode target)
	{
		target.a(source.HasValue ? IntConverter.a(source.GetValueOrDefault()) : null);
	}

	public static void CopyEmptyValue(FontFamilyNode source, FontFamilyNode target)
	{
	}

	public static void WriteFontFamily(int? source, FontFamilyElement target)
	{
		if (source.HasValue)
		{
			target.a(IntConverter.a(source.Value));
		}
	}

	public static void ReadFontFamily(FontFamilyElement source, out int? target)
	{
		target = null;
		if (source.a() != null && source.a().HasValueCore())
		{
			target = new int?(source.a().a());
		}
	}

	public static void WriteFontName(string source, FontNameElement target)
	{
		if (source != null)
		{
			target.a(StringValue.a(source));
		}
	}

	public static void ReadFontName(FontNameElement source, out string target)
	{
		target = null;
		if (source.a() != null && source.a().HasValueCore())
		{
			target = source.a().a();
		}
	}

	/// <summary>
	/// The count attribute is written first, from the collection's Count; then each non-null Font
	/// becomes a font child in enumeration order.
	/// </summary>
	public static void WriteFonts(Fonts source, FontsElement target)
	{
		target.a(UIntValue.a((uint)source.Count));
		if (source.KnownFonts.HasValue)
		{
			target.a(BoolValue.a(source.KnownFonts.Value));
		}
		foreach (Font font in source)
		{
			if (font != null)
			{
				FontElement element = new FontElement();
				target.a(new XmlNode[] { element });
				WriteFontElements(font, element);
			}
		}
	}

	/// <summary>
	/// The count attribute is not read back. The list size comes only from the number of font
	/// children, so two font elements yield two fonts whatever count says.
	/// </summary>
	public static void ReadFonts(FontsElement source, Fonts target)
	{
		if (source.b() != null && source.b().HasValueCore())
		{
			target.KnownFonts = source.b().a();
		}
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string text;
			if ((text = node.ElementLocalName()) != null && text == "font")
			{
				Font item = new Font();
				ReadFontElements((FontElement)node, item);
				target.Add(item);
			}
		}
	}

	public static void WriteFontScheme(FontSchemeType? source, FontSchemeElement target)
	{
		if (source.HasValue)
		{
			// As with calendar types, the cast relies on FontSchemeType and FontSchemeValue
			// sharing underlying values; ReadFontScheme casts back.
			target.a(EnumConverter<FontSchemeValue>.b((FontSchemeValue)source.Value));
		}
	}

	public static void ReadFontScheme(FontSchemeElement source, out FontSchemeType? target)
	{
		target = null;
		if (source.a() != null && source.a().HasValueCore())
		{
			target = (FontSchemeType?)source.a().a();
		}
	}

	/// <summary>
	/// Passes null when no size is given, rather than skipping the call as the charset and family
	/// writers do.
	/// </summary>
	public static void WriteFontSize(double? source, FontSizeElement target)
	{
		target.a(source.HasValue ? DoubleValue2.a(source.GetValueOrDefault()) : null);
	}

	public static void ReadFontSize(FontSizeElement source, out double? target)
	{
		target = null;
		if (source.a() != null && source.a().HasValueCore())
		{
			target = new double?(source.a().a());
		}
	}

	/// <summary>
	/// Casting the target to ColorBase routes every color element, whether in fonts or in gradient
	/// stops, through the one shared base overload.
	/// </summary>
	public static void WriteColor(Color source, ColorTarget target)
	{
		WriteColorElement(source, (ColorBase)target);
	}

	public static void ReadColor(ColorTarget source, out Color target)
	{
		ReadColorElement((ColorBase)source, out target);
	}

	public static void WriteNameValue(string source, FormulaElement target)
	{
		target.SetText(source);
	}

	public static void ReadNameValue(FormulaElement source, out string target)
	{
		target = source.Text();
	}

	public static void WriteHeaderValue(string source, Formula1Element target)
	{
		target.SetText(source);
	}

	public static void ReadHeaderValue(Formula1Element source, out string target)
	{
		target = source.Text();
	}

	public static void WriteFooterValue(string source, FooterElement target)
	{
		target.SetText(source);
	}

	public static void ReadFooterValue(FooterElement source, out string target)
	{
		target = source.Text();
	}

	/// <summary>
	/// The cast to MarkerBase is what selects the base overload. Without it, overload resolution
	/// would pick this same method again and recurse until the stack overflows.
	/// </summary>
	public static void WriteMarker(Marker source, FromMarkerNode target)
	{
		WriteMarker(source, (MarkerBase)target);
	}

	/// <summary>
	/// The same cast keeps this call from resolving back to itself.
	/// </summary>
	public static void ReadMarker(FromMarkerNode source, Marker target)
	{
		ReadMarker((MarkerBase)source, target);
	}

	/// <summary>
	/// A note whose text is null still produces an element, only without the attribute, because
	/// WriteFunctionGroups has already appended the element before this runs.
	/// </summary>
	public static void WriteFunctionGroupItem(Note source, FunctionGroupItemElement target)
	{
		if (source.Text() != null)
		{
			target.a(StringValue.a(source.Text()));
		}
	}

	public static void ReadFunctionGroupItem(FunctionGroupItemElement source, Note target)
	{
		if (source.a() != null && source.a().HasValueCore())
		{
			target.Text(source.a().a());
		}
	}

	/// <summary>
	/// StartIndex is written only when non-null, and each non-null note becomes one child element
	/// in enumeration order.
	/// </summary>
	public static void WriteFunctionGroups(NoteList source, FunctionGroupsElement target)
	{
		if (source.StartIndex() != null)
		{
			target.a(UIntValue.a(source.StartIndex().Value));
		}
		foreach (Note note in source)
		{
			if (note != null)
			{
				FunctionGroupItemElement element = new FunctionGroupItemElement();
				target.a(new XmlNode[] { element });
				WriteFunctionGroupItem(note, element);
			}
		}
	}

	/// <summary>
	/// Children named functionGroup become new notes appended in document order; other children are
	/// ignored.
	/// </summary>
	public static void ReadFunctionGroups(FunctionGroupsElement source, NoteList target)
	{
		if (source.a() != null && source.a().HasValueCore())
		{
			target.StartIndex(new uint?(source.a().a()));
		}
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string text;
			if ((text = node.ElementLocalName()) != null && text == "functionGroup")
			{
				Note item = new Note();
				ReadFunctionGroupItem((FunctionGroupItemElement)node, item);
				target.Add(item);
			}
		}
	}

	/// <summary>
	/// Unlike CopyFont, only values present in the source are copied, so a source with Top = null
	/// keeps whatever Top the target already had. A non-null stop is copied into a new GradientStop
	/// rather than shared, and a null stop leaves the target's stop in place.
	/// </summary>
	public static void CopyGradientFill(GradientFill source, GradientFill target)
	{
		if (source.Bottom.HasValue)
		{
			target.Bottom = source.Bottom.Value;
		}
		if (source.Type.HasValue)
		{
			target.Type = source.Type.Value;
		}
		if (source.Degree.HasValue)
		{
			target.Degree = source.Degree.Value;
		}
		if (source.Left.HasValue)
		{
			target.Left = source.Left.Value;
		}
		if (source.Right.HasValue)
		{
			target.Right = source.Right.Value;
		}
		if (source.Top.HasValue)
		{
			target.Top = source.Top.Value;
		}
		if (source.GradientStop != null)
		{
			GradientStop gradientStop = new GradientStop();
			target.GradientStop = gradientStop;
			CopyGradientStop(source.GradientStop, gradientStop);
		}
	}

	/// <summary>
	/// Each present value becomes its own attribute. At most one stop child is written, because the
	/// model holds a single GradientStop.
	/// </summary>
	public static void WriteGradientFill(GradientFill source, GradientFillElement2 target)
	{
		if (source.Bottom.HasValue)
		{
			target.d(DoubleValue2.a(source.Bottom.Value));
		}
		if (source.Type.HasValue)
		{
			// The model's gradient type is cast through its numeric value into InterpolationKind,
			// and ReadGradientFill casts it back to GradientType.
			target.a(EnumConverter<InterpolationKind>.b((InterpolationKind)source.Type.Value));
		}
		if (source.Degree.HasValue)
		{
			target.e(DoubleValue2.a(source.Degree.Value));
		}
		if (source.Left.HasValue)
		{
			target.b(DoubleValue2.a(source.Left.Value));
		}
		if (source.Right.HasValue)
		{
			target.c(DoubleValue2.a(source.Right.Value));
		}
		if (source.Top.HasValue)
		{
			target.a(DoubleValue2.a(source.Top.Value));
		}
		if (source.GradientStop != null)
		{
			GradientStopElement stop = new GradientStopElement();
			target.a(new XmlNode[] { stop });
			WriteGradientStop(source.GradientStop, stop);
		}
	}

	/// <summary>
	/// Absent attributes leave target values as they were. Each stop child replaces the previous
	/// one, so with several stop elements only the last is kept.
	/// </summary>
	public static void ReadGradientFill(GradientFillElement2 source, GradientFill target)
	{
		if (source.c() != null && source.c().HasValueCore())
		{
			target.Bottom = new double?(source.c().a());
		}
		if (source.j() != null && source.j().HasValueCore())
		{
			target.Degree = new double?(source.j().a());
		}
		if (source.n() != null && source.n().HasValueCore())
		{
			target.Left = new double?(source.n().a());
		}
		if (source.g() != null && source.g().HasValueCore())
		{
			target.Right = new double?(source.g().a());
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Top = new double?(source.b().a());
		}
		if (source.a() != null && source.a().HasValueCore())
		{
			target.Type = (GradientType?)source.a().a();
		}
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string text;
			if ((text = node.ElementLocalName()) != null && text == "stop")
			{
				target.GradientStop = new GradientStop();
				ReadGradientStop((GradientStopElement)node, target.GradientStop);
			}
		}
	}

	/// <summary>
	/// Position is copied only when set, and the color is cloned only when present; either one
	/// missing leaves the target's own value in place.
	/// </summary>
	public static void CopyGradientStop(GradientStop source, GradientStop target)
	{
		if (source.Position.HasValue)
		{
			target.Position = source.Position.Value;
		}
		if (source.Color != null)
		{
			target.Color = (Color)source.Color.Clone();
		}
	}

	/// <summary>
	/// Position becomes an attribute, and the color becomes a nested child element written through
	/// WriteColor.
	/// </summary>
	public static void WriteGradientStop(GradientStop source, GradientStopElement target)
	{
		if (source.Position.HasValue)
		{
			target.a(DoubleValue2.a(source.Position.Value));
		}
		if (source.Color != null)
		{
			ColorElement color = new ColorElement();
			target.a(new XmlNode[] { color });
			WriteColor(source.Color, color);
		}
	}

	/// <summary>
	/// A later color child replaces an earlier one, and with no color child the target keeps its
	/// existing Color.
	/// </summary>
	public static void ReadGradientStop(GradientStopElement source, GradientStop target)
	{
		if (source.a() != null && source.a().HasValueCore())
		{
			target.Position = source.a().a();
		}
		foreach (XmlNode node in source.ChildNodeArray())
		{
			string text;
			if ((text = node.ElementLocalName()) != null && text == "color")
			{
				ReadColor((ColorElement)node, out Color color);
				target.Color = color;
			}
		}
	}

	/// <summary>
	/// The four boolean settings become attributes when set. Each non-null text then becomes a
	/// child element, in the fixed order odd header, odd footer, even header, even footer, first
	/// header, first footer. An empty string is still written, since only null is skipped.
	/// </summary>
	public static void WriteHeaderFooter(HeaderFooter source, HeaderFooterElement target)
	{
		if (source.AlignWithMargins.HasValue)
		{
			target.a(BoolValue.a(source.AlignWithMargins.Value));
		}
		if (source.DifferentFirst.HasValue)
		{
			target.b(BoolValue.a(source.DifferentFirst.Value));
		}
		if (source.DifferentOddEven.HasValue)
		{
			target.d(BoolValue.a(source.DifferentOddEven.Value));
		}
		if (source.ScaleWithDoc.HasValue)
		{
			target.c(BoolValue.a(source.ScaleWithDoc.Value));
		}
		if (source.OddHeader != null)
		{
			OddHeaderElement oddHeader = new OddHeaderElement();
			target.a(oddHeader);
			WriteHeaderText(source.OddHeader, oddHeader);
		}
		if (source.OddFooter != null)
		{
			OddFooterElement oddFooter = new OddFooterElement();
			target.a(oddFooter);
			WriteFooterText(source.OddFooter, oddFooter);
		}
		if (source.EvenHeader != null)
		{
			EvenHeaderElement evenHeader = new EvenHeaderElement();
			target.a(new XmlNode[] { evenHeader });
			WriteFormulaTextAlternate(source.EvenHeader, evenHeader);
		}
		if (source.EvenFooter != null)
		{
			EvenFooterElement evenFooter = new EvenFooterElement();
			target.a(evenFooter);
			WriteFormulaText(source.EvenFooter, evenFooter);
		}
		if (source.FirstHeader != null)
		{
			FirstHeaderNode firstHeader = new FirstHeaderNode();
			target.a(firstHeader);
			WriteFooterText(source.FirstHeader, firstHeader);
		}
		if (source.FirstFooter != null)
		{
			FirstFooterNode firstFooter = new FirstFooterNode();
			target.a(firstFooter);
			WriteHeaderText(source.FirstFooter, firstFooter);
		}
	}
}
