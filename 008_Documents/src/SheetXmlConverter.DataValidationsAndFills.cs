/*
 * Converts spreadsheet model objects to and from their XML element wrappers for data validations,
 * defined names, differential formats, fills, filters and file version data. Each Write method
 * copies only the model properties that are set onto the element as wrapped attribute values,
 * creates and attaches child elements, and then recurses into them. Each Read method copies an
 * attribute only when its wrapper exists and reports a value, then walks the child nodes by local
 * name and ignores names it does not know. The collection writers emit one child per non-null
 * item, and the collection readers build a new model object for each matching child in document
 * order. Enum values cross between model and XML enums by cast, which keeps the underlying number.
 */
using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter
{
	/// <summary>
	/// Only properties that are set are copied. A null reference or an empty nullable makes no call
	/// on the element, so anything already on target stays. Enums cross by an explicit cast, which
	/// keeps the underlying number, so the model enum and the XML enum must be numbered alike: an
	/// ErrorStyle whose underlying value is 2 becomes the MessageIcon whose value is 2.
	/// </summary>
	public static void WriteDataValidation(DataValidation source, DataValidationElement target)
	{
		bool? allowBlank = source.AllowBlank;
		if (allowBlank.HasValue)
		{
			target.a(BoolValue.a(source.AllowBlank.Value));
		}
		if (source.Error != null)
		{
			target.d(StringValue.a(source.Error));
		}
		DataValidationErrorStyleType? errorStyle = source.ErrorStyle;
		if (errorStyle.HasValue)
		{
			target.a(EnumConverter<MessageIcon>.b((MessageIcon)source.ErrorStyle.Value));
		}
		if (source.ErrorTitle != null)
		{
			target.a(StringValue.a(source.ErrorTitle));
		}
		DataValidationImeModeType? imeMode = source.ImeMode;
		if (imeMode.HasValue)
		{
			target.a(EnumConverter<ImeMode2>.b((ImeMode2)source.ImeMode.Value));
		}
		DataValidationOperatorType? @operator = source.Operator;
		if (@operator.HasValue)
		{
			target.a(EnumConverter<ComparisonOperator>.b((ComparisonOperator)source.Operator.Value));
		}
		if (source.Prompt != null)
		{
			target.b(StringValue.a(source.Prompt));
		}
		if (source.PromptTitle != null)
		{
			target.c(StringValue.a(source.PromptTitle));
		}
		if (source.SequenceOfReferences != null)
		{
			// Each reference string becomes its own StringValue. A SequenceOfReferences that is
			// empty but not null still hands the element an empty list.
			target.a(new ElementList<StringValue>());
			foreach (string sequenceOfReference in source.SequenceOfReferences)
			{
				target.n().a().Add(new StringValue(sequenceOfReference));
			}
		}
		bool? showDropDown = source.ShowDropDown;
		if (showDropDown.HasValue)
		{
			target.c(BoolValue.a(source.ShowDropDown.Value));
		}
		bool? showErrorMessage = source.ShowErrorMessage;
		if (showErrorMessage.HasValue)
		{
			target.d(BoolValue.a(source.ShowErrorMessage.Value));
		}
		bool? showInputMessage = source.ShowInputMessage;
		if (showInputMessage.HasValue)
		{
			target.b(BoolValue.a(source.ShowInputMessage.Value));
		}
		DataValidationType? type = source.Type;
		if (type.HasValue)
		{
			target.a(EnumConverter<ValidationType>.b((ValidationType)source.Type.Value));
		}
		if (source.Formula1 != null)
		{
			// The formula child is attached to target first and filled afterwards. Formula1 goes
			// through the header writer and Formula2 through the footer writer, and
			// ReadDataValidation pairs them the same way by element name.
			Formula1Element formula1 = new Formula1Element();
			target.a(new XmlNode[] { formula1 });
			WriteHeaderValue(source.Formula1, formula1);
		}
		if (source.Formula2 != null)
		{
			FooterElement formula2 = new FooterElement();
			target.a(new XmlNode[] { formula2 });
			WriteFooterValue(source.Formula2, formula2);
		}
	}

	/// <summary>
	/// Each attribute is copied only when its wrapper is non-null and HasValueCore is true, so
	/// absent attributes leave target's current values in place. Enum attributes are cast back to
	/// the model enums by their underlying number.
	/// </summary>
	public static void ReadDataValidation(DataValidationElement source, DataValidation target)
	{
		if (source.w() != null && source.w().HasValueCore())
		{
			target.AllowBlank = source.w().a();
		}
		if (source.u() != null && source.u().HasValueCore())
		{
			target.Error = source.u().a();
		}
		if (source.s() != null && source.s().HasValueCore())
		{
			target.ErrorStyle = (DataValidationErrorStyleType)source.s().a();
		}
		if (source.r() != null && source.r().HasValueCore())
		{
			target.ErrorTitle = source.r().a();
		}
		if (source.o() != null && source.o().HasValueCore())
		{
			target.ImeMode = (DataValidationImeModeType)source.o().a();
		}
		if (source.g() != null && source.g().HasValueCore())
		{
			target.Operator = (DataValidationOperatorType)source.g().a();
		}
		if (source.v() != null && source.v().HasValueCore())
		{
			target.Prompt = source.v().a();
		}
		if (source.c() != null && source.c().HasValueCore())
		{
			target.PromptTitle = source.c().a();
		}
		// An empty list is treated like a missing one. Items are appended to any list target
		// already holds, so reading twice into the same target doubles the references.
		if (source.n() != null && source.n().a().Count > 0)
		{
			if (target.SequenceOfReferences == null)
			{
				target.SequenceOfReferences = new List<string>();
			}
			foreach (StringValue item in source.n().a())
			{
				target.SequenceOfReferences.Add(item.a());
			}
		}
		if (source.p() != null && source.p().HasValueCore())
		{
			target.ShowDropDown = source.p().a();
		}
		if (source.j() != null && source.j().HasValueCore())
		{
			target.ShowErrorMessage = source.j().a();
		}
		if (source.a() != null && source.a().HasValueCore())
		{
			target.ShowInputMessage = source.a().a();
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Type = (DataValidationType)source.b().a();
		}
		// Children are matched by local name. Nodes without a name and unknown names are skipped,
		// and a second formula1 or formula2 overwrites the value read from the first.
		foreach (XmlNode item2 in source.ChildNodeArray())
		{
			string text;
			if ((text = item2.ElementLocalName()) == null)
			{
				continue;
			}
			string formula1;
			switch (text)
			{
			default:
				continue;
			case "formula1":
				ReadHeaderValue((Formula1Element)item2, out formula1);
				target.Formula1 = formula1;
				continue;
			// Only formula2 breaks out of the switch to the footer read below. Every other case
			// continues the loop.
			case "formula2":
				break;
			}
			string formula2;
			ReadFooterValue((FooterElement)item2, out formula2);
			target.Formula2 = formula2;
		}
	}

	/// <summary>
	/// Writes the count attribute from source.Count, then the optional sheet-level attributes, then
	/// one dataValidation child per non-null item in enumeration order.
	/// </summary>
	public static void WriteDataValidations(DataValidations source, DataValidationsElement target)
	{
		target.a(UIntValue.a((uint)source.Count));
		bool? disablePrompts = source.DisablePrompts;
		if (disablePrompts.HasValue)
		{
			target.a(BoolValue.a(source.DisablePrompts.Value));
		}
		int? xWindow = source.XWindow;
		if (xWindow.HasValue)
		{
			// The int is cast to uint. In the default unchecked context a negative XWindow such as
			// -1 becomes 4294967295, and ReadDataValidations casts that back to -1.
			target.c(UIntValue.a((uint)source.XWindow.Value));
		}
		int? yWindow = source.YWindow;
		if (yWindow.HasValue)
		{
			target.b(UIntValue.a((uint)source.YWindow.Value));
		}
		foreach (DataValidation item in source)
		{
			if (item != null)
			{
				DataValidationElement element = new DataValidationElement();
				target.a(new XmlNode[] { element });
				WriteDataValidation(item, element);
			}
		}
	}

	/// <summary>
	/// The count attribute is not read. Target gains one DataValidation per dataValidation child,
	/// in document order, added after whatever it already holds. Other children are ignored.
	/// </summary>
	public static void ReadDataValidations(DataValidationsElement source, DataValidations target)
	{
		if (source.g() != null && source.g().HasValueCore())
		{
			target.DisablePrompts = source.g().a();
		}
		if (source.c() != null && source.c().HasValueCore())
		{
			target.XWindow = (int)source.c().a();
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.YWindow = (int)source.b().a();
		}
		foreach (XmlNode item in source.ChildNodeArray())
		{
			string text = item.ElementLocalName();
			if (text != null && text == "dataValidation")
			{
				DataValidation dataValidation = new DataValidation();
				ReadDataValidation((DataValidationElement)item, dataValidation);
				target.Add(dataValidation);
			}
		}
	}

	/// <summary>
	/// Follows the same presence rule as the other writers. Reference becomes the element's text
	/// content rather than an attribute, and a null Reference leaves the text unset.
	/// </summary>
	public static void WriteDefinedName(DefinedName source, DefinedNameElement target)
	{
		if (source.Comment != null)
		{
			target.c(StringValue.a(source.Comment));
		}
		if (source.CustomMenu != null)
		{
			target.d(StringValue.a(source.CustomMenu));
		}
		if (source.Description != null)
		{
			target.e(StringValue.a(source.Description));
		}
		bool? function = source.Function;
		if (function.HasValue)
		{
			target.e(BoolValue.a(source.Function.Value));
		}
		uint? functionGroupId = source.FunctionGroupId;
		if (functionGroupId.HasValue)
		{
			target.a(UIntValue.a(source.FunctionGroupId.Value));
		}
		if (source.Help != null)
		{
			target.b(StringValue.a(source.Help));
		}
		bool? hidden = source.Hidden;
		if (hidden.HasValue)
		{
			target.b(BoolValue.a(source.Hidden.Value));
		}
		int? localSheetId = source.LocalSheetId;
		if (localSheetId.HasValue)
		{
			// The same int-to-uint cast as XWindow applies, so ReadDefinedName's cast back to int
			// restores negative values.
			target.b(UIntValue.a((uint)source.LocalSheetId.Value));
		}
		if (source.Name != null)
		{
			target.g(StringValue.a(source.Name));
		}
		bool? publishToServer = source.PublishToServer;
		if (publishToServer.HasValue)
		{
			target.f(BoolValue.a(source.PublishToServer.Value));
		}
		if (source.ShortcutKey != null)
		{
			target.a(StringValue.a(source.ShortcutKey));
		}
		if (source.StatusBar != null)
		{
			target.f(StringValue.a(source.StatusBar));
		}
		bool? vbProcedure = source.VbProcedure;
		if (vbProcedure.HasValue)
		{
			target.c(BoolValue.a(source.VbProcedure.Value));
		}
		bool? workbookParameter = source.WorkbookParameter;
		if (workbookParameter.HasValue)
		{
			target.d(BoolValue.a(source.WorkbookParameter.Value));
		}
		bool? xlm = source.Xlm;
		if (xlm.HasValue)
		{
			target.a(BoolValue.a(source.Xlm.Value));
		}
		if (source.Reference != null)
		{
			target.SetText(source.Reference);
		}
	}

	/// <summary>
	/// Attributes are copied only when present and holding a value. Reference is taken whenever
	/// Text() is non-null, so if the text comes back empty, Reference becomes an empty string
	/// rather than staying null.
	/// </summary>
	public static void ReadDefinedName(DefinedNameElement source, DefinedName target)
	{
		if (source.t() != null && source.t().HasValueCore())
		{
			target.Comment = source.t().a();
		}
		if (source.p() != null && source.p().HasValueCore())
		{
			target.CustomMenu = source.p().a();
		}
		if (source.r() != null && source.r().HasValueCore())
		{
			target.Description = source.r().a();
		}
		if (source.s() != null && source.s().HasValueCore())
		{
			target.Function = source.s().a();
		}
		if (source.u() != null && source.u().HasValueCore())
		{
			target.FunctionGroupId = source.u().a();
		}
		if (source.g() != null && source.g().HasValueCore())
		{
			target.Help = source.g().a();
		}
		if (source.o() != null && source.o().HasValueCore())
		{
			target.Hidden = source.o().a();
		}
		if (source.j() != null && source.j().HasValueCore())
		{
			target.LocalSheetId = (int)source.j().a();
		}
		if (source.w() != null && source.w().HasValueCore())
		{
			target.Name = source.w().a();
		}
		if (source.v() != null && source.v().HasValueCore())
		{
			target.PublishToServer = source.v().a();
		}
		if (source.c() != null && source.c().HasValueCore())
		{
			target.ShortcutKey = source.c().a();
		}
		if (source.q() != null && source.q().HasValueCore())
		{
			target.StatusBar = source.q().a();
		}
		if (source.a() != null && source.a().HasValueCore())
		{
			target.VbProcedure = source.a().a();
		}
		if (source.n() != null && source.n().HasValueCore())
		{
			target.WorkbookParameter = source.n().a();
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Xlm = source.b().a();
		}
		if (source.Text() != null)
		{
			target.Reference = source.Text();
		}
	}

	/// <summary>
	/// Null entries are skipped, and no count attribute is written, so the element holds only the
	/// non-null names in enumeration order.
	/// </summary>
	public static void WriteDefinedNames(DefinedNames source, DefinedNamesElement target)
	{
		foreach (DefinedName item in source)
		{
			if (item != null)
			{
				DefinedNameElement element = new DefinedNameElement();
				target.a(new XmlNode[] { element });
				WriteDefinedName(item, element);
			}
		}
	}

	/// <summary>
	/// Only children named definedName are read. Each becomes a new DefinedName appended to target
	/// in document order.
	/// </summary>
	public static void ReadDefinedNames(DefinedNamesElement source, DefinedNames target)
	{
		foreach (XmlNode item in source.ChildNodeArray())
		{
			string text = item.ElementLocalName();
			if (text != null && text == "definedName")
			{
				DefinedName definedName = new DefinedName();
				ReadDefinedName((DefinedNameElement)item, definedName);
				target.Add(definedName);
			}
		}
	}

	/// <summary>
	/// The cast to BorderBase selects the base overload. Without it, overload resolution would pick
	/// this more specific method again and it would call itself without end.
	/// </summary>
	public static void WriteBorder(Border source, DiagonalBorder2 target)
	{
		WriteBorder(source, (BorderBase)target);
	}

	/// <summary>
	/// The cast selects the BorderBase reader for the same reason as in WriteBorder; without it
	/// this method would call itself.
	/// </summary>
	public static void ReadBorder(DiagonalBorder2 source, Border target)
	{
		ReadBorder((BorderBase)source, target);
	}

	/// <summary>
	/// The differential format's contents are written as child elements through the shared
	/// CellFormatBase property writer.
	/// </summary>
	public static void WriteDifferentialFormat(CellFormat3 source, DifferentialFormat target)
	{
		WriteDifferentialFormatProperties(source, (CellFormatBase)target);
	}

	public static void ReadDifferentialFormat(DifferentialFormat source, CellFormat3 target)
	{
		ReadDifferentialFormatProperties((CellFormatBase)source, target);
	}

	/// <summary>
	/// The count attribute comes from source.Count, and a dxf child is written for each non-null
	/// item.
	/// </summary>
	public static void WriteDifferentialFormats(CellFormatList source, DifferentialFormats target)
	{
		target.Count(UIntValue.a((uint)source.Count));
		foreach (CellFormat3 item in source)
		{
			if (item != null)
			{
				DifferentialFormat format = new DifferentialFormat();
				target.a(new XmlNode[] { format });
				WriteDifferentialFormat(item, format);
			}
		}
	}

	/// <summary>
	/// Only children named dxf are read. Each becomes a new CellFormat3 appended to target in
	/// document order.
	/// </summary>
	public static void ReadDifferentialFormats(DifferentialFormats source, CellFormatList target)
	{
		foreach (XmlNode item in source.ChildNodeArray())
		{
			string text = item.ElementLocalName();
			if (text != null && text == "dxf")
			{
				CellFormat3 format = new CellFormat3();
				ReadDifferentialFormat((DifferentialFormat)item, format);
				target.Add(format);
			}
		}
	}

	/// <summary>
	/// Children are written in a fixed order: font, numFmt, fill, alignment, border, protection,
	/// each only when its accessor returns non-null. The reader dispatches by name, so it does not
	/// rely on this order.
	/// </summary>
	public static void WriteDifferentialFormatProperties(CellFormat3 source, CellFormatBase target)
	{
		if (source.FontStyle() != null)
		{
			FontElement font = new FontElement();
			target.a(new XmlNode[] { font });
			WriteFontElements(source.FontStyle(), font);
		}
		if (source.NumberFormat() != null)
		{
			NumberFormatElement2 numberFormat = new NumberFormatElement2();
			target.a(new XmlNode[] { numberFormat });
			WriteNumberingFormat(source.NumberFormat(), numberFormat);
		}
		if (source.FillStyle() != null)
		{
			FillElement fill = new FillElement();
			target.a(new XmlNode[] { fill });
			WriteFill(source.FillStyle(), fill);
		}
		if (source.TextAlignment() != null)
		{
			AlignmentElement alignment = new AlignmentElement();
			target.a(new XmlNode[] { alignment });
			WriteAlignment(source.TextAlignment(), alignment);
		}
		if (source.Border() != null)
		{
			BorderElement border = new BorderElement();
			target.a(new XmlNode[] { border });
			WriteCellBorder(source.Border(), border);
		}
		if (source.Protection() != null)
		{
			ProtectionElement protection = new ProtectionElement();
			target.a(new XmlNode[] { protection });
			WriteToggleFlags(source.Protection(), protection);
		}
	}

	public static void ReadDifferentialFormatProperties(CellFormatBase source, CellFormat3 target)
	{
		foreach (XmlNode item in source.ChildNodeArray())
		{
			string text;
			if ((text = item.ElementLocalName()) == null)
			{
				continue;
			}
			switch (text)
			{
			// Each case hands target a new object and then reads the child into whatever the
			// matching accessor returns.
			case "font":
				target.a(new Font());
				ReadFontElements((FontElement)item, target.FontStyle());
				continue;
			case "numFmt":
				target.a(new NumberingFormat());
				ReadNumberingFormat((NumberFormatElement2)item, target.NumberFormat());
				continue;
			case "fill":
				target.a(new Fill());
				ReadFill((FillElement)item, target.FillStyle());
				continue;
			case "border":
				target.a(new CellBorder());
				ReadCellBorder((BorderElement)item, target.Border());
				continue;
			case "alignment":
				target.a(new Alignment());
				ReadAlignment((AlignmentElement)item, target.TextAlignment());
				continue;
			// Only protection breaks out of the switch to the two lines after it. Every other
			// known case continues, and unknown names reach default and are skipped.
			case "protection":
				break;
			default:
				continue;
			}
			target.a(new BoolPair());
			ReadToggleFlags((ProtectionElement)item, target.Protection());
		}
	}

	/// <summary>
	/// Numeric, date and type attributes are written only when set. Type crosses from the model
	/// enum to DateRangeType by its underlying number.
	/// </summary>
	public static void WriteDynamicFilter(DynamicFilter source, DynamicFilter2 target)
	{
		if (source.MaxVal.HasValue)
		{
			target.MaxVal(DoubleValue2.a(source.MaxVal.Value));
		}
		if (source.MaxValIso.HasValue)
		{
			target.MaxValIso(DateTimeValue.a(source.MaxValIso.Value));
		}
		if (source.Type.HasValue)
		{
			target.Type(EnumConverter<DateRangeType>.b((DateRangeType)source.Type.Value));
		}
		if (source.Val.HasValue)
		{
			target.Val(DoubleValue2.a(source.Val.Value));
		}
		if (source.ValIso.HasValue)
		{
			target.ValIso(DateTimeValue.a(source.ValIso.Value));
		}
	}

	/// <summary>
	/// Mirrors WriteDynamicFilter: each attribute is copied only when present, and Type is cast
	/// back to DynamicFilterType.
	/// </summary>
	public static void ReadDynamicFilter(DynamicFilter2 source, DynamicFilter target)
	{
		if (source.MaxVal() != null && source.MaxVal().HasValueCore())
		{
			target.MaxVal = source.MaxVal().a();
		}
		if (source.MaxValIso() != null && source.MaxValIso().HasValueCore())
		{
			target.MaxValIso = source.MaxValIso().a();
		}
		if (source.Type() != null && source.Type().HasValueCore())
		{
			target.Type = (DynamicFilterType)source.Type().a();
		}
		if (source.Val() != null && source.Val().HasValueCore())
		{
			target.Val = source.Val().a();
		}
		if (source.ValIso() != null && source.ValIso().HasValueCore())
		{
			target.ValIso = source.ValIso().a();
		}
	}

	public static void WriteBorderAlternate(Border source, EndEdge target)
	{
		WriteBorder(source, (BorderBase)target);
	}

	public static void ReadBorderAlternate(EndEdge source, Border target)
	{
		ReadBorder((BorderBase)source, target);
	}

	/// <summary>
	/// The text is stored as content, and the element always gets the same fixed ColumnWidthMode
	/// value whatever the text is. ReadFormulaText reads back only the text.
	/// </summary>
	public static void WriteFormulaText(string text, EvenFooterElement target)
	{
		target.SetText(text);
		target.a(EnumConverter<ColumnWidthMode>.b(ColumnWidthMode.b));
	}

	public static void ReadFormulaText(EvenFooterElement source, out string text)
	{
		text = source.Text();
	}

	/// <summary>
	/// Does the same as WriteFormulaText for the even-header element: it sets the text and the same
	/// fixed ColumnWidthMode value.
	/// </summary>
	public static void WriteFormulaTextAlternate(string text, EvenHeaderElement target)
	{
		target.SetText(text);
		target.a(EnumConverter<ColumnWidthMode>.b(ColumnWidthMode.b));
	}

	public static void ReadFormulaTextAlternate(EvenHeaderElement source, out string text)
	{
		text = source.Text();
	}

	/// <summary>
	/// Unlike the other writers, this always calls the setter. When value has no value it passes
	/// null, so an unset value is handed on as null instead of being skipped.
	/// </summary>
	public static void WriteBooleanAttribute(bool? value, BooleanAttributeWriter target)
	{
		BoolValue boolValue = null;
		if (value.HasValue)
		{
			boolValue = BoolValue.a(value.GetValueOrDefault());
		}
		target.a(boolValue);
	}

	/// <summary>
	/// Writes up to four flags, and any flag without a value is left off the element.
	/// </summary>
	public static void WriteFilterFlags(FontStyle2 source, FileRecoveryPropertiesElement target)
	{
		if (source.Bold().HasValue)
		{
			target.b(BoolValue.a(source.Bold().Value));
		}
		if (source.Italic().HasValue)
		{
			target.c(BoolValue.a(source.Italic().Value));
		}
		if (source.Underline().HasValue)
		{
			target.a(BoolValue.a(source.Underline().Value));
		}
		if (source.Strikethrough().HasValue)
		{
			target.d(BoolValue.a(source.Strikethrough().Value));
		}
	}

	/// <summary>
	/// Flags are read back only when present, wrapped as nullable values for the setters.
	/// </summary>
	public static void ReadFilterFlags(FileRecoveryPropertiesElement source, FontStyle2 target)
	{
		if (source.a() != null && source.a().HasValueCore())
		{
			target.Bold(new bool?(source.a().a()));
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Italic(new bool?(source.b().a()));
		}
		if (source.g() != null && source.g().HasValueCore())
		{
			target.Underline(new bool?(source.g().a()));
		}
		if (source.c() != null && source.c().HasValueCore())
		{
			target.Strikethrough(new bool?(source.c().a()));
		}
	}

	/// <summary>
	/// Each setting is written only when present. Strings go through StringValue, NumberFormat and
	/// Comment through Base64Value, Locale through CellFormatElement, and the unsigned FontSize
	/// through UIntValue.
	/// </summary>
	public static void WriteTop10(FormatSettings source, FileSharingElement target)
	{
		if (source.FontName() != null)
		{
			target.b(StringValue.a(source.FontName()));
		}
		if (source.NumberFormat() != null)
		{
			target.b(Base64Value.a(source.NumberFormat()));
		}
		bool? wrap = source.Wrap();
		if (wrap.HasValue)
		{
			target.a(BoolValue.a(source.Wrap().Value));
		}
		if (source.Locale() != null)
		{
			target.a(CellFormatElement.a(source.Locale()));
		}
		if (source.Comment() != null)
		{
			target.a(Base64Value.a(source.Comment()));
		}
		uint? fontSize = source.FontSize();
		if (fontSize.HasValue)
		{
			target.a(UIntValue.a(source.FontSize().Value));
		}
		if (source.Alignment() != null)
		{
			target.a(StringValue.a(source.Alignment()));
		}
	}

	/// <summary>
	/// Copies each attribute that exists and holds a value into a setter on target. Absent
	/// attributes leave target unchanged.
	/// </summary>
	public static void ReadTop10(FileSharingElement source, FormatSettings target)
	{
		if (source.a() != null && source.a().HasValueCore())
		{
			target.FontName(source.a().a());
		}
		if (source.o() != null && source.o().HasValueCore())
		{
			target.NumberFormat(source.o().a());
		}
		if (source.n() != null && source.n().HasValueCore())
		{
			target.FontSize(new bool?(source.n().a()));
		}
		if (source.g() != null && source.g().HasValueCore())
		{
			target.Locale(source.g().a());
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.Comment(source.b().a());
		}
		if (source.j() != null && source.j().HasValueCore())
		{
			target.FontSize(new uint?(source.j().a()));
		}
		if (source.c() != null && source.c().HasValueCore())
		{
			target.Alignment(source.c().a());
		}
	}

	/// <summary>
	/// Each version string is written only when non-null, so an empty string is still written as an
	/// attribute.
	/// </summary>
	public static void WriteFileVersion(FileVersion source, FileVersionElement target)
	{
		if (source.ApplicationName != null)
		{
			target.a(StringValue.a(source.ApplicationName));
		}
		if (source.BuildVersion != null)
		{
			target.e(StringValue.a(source.BuildVersion));
		}
		if (source.CodeName != null)
		{
			target.b(StringValue.a(source.CodeName));
		}
		if (source.LastEdited != null)
		{
			target.c(StringValue.a(source.LastEdited));
		}
		if (source.LowestEdited != null)
		{
			target.d(StringValue.a(source.LowestEdited));
		}
	}

	/// <summary>
	/// Mirrors WriteFileVersion: each attribute that exists and holds a value is copied to the
	/// matching property.
	/// </summary>
	public static void ReadFileVersion(FileVersionElement source, FileVersion target)
	{
		if (source.g() != null && source.g().HasValueCore())
		{
			target.ApplicationName = source.g().a();
		}
		if (source.b() != null && source.b().HasValueCore())
		{
			target.BuildVersion = source.b().a();
		}
		if (source.c() != null && source.c().HasValueCore())
		{
			target.CodeName = source.c().a();
		}
		if (source.a() != null && source.a().HasValueCore())
		{
			target.LastEdited = source.a().a();
		}
		if (source.j() != null && source.j().HasValueCore())
		{
			target.LowestEdited = source.j().a();
		}
	}

	/// <summary>
	/// Builds new PatternFill and GradientFill objects and copies into them, so target does not
	/// share these objects with source. A part missing from source leaves the matching part of
	/// target as it was rather than clearing it.
	/// </summary>
	public static void CopyFill(Fill source, Fill target)
	{
		if (source.PatternFill != null)
		{
			PatternFill patternFill = new PatternFill();
			target.PatternFill = patternFill;
			CopyPatternFill(source.PatternFill, patternFill);
		}
		if (source.GradientFill != null)
		{
			GradientFill gradientFill = new GradientFill();
			target.GradientFill = gradientFill;
			CopyGradientFill(source.GradientFill, gradientFill);
		}
	}

	/// <summary>
	/// A fill may carry a patternFill child, a gradientFill child, or both. Each present part is
	/// appended and then filled.
	/// </summary>
	public static void WriteFill(Fill source, FillElement target)
	{
		if (source.PatternFill != null)
		{
			PatternFillElement patternFill = new PatternFillElement();
			target.a(new XmlNode[] { patternFill });
			WritePatternFill(source.PatternFill, patternFill);
		}
		if (source.GradientFill != null)
		{
			GradientFillElement2 gradientFill = new GradientFillElement2();
			target.a(new XmlNode[] { gradientFill });
			WriteGradientFill(source.GradientFill, gradientFill);
		}
	}

	/// <summary>
	/// Unknown child names match no case and are skipped. A repeated patternFill or gradientFill
	/// replaces the earlier object with a fresh one.
	/// </summary>
	public static void ReadFill(FillElement source, Fill target)
	{
		foreach (XmlNode item in source.ChildNodeArray())
		{
			string text;
			if ((text = item.ElementLocalName()) == null)
			{
				continue;
			}
			switch (text)
			{
			case "patternFill":
				target.PatternFill = new PatternFill();
				ReadPatternFill((PatternFillElement)item, target.PatternFill);
				break;
			case "gradientFill":
				target.GradientFill = new GradientFill();
				ReadGradientFill((GradientFillElement2)item, target.GradientFill);
				break;
			}
		}
	}

	/// <summary>
	/// The count attribute comes from source.Count, and a fill child is written for each non-null
	/// item.
	/// </summary>
	public static void WriteFills(Fills source, FillsElement target)
	{
		target.a(UIntValue.a((uint)source.Count));
		foreach (Fill item in source)
		{
			if (item != null)
			{
				FillElement fill = new FillElement();
				target.a(new XmlNode[] { fill });
				WriteFill(item, fill);
			}
		}
	}

	/// <summary>
	/// Only children named fill are read. Each becomes a new Fill appended to target in document
	/// order.
	/// </summary>
	public static void ReadFills(FillsElement source, Fills target)
	{
		foreach (XmlNode item in source.ChildNodeArray())
		{
			string text = item.ElementLocalName();
			if (text != null && text == "fill")
			{
				Fill fill = new Fill();
				ReadFill((FillElement)item, fill);
				target.Add(fill);
			}
		}
	}

	public static void WriteFilter(Filter source, FilterElement target)
	{
		if (source.Val != null)
		{
			target.a(StringValue.a(source.Val));
		}
	}

	public static void ReadFilter(FilterElement source, Filter target)
	{
		if (source.a() != null && source.a().HasValueCore())
		{
			target.Val = source.a().a();
		}
	}

	/// <summary>
	/// ColumnId is cast to uint as with the other indexes. The filter children are created in the
	/// order dynamicFilter, filters, iconFilter, customFilters, top10, each only when the model
	/// holds one, and each is attached before it is filled.
	/// </summary>
	public static void WriteFilterColumn(FilterColumn source, FilterColumnElement target)
	{
		if (source.ColumnId.HasValue)
		{
			target.a(UIntValue.a((uint)source.ColumnId.Value));
		}
		if (source.HiddenButton.HasValue)
		{
			target.b(BoolValue.a(source.HiddenButton.Value));
		}
		if (source.ShowButton.HasValue)
		{
			target.a(BoolValue.a(source.ShowButton.Value));
		}
		if (source.DynamicFilter != null)
		{
			DynamicFilter2 dynamicFilter = new DynamicFilter2();
			target.a(dynamicFilter);
			WriteDynamicFilter(source.DynamicFilter, dynamicFilter);
		}
		if (source.Filters != null)
		{
			FiltersElement filters = new FiltersElement();
			target.a(filters);
			WriteFilters(source.Filters, filters);
		}
		if (source.IconFilter != null)
		{
			IconFilterElement iconFilter = new IconFilterElement();
			target.a(iconFilter);
			WriteIconFilter(source.IconFilter, iconFilter);
		}
		if (source.CustomFilters != null)
		{
			CustomFiltersElement customFilters = new CustomFiltersElement();
			target.a(customFilters);
			WriteFilterList(source.CustomFilters, customFilters);
		}
		if (source.Top10 != null)
		{
			Top10Element top10 = new Top10Element();
			target.a(top10);
			WriteTop10(source.Top10, top10);
		}
	}
}
