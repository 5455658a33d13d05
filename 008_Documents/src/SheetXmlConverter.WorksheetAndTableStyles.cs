/*
 * Converts a worksheet model to its XML element tree and back, along with table-style and
 * alignment records. WriteWorksheet walks the model's parts in a fixed order, creates an element
 * for each part that is present and has a matching Write helper fill it. ReadSheetElements goes
 * the other way: it looks up each child element's local name and sends the element to the matching
 * Read helper. Table styles nest three levels (collection, style, style element), and each level's
 * writer and reader calls the next level down. The context objects carry shared state: the writer
 * sets context.Parts and context.RelationshipIds before it writes drawings, and the reader sets
 * exporter.Resolver before it reads anchors.
 */
using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter
{
    /// <summary>
    /// Hands the worksheet's parts to container in the order of the if blocks below. Each part is
    /// skipped when its model value is null and, for most collections, when it is empty, so an
    /// absent part produces no node. The rows node is the one part that is always created. Only the
    /// column, row and drawing helpers receive context.
    /// </summary>
    public static void WriteWorksheet(Worksheet worksheet, IElementContainer container, ExcelWritingContext context)
	{
		// Sheet properties and sheet format are filled before container gets them, because whether
		// they are kept depends on checks made on the filled node. A node that passes neither
		// check is dropped.
		SheetPropertiesNode sheetProperties = new SheetPropertiesNode();
		SheetXmlConverter.WriteSheetProperties(worksheet, sheetProperties);
		if (sheetProperties.c3() || sheetProperties.IsNil())
		{
			container.a(sheetProperties);
		}
		// From here on, each node goes to container first and is filled afterwards. The order of
		// these blocks therefore sets the order in which container receives the nodes.
		if (worksheet.SheetViews != null && worksheet.SheetViews.Count > 0)
		{
			SheetViewsElement sheetViews = new SheetViewsElement();
			container.a(sheetViews);
			SheetXmlConverter.WriteSheetViews(worksheet.SheetViews, sheetViews);
		}
		// Same fill-then-decide pattern as the sheet properties above.
		SheetFormatNode sheetFormat = new SheetFormatNode();
		SheetXmlConverter.WriteSheetFormat(worksheet, sheetFormat);
		if (sheetFormat.c3() || sheetFormat.IsNil())
		{
			container.a(sheetFormat);
		}
		// Columns also take context, unlike most parts here. An empty column list writes nothing.
		if (worksheet.Columns != null && worksheet.Columns.Count > 0)
		{
			ColumnsContainer columns = new ColumnsContainer();
			container.a(new XmlNode[]
			{
				columns
			});
			SheetXmlConverter.WriteColumns(worksheet.Columns, columns, context);
		}
		// The rows node goes to container in every case. It stays unfilled when SheetData is null.
		RowsNode rows = new RowsNode();
		container.a(new XmlNode[]
		{
			rows
		});
		if (worksheet.SheetData != null)
		{
			SheetXmlConverter.WriteRows(worksheet.SheetData, rows, context);
		}
		// Calculation properties, protection, auto-filter, sort state and the other single-object
		// parts below are written whenever the object exists. There is no emptiness test for them.
		if (worksheet.SheetCalculationProperties != null)
		{
			BoolAttributeNode calculationProperties = new BoolAttributeNode();
			container.a(new XmlNode[]
			{
				calculationProperties
			});
			SheetXmlConverter.WriteBoolFlag(worksheet.SheetCalculationProperties, calculationProperties);
		}
		if (worksheet.SheetProtection != null)
		{
			ProtectionElement3 protection = new ProtectionElement3();
			container.a(new XmlNode[]
			{
				protection
			});
			SheetXmlConverter.WriteSheetProtection(worksheet.SheetProtection, protection);
		}
		// Protected ranges, scenarios and the other list parts are skipped when they are empty as
		// well as when they are null.
		if (worksheet.ProtectedRanges != null && worksheet.ProtectedRanges.Count > 0)
		{
			ProtectedRangesElement protectedRanges = new ProtectedRangesElement();
			container.a(new XmlNode[]
			{
				protectedRanges
			});
			SheetXmlConverter.WriteProtectedRanges(worksheet.ProtectedRanges, protectedRanges);
		}
		if (worksheet.Scenarios != null && worksheet.Scenarios.Count > 0)
		{
			ScenariosElement scenarios = new ScenariosElement();
			container.a(new XmlNode[]
			{
				scenarios
			});
			SheetXmlConverter.WriteScenarios(worksheet.Scenarios, scenarios);
		}
		if (worksheet.AutoFilter != null)
		{
			AutoFilterElement autoFilter = new AutoFilterElement();
			container.a(new XmlNode[]
			{
				autoFilter
			});
			SheetXmlConverter.WriteAutoFilter(worksheet.AutoFilter, autoFilter);
		}
		if (worksheet.SortState != null)
		{
			SortStateElement sortState = new SortStateElement();
			container.a(new XmlNode[]
			{
				sortState
			});
			SheetXmlConverter.WriteSortState(worksheet.SortState, sortState);
		}
		if (worksheet.DataConsolidate != null)
		{
			DataConsolidateElement dataConsolidate = new DataConsolidateElement();
			container.a(new XmlNode[]
			{
				dataConsolidate
			});
			SheetXmlConverter.WriteDataConsolidate(worksheet.DataConsolidate, dataConsolidate);
		}
		if (worksheet.CustomSheetViews != null && worksheet.CustomSheetViews.Count > 0)
		{
			CustomSheetViewsElement customSheetViews = new CustomSheetViewsElement();
			container.a(new XmlNode[]
			{
				customSheetViews
			});
			SheetXmlConverter.WriteCustomSheetViews(worksheet.CustomSheetViews, customSheetViews);
		}
		if (worksheet.MergeCells != null && worksheet.MergeCells.Count > 0)
		{
			MergeCellsElement mergeCells = new MergeCellsElement();
			container.a(new XmlNode[]
			{
				mergeCells
			});
			SheetXmlConverter.WriteMergeCells(worksheet.MergeCells, mergeCells);
		}
		if (worksheet.PhoneticProperties != null)
		{
			OptionalValuesModel phoneticProperties = new OptionalValuesModel();
			container.a(new XmlNode[]
			{
				phoneticProperties
			});
			SheetXmlConverter.WriteOptionalValues(worksheet.PhoneticProperties, phoneticProperties);
		}
		// Conditional formattings get no wrapper node. Each entry becomes its own element passed
		// directly to container, so three entries give three separate nodes.
		if (worksheet.ConditionalFormattings != null && worksheet.ConditionalFormattings.Count > 0)
		{
			foreach (ConditionalFormatting conditionalFormatting in worksheet.ConditionalFormattings)
			{
				ConditionalFormattingElement formattingElement = new ConditionalFormattingElement();
				container.a(new XmlNode[]
				{
					formattingElement
				});
				SheetXmlConverter.WriteConditionalFormatting(conditionalFormatting, formattingElement);
			}
		}
		if (worksheet.DataValidations != null && worksheet.DataValidations.Count > 0)
		{
			DataValidationsElement dataValidations = new DataValidationsElement();
			container.a(new XmlNode[]
			{
				dataValidations
			});
			SheetXmlConverter.WriteDataValidations(worksheet.DataValidations, dataValidations);
		}
		if (worksheet.Hyperlinks != null && worksheet.Hyperlinks.Count > 0)
		{
			HyperlinksElement hyperlinks = new HyperlinksElement();
			container.a(new XmlNode[]
			{
				hyperlinks
			});
			SheetXmlConverter.WriteHyperlinks(worksheet.Hyperlinks, hyperlinks);
		}
		if (worksheet.PrintOptions != null)
		{
			PrintOptionsElement printOptions = new PrintOptionsElement();
			container.a(new XmlNode[]
			{
				printOptions
			});
			SheetXmlConverter.WritePrintOptions(worksheet.PrintOptions, printOptions);
		}
		// Margins and header/footer add a content test, so an object that exists but is empty
		// writes nothing.
		if (worksheet.PageMargins != null && !worksheet.PageMargins.IsEmpty())
		{
			PageMarginsElement2 pageMargins = new PageMarginsElement2();
			container.a(new XmlNode[]
			{
				pageMargins
			});
			SheetXmlConverter.WritePageMargins(worksheet.PageMargins, pageMargins);
		}
		if (worksheet.PageSetup != null)
		{
			PageSetupElement pageSetup = new PageSetupElement();
			container.a(new XmlNode[]
			{
				pageSetup
			});
			SheetXmlConverter.WritePageSetup(worksheet.PageSetup, pageSetup);
		}
		if (worksheet.HeaderFooter != null && worksheet.HeaderFooter.HasContent())
		{
			HeaderFooterElement headerFooter = new HeaderFooterElement();
			container.a(new XmlNode[]
			{
				headerFooter
			});
			SheetXmlConverter.WriteHeaderFooter(worksheet.HeaderFooter, headerFooter);
		}
		// Row and column breaks share WritePageBreaks; only the element type passed in differs.
		if (worksheet.RowBreaks != null && worksheet.RowBreaks.Count > 0)
		{
			RowBreaksElement rowBreaks = new RowBreaksElement();
			container.a(new XmlNode[]
			{
				rowBreaks
			});
			SheetXmlConverter.WritePageBreaks(worksheet.RowBreaks, rowBreaks);
		}
		if (worksheet.ColumnBreaks != null && worksheet.ColumnBreaks.Count > 0)
		{
			ColBreaksElement columnBreaks = new ColBreaksElement();
			container.a(new XmlNode[]
			{
				columnBreaks
			});
			SheetXmlConverter.WritePageBreaks(worksheet.ColumnBreaks, columnBreaks);
		}
		// Custom properties are written whenever they are non-null, even if empty, unlike the list
		// parts around them.
		if (worksheet.CustomProperties != null)
		{
			CustomPropertiesElement customProperties = new CustomPropertiesElement();
			container.a(new XmlNode[]
			{
				customProperties
			});
			SheetXmlConverter.WriteCustomProperties(worksheet.CustomProperties, customProperties);
		}
		if (worksheet.CellWatches != null && worksheet.CellWatches.Count > 0)
		{
			CellWatchesContainer cellWatches = new CellWatchesContainer();
			container.a(new XmlNode[]
			{
				cellWatches
			});
			SheetXmlConverter.WriteCellWatches(worksheet.CellWatches, cellWatches);
		}
		if (worksheet.IgnoredErrors != null && worksheet.IgnoredErrors.Count > 0)
		{
			IgnoredErrorsContainer ignoredErrors = new IgnoredErrorsContainer();
			container.a(new XmlNode[]
			{
				ignoredErrors
			});
			SheetXmlConverter.WriteIgnoredErrors(worksheet.IgnoredErrors, ignoredErrors);
		}
		// Drawings go into a separate part. A relationship id is taken, the part is created under
		// that id, and the sheet receives only a reference node carrying the same id.
		if (worksheet.Drawings != null && worksheet.Drawings != null && worksheet.Drawings.Count > 0)
		{
			string text = context.PictureIds.NextRelationshipId();
			DrawingPart drawingPart = container.b().n<DrawingPart>(text);
			// context.Parts and context.RelationshipIds are replaced before WriteDrawings runs, so
			// the drawing helpers see the drawing part and a counter that starts at zero. Neither
			// value is restored afterwards.
			context.Parts = drawingPart;
			UnsignedRelationshipIdCounter counter = new UnsignedRelationshipIdCounter(0u);
			context.RelationshipIds = counter;
			// The root must be set before WriteDrawings runs, because WriteDrawings receives it
			// through GetRoot.
			drawingPart.SetRoot(new DrawingAnchorsNode());
			SheetXmlConverter.WriteDrawings(worksheet.Drawings, drawingPart.GetRoot(), context);
			// The reference node is created only after the drawings are written. Its Id is the
			// same text that was used to create the part.
			Drawing2 drawing = new Drawing2();
			drawing.Id = StringValue.a(text);
			container.a(new XmlNode[]
			{
				drawing
			});
		}
		if (worksheet.DrawingHeaderFooter != null)
		{
			DrawingHeaderFooter2 drawingHeaderFooter = new DrawingHeaderFooter2();
			container.a(new XmlNode[]
			{
				drawingHeaderFooter
			});
			SheetXmlConverter.WriteSheetView(worksheet.DrawingHeaderFooter, drawingHeaderFooter);
		}
		if (worksheet.BackgroundPicture != null)
		{
			BackgroundPictureElement backgroundPicture = new BackgroundPictureElement();
			container.a(new XmlNode[]
			{
				backgroundPicture
			});
			SheetXmlConverter.WritePictureId(worksheet.BackgroundPicture, backgroundPicture);
		}
		if (worksheet.OleObjects != null && worksheet.OleObjects.Count > 0)
		{
			OleObjectsElement oleObjects = new OleObjectsElement();
			container.a(new XmlNode[]
			{
				oleObjects
			});
			SheetXmlConverter.WriteOleObjects(worksheet.OleObjects, oleObjects);
		}
	}

	/// <summary>
	/// Reads each child of container into worksheet, choosing the handler by local name. Most cases
	/// build a fresh model object, assign it to worksheet and then fill it, so a repeated element
	/// replaces the earlier one. Conditional formattings and drawings are added to existing
	/// collections instead, and columns are read into the existing worksheet.Columns; those
	/// collections must already exist.
	/// </summary>
	public static void ReadSheetElements(IElementContainer container, Worksheet worksheet, SpreadsheetExporter exporter)
	{
		// The using block disposes the enumerator even if a Read helper throws.
		using (IEnumerator<XmlNode> enumerator = container.ChildNodeArray().GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				XmlNode current = enumerator.Current;
				string text;
				// Nodes without a local name are skipped.
				if ((text = current.ElementLocalName()) != null)
				{
					// The name-to-case table is built on first use and kept in FormulaTokenMap.d,
					// so later calls reuse it.
					Dictionary<string, int> dictionary = FormulaTokenMap.d;
					if (dictionary == null)
					{
						// The capacity of 34 matches the 34 entries, numbered 0 to 33.
						dictionary = new Dictionary<string, int>(34)
						{
							{
								"scenarios",
								0
							},
							{
								"drawing",
								1
							},
							{
								"hyperlinks",
								2
							},
							{
								"cols",
								3
							},
							{
								"sheetData",
								4
							},
							{
								"sheetCalcPr",
								5
							},
							{
								"sheetProtection",
								6
							},
							{
								"protectedRanges",
								7
							},
							{
								"controls",
								8
							},
							{
								"sortState",
								9
							},
							{
								"dataConsolidate",
								10
							},
							{
								"customSheetViews",
								11
							},
							{
								"mergeCells",
								12
							},
							{
								"phoneticPr",
								13
							},
							{
								"conditionalFormatting",
								14
							},
							{
								"dataValidations",
								15
							},
							{
								"printOptions",
								16
							},
							{
								"pageMargins",
								17
							},
							{
								"pageSetup",
								18
							},
							{
								"headerFooter",
								19
							},
							{
								"autoFilter",
								20
							},
							{
								"colBreaks",
								21
							},
							{
								"customProperties",
								22
							},
							{
								"cellWatches",
								23
							},
							{
								"ignoredErrors",
								24
							},
							{
								"rowBreaks",
								25
							},
							{
								"legacyDrawing",
								26
							},
							{
								"legacyDrawingHF",
								27
							},
							{
								"drawingHF",
								28
							},
							{
								"picture",
								29
							},
							{
								"oleObjects",
								30
							},
							{
								"sheetFormatPr",
								31
							},
							{
								"sheetPr",
								32
							},
							{
								"sheetViews",
								33
							}
						};
						FormulaTokenMap.d = dictionary;
					}
					int num;
					// A name not in the table leaves the worksheet untouched. "controls" maps to
					// 8, which has no case below, so it is skipped too.
					if (dictionary.TryGetValue(text, out num))
					{
						// Each case casts current to the element type for that name. A node with
						// the right name but a different type throws InvalidCastException.
						switch (num)
						{
						case 0:
						{
							DataTable2 scenarios = new DataTable2();
							worksheet.Scenarios = scenarios;
							SheetXmlConverter.ReadScenarios((ScenariosElement)current, scenarios);
							break;
						}
						case 1:
						{
							// A drawing reference adds nothing if it has no Id, or if its Id does
							// not lead to a drawing part that has a root.
							Drawing2 drawing = (Drawing2)current;
							if (drawing.Id != null)
							{
								DrawingPart drawingPart = container.b().FindPartById(drawing.Id.a()) as DrawingPart;
								if (drawingPart != null && drawingPart.GetRoot() != null)
								{
									// exporter.Resolver is set to the drawing part before the
									// anchors are read, so AnchorReader runs with that part in
									// place. It stays set after the loop ends.
									exporter.Resolver = drawingPart;
									using (IEnumerator<XmlNode> anchorEnumerator = drawingPart.GetRoot().GetEnumerator())
									{
										while (anchorEnumerator.MoveNext())
										{
											XmlNode anchorNode = anchorEnumerator.Current;
											string anchorName;
											// Only the three anchor kinds are read; any other
											// child of the drawing root is skipped. Each anchor is
											// read first and then wrapped, because the Drawing
											// takes its DrawingObject from the filled anchor.
											// Wrapping before reading would capture the anchor's
											// DrawingObject as it was before reading.
											if ((anchorName = anchorNode.ElementLocalName()) != null)
											{
												if (anchorName == "twoCellAnchor")
												{
													TwoCellAnchor twoCellAnchor = new TwoCellAnchor();
													AnchorReader.a((ITwoCellAnchorElement)anchorNode, twoCellAnchor, exporter);
													// worksheet.Drawings is added to, never replaced, so
													// it must already exist.
													worksheet.Drawings.Add(new Drawing
													{
														Anchor = twoCellAnchor,
														DrawingObject = twoCellAnchor.DrawingObject
													});
												}
												else if (anchorName == "oneCellAnchor")
												{
													OneCellAnchor oneCellAnchor = new OneCellAnchor();
													AnchorReader.a((IOneCellAnchorElement)anchorNode, oneCellAnchor, exporter);
													worksheet.Drawings.Add(new Drawing
													{
														Anchor = oneCellAnchor,
														DrawingObject = oneCellAnchor.DrawingObject
													});
												}
												else if (anchorName == "absoluteAnchor")
												{
													AbsoluteAnchor absoluteAnchor = new AbsoluteAnchor();
													AnchorReader.a((IAbsoluteAnchorElement)anchorNode, absoluteAnchor, exporter);
													worksheet.Drawings.Add(new Drawing
													{
														Anchor = absoluteAnchor,
														DrawingObject = absoluteAnchor.DrawingObject
													});
												}
											}
										}
									}
								}
							}
							break;
						}
						case 2:
						{
							Hyperlinks hyperlinks = new Hyperlinks();
							worksheet.Hyperlinks = hyperlinks;
							SheetXmlConverter.ReadHyperlinks((HyperlinksElement)current, hyperlinks);
							break;
						}
						case 3:
							// Columns are read into the existing collection rather than a new one.
							SheetXmlConverter.ReadColumns((ColumnsContainer)current, worksheet.Columns);
							break;
						case 4:
						{
							SheetDataCollection sheetData = new SheetDataCollection();
							worksheet.SheetData = sheetData;
							SheetXmlConverter.ReadRows((RowsNode)current, sheetData, exporter);
							break;
						}
						case 5:
						{
							BoolAttributeModel calculationProperties = new BoolAttributeModel();
							worksheet.SheetCalculationProperties = calculationProperties;
							SheetXmlConverter.ReadBoolFlag((BoolAttributeNode)current, calculationProperties);
							break;
						}
						case 6:
						{
							SheetProtection sheetProtection = new SheetProtection();
							worksheet.SheetProtection = sheetProtection;
							SheetXmlConverter.ReadSheetProtection((ProtectionElement3)current, sheetProtection);
							break;
						}
						case 7:
						{
							TableDefinitionList protectedRanges = new TableDefinitionList();
							worksheet.ProtectedRanges = protectedRanges;
							SheetXmlConverter.ReadProtectedRanges((ProtectedRangesElement)current, protectedRanges);
							break;
						}
						case 9:
						{
							SortState sortState = new SortState();
							worksheet.SortState = sortState;
							SheetXmlConverter.ReadSortState((SortStateElement)current, sortState);
							break;
						}
						case 10:
						{
							DataConsolidate dataConsolidate = new DataConsolidate();
							worksheet.DataConsolidate = dataConsolidate;
							SheetXmlConverter.ReadDataConsolidate((DataConsolidateElement)current, dataConsolidate);
							break;
						}
						case 11:
						{
							WorksheetOptionsList customSheetViews = new WorksheetOptionsList();
							worksheet.CustomSheetViews = customSheetViews;
							SheetXmlConverter.ReadCustomSheetViews((CustomSheetViewsElement)current, customSheetViews);
							break;
						}
						case 12:
						{
							MergeCells mergeCells = new MergeCells();
							worksheet.MergeCells = mergeCells;
							SheetXmlConverter.ReadMergeCells((MergeCellsElement)current, mergeCells);
							break;
						}
						case 13:
						{
							StyleReference phoneticProperties = new StyleReference();
							worksheet.PhoneticProperties = phoneticProperties;
							SheetXmlConverter.ReadOptionalValues((OptionalValuesModel)current, phoneticProperties);
							break;
						}
						case 14:
						{
							// The formatting is filled first and then added, so each such element
							// adds exactly one entry.
							ConditionalFormatting conditionalFormatting = new ConditionalFormatting();
							SheetXmlConverter.ReadConditionalFormatting((ConditionalFormattingElement)current, conditionalFormatting);
							worksheet.ConditionalFormattings.Add(conditionalFormatting);
							break;
						}
						case 15:
						{
							DataValidations dataValidations = new DataValidations();
							worksheet.DataValidations = dataValidations;
							SheetXmlConverter.ReadDataValidations((DataValidationsElement)current, dataValidations);
							break;
						}
						case 16:
						{
							PrintOptions printOptions = new PrintOptions();
							worksheet.PrintOptions = printOptions;
							SheetXmlConverter.ReadPrintOptions((PrintOptionsElement)current, printOptions);
							break;
						}
						case 17:
						{
							PageMargins pageMargins = new PageMargins();
							worksheet.PageMargins = pageMargins;
							SheetXmlConverter.ReadPageMargins((PageMarginsElement2)current, pageMargins);
							break;
						}
						case 18:
						{
							PageSetup pageSetup = new PageSetup();
							worksheet.PageSetup = pageSetup;
							SheetXmlConverter.ReadPageSetup((PageSetupElement)current, pageSetup);
							break;
						}
						case 19:
						{
							HeaderFooter headerFooter = new HeaderFooter();
							worksheet.HeaderFooter = headerFooter;
							SheetXmlConverter.ApplyHeaderFooter((HeaderFooterElement)current, headerFooter);
							break;
						}
						case 20:
						{
							AutoFilter autoFilter = new AutoFilter();
							worksheet.AutoFilter = autoFilter;
							SheetXmlConverter.ReadAutoFilter((AutoFilterElement)current, autoFilter);
							break;
						}
						case 21:
						{
							// colBreaks fills ColumnBreaks and rowBreaks fills RowBreaks, each
							// with its own PageBreaks, and both go through ReadPageBreaks.
							PageBreaks pageBreaks = new PageBreaks();
							worksheet.ColumnBreaks = pageBreaks;
							SheetXmlConverter.ReadPageBreaks((ColBreaksElement)current, pageBreaks);
							break;
						}
						case 22:
						{
							EntryList customProperties = new EntryList();
							worksheet.CustomProperties = customProperties;
							SheetXmlConverter.ReadCustomProperties((CustomPropertiesElement)current, customProperties);
							break;
						}
						case 23:
						{
							ItemList2 cellWatches = new ItemList2();
							worksheet.CellWatches = cellWatches;
							SheetXmlConverter.ReadCellWatches((CellWatchesContainer)current, cellWatches);
							break;
						}
						case 24:
						{
							SheetProtectionList ignoredErrors = new SheetProtectionList();
							worksheet.IgnoredErrors = ignoredErrors;
							SheetXmlConverter.ReadIgnoredErrors((IgnoredErrorsContainer)current, ignoredErrors);
							break;
						}
						case 25:
						{
							PageBreaks rowBreaks = new PageBreaks();
							worksheet.RowBreaks = rowBreaks;
							SheetXmlConverter.ReadPageBreaks((RowBreaksElement)current, rowBreaks);
							break;
						}
						case 26:
							// Legacy drawings keep only the id string taken from the element.
							worksheet.LegacyDrawing = StringValue.b(((ILegacyDrawingElement)current).a());
							break;
						case 27:
							worksheet.LegacyDrawingHeaderFooter = StringValue.b(((ILegacyDrawingHeaderFooterElement)current).a());
							break;
						case 28:
						{
							IdRecord drawingHeaderFooter = new IdRecord();
							worksheet.DrawingHeaderFooter = drawingHeaderFooter;
							SheetXmlConverter.ReadSheetView((DrawingHeaderFooter2)current, drawingHeaderFooter);
							break;
						}
						case 29:
						{
							// Unlike most cases, the picture is assigned to worksheet only after
							// it has been read.
							Valrozo.Documents.Drawing.Picture picture = new Valrozo.Documents.Drawing.Picture();
							SheetXmlConverter.ReadPictureId((BackgroundPictureElement)current, picture);
							worksheet.BackgroundPicture = picture;
							break;
						}
						case 30:
						{
							CellRecordList oleObjects = new CellRecordList();
							worksheet.OleObjects = oleObjects;
							SheetXmlConverter.ReadOleObjects((OleObjectsElement)current, oleObjects);
							break;
						}
						case 31:
							// Sheet format and sheet properties are read straight into worksheet,
							// with no separate model object.
							SheetXmlConverter.ReadSheetFormat((SheetFormatNode)current, worksheet);
							break;
						case 32:
							SheetXmlConverter.ReadSheetProperties((SheetPropertiesNode)current, worksheet);
							break;
						case 33:
						{
							SheetViews sheetViews = new SheetViews();
							worksheet.SheetViews = sheetViews;
							SheetXmlConverter.ReadSheetViews((SheetViewsElement)current, sheetViews);
							break;
						}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes one table style: its count, its optional name and pivot/table flags, then one child
	/// per non-null style element. The count covers the whole collection, including null entries
	/// that the loop skips. For example, three entries with one null give a count of 3 but only two
	/// children.
	/// </summary>
	public static void WriteTableStyle(TableStyle tableStyle, ITableStylesWriter element)
	{
		element.a(UIntValue.a((uint)tableStyle.Count));
		if (tableStyle.Name != null)
		{
			element.a(StringValue.a(tableStyle.Name));
		}
		// Pivot and Table are written only when set; a null flag leaves the attribute out rather
		// than writing false.
		bool? pivot = tableStyle.Pivot;
		if (pivot.HasValue)
		{
			element.a(BoolValue.a(tableStyle.Pivot.Value));
		}
		bool? table = tableStyle.Table;
		if (table.HasValue)
		{
			element.b(BoolValue.a(tableStyle.Table.Value));
		}
		using (IEnumerator<TableStyleElement> enumerator = tableStyle.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				TableStyleElement current = enumerator.Current;
				if (current != null)
				{
					// The child is passed to element before WriteTableStyleElement fills it.
					ITableStyleElementWriter styleElement = new ITableStyleElementWriter();
					element.a(new XmlNode[]
					{
						styleElement
					});
					SheetXmlConverter.WriteTableStyleElement(current, styleElement);
				}
			}
		}
	}

    /// <summary>
    /// Reads the name and flags only when the element holds a value; otherwise the style's existing
    /// values stay. The count attribute is not read, since the style's Count comes from the
    /// elements added. Only children named tableStyleElement are read; other children are skipped.
    /// </summary>
    public static void ReadTableStyle(ITableStylesWriter element, TableStyle tableStyle)
	{
        if (element.g() != null && element.g().HasValueCore())
        {
            tableStyle.Name = element.g().a();
        }
        if (element.b() != null && element.b().HasValueCore())
        {
            tableStyle.Pivot = new bool?(element.b().a());
        }
        if (element.c() != null && element.c().HasValueCore())
        {
            tableStyle.Table = new bool?(element.c().a());
        }
        foreach (XmlNode current in element.ChildNodeArray())
        {
            string text = current.ElementLocalName();
            if (text != null)
            {
                if (text == "tableStyleElement")
                {
                    TableStyleElement tableStyleElement = new TableStyleElement();
                    SheetXmlConverter.ReadTableStyleElement((ITableStyleElementWriter)current, tableStyleElement);
                    tableStyle.Add(tableStyleElement);
                }
            }
        }
    }

	/// <summary>
	/// FormatId and Size are ints cast to uint. A negative value wraps in an unchecked context, so
	/// -1 is written as 4294967295, and the cast back in ReadTableStyleElement turns it into -1
	/// again.
	/// </summary>
	public static void WriteTableStyleElement(TableStyleElement tableStyleElement, ITableStyleElementWriter element)
	{
        int? formatId = tableStyleElement.FormatId;
        if (formatId.HasValue)
        {
            element.a(UIntValue.a((uint)tableStyleElement.FormatId.Value));
        }
        int? size = tableStyleElement.Size;
        if (size.HasValue)
        {
            element.b(UIntValue.a((uint)tableStyleElement.Size.Value));
        }
        // Type is converted by casting from one enum to another by number, so TableStyleType and
        // TableStyleElement2 must have the same numeric value for each member.
        TableStyleType? type = tableStyleElement.Type;
        if (type.HasValue)
        {
            element.a(EnumConverter<TableStyleElement2>.b((TableStyleElement2)tableStyleElement.Type.Value));
        }
    }

	/// <summary>
	/// Each field is set only when the element holds a value; absent fields keep what
	/// tableStyleElement already had. The uint-to-int casts wrap anything above int.MaxValue, so
	/// 3000000000 is read as -1294967296.
	/// </summary>
	public static void ReadTableStyleElement(ITableStyleElementWriter element, TableStyleElement tableStyleElement)
	{
		if (element.b() != null && element.b().HasValueCore())
		{
            tableStyleElement.FormatId = new int?((int)element.b().a());
		}
        if (element.c() != null && element.c().HasValueCore())
        {
            tableStyleElement.Size = new int?((int)element.c().a());
        }
        if (element.a() != null && element.a().HasValueCore())
        {
            // The stored value is cast by number back into TableStyleType, mirroring the write
            // side.
            tableStyleElement.Type = new TableStyleType?((TableStyleType)element.a().a());
        }
    }

	/// <summary>
	/// Writes the style name and the four display flags, each only when it is set. One nullable
	/// local is reused for all four flags.
	/// </summary>
	public static void WriteTableStyleInfo(TableStyleInfo tableStyleInfo, ITableStyleInfoWriter element)
	{
        if (tableStyleInfo.Name != null)
        {
            element.a(StringValue.a(tableStyleInfo.Name));
        }
        bool? showColumnStripes = tableStyleInfo.ShowColumnStripes;
        if (showColumnStripes.HasValue)
        {
            element.c(BoolValue.a(tableStyleInfo.ShowColumnStripes.Value));
        }
        showColumnStripes = tableStyleInfo.ShowFirstColumn;
        if (showColumnStripes.HasValue)
        {
            element.d(BoolValue.a(tableStyleInfo.ShowFirstColumn.Value));
        }
        showColumnStripes = tableStyleInfo.ShowLastColumn;
        if (showColumnStripes.HasValue)
        {
            element.a(BoolValue.a(tableStyleInfo.ShowLastColumn.Value));
        }
        showColumnStripes = tableStyleInfo.ShowRowStripes;
        if (showColumnStripes.HasValue)
        {
            element.b(BoolValue.a(tableStyleInfo.ShowRowStripes.Value));
        }
    }

	/// <summary>
	/// Mirrors WriteTableStyleInfo. Each value is copied only when the element holds one, so
	/// missing attributes leave tableStyleInfo's values unchanged.
	/// </summary>
	public static void ReadTableStyleInfo(ITableStyleInfoWriter element, TableStyleInfo tableStyleInfo)
	{
        if (element.c() != null && element.c().HasValueCore())
        {
            tableStyleInfo.Name = element.c().a();
        }
        if (element.j() != null && element.j().HasValueCore())
        {
            tableStyleInfo.ShowColumnStripes = new bool?(element.j().a());
        }
        if (element.g() != null && element.g().HasValueCore())
        {
            tableStyleInfo.ShowFirstColumn = new bool?(element.g().a());
        }
        if (element.a() != null && element.a().HasValueCore())
        {
            tableStyleInfo.ShowLastColumn = new bool?(element.a().a());
        }
        if (element.b() != null && element.b().HasValueCore())
        {
            tableStyleInfo.ShowRowStripes = new bool?(element.b().a());
        }
    }

	/// <summary>
	/// Writes the collection count, the two default style names when they are non-null, and one
	/// tableStyle child per non-null style. Each child is passed to element and then filled by
	/// WriteTableStyle. As with a single style, the count includes null entries.
	/// </summary>
	public static void WriteTableStyles(TableStyles tableStyles, ITableStylesReader element)
	{
        element.a(UIntValue.a((uint)tableStyles.Count));
        if (tableStyles.DefaultPivotStyle != null)
        {
            element.b(StringValue.a(tableStyles.DefaultPivotStyle));
        }
        if (tableStyles.DefaultTableStyle != null)
        {
            element.a(StringValue.a(tableStyles.DefaultTableStyle));
        }
        using (IEnumerator<TableStyle> enumerator = tableStyles.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                TableStyle current = enumerator.Current;
                if (current != null)
                {
                    ITableStylesWriter styleElement = new ITableStylesWriter();
                    element.a(new XmlNode[]
                    {
                        styleElement
                    });
                    SheetXmlConverter.WriteTableStyle(current, styleElement);
                }
            }
        }
    }

	/// <summary>
	/// Reads the two default names, then each tableStyle child in document order, adding each style
	/// only after it is fully read. Other children and the count are ignored.
	/// </summary>
	public static void ReadTableStyles(ITableStylesReader element, TableStyles tableStyles)
	{
        if (element.c() != null && element.c().HasValueCore())
        {
            tableStyles.DefaultPivotStyle = element.c().a();
        }
        if (element.b() != null && element.b().HasValueCore())
        {
            tableStyles.DefaultTableStyle = element.b().a();
        }
        foreach (XmlNode current in element.ChildNodeArray())
        {
            string text = current.ElementLocalName();
            if (text != null)
            {
                if (text == "tableStyle")
                {
                    TableStyle tableStyle = new TableStyle();
                    SheetXmlConverter.ReadTableStyle((ITableStylesWriter)current, tableStyle);
                    tableStyles.Add(tableStyle);
                }
            }
        }
	}

	/// <summary>
	/// Overlays source onto target: only values that are set on source are copied, so the two are
	/// merged rather than replaced. For example, if source has Horizontal set and Indent null while
	/// target.Indent is 2, target takes the new Horizontal and keeps Indent 2. MergeCell is a
	/// reference, so it is tested against null rather than with HasValue.
	/// </summary>
	public static void CopyAlignment(Alignment source, Alignment target)
	{
		if (source.Horizontal.HasValue)
		{
			target.Horizontal = source.Horizontal;
		}
		if (source.Indent.HasValue)
		{
			target.Indent = source.Indent;
		}
		if (source.JustifyLastLine.HasValue)
		{
			target.JustifyLastLine = source.JustifyLastLine;
		}
		if (source.MergeCell != null)
		{
			target.MergeCell = source.MergeCell;
		}
		if (source.ReadingOrder.HasValue)
		{
			target.ReadingOrder = source.ReadingOrder;
		}
		if (source.RelativeIndent.HasValue)
		{
			target.RelativeIndent = source.RelativeIndent;
		}
		if (source.ShrinkToFit.HasValue)
		{
			target.ShrinkToFit = source.ShrinkToFit;
		}
		if (source.TextRotation.HasValue)
		{
			target.TextRotation = source.TextRotation;
		}
		if (source.Vertical.HasValue)
		{
			target.Vertical = source.Vertical;
		}
		if (source.WrapText.HasValue)
		{
			target.WrapText = source.WrapText;
		}
	}

	/// <summary>
	/// Writes each alignment value that is set; unset values produce no attribute. Indent,
	/// ReadingOrder and TextRotation are cast to uint, so a negative value would wrap.
	/// RelativeIndent goes through IntConverter and keeps its sign.
	/// </summary>
	public static void WriteAlignment(Alignment alignment, AlignmentElement element)
	{
		if (alignment.Horizontal.HasValue)
		{
			// Horizontal and Vertical are cast to another enum by number, so the model and element
			// enums must keep matching values.
			element.a(EnumConverter<TextAlignment>.b((TextAlignment)alignment.Horizontal.Value));
		}
		if (alignment.Indent.HasValue)
		{
			element.a(UIntValue.a((uint)alignment.Indent.Value));
		}
		if (alignment.JustifyLastLine.HasValue)
		{
			element.c(BoolValue.a(alignment.JustifyLastLine.Value));
		}
		if (alignment.MergeCell != null)
		{
			element.a(StringValue.a(alignment.MergeCell));
		}
		if (alignment.ReadingOrder.HasValue)
		{
			element.b(UIntValue.a((uint)alignment.ReadingOrder.Value));
		}
		if (alignment.RelativeIndent.HasValue)
		{
			element.a(IntConverter.a(alignment.RelativeIndent.Value));
		}
		if (alignment.ShrinkToFit.HasValue)
		{
			element.b(BoolValue.a(alignment.ShrinkToFit.Value));
		}
		if (alignment.TextRotation.HasValue)
		{
			element.c(UIntValue.a((uint)alignment.TextRotation.Value));
		}
		if (alignment.Vertical.HasValue)
		{
			element.a(EnumConverter<VerticalAlignment2>.b((VerticalAlignment2)alignment.Vertical.Value));
		}
		if (alignment.WrapText.HasValue)
		{
			element.a(BoolValue.a(alignment.WrapText.Value));
		}
	}

	/// <summary>
	/// Reverses WriteAlignment: each value is set only when the element holds one, and the other
	/// alignment fields are left as they were. Horizontal and Vertical are cast back by number into
	/// the model enums. The three uint values are cast to int, which wraps values above
	/// int.MaxValue.
	/// </summary>
	public static void ReadAlignment(AlignmentElement element, Alignment alignment)
	{
		if (element.b() != null && element.b().HasValueCore())
		{
			alignment.Horizontal = new HorizontalAlignmentType?((HorizontalAlignmentType)element.b().a());
		}
		if (element.j() != null && element.j().HasValueCore())
		{
			alignment.Indent = new int?((int)element.j().a());
		}
		if (element.q() != null && element.q().HasValueCore())
		{
			alignment.JustifyLastLine = new bool?(element.q().a());
		}
		if (element.r() != null && element.r().HasValueCore())
		{
			alignment.MergeCell = element.r().a();
		}
		if (element.p() != null && element.p().HasValueCore())
		{
			alignment.ReadingOrder = new int?((int)element.p().a());
		}
		if (element.g() != null && element.g().HasValueCore())
		{
			alignment.RelativeIndent = new int?(element.g().a());
		}
		if (element.a() != null && element.a().HasValueCore())
		{
			alignment.ShrinkToFit = new bool?(element.a().a());
		}
		if (element.n() != null && element.n().HasValueCore())
		{
			alignment.TextRotation = new int?((int)element.n().a());
		}
		if (element.o() != null && element.o().HasValueCore())
		{
			alignment.Vertical = new VerticalAlignmentType?((VerticalAlignmentType)element.o().a());
		}
		if (element.c() != null && element.c().HasValueCore())
		{
			alignment.WrapText = new bool?(element.c().a());
		}
	}
}
