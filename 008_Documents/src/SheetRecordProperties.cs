using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

#region HeaderFooterProperties

/// <summary>
/// This record specifies the header and footer properties of a custom sheet view.
/// </summary>
internal class HeaderFooterProperties : BiffRecord
{
	public const string g_strguidSViewPropName = "guidSView";
	private const string g_strfHFDiffOddEvenPropName = "fHFDiffOddEven";
	private const string g_strfHFDiffFirstPropName = "fHFDiffFirst";
	private const string g_strfHFScaleWithDocPropName = "fHFScaleWithDoc";
	private const string g_strfHFAlignMarginsPropName = "fHFAlignMargins";
	private const string g_strcchHeaderEvenPropName = "cchHeaderEven";
	private const string g_strcchFooterEvenPropName = "cchFooterEven";
	/// <summary>
	/// The trailing space is part of this name, so lookups by name must match it exactly; access
	/// here goes by index 11, so the field is found by position rather than by name.
	/// </summary>
	private const string g_strcchHeaderFirstPropName = "cchHeaderFirst ";
	private const string g_strcchFooterFirstPropName = "cchFooterFirst";
	
	public const string strHeaderEvenPropName = "strHeaderEven.rgb_Unicode";
	public const string strHeaderFirstPropName = "strHeaderFirst.rgb_Unicode";
	public const string strFooterEvenPropName = "strFooterEven.rgb_Unicode";
	public const string strFooterFirstPropName = "strFooterFirst.rgb_Unicode";

	public HeaderFooterProperties(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// An optional identifier of the custom sheet view that is associated with these settings. A GUID is stored in byte order from data1 (least significant) to data4 (most significant).
	/// </summary>
	public Guid? ViewGuid
	{
		get 
		{ 
			this.checkInitialized();
			// Index 3 is the field position within the record layout; the getter and setter must
			// use the same index and name or they address different fields.
			return Specification.GetNullableByIndex<Guid>(3, g_strguidSViewPropName);
		}
		set 
		{
			this.checkInitialized();
			// A null Guid is still wrapped in a GuidValue, so the setter passes the node through
			// even when the view identifier is absent.
			Specification.SetValueByIndex(3, g_strguidSViewPropName, new GuidValue(value));
		}
	}

	/// <summary>
	/// Specifies whether the odd and even header/footer values are different.
	/// </summary>
	public byte? DifferentOddEvenHeaders
	{
		get 
		{ 
			checkInitialized();
			// Index 4 must match the setter; each flag in this record occupies its own position,
			// so the indexes are not interchangeable.
			return Specification.GetNullableByIndex<byte>(4, g_strfHFDiffOddEvenPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(4, g_strfHFDiffOddEvenPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// Specifies whether the first page header/footer differs from other pages.
	/// </summary>
	public byte? DifferentFirstPageHeader
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(5, g_strfHFDiffFirstPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(5, g_strfHFDiffFirstPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// Specifies whether the header/footer scales with the document if the document is scaled.
	/// </summary>
	public byte? ScaleWithDocument
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(6, g_strfHFScaleWithDocPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(6, g_strfHFScaleWithDocPropName, new BitFlag(value));
		}
	}

	/// <summary>
	///  Specifies whether the header/footer aligns with document margins
	/// </summary>
	public byte? AlignWithMargins
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(7, g_strfHFAlignMarginsPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(7, g_strfHFAlignMarginsPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the length of the strHeaderEven value in characters. MUST be less than or equal to 255.
	/// </summary>
	public ushort? EvenHeaderLength
	{
		get 
		{ 
			checkInitialized();
			// Index 8 is skipped between the flags and the lengths; each length holds the
			// character count of the matching text field at indexes 17 to 20.
			return Specification.GetNullableByIndex<ushort>(9, g_strcchHeaderEvenPropName);
		}
		set
		{
			checkInitialized();
			// The length is written independently of the text, so changing EvenHeaderText does not
			// update this count; the two must be kept in step by the caller.
			Specification.SetValueByIndex(9, g_strcchHeaderEvenPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the length of the strFooterEven value in characters. MUST be less than or equal to 255.
	/// </summary>
	public ushort? EvenFooterLength
	{
		get 
		{
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(10, g_strcchFooterEvenPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(10, g_strcchFooterEvenPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the length of the strHeaderFirst value in characters. MUST be less than or equal to 255. 
	/// </summary>
	public ushort? FirstHeaderLength
	{
		get 
		{
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(11, g_strcchHeaderFirstPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(11, g_strcchHeaderFirstPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the length of the strFooterFirst value in characters. MUST be less than or equal to 255. 
	/// </summary>
	public ushort? FirstFooterLength
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(12, g_strcchFooterFirstPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(12, g_strcchFooterFirstPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An optional string that specifies the header used if DifferentOddEvenHeaders is nonzero and the current logical page number is even.
	/// </summary>
	public string EvenHeaderText
	{
		get 
		{				
			checkInitialized();
			// The text is read by position 17 with the ".rgb_Unicode" name, so the raw node is
			// expected to already be a string; any other node type throws on the cast.
			return (string)Specification.GetNullableByIndex(17, strHeaderEvenPropName);
		}
		set
		{
			checkInitialized();
			// Assigning text does not touch EvenHeaderLength; set both so the stored count matches
			// the character count.
			Specification.SetValueByIndex(17, strHeaderEvenPropName, value);
		}
	}

	/// <summary>
	/// An optional string that specifies the footer used if DifferentOddEvenHeaders is nonzero and the current logical page number is even.
	/// </summary>
	public string EvenFooterText
	{
		get 
		{				
			checkInitialized();
			return (string)Specification.GetNullableByIndex(18, strFooterEvenPropName);
		}
		set
		{
			checkInitialized();
			// Assigning text does not touch EvenFooterLength; set both so the stored count matches
			// the character count.
			Specification.SetValueByIndex(18, strFooterEvenPropName, value);
		}
	}
	/// <summary>
	/// An optional string that specifies the header used on the first page if DifferentFirstPageHeader is nonzero.
	/// </summary>
	public string FirstHeaderText
	{
		get 
		{				
			checkInitialized();
			return (string)Specification.GetNullableByIndex(19, strHeaderFirstPropName);
		}
		set
		{
			checkInitialized();
			// Assigning text does not touch FirstHeaderLength; set both so the stored count
			// matches the character count.
			Specification.SetValueByIndex(19, strHeaderFirstPropName, value);
		}
	}
	/// <summary>
	/// An optional string that specifies the footer used on the first page if DifferentFirstPageHeader is nonzero.
	/// </summary>
	public string FirstFooterText
	{
		get 
		{				
			checkInitialized();
			return (string)Specification.GetNullableByIndex(20, strFooterFirstPropName);
		}
		set
		{
			checkInitialized();
			// Assigning text does not touch FirstFooterLength; set both so the stored count
			// matches the character count.
			Specification.SetValueByIndex(20, strFooterFirstPropName, value);
		}
	}

	/// <summary>The flags and texts under the names the workbook reader uses.</summary>
	public byte? GetDifferentFirst()
	{
		return this.DifferentFirstPageHeader;
	}

	public byte? GetDifferentOddEven()
	{
		return this.DifferentOddEvenHeaders;
	}

	public string GetEvenHeader()
	{
		return this.EvenHeaderText;
	}

	public string GetEvenFooter()
	{
		return this.EvenFooterText;
	}

	public string GetFirstHeader()
	{
		return this.FirstHeaderText;
	}

	public string GetFirstFooter()
	{
		return this.FirstFooterText;
	}
}

#endregion

#region PageSetupProperties

/// <summary>
/// This record specifies the page setup properties used when printing the sheet.
/// </summary>
internal class PageSetupProperties : BiffRecord
{
	private const string g_strfPortraitPropName = "fPortrait";
	private const string g_strfNoPlsPropName = "fNoPls";
	private const string g_strfNoColorPropName = "fNoColor";
	private const string g_strfDraftPropName = "fDraft";
	private const string g_strfNotesPropName = "fNotes";
	private const string g_strfNoOrientPropName = "fNoOrient";
	private const string g_strfUsePagePropName = "fUsePage";
	private const string g_strfEndNotesPropName = "fEndNotes";
	private const string g_striErrorsPropName = "iErrors";
	private const string g_striResPropName = "iRes";
	private const string g_striVResPropName = "iVRes";
	private const string g_strnumHdrPropName = "numHdr";
	private const string g_strnumFtrPropName = "numFtr";
	private const string g_striCopiesPropName = "iCopies";

	public const string iPaperSizePropName = "iPaperSize";
	public const string iScalePropName = "iScale";
	public const string iPageStartPropName = "iPageStart";
	public const string iFitWidthPropName = "iFitWidth";
	public const string iFitHeightPropName = "iFitHeight";
	public const string fLeftToRightPropName = "fLeftToRight";

	public PageSetupProperties(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// A PrinterPaperSizeEnum that specifies the paper size. 
	/// </summary>
	public ushort? PaperSize
	{
		get 
		{				
			checkInitialized();
			// Index 2 is the first accessible field; lower positions are not exposed by this
			// record.
			return Specification.GetNullableByIndex<ushort>(2, iPaperSizePropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(2, iPaperSizePropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the percentage to scale the printed output. 
	/// </summary>
	public ushort? Scale
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(3, iScalePropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(3, iScalePropName, new BitField(value));
		}
	}

	/// <summary>
	///  An unsigned integer that specifies the page number to start the output printing.
	/// </summary>
	public ushort? FirstPageNumber
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(4, iPageStartPropName);
		}
		set
		{
			checkInitialized();
			// This value only takes effect when UseFirstPageNumber is nonzero, per the flag's
			// description below.
			Specification.SetValueByIndex(4, iPageStartPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the number of pages wide to print.
	/// </summary>
	public ushort? FitToWidth
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(5, iFitWidthPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(5, iFitWidthPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the number of pages high to print.
	/// </summary>
	public ushort? FitToHeight
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(6, iFitHeightPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(6, iFitHeightPropName, new BitField(value));
		}
	}

	/// <summary>
	///   A printing order. If nonzero, pages will be printed left to right then top to bottom. Otherwise, pages will be printed down then to the right.
	/// </summary>
	public byte? LeftToRightOrder
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(7, fLeftToRightPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(7, fLeftToRightPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A print orientation. If nonzero, the printed output will be in portrait orientation, otherwise it will be in landscape orientation.
	/// </summary>
	public byte? Portrait
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(8, g_strfPortraitPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(8, g_strfPortraitPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A flag that specifies whether the printer specific settings are absent.
	/// </summary>
	public byte? NoPrinterSettings
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(9, g_strfNoPlsPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(9, g_strfNoPlsPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A print color. If nonzero, the printed output will be in grayscale/black and white mode. Otherwise, the printed output will be in color.
	/// </summary>
	public byte? NoColor
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(10, g_strfNoColorPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(10, g_strfNoColorPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A print quality. If nonzero, the printed output will be of draft quality. Otherwise, the printed output will be of normal quality.
	/// </summary>
	public byte? DraftQuality
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(11, g_strfDraftPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(11, g_strfDraftPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A print option. If nonzero, notes will be printed with the sheet. 
	/// </summary>
	public byte? PrintNotes
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(12, g_strfNotesPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(12, g_strfNotesPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A print orientation flag. If nonzero, the orientation of the printed output is not specified.
	/// </summary>
	public byte? NoOrientation
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(13, g_strfNoOrientPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(13, g_strfNoOrientPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A print style.  If nonzero, the number specified by the iPageStart field is used to determine the number of the first printed page.
	/// </summary>
	public byte? UseFirstPageNumber
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(14, g_strfUsePagePropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(14, g_strfUsePagePropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A print style. If nonzero, the notes are printed at the end of the sheet.
	/// </summary>
	public byte? PrintAsEndNotes
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(15, g_strfEndNotesPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(15, g_strfEndNotesPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A value that specifies how to print cells that have errors.
	/// </summary>
	public byte? PrintErrors
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(16, g_striErrorsPropName);
		}
		set
		{
			checkInitialized();
			// The value is written through BitFlag like the single-bit flags, although it is
			// described as a value choosing how errors print.
			Specification.SetValueByIndex(16, g_striErrorsPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the horizontal resolution of the printer.
	/// </summary>
	public ushort? HorizontalResolution
	{
		get 
		{				
			checkInitialized();
			// Indexes 17 and 18 are skipped between PrintErrors and the resolutions.
			return Specification.GetNullableByIndex<ushort>(19, g_striResPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(19, g_striResPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the vertical resolution of the printer.
	/// </summary>
	public ushort? VerticalResolution
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(20, g_striVResPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(20, g_striVResPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An Xnumber that specifies the amount of margin between the top of the page and the header.
	/// </summary>
	public double? HeaderMargin
	{
		// The margin is stored as a DoubleValue node rather than a primitive, so the node is
		// unwrapped here and a missing node maps to null.
		get 
		{
			checkInitialized();
			// The cast requires the node at index 21 to be a DoubleValue; any other node type
			// throws InvalidCastException instead of returning null.
			DoubleValue xNumField = (DoubleValue)Specification.GetNullableByIndex(21, g_strnumHdrPropName);
			if (xNumField != null)
				return xNumField.NumberValue;
			return null;
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(21, g_strnumHdrPropName, new DoubleValue(value));
		}
	}

	/// <summary>
	/// An Xnumber that specifies the amount of margin between the bottom of the page and the footer.
	/// </summary>
	public double? FooterMargin
	{
		// The margin is unwrapped from a DoubleValue node the same way as HeaderMargin; a missing
		// node maps to null.
		get 
		{
			checkInitialized();
			DoubleValue xNumField = (DoubleValue)Specification.GetNullableByIndex(22, g_strnumFtrPropName);
			if (xNumField != null)
				return xNumField.NumberValue;
			return null;
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(22, g_strnumFtrPropName, new DoubleValue(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the number of copies to print.
	/// </summary>
	public ushort? Copies
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(23, g_striCopiesPropName); 
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(23, g_striCopiesPropName, new BitField(value));
		}
	}

	/// <summary>The fields under the names the workbook reader uses.</summary>
	public byte? GetNoOrientation()
	{
		return this.NoOrientation;
	}

	public byte? GetPortrait()
	{
		return this.Portrait;
	}

	public byte? GetLeftToRight()
	{
		return this.LeftToRightOrder;
	}

	public byte? GetCellComment()
	{
		return this.PrintNotes;
	}

	public byte? GetPrintErrorCellValue()
	{
		return this.PrintErrors;
	}

	/// <summary>1 when the printer settings (resolutions among them) are present: fNoPls is 0.</summary>
	public byte? GetHasResolution()
	{
		byte? absent = this.NoPrinterSettings;
		return absent.HasValue ? new byte?((byte)(absent.Value == 0 ? 1 : 0)) : null;
	}

	public ushort? GetHorizontalResolution()
	{
		return this.HorizontalResolution;
	}

	public ushort? GetVerticalResolution()
	{
		return this.VerticalResolution;
	}
}		

#endregion

#region NumberHolderOne

/// <summary>
///  This record holds a single number value.
/// </summary>
internal class NumberHolderOne : BiffRecord
{
	private const string g_strnumPropName = "num";

	public NumberHolderOne(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// An Xnumber that specifies the value of the record.
	/// </summary>
	public double? Amount
	{
		// The value is unwrapped from a DoubleValue node; a missing node yields null rather than
		// zero.
		get 
		{
			checkInitialized();
			DoubleValue xNumField = (DoubleValue)Specification.GetNullableByIndex(2, g_strnumPropName);
			if (xNumField != null)
				return xNumField.NumberValue;
			return null;
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(2, g_strnumPropName, new DoubleValue(value));
		}
	}	
}

#endregion

#region NumberHolderTwo

/// <summary>
///  This record holds a single number value.
/// </summary>
internal class NumberHolderTwo : BiffRecord
{
	private const string g_strnumPropName = "num";
	
	public NumberHolderTwo(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// An Xnumber that specifies the value of the record.
	/// </summary>
	public double? Amount
	{
		// The value is unwrapped from a DoubleValue node; a missing node yields null rather than
		// zero.
		get 
		{
			checkInitialized();
			DoubleValue xNumField = (DoubleValue)Specification.GetNullableByIndex(2, g_strnumPropName);
			if (xNumField != null)
				return xNumField.NumberValue;
			return null;
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(2, g_strnumPropName, new DoubleValue(value));
		}
	}	
}

#endregion

#region NumberHolderThree

/// <summary>
///  This record holds a single number value.
/// </summary>
internal class NumberHolderThree : BiffRecord
{
	private const string g_strnumPropName = "num";

	public NumberHolderThree(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// An Xnumber that specifies the value of the record.
	/// </summary>
	public double? Amount
	{
		// The value is unwrapped from a DoubleValue node; a missing node yields null rather than
		// zero.
		get 
		{
			checkInitialized();
			DoubleValue xNumField = (DoubleValue)Specification.GetNullableByIndex(2, g_strnumPropName);
			if (xNumField != null)
				return xNumField.NumberValue;
			return null;
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(2, g_strnumPropName, new DoubleValue(value));
		}
	}	
}

#endregion

#region CenterVerticallyFlag

/// <summary>
/// This record specifies whether the sheet is centered vertically when printed.
/// </summary>
internal class CenterVerticallyFlag : BiffRecord
{
	private const string g_strvcenterPropName = "vcenter";
	
	public CenterVerticallyFlag(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// A print style. If zero or missing, the sheet is not centered vertically. Otherwise, it is centered vertically.
	/// </summary>
	public bool? CenterVertically
	{
		// A missing field reads as false, not null, so callers can never tell a missing value from
		// an explicit zero through this getter.
		get 
		{ 
			checkInitialized();
			// The stored value is read as a ushort, and any nonzero value counts as centered, not
			// just 1.
			ushort? currValue = Specification.GetNullableByIndex<ushort>(2, g_strvcenterPropName);
			if (!currValue.HasValue)
				return false;
			return currValue.Value > 0;
		}
		set
		{
			checkInitialized();
			// Null is written as 0, so assigning null makes the field present with value zero
			// rather than removing it; reading it back then yields false.
			Specification.SetValueByIndex(2, g_strvcenterPropName, new BitField(value.HasValue ? (value.Value ? (ushort)1 : (ushort)0) : (ushort)0));
		}
	}	
}

#endregion

#region CenterHorizontallyFlag

/// <summary>
/// This record specifies whether the sheet is centered horizontally when printed. 
/// </summary>
internal class CenterHorizontallyFlag : BiffRecord
{
	private const string g_strhcenterPropName = "hcenter";

	public CenterHorizontallyFlag(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// A print style. If zero or missing, the sheet is not centered horizontally. Otherwise, it is centered horizontally.
	/// </summary>
	public bool? CenterHorizontally
	{
		// A missing field reads as false, not null, so callers can never tell a missing value from
		// an explicit zero through this getter.
		get 
		{
			checkInitialized();
			ushort? currValue = Specification.GetNullableByIndex<ushort>(2, g_strhcenterPropName);
			if (!currValue.HasValue)
				return false;
			return currValue.Value > 0;
		}
		set
		{
			checkInitialized();
			// Null is written as 0, so assigning null makes the field present with value zero
			// rather than removing it; reading it back then yields false.
			Specification.SetValueByIndex(2, g_strhcenterPropName, new BitField(value.HasValue ? (value.Value ? (ushort)1 : (ushort)0) : (ushort)0));
		}
	}	
}

#endregion

#region RgbUnicodeTextOne

/// <summary>
/// This record holds a single unicode string.
/// </summary>
internal class RgbUnicodeTextOne : BiffRecord
{
	public const string strPropName = "ast.rgb_Unicode";

	public RgbUnicodeTextOne(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// The unicode text stored in the record.
	/// </summary>
	public string Text
	{
		get 
		{				
			checkInitialized();
			// This record, unlike most here, addresses its field by name only, so the name must
			// match the specification exactly.
			return (string)Specification.GetNullableByName(strPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByName(strPropName, value);
		}
	}

	/// <summary>The text, as the workbook reader spells it.</summary>
	public string GetText()
	{
		return this.Text;
	}
}

#endregion	

#region RgbUnicodeTextTwo

/// <summary>
/// This record holds a single unicode string.
/// </summary>
internal class RgbUnicodeTextTwo : BiffRecord
{
	public const string strPropName = "ast.rgb_Unicode";

	public RgbUnicodeTextTwo(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// The unicode text stored in the record.
	/// </summary>
	public string Text
	{
		get 
		{				
			checkInitialized();
			// This record addresses its field by name only, so the name must match the
			// specification exactly.
			return (string)Specification.GetNullableByName(strPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByName(strPropName, value);
		}
	}		

	/// <summary>The text, as the workbook reader spells it.</summary>
	public string GetText()
	{
		return this.Text;
	}
}

#endregion

#region CalculationOptions

/// <summary>
/// This record is used to store a collection of boolean properties for the worksheet.
/// </summary>
internal class CalculationOptions : BiffRecord
{
	private const string g_strfShowAutoBreaksPropName = "fShowAutoBreaks";
	private const string g_strfDialogPropName = "fDialog";
	private const string g_strfApplyStylesPropName = "fApplyStyles";
	private const string g_strfRowSumsBelowPropName = "fRowSumsBelow";
	private const string g_strfColSumsRightPropName = "fColSumsRight";
	private const string g_strfFitToPagePropName = "fFitToPage";
	private const string g_strfSyncHorizPropName = "fSyncHoriz";
	private const string g_strfSyncVertPropName = "fSyncVert";
	private const string g_strfAltExprEvalPropName = "fAltExprEval";
	private const string g_strfAltFormulaEntryPropName = "fAltFormulaEntry";

	public CalculationOptions(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// A bit that specifies whether automatic page breaks are displayed in the sheet.
	/// </summary>
	public byte? ShowAutomaticBreaks
	{
		get 
		{				
			checkInitialized();
			// Index 3 is skipped here, and 9 and 10 after FitToPage, so positions are not
			// contiguous across these flags.
			return Specification.GetNullableByIndex<byte>(2, g_strfShowAutoBreaksPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(2, g_strfShowAutoBreaksPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A bit that specifies whether the sheet is a dialog sheet.
	/// </summary>
	public byte? DialogSheet
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(4, g_strfDialogPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(4, g_strfDialogPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A bit that specifies whether styles are applied in an outline.
	/// </summary>
	public byte? ApplyStyles
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(5, g_strfApplyStylesPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(5, g_strfApplyStylesPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A bit that specifies whether summary rows appear below the row contents in an outline.
	/// </summary>
	public byte? RowSumsBelow
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(6, g_strfRowSumsBelowPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(6, g_strfRowSumsBelowPropName, new BitFlag(value));
		}
	}
	
	/// <summary>
	/// A bit that specifies whether summary columns appear on the right side of the column contents in an outline.
	/// </summary>
	public byte? ColumnSumsRight
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(7, g_strfColSumsRightPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(7, g_strfColSumsRightPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A bit that specifies whether to scale the print output to fit on the page.
	/// </summary>
	public byte? FitToPage
	{
		get 
		{				
			checkInitialized();
			// The FitToWidth and FitToHeight page counts of the page setup record are described as
			// pages wide and high to print; this bit is the option that scales output to fit.
			return Specification.GetNullableByIndex<byte>(8, g_strfFitToPagePropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(8, g_strfFitToPagePropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A bit that specifies whether horizontal synchronization is enabled.
	/// </summary>
	public byte? SyncHorizontal
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(11, g_strfSyncHorizPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(11, g_strfSyncHorizPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A bit that specifies whether vertical synchronization is enabled.
	/// </summary>
	public byte? SyncVertical
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(12, g_strfSyncVertPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(12, g_strfSyncVertPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A bit that specifies whether alternate expression evaluation is used for formulas on this worksheet.
	/// </summary>
	public byte? AlternateExpressionEvaluation
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(13, g_strfAltExprEvalPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(13, g_strfAltExprEvalPropName, new BitFlag(value));
		}
	}

	/// <summary>
	/// A bit that specifies whether alternate formula entry is used when typing formulas on this worksheet.
	/// </summary>
	public byte? AlternateFormulaEntry
	{
		get 
		{				
			checkInitialized();
			return Specification.GetNullableByIndex<byte>(14, g_strfAltFormulaEntryPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(14, g_strfAltFormulaEntryPropName, new BitFlag(value));
		}
	}
}

#endregion

#region RowLayoutOptions

/// <summary>
/// This record specifies the default height for rows and related row settings.
/// </summary>
internal class RowLayoutOptions : BiffRecord
{
	private const string g_strfUnsyncedPropName = "fUnsynced";
	private const string g_strfDyZeroPropName = "fDyZero";
	private const string g_strfExAscPropName = "fExAsc";
	private const string g_strfExDscPropName = "fExDsc";
	private const string g_strmiyRwPropName = "miyRw";
	private const string g_strmiyRwHiddenPropName = "miyRwHidden";

	public RowLayoutOptions(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	///  An unsigned integer that specifies the synchronization state of the miyRw and miyRwHidden fields.
	/// </summary>
	public ushort? Unsynced
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(2, g_strfUnsyncedPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(2, g_strfUnsyncedPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the zero row height setting.
	/// </summary>
	public ushort? ZeroRowHeight
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(3, g_strfDyZeroPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(3, g_strfDyZeroPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the ascending expansion setting.
	/// </summary>
	public ushort? ExpandAscending
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(4, g_strfExAscPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(4, g_strfExAscPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the descending expansion setting.
	/// </summary>
	public ushort? ExpandDescending
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(5, g_strfExDscPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(5, g_strfExDscPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the row height for rows that do not specify a height and are not hidden.
	/// </summary>
	public ushort? RowHeight
	{
		get 
		{ 
			checkInitialized();
			// Index 6 is skipped before the heights; the heights are stored as unsigned 16-bit
			// values.
			return Specification.GetNullableByIndex<ushort>(7, g_strmiyRwPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(7, g_strmiyRwPropName, new BitField(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the row height for hidden rows that do not specify a height.
	/// </summary>
	public ushort? HiddenRowHeight
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByIndex<ushort>(8, g_strmiyRwHiddenPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByIndex(8, g_strmiyRwHiddenPropName, new BitField(value));
		}
	}
}

#endregion

#region ReservedBlockOne

/// <summary>
/// This record has no accessible fields.
/// </summary>
internal class ReservedBlockOne : BiffRecord
{
	/// <summary>
	/// The constructor only attaches the record to its parent; no fields are exposed.
	/// </summary>
	public ReservedBlockOne(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}
}

#endregion

#region ReservedBlockTwo

/// <summary>
/// This record has no accessible fields.
/// </summary>
internal class ReservedBlockTwo : BiffRecord
{
	public ReservedBlockTwo(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}
}

#endregion

#region ReservedBlockThree

/// <summary>
/// This record has no accessible fields.
/// </summary>
internal class ReservedBlockThree : BiffRecord
{
	public ReservedBlockThree(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}
}

#endregion

#region RowIndexTable

/// <summary>
/// This record specifies the range of rows in a block and the offsets to their rows.
/// </summary>
internal class RowIndexTable : BiffRecord
{
	public const string ibXFPropName = "ibXF";
	public const string rgibRwPropName = "rgibRw";
	public const string rwMicPropName = "rwMic";
	public const string rwMacPropName = "rwMac";

	public RowIndexTable(BiffRecord parentContainer)
		: base(parentContainer)
	{
	}

	/// <summary>
	/// An unsigned integer that specifies the zero-based index of the first row.
	/// </summary>
	public uint? FirstRowIndex
	{
		get 
		{ 
			checkInitialized();
			// Row indexes are read by name as 32-bit unsigned values; FirstRowIndex and
			// LastRowIndex are independent, so nothing here checks that the first is not after the
			// last.
			return Specification.GetNullableByName<uint>(rwMicPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByName(rwMicPropName, new UInt32Field(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the zero-based index of the last row.
	/// </summary>
	public uint? LastRowIndex
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByName<uint>(rwMacPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByName(rwMacPropName, new UInt32Field(value));
		}
	}

	/// <summary>
	/// An unsigned integer that specifies the offset of the cell formatting records.
	/// </summary>
	public uint? XfIndex
	{
		get 
		{ 
			checkInitialized();
			return Specification.GetNullableByName<uint>(ibXFPropName);
		}
		set
		{
			checkInitialized();
			Specification.SetValueByName(ibXFPropName, new UInt32Field(value));
		}
	}

	/// <summary>
	/// The offsets of the rows.
	/// </summary>
	public List<UInt32Field> RowOffsets
	{
		get
		{
			checkInitialized();
			// The list is returned as stored, not as a copy, so changes through it act on the
			// record's own field; there is no setter, and a missing field gives null.
			return (List<UInt32Field>)Specification.GetNullableByName(rgibRwPropName);
		}
	}
}

#endregion

#region StringTableCounts

/// <summary>
/// This record specifies the strings of a string table and their counts.
/// </summary>
internal class StringTableCounts : BiffRecord
{
	public const string rgbPropName = "rgb";
	public const string cstTotalPropName = "cstTotal";
	public const string cstUniquePropName = "cstUnique";

	/// <summary>
	/// Unlike the other records here, this one is built with child containers as well as a parent,
	/// so its fields may span more than one container.
	/// </summary>
	public StringTableCounts(BiffRecord parentContainer, BiffRecord[] childContainers)
		: base(parentContainer, childContainers)
	{
	}

	/// <summary>
	/// The strings of the table.
	/// </summary>
	public List<NamedNode> Strings
	{
		get
		{
			checkInitialized();
			// The list is returned as stored with no setter; a missing field gives null, and the
			// counts below are not recomputed when it changes.
			return (List<NamedNode>)Specification.GetNullableByName(rgbPropName);
		}			
	}

	/// <summary>
	/// A signed integer that specifies the total count of strings.
	/// </summary>
	public int? TotalCount
	{
		get
		{
			checkInitialized();
			return Specification.GetNullableByName<int>(cstTotalPropName);
		}
		set
		{
			checkInitialized();
			// TotalCount is written independently of Strings and UniqueCount, so keeping the
			// counts consistent with the list is up to the caller.
			Specification.SetValueByName(cstTotalPropName, new Int32Value(value));
		}
	}

	/// <summary>
	/// A signed integer that specifies the count of unique strings.
	/// </summary>
	public int? UniqueCount
	{
		get
		{
			checkInitialized();
			return Specification.GetNullableByName<int>(cstUniquePropName);
		}
		set
		{
			checkInitialized();
			// UniqueCount is written independently of Strings and TotalCount, so keeping the
			// counts consistent with the list is up to the caller.
			Specification.SetValueByName(cstUniquePropName, new Int32Value(value));
		}
	}
}

#endregion
