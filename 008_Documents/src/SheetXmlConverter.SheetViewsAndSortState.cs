/*
 * Converts between the spreadsheet model objects and their XML element counterparts through
 * matched pairs: each Write method copies a model object onto an element, and each Read method
 * copies an element back onto a model object. Most writers set an attribute only when the model
 * value is set, and most readers copy an attribute only when it is present and holds a value.
 * Fields that are not transferred keep what they held before. Lists and child objects are written
 * by creating a child element, appending it and then filling it. They are read by walking
 * ChildElements and acting on matching local names. Several small wrappers cast their arguments to
 * a shared base type and delegate to common border, marker, colour and alignment routines.
 */
using Selection2 = Valrozo.Documents.Spreadsheets.SheetSelection;
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter
{
	/// <summary>
	/// Copies each protection setting that the model has onto the element. Nullable flags and
	/// SpinCount are copied when HasValue, and strings when not null. Unset settings are left
	/// untouched on the target, so a fresh element keeps them absent. Example: a model with only
	/// Sheet = true and Objects = false produces just those two attributes.
	/// </summary>
	public static void WriteSheetProtection(SheetProtection sheetProtection, ProtectionElement3 msoSheetProtection)
	{
		if (sheetProtection.AlgorithmName != null)
		{
			msoSheetProtection.AlgorithmName = StringValue.FromString(sheetProtection.AlgorithmName);
		}
		if (sheetProtection.AutoFilter.HasValue)
		{
			msoSheetProtection.AutoFilter = BoolValue.FromBoolean(sheetProtection.AutoFilter.Value);
		}
		if (sheetProtection.DeleteColumns.HasValue)
		{
			msoSheetProtection.DeleteColumns = BoolValue.FromBoolean(sheetProtection.DeleteColumns.Value);
		}
		if (sheetProtection.DeleteRows.HasValue)
		{
			msoSheetProtection.DeleteRows = BoolValue.FromBoolean(sheetProtection.DeleteRows.Value);
		}
		if (sheetProtection.FormatCells.HasValue)
		{
			msoSheetProtection.FormatCells = BoolValue.FromBoolean(sheetProtection.FormatCells.Value);
		}
		if (sheetProtection.FormatColumns.HasValue)
		{
			msoSheetProtection.FormatColumns = BoolValue.FromBoolean(sheetProtection.FormatColumns.Value);
		}
		if (sheetProtection.FormatRows.HasValue)
		{
			msoSheetProtection.FormatRows = BoolValue.FromBoolean(sheetProtection.FormatRows.Value);
		}
		if (sheetProtection.HashValue != null)
		{
			msoSheetProtection.HashValue = Base64Value.FromString(sheetProtection.HashValue);
		}
		if (sheetProtection.InsertColumns.HasValue)
		{
			msoSheetProtection.InsertColumns = BoolValue.FromBoolean(sheetProtection.InsertColumns.Value);
		}
		if (sheetProtection.InsertHyperlinks.HasValue)
		{
			msoSheetProtection.InsertHyperlinks = BoolValue.FromBoolean(sheetProtection.InsertHyperlinks.Value);
		}
		if (sheetProtection.InsertRows.HasValue)
		{
			msoSheetProtection.InsertRows = BoolValue.FromBoolean(sheetProtection.InsertRows.Value);
		}
		if (sheetProtection.Objects.HasValue)
		{
			msoSheetProtection.Objects = BoolValue.FromBoolean(sheetProtection.Objects.Value);
		}
		if (sheetProtection.Password != null)
		{
			msoSheetProtection.Password = CellFormatElement.FromString(sheetProtection.Password);
		}
		if (sheetProtection.PivotTables.HasValue)
		{
			msoSheetProtection.PivotTables = BoolValue.FromBoolean(sheetProtection.PivotTables.Value);
		}
		if (sheetProtection.SaltValue != null)
		{
			msoSheetProtection.SaltValue = Base64Value.FromString(sheetProtection.SaltValue);
		}
		if (sheetProtection.Scenarios.HasValue)
		{
			msoSheetProtection.Scenarios = BoolValue.FromBoolean(sheetProtection.Scenarios.Value);
		}
		if (sheetProtection.SelectLockedCells.HasValue)
		{
			msoSheetProtection.SelectLockedCells = BoolValue.FromBoolean(sheetProtection.SelectLockedCells.Value);
		}
		if (sheetProtection.SelectUnlockedCells.HasValue)
		{
			msoSheetProtection.SelectUnlockedCells = BoolValue.FromBoolean(sheetProtection.SelectUnlockedCells.Value);
		}
		if (sheetProtection.Sheet.HasValue)
		{
			msoSheetProtection.Sheet = BoolValue.FromBoolean(sheetProtection.Sheet.Value);
		}
		if (sheetProtection.Sort.HasValue)
		{
			msoSheetProtection.Sort = BoolValue.FromBoolean(sheetProtection.Sort.Value);
		}
		// SpinCount is an int in the model but a uint on the element, so this cast expects a count
		// of zero or more.
		if (sheetProtection.SpinCount.HasValue)
		{
			msoSheetProtection.SpinCount = UIntValue.FromUInt32((uint)sheetProtection.SpinCount.Value);
		}
	}

	/// <summary>
	/// Reverse of WriteSheetProtection. Each attribute is copied only when the element carries it
	/// (not null) and it holds a value (HasValue). Any model field without a matching attribute
	/// keeps its earlier value. Example: an element carrying only Sort = true sets Sort and changes
	/// nothing else.
	/// </summary>
	public static void ReadSheetProtection(ProtectionElement3 msoSheetProtection, SheetProtection sheetProtection)
	{
		// AlgorithmName is checked with two nested tests instead of one combined condition, with
		// the same effect as the other attributes.
		if (msoSheetProtection.AlgorithmName != null)
		{
			if (msoSheetProtection.AlgorithmName.HasValue)
			{
				sheetProtection.AlgorithmName = msoSheetProtection.AlgorithmName.Value;
			}
		}
		if (msoSheetProtection.AutoFilter != null && msoSheetProtection.AutoFilter.HasValue)
		{
			sheetProtection.AutoFilter = msoSheetProtection.AutoFilter.Value;
		}
		if (msoSheetProtection.DeleteColumns != null && msoSheetProtection.DeleteColumns.HasValue)
		{
			sheetProtection.DeleteColumns = msoSheetProtection.DeleteColumns.Value;
		}
		if (msoSheetProtection.DeleteRows != null && msoSheetProtection.DeleteRows.HasValue)
		{
			sheetProtection.DeleteRows = msoSheetProtection.DeleteRows.Value;
		}
		if (msoSheetProtection.FormatCells != null && msoSheetProtection.FormatCells.HasValue)
		{
			sheetProtection.FormatCells = msoSheetProtection.FormatCells.Value;
		}
		if (msoSheetProtection.FormatColumns != null && msoSheetProtection.FormatColumns.HasValue)
		{
			sheetProtection.FormatColumns = msoSheetProtection.FormatColumns.Value;
		}
		if (msoSheetProtection.FormatRows != null && msoSheetProtection.FormatRows.HasValue)
		{
			sheetProtection.FormatRows = msoSheetProtection.FormatRows.Value;
		}
		if (msoSheetProtection.HashValue != null && msoSheetProtection.HashValue.HasValue)
		{
			sheetProtection.HashValue = msoSheetProtection.HashValue.Value;
		}
		if (msoSheetProtection.InsertColumns != null && msoSheetProtection.InsertColumns.HasValue)
		{
			sheetProtection.InsertColumns = msoSheetProtection.InsertColumns.Value;
		}
		if (msoSheetProtection.InsertHyperlinks != null && msoSheetProtection.InsertHyperlinks.HasValue)
		{
			sheetProtection.InsertHyperlinks = msoSheetProtection.InsertHyperlinks.Value;
		}
		if (msoSheetProtection.InsertRows != null && msoSheetProtection.InsertRows.HasValue)
		{
			sheetProtection.InsertRows = msoSheetProtection.InsertRows.Value;
		}
		if (msoSheetProtection.Objects != null && msoSheetProtection.Objects.HasValue)
		{
			sheetProtection.Objects = msoSheetProtection.Objects.Value;
		}
		if (msoSheetProtection.Password != null && msoSheetProtection.Password.HasValue)
		{
			sheetProtection.Password = msoSheetProtection.Password.Value;
		}
		if (msoSheetProtection.PivotTables != null && msoSheetProtection.PivotTables.HasValue)
		{
			sheetProtection.PivotTables = msoSheetProtection.PivotTables.Value;
		}
		if (msoSheetProtection.SaltValue != null && msoSheetProtection.SaltValue.HasValue)
		{
			sheetProtection.SaltValue = msoSheetProtection.SaltValue.Value;
		}
		if (msoSheetProtection.Scenarios != null && msoSheetProtection.Scenarios.HasValue)
		{
			sheetProtection.Scenarios = msoSheetProtection.Scenarios.Value;
		}
		if (msoSheetProtection.SelectLockedCells != null && msoSheetProtection.SelectLockedCells.HasValue)
		{
			sheetProtection.SelectLockedCells = msoSheetProtection.SelectLockedCells.Value;
		}
		if (msoSheetProtection.SelectUnlockedCells != null && msoSheetProtection.SelectUnlockedCells.HasValue)
		{
			sheetProtection.SelectUnlockedCells = msoSheetProtection.SelectUnlockedCells.Value;
		}
		if (msoSheetProtection.Sheet != null && msoSheetProtection.Sheet.HasValue)
		{
			sheetProtection.Sheet = msoSheetProtection.Sheet.Value;
		}
		if (msoSheetProtection.Sort != null && msoSheetProtection.Sort.HasValue)
		{
			sheetProtection.Sort = msoSheetProtection.Sort.Value;
		}
		// Reverses the write cast. A stored value above int.MaxValue does not fit the int field.
		if (msoSheetProtection.SpinCount != null && msoSheetProtection.SpinCount.HasValue)
		{
			sheetProtection.SpinCount = (int)msoSheetProtection.SpinCount.Value;
		}
	}

	/// <summary>
	/// Emits one child per non-null sheet, in list order. Null entries are skipped and leave no gap
	/// in the output.
	/// </summary>
	public static void WriteSheetElements(SheetElementList sheets, ParentElement3 msoSheets)
	{
		foreach (SheetElement sheet in sheets)
		{
			if (sheet != null)
			{
				SheetsElement sheetElement = new SheetsElement();
				// The element is attached to the parent first and filled by WriteSheetInfo
				// afterwards.
				msoSheets.Append(new XmlNode[] { sheetElement });
				SheetXmlConverter.WriteSheetInfo(sheet, sheetElement);
			}
		}
	}

	/// <summary>
	/// Appends one model sheet per child named "sheet", in document order, after whatever the list
	/// already holds. Children with other names are ignored.
	/// </summary>
	public static void ReadSheetElements(ParentElement3 msoSheets, SheetElementList sheets)
	{
		foreach (XmlNode child in msoSheets.ChildElements)
		{
			if (child.LocalName != "sheet")
			{
				continue;
			}
			SheetElement sheet = new SheetElement();
			// The cast relies on every child named "sheet" being a SheetsElement instance.
			SheetXmlConverter.ReadSheetInfo((SheetsElement)child, sheet);
			sheets.Add(sheet);
		}
	}

	/// <summary>
	/// Writes the set view attributes, then an optional pane child, then one selection child per
	/// selection. Attributes whose model value is unset are not written.
	/// </summary>
	public static void WriteSheetView(SheetView sheetView, SheetViewElement msoSheetView)
	{
		if (sheetView.ColorId.HasValue)
		{
			msoSheetView.ColorId = UIntValue.FromUInt32((uint)sheetView.ColorId.Value);
		}
		if (sheetView.DefaultGridColor.HasValue)
		{
			msoSheetView.DefaultGridColor = BoolValue.FromBoolean(sheetView.DefaultGridColor.Value);
		}
		if (sheetView.RightToLeft.HasValue)
		{
			msoSheetView.RightToLeft = BoolValue.FromBoolean(sheetView.RightToLeft.Value);
		}
		if (sheetView.ShowFormulas.HasValue)
		{
			msoSheetView.ShowFormulas = BoolValue.FromBoolean(sheetView.ShowFormulas.Value);
		}
		if (sheetView.ShowGridLines.HasValue)
		{
			msoSheetView.ShowGridLines = BoolValue.FromBoolean(sheetView.ShowGridLines.Value);
		}
		if (sheetView.ShowOutlineSymbols.HasValue)
		{
			msoSheetView.ShowOutlineSymbols = BoolValue.FromBoolean(sheetView.ShowOutlineSymbols.Value);
		}
		if (sheetView.ShowRowColHeaders.HasValue)
		{
			msoSheetView.ShowRowColHeaders = BoolValue.FromBoolean(sheetView.ShowRowColHeaders.Value);
		}
		if (sheetView.ShowRuler.HasValue)
		{
			msoSheetView.ShowRuler = BoolValue.FromBoolean(sheetView.ShowRuler.Value);
		}
		if (sheetView.ShowWhiteSpace.HasValue)
		{
			msoSheetView.ShowWhiteSpace = BoolValue.FromBoolean(sheetView.ShowWhiteSpace.Value);
		}
		if (sheetView.ShowZeros.HasValue)
		{
			msoSheetView.ShowZeros = BoolValue.FromBoolean(sheetView.ShowZeros.Value);
		}
		if (sheetView.TabSelected.HasValue)
		{
			msoSheetView.TabSelected = BoolValue.FromBoolean(sheetView.TabSelected.Value);
		}
		if (sheetView.TopLeftCell != null)
		{
			msoSheetView.TopLeftCell = StringValue.FromString(sheetView.TopLeftCell);
		}
		if (sheetView.View.HasValue)
		{
			// The model value is cast straight to ViewType, so matching members of the two enums
			// must share numeric values. The same holds for every enum-to-enum cast in this file.
			msoSheetView.View = EnumConverter<ViewType>.FromEnum((ViewType)sheetView.View.Value);
		}
		if (sheetView.WindowProtection.HasValue)
		{
			msoSheetView.WindowProtection = BoolValue.FromBoolean(sheetView.WindowProtection.Value);
		}
		if (sheetView.WorkbookViewId.HasValue)
		{
			msoSheetView.WorkbookViewId = UIntValue.FromUInt32((uint)sheetView.WorkbookViewId.Value);
		}
		if (sheetView.ZoomScale.HasValue)
		{
			msoSheetView.ZoomScale = UIntValue.FromUInt32((uint)sheetView.ZoomScale.Value);
		}
		if (sheetView.ZoomScaleNormal.HasValue)
		{
			msoSheetView.ZoomScaleNormal = UIntValue.FromUInt32((uint)sheetView.ZoomScaleNormal.Value);
		}
		if (sheetView.ZoomScalePageLayoutView.HasValue)
		{
			msoSheetView.ZoomScalePageLayoutView = UIntValue.FromUInt32((uint)sheetView.ZoomScalePageLayoutView.Value);
		}
		if (sheetView.ZoomScaleSheetLayoutView.HasValue)
		{
			msoSheetView.ZoomScaleSheetLayoutView = UIntValue.FromUInt32((uint)sheetView.ZoomScaleSheetLayoutView.Value);
		}
		// A pane element exists only when the model has a pane. It is placed with SetChild, while
		// selections are added with Append.
		if (sheetView.Pane != null)
		{
			PaneElement pane = new PaneElement();
			msoSheetView.SetChild(pane);
			SheetXmlConverter.WritePane(sheetView.Pane, pane);
		}
		// A null selection list and an empty one both produce no selection elements.
		if (sheetView.Selections != null && sheetView.Selections.Count > 0)
		{
			foreach (Selection2 selection in sheetView.Selections)
			{
				SelectionElement selectionElement = new SelectionElement();
				msoSheetView.Append(new XmlNode[] { selectionElement });
				// Each selection goes through the WriteSheetView overload that takes a selection
				// and a SelectionElement.
				SheetXmlConverter.WriteSheetView(selection, selectionElement);
			}
		}
	}

	/// <summary>
	/// Mirror of WriteSheetView. Attributes are copied only when present with a value, then pane
	/// and selection children are read.
	/// </summary>
	public static void ReadSheetView(SheetViewElement msoSheetView, SheetView sheetView)
	{
		if (msoSheetView.ColorId != null && msoSheetView.ColorId.HasValue)
		{
			sheetView.ColorId = (int)msoSheetView.ColorId.Value;
		}
		if (msoSheetView.DefaultGridColor != null && msoSheetView.DefaultGridColor.HasValue)
		{
			sheetView.DefaultGridColor = msoSheetView.DefaultGridColor.Value;
		}
		if (msoSheetView.RightToLeft != null && msoSheetView.RightToLeft.HasValue)
		{
			sheetView.RightToLeft = msoSheetView.RightToLeft.Value;
		}
		if (msoSheetView.ShowFormulas != null && msoSheetView.ShowFormulas.HasValue)
		{
			sheetView.ShowFormulas = msoSheetView.ShowFormulas.Value;
		}
		if (msoSheetView.ShowGridLines != null && msoSheetView.ShowGridLines.HasValue)
		{
			sheetView.ShowGridLines = msoSheetView.ShowGridLines.Value;
		}
		if (msoSheetView.ShowOutlineSymbols != null && msoSheetView.ShowOutlineSymbols.HasValue)
		{
			sheetView.ShowOutlineSymbols = msoSheetView.ShowOutlineSymbols.Value;
		}
		if (msoSheetView.ShowRowColHeaders != null && msoSheetView.ShowRowColHeaders.HasValue)
		{
			sheetView.ShowRowColHeaders = msoSheetView.ShowRowColHeaders.Value;
		}
		if (msoSheetView.ShowRuler != null && msoSheetView.ShowRuler.HasValue)
		{
			sheetView.ShowRuler = msoSheetView.ShowRuler.Value;
		}
		if (msoSheetView.ShowWhiteSpace != null && msoSheetView.ShowWhiteSpace.HasValue)
		{
			sheetView.ShowWhiteSpace = msoSheetView.ShowWhiteSpace.Value;
		}
		if (msoSheetView.ShowZeros != null && msoSheetView.ShowZeros.HasValue)
		{
			sheetView.ShowZeros = msoSheetView.ShowZeros.Value;
		}
		if (msoSheetView.TabSelected != null && msoSheetView.TabSelected.HasValue)
		{
			sheetView.TabSelected = msoSheetView.TabSelected.Value;
		}
		if (msoSheetView.TopLeftCell != null && msoSheetView.TopLeftCell.HasValue)
		{
			sheetView.TopLeftCell = msoSheetView.TopLeftCell.Value;
		}
		if (msoSheetView.View != null && msoSheetView.View.HasValue)
		{
			// Undoes the numeric cast from WriteSheetView, turning the element's enum back into
			// SheetViewType.
			sheetView.View = (SheetViewType)msoSheetView.View.Value;
		}
		if (msoSheetView.WindowProtection != null && msoSheetView.WindowProtection.HasValue)
		{
			sheetView.WindowProtection = msoSheetView.WindowProtection.Value;
		}
		if (msoSheetView.WorkbookViewId != null && msoSheetView.WorkbookViewId.HasValue)
		{
			sheetView.WorkbookViewId = (int)msoSheetView.WorkbookViewId.Value;
		}
		if (msoSheetView.ZoomScale != null && msoSheetView.ZoomScale.HasValue)
		{
			sheetView.ZoomScale = (int)msoSheetView.ZoomScale.Value;
		}
		if (msoSheetView.ZoomScaleNormal != null && msoSheetView.ZoomScaleNormal.HasValue)
		{
			sheetView.ZoomScaleNormal = (int)msoSheetView.ZoomScaleNormal.Value;
		}
		if (msoSheetView.ZoomScalePageLayoutView != null && msoSheetView.ZoomScalePageLayoutView.HasValue)
		{
			sheetView.ZoomScalePageLayoutView = (int)msoSheetView.ZoomScalePageLayoutView.Value;
		}
		if (msoSheetView.ZoomScaleSheetLayoutView != null && msoSheetView.ZoomScaleSheetLayoutView.HasValue)
		{
			sheetView.ZoomScaleSheetLayoutView = (int)msoSheetView.ZoomScaleSheetLayoutView.Value;
		}
		// Children are handled in document order. Only "pane" and "selection" are acted on; any
		// other child is skipped.
		foreach (XmlNode childElement in msoSheetView.ChildElements)
		{
			string localName = childElement.LocalName;
			if (localName == null)
			{
				continue;
			}
			// The test is negated: a child that is not a selection falls through to the pane
			// check, and a child that matches neither name continues the loop.
			if (!(localName == "selection"))
			{
				if (!(localName == "pane"))
				{
					continue;
				}
				// Each pane child replaces Pane with a new object, so if several appear the last
				// one wins.
				sheetView.Pane = new Pane();
				SheetXmlConverter.ReadPane((PaneElement)childElement, sheetView.Pane);
			}
			else
			{
				// Selections are added to the existing sheetView.Selections, which must be
				// non-null here. Entries already in the list are kept.
				Selection2 item = new Selection2();
				SheetXmlConverter.ReadSheetView((SelectionElement)childElement, item);
				sheetView.Selections.Add(item);
			}
		}
	}

	/// <summary>
	/// Writes one sheetView element per non-null view, in order. Each element is appended before
	/// WriteSheetView fills it.
	/// </summary>
	public static void WriteSheetViews(SheetViews sheetViews, SheetViewsElement msoSheetViews)
	{
		foreach (SheetView sheetView in sheetViews)
		{
			if (sheetView != null)
			{
				SheetViewElement sheetViewElement = new SheetViewElement();
				msoSheetViews.Append(new XmlNode[] { sheetViewElement });
				SheetXmlConverter.WriteSheetView(sheetView, sheetViewElement);
			}
		}
	}

	/// <summary>
	/// Appends one model view per "sheetView" child, in document order. Other children are ignored,
	/// and earlier list contents stay.
	/// </summary>
	public static void ReadSheetViews(SheetViewsElement msoSheetViews, SheetViews sheetViews)
	{
		foreach (XmlNode childElement in msoSheetViews.ChildElements)
		{
			if (childElement.LocalName != "sheetView")
			{
				continue;
			}
			SheetView sheetView = new SheetView();
			SheetXmlConverter.ReadSheetView((SheetViewElement)childElement, sheetView);
			sheetViews.Add(sheetView);
		}
	}

	/// <summary>
	/// Writes each sort-condition attribute that the model has set. String values are written when
	/// non-null, and nullable ones when HasValue.
	/// </summary>
	public static void WriteSortCondition(SortCondition sortCondition, SortConditionElement msoSortCondition)
	{
		if (sortCondition.CustomList != null)
		{
			msoSortCondition.CustomList = StringValue.FromString(sortCondition.CustomList);
		}
		if (sortCondition.Descending.HasValue)
		{
			msoSortCondition.Descending = BoolValue.FromBoolean(sortCondition.Descending.Value);
		}
		if (sortCondition.FormatId.HasValue)
		{
			// FormatId and IconId are int in the model and uint on the element, so they are
			// expected to be zero or more.
			msoSortCondition.FormatId = UIntValue.FromUInt32((uint)sortCondition.FormatId.Value);
		}
		if (sortCondition.IconId.HasValue)
		{
			msoSortCondition.IconId = UIntValue.FromUInt32((uint)sortCondition.IconId.Value);
		}
		if (sortCondition.IconSet.HasValue)
		{
			// IconSet crosses to IconSetType3 by numeric value. ReadSortCondition casts it back to
			// IconSetType.
			msoSortCondition.IconSet = EnumConverter<IconSetType3>.FromEnum((IconSetType3)sortCondition.IconSet.Value);
		}
		if (sortCondition.Reference != null)
		{
			msoSortCondition.Reference = StringValue.FromString(sortCondition.Reference);
		}
		if (sortCondition.SortBy.HasValue)
		{
			// SortBy is carried through the DataBarFill enum by number. ReadSortCondition turns it
			// back into SortByType.
			msoSortCondition.SortBy = EnumConverter<DataBarFill>.FromEnum((DataBarFill)sortCondition.SortBy.Value);
		}
	}

	/// <summary>
	/// Copies each sort-condition attribute that is present with a value. Absent ones leave the
	/// model field as it was.
	/// </summary>
	public static void ReadSortCondition(SortConditionElement msoSortCondition, SortCondition sortCondition)
	{
		if (msoSortCondition.CustomList != null && msoSortCondition.CustomList.HasValue)
		{
			sortCondition.CustomList = msoSortCondition.CustomList.Value;
		}
		if (msoSortCondition.Descending != null && msoSortCondition.Descending.HasValue)
		{
			sortCondition.Descending = msoSortCondition.Descending.Value;
		}
		if (msoSortCondition.FormatId != null && msoSortCondition.FormatId.HasValue)
		{
			sortCondition.FormatId = (int)msoSortCondition.FormatId.Value;
		}
		if (msoSortCondition.IconId != null && msoSortCondition.IconId.HasValue)
		{
			sortCondition.IconId = (int)msoSortCondition.IconId.Value;
		}
		if (msoSortCondition.IconSet != null && msoSortCondition.IconSet.HasValue)
		{
			sortCondition.IconSet = (IconSetType)msoSortCondition.IconSet.Value;
		}
		if (msoSortCondition.Reference != null && msoSortCondition.Reference.HasValue)
		{
			sortCondition.Reference = msoSortCondition.Reference.Value;
		}
		if (msoSortCondition.SortBy != null && msoSortCondition.SortBy.HasValue)
		{
			sortCondition.SortBy = (SortByType)msoSortCondition.SortBy.Value;
		}
	}

	/// <summary>
	/// Writes the set flags, reference and method. It then writes at most one sortCondition child,
	/// because the model holds a single SortCondition.
	/// </summary>
	public static void WriteSortState(SortState sortState, SortStateElement msoSortState)
	{
		if (sortState.CaseSensitive.HasValue)
		{
			msoSortState.CaseSensitive = BoolValue.FromBoolean(sortState.CaseSensitive.Value);
		}
		if (sortState.ColumnSort.HasValue)
		{
			msoSortState.ColumnSort = BoolValue.FromBoolean(sortState.ColumnSort.Value);
		}
		if (sortState.Reference != null)
		{
			msoSortState.Reference = StringValue.FromString(sortState.Reference);
		}
		if (sortState.SortMethod.HasValue)
		{
			msoSortState.SortMethod = EnumConverter<SortMethod2>.FromEnum((SortMethod2)sortState.SortMethod.Value);
		}
		if (sortState.SortCondition != null)
		{
			// The condition element is appended to the sort state before WriteSortCondition fills
			// it.
			SortConditionElement sortConditionElement = new SortConditionElement();
			msoSortState.Append(new XmlNode[] { sortConditionElement });
			SheetXmlConverter.WriteSortCondition(sortState.SortCondition, sortConditionElement);
		}
	}

	/// <summary>
	/// Reads the sort-state attributes the same way as the other readers, then the sortCondition
	/// children.
	/// </summary>
	public static void ReadSortState(SortStateElement msoSortState, SortState sortState)
	{
		if (msoSortState.CaseSensitive != null && msoSortState.CaseSensitive.HasValue)
		{
			sortState.CaseSensitive = msoSortState.CaseSensitive.Value;
		}
		if (msoSortState.ColumnSort != null && msoSortState.ColumnSort.HasValue)
		{
			sortState.ColumnSort = msoSortState.ColumnSort.Value;
		}
		if (msoSortState.Reference != null && msoSortState.Reference.HasValue)
		{
			sortState.Reference = msoSortState.Reference.Value;
		}
		if (msoSortState.SortMethod != null && msoSortState.SortMethod.HasValue)
		{
			sortState.SortMethod = (SortMethodType)msoSortState.SortMethod.Value;
		}
		// Each sortCondition child overwrites SortCondition with a new object. With three
		// conditions in the XML, only the third survives in the model. With none, SortCondition
		// keeps its prior value.
		foreach (XmlNode childElement in msoSortState.ChildElements)
		{
			if (childElement.LocalName != "sortCondition")
			{
				continue;
			}
			sortState.SortCondition = new SortCondition();
			SheetXmlConverter.ReadSortCondition((SortConditionElement)childElement, sortState.SortCondition);
		}
	}

	/// <summary>
	/// The cast to BorderBase selects the shared WriteBorder routine, so start-edge borders use the
	/// same handling as the other edge types here.
	/// </summary>
	public static void WriteBorderElement(Border myBorder, StartEdge otBorder)
	{
		SheetXmlConverter.WriteBorder(myBorder, (BorderBase)otBorder);
	}

	public static void ReadBorderElement(StartEdge otBorder, Border myBorder)
	{
		SheetXmlConverter.ReadBorder((BorderBase)otBorder, myBorder);
	}

	/// <summary>
	/// Unlike the other writers here, this always calls SetValue. It passes a BoolValue built from
	/// the flag when one is set, and null when it is not, so the setter also hears about a missing
	/// value.
	/// </summary>
	public static void WriteNullableBool(System.Nullable<bool> sourceBool, BoolValueSetter targetBoolVal)
	{
		targetBoolVal.SetValue(sourceBool.HasValue ? BoolValue.FromBoolean(sourceBool.GetValueOrDefault()) : null);
	}

	/// <summary>
	/// The cast to ColorBase makes overload resolution pick the ColorBase version of
	/// WriteColorElement instead of calling this method again.
	/// </summary>
	public static void WriteColorElement(Color myColor, TabColorNode ootColor)
	{
		SheetXmlConverter.WriteColorElement(myColor, (ColorBase)ootColor);
	}

	/// <summary>
	/// Copies the auto flag, value and tint read into the caller's colour; a theme or palette index
	/// has no place in a plain colour.
	/// </summary>
	public static void ReadColorElement(TabColorNode ootColor, Color myColor)
	{
		Color color;
		// The ColorBase overload hands back its own Color through the out parameter rather than
		// filling myColor.
		SheetXmlConverter.ReadColorElement((ColorBase)ootColor, out color);
		// When that result is null, myColor is left exactly as it was.
		if (color != null)
		{
			myColor.IsAuto = color.IsAuto;
			myColor.Value = color.Value;
			myColor.Tint = color.Tint;
		}
	}

	/// <summary>
	/// Writes IsEnabled and Kind when set. Kind crosses to ColumnWidthMode by number, and
	/// ReadAlignmentBase casts it back to Toggle.
	/// </summary>
	public static void WriteAlignmentBase(ViewSettingsBase source, AlignmentElement2 target)
	{
		if (source.IsEnabled.HasValue)
		{
			target.IsEnabled = BoolValue.FromBoolean(source.IsEnabled.Value);
		}
		if (source.Kind.HasValue)
		{
			target.Kind = EnumConverter<ColumnWidthMode>.FromEnum((ColumnWidthMode)source.Kind.Value);
		}
	}

	/// <summary>
	/// Copies IsEnabled and Kind only when present with a value. Otherwise the target keeps its
	/// earlier settings.
	/// </summary>
	public static void ReadAlignmentBase(AlignmentElement2 source, ViewSettingsBase target)
	{
		if (source.IsEnabled != null && source.IsEnabled.HasValue)
		{
			target.IsEnabled = source.IsEnabled.Value;
		}
		if (source.Kind != null && source.Kind.HasValue)
		{
			target.Kind = (Toggle)source.Kind.Value;
		}
	}

	/// <summary>
	/// The text is set first in every case, including null and empty. The spacing mark is
	/// considered only after that.
	/// </summary>
	public static void WriteText(string sourceString, RichTextTextXml targetStrVal)
	{
		targetStrVal.SetText(sourceString);
		// The guard stops the index checks below from running on an empty string, where
		// sourceString[0] would throw.
		if (!string.IsNullOrEmpty(sourceString))
		{
			// Only a literal space at either end counts. " total" and "total " are marked, while
			// "a b" and a string starting with a tab are not.
			if (sourceString[0] == ' ' || sourceString[sourceString.Length - 1] == ' ')
			{
				targetStrVal.SetSpace(EnumConverter<ColumnWidthMode>.FromEnum(ColumnWidthMode.Preserve));
			}
		}
	}

	/// <summary>
	/// Hands back whatever Text() returns, with no trimming.
	/// </summary>
	public static void ReadText(RichTextTextXml sourceStrVal, out string targetString)
	{
		targetString = sourceStrVal.Text();
	}

	public static void WriteMarkerElement(Marker myMarker, MarkerElement ootMarker)
	{
		SheetXmlConverter.WriteMarker(myMarker, (MarkerBase)ootMarker);
	}

	public static void ReadMarkerElement(MarkerElement ootMarker, Marker myMarker)
	{
		SheetXmlConverter.ReadMarker((MarkerBase)ootMarker, myMarker);
	}

	/// <summary>
	/// Writes each of the four top-ten values only when the model has it set. FilterValue and Val
	/// go out as doubles.
	/// </summary>
	public static void WriteTop10(Top10 myTop10, Top10Element ootTop10)
	{
		if (myTop10.FilterValue.HasValue)
		{
			ootTop10.FilterValue = DoubleValue2.FromDouble(myTop10.FilterValue.Value);
		}
		if (myTop10.Percent.HasValue)
		{
			ootTop10.Percent = BoolValue.FromBoolean(myTop10.Percent.Value);
		}
		if (myTop10.Top.HasValue)
		{
			ootTop10.Top = BoolValue.FromBoolean(myTop10.Top.Value);
		}
		if (myTop10.Val.HasValue)
		{
			ootTop10.Val = DoubleValue2.FromDouble(myTop10.Val.Value);
		}
	}

	/// <summary>
	/// Copies each top-ten attribute that is present with a value. Missing ones leave the model
	/// field unchanged.
	/// </summary>
	public static void ReadTop10(Top10Element ootTop10, Top10 myTop10)
	{
		if (ootTop10.FilterValue != null && ootTop10.FilterValue.HasValue)
		{
			myTop10.FilterValue = ootTop10.FilterValue.Value;
		}
		if (ootTop10.Percent != null && ootTop10.Percent.HasValue)
		{
			myTop10.Percent = ootTop10.Percent.Value;
		}
		if (ootTop10.Top != null && ootTop10.Top.HasValue)
		{
			myTop10.Top = ootTop10.Top.Value;
		}
		if (ootTop10.Val != null && ootTop10.Val.HasValue)
		{
			myTop10.Val = ootTop10.Val.Value;
		}
	}

	/// <summary>
	/// Diagonal borders share the generic border routine; the cast selects the BorderBase overload.
	/// </summary>
	public static void WriteDiagonalBorder(Border myBorder, TopEdge otBorder)
	{
		SheetXmlConverter.WriteBorder(myBorder, (BorderBase)otBorder);
	}

	public static void ReadDiagonalBorder(TopEdge otBorder, Border myBorder)
	{
		SheetXmlConverter.ReadBorder((BorderBase)otBorder, myBorder);
	}

	/// <summary>
	/// Value alignment reuses the alignment base conversion. The casts pick the ViewSettingsBase
	/// and AlignmentElement2 overloads.
	/// </summary>
	public static void WriteValueAlignment(ValueAlignment source, ValueAlignmentElement target)
	{
		SheetXmlConverter.WriteAlignmentBase((ViewSettingsBase)source, (AlignmentElement2)target);
	}

	public static void ReadValueAlignment(ValueAlignmentElement source, ValueAlignment target)
	{
		SheetXmlConverter.ReadAlignmentBase((AlignmentElement2)source, (ViewSettingsBase)target);
	}

	/// <summary>
	/// When the source is null, Val on the target is left untouched. Otherwise the value crosses to
	/// AccountingKind by number.
	/// </summary>
	public static void WriteUnderline(System.Nullable<UnderlineType> sourceUnderlineEnum, UnderlineElement targetUnderline)
	{
		if (sourceUnderlineEnum.HasValue)
		{
			targetUnderline.Val = EnumConverter<AccountingKind>.FromEnum((AccountingKind)sourceUnderlineEnum.Value);
		}
	}

	public static void ReadUnderline(UnderlineElement sourceUnderline, out System.Nullable<UnderlineType> targetUnderlineEnum)
	{
		// Starts at null, so the out value is null whenever Val is absent or holds no value.
		targetUnderlineEnum = null;
		if (sourceUnderline.Val != null && sourceUnderline.Val.HasValue)
		{
			targetUnderlineEnum = (UnderlineType)sourceUnderline.Val.Value;
		}
	}

	/// <summary>
	/// End borders use the same shared BorderBase routine as the start and diagonal edges.
	/// </summary>
	public static void WriteBorderEnd(Border myBorder, VerticalEdge otBorder)
	{
		SheetXmlConverter.WriteBorder(myBorder, (BorderBase)otBorder);
	}

	public static void ReadBorderEnd(VerticalEdge otBorder, Border myBorder)
	{
		SheetXmlConverter.ReadBorder((BorderBase)otBorder, myBorder);
	}

	/// <summary>
	/// The alignment crosses to ScriptPosition by numeric value. Nothing is written when the source
	/// is null.
	/// </summary>
	public static void WriteVerticalAlignment(System.Nullable<VerticalAlignmentRunType> srcCellVertAlignEnum, VerticalAlignElement msoTextVertAlign)
	{
		if (srcCellVertAlignEnum.HasValue)
		{
			msoTextVertAlign.Val = EnumConverter<ScriptPosition>.FromEnum((ScriptPosition)srcCellVertAlignEnum.Value);
		}
	}

	public static void ReadVerticalAlignment(VerticalAlignElement msoTextVertAlign, out System.Nullable<VerticalAlignmentRunType> srcCellVertAlignEnum)
	{
		// Starts at null, so callers get null unless Val is present with a value, which is then
		// cast back to VerticalAlignmentRunType.
		srcCellVertAlignEnum = null;
		if (msoTextVertAlign.Val != null && msoTextVertAlign.Val.HasValue)
		{
			srcCellVertAlignEnum = (VerticalAlignmentRunType)msoTextVertAlign.Val.Value;
		}
	}
}
