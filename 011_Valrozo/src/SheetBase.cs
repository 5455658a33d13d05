using System;
using System.Collections;
using System.Drawing;

/// <summary>
/// Base of the two sheet kinds (<see cref="Worksheet"/> and <see cref="ChartSeries"/>): the workbook it
/// belongs to, the raw records kept until the sheet is materialized, the record-reading loop, and the
/// drawing parts (shapes, comments, pictures) both kinds carry.
/// </summary>
internal abstract partial class SheetBase : ProxyWrapper
{
	/// <summary>The workbook.</summary>
	internal Document2 ownerWorkbook;

	/// <summary>Last used row (1-based), -1 while the sheet is empty.</summary>
	internal int maxUsedRow = -1;

	/// <summary>The records read for the sheet and kept as they are until it is materialized.</summary>
	internal ItemCollection8 keptRecords = new ItemCollection8();

	/// <summary>Whether the record being read has already been kept in <see cref="keptRecords"/> (where a part starts at it).</summary>
	internal bool recordKept;

	/// <summary>The Office Open XML part of the sheet, which reads the sheet's content when it is materialized.</summary>
	internal CommentsWriter xmlPart;

	private bool materializing;
	private bool materialized;
	private bool viewsReady;
	private bool modified;
	private EntryFlag visibility;
	private EntryFlag orientation;
	private EntryFlag commentDisplay;
	private Alignment2 tabColor = (Alignment2)64;
	private ShapeCollection shapes;
	private CommentList comments;
	private TileCollection tiles;
	private CellImageSet pictures;
	private CellBuilder pageSetup;
	private NodeCollection properties;
	private ArrayList checkBoxes;
	private ArrayList dropDowns;
	private ArrayList textBoxes;
	private ArrayList charts;
	private ArrayList containers;
	private string codeName;
	private bool rightToLeft;
	private bool vmlContent;
	private ushort legacyShapeId;
	private ShapeFlags legacyShapeFlags;

	internal SheetBase(OwnerContext owner, object parent)
		: base(owner, parent)
	{
		this.Initialize();
	}

	/// <summary>A sheet read from a BIFF stream: records from its BOF up to its EOF.</summary>
	internal SheetBase(OwnerContext owner, object parent, RecordReader reader, ControlSite site, bool hasXF, Hashtable tableStyle, IBlockWriter writer)
		: this(owner, parent)
	{
		this.ownerWorkbook.SetLoading(true);
		// Held as being materialized while read: a part looked up on the way builds nothing before its records are kept.
		this.t(true);
		try
		{
			int section = 0;
			while (!reader.IsAtEnd() && section >= 0)
			{
				section = this.ResolveIndex(reader, section, site, hasXF, tableStyle, writer);
			}
		}
		finally
		{
			this.t(false);
			this.ownerWorkbook.SetLoading(false);
		}
	}

	/// <summary>Finds the workbook; every constructor calls it.</summary>
	internal virtual void Initialize()
	{
		this.ownerWorkbook = this.FindWorkbook();
		if (this.ownerWorkbook == null)
		{
			throw new ArgumentNullException(Module.Decode("", 8));
		}
	}

	private Document2 FindWorkbook()
	{
		IContextProvider provider = this.GetTargetProxy();
		for (int depth = 0; provider != null && depth < 100; depth++)
		{
			Document2 document = provider as Document2;
			if (document != null)
			{
				return document;
			}
			ObservableList list = provider as ObservableList;
			provider = list != null ? (IContextProvider)list.GetTag() : provider.GetTargetProxy();
		}
		return null;
	}

	/// <summary>
	/// Reads one record in section <paramref name="index"/> (0 before the BOF, 1 in the sheet) and returns the
	/// section the next record is in; -1 after the EOF.
	/// </summary>
	internal virtual int ResolveIndex(RecordReader reader, int index, ControlSite site, bool append, Hashtable map, IBlockWriter writer)
	{
		RecordBase2 record = reader.ReadEntryWith(writer);
		if (record == null)
		{
			return -1;
		}
		switch (record.ek())
		{
			case RecordKind2.Code2057:
				return index + 1;
			case RecordKind2.Code10:
				return index <= 1 ? -1 : index - 1;
		}
		if (index != 1)
		{
			return index;
		}
		this.AddNode(record, append, map);
		if (!this.recordKept)
		{
			this.keptRecords.Add(record);
		}
		this.recordKept = false;
		return index;
	}

	/// <summary>Sorts a record read into the sheet's parts (overrides); the reader keeps in <see cref="keptRecords"/> each one not kept here.</summary>
	internal virtual void AddNode(RecordBase2 record, bool remap, Hashtable map)
	{
	}

	/// <summary>Builds the sheet's parts from its kept records; nothing to do for the base.</summary>
	internal virtual void Refresh()
	{
	}

	/// <summary>Takes the sheet dimensions of a DIMENSIONS record.</summary>
	internal virtual void ApplyState(SensorRecord state)
	{
		this.maxUsedRow = Math.Max(this.maxUsedRow, state.GetLengthValue());
	}

	internal virtual void ClearState(ControlSite site, bool disposing)
	{
		this.keptRecords.Clear();
		this.recordKept = false;
		this.materialized = false;
		this.viewsReady = false;
	}

	/// <summary>Adds the sheet's drawing records for saving.</summary>
	internal virtual void i(ItemCollection2 records)
	{
		if (this.shapes != null)
		{
			this.shapes.Save(records);
		}
	}

	/// <summary>Adds the sheet's records, from its BOF to its EOF, for saving.</summary>
	public virtual void ApplyOptions(ItemCollection2 records)
	{
		records.CopyFromList(this.keptRecords);
	}

	/// <summary>Maps the cell-format indexes in the sheet's parts (old index to new).</summary>
	internal virtual void SaveToDictionary(IDictionary map)
	{
	}

	/// <summary>New cell formats were inserted: indexes at and above the given ones move up.</summary>
	public virtual void InsertIndexes(int[] indexes)
	{
	}

	/// <summary>Cell formats were removed: indexes above the given ones move down.</summary>
	internal virtual void RemoveIndexes(int[] indexes)
	{
	}

	/// <summary>Cells were moved inside a sheet: the shapes anchored in the area follow.</summary>
	internal virtual void DrawOverlay(int column, int row, Rectangle bounds, int flags, Rectangle clip)
	{
		if (this.shapes != null)
		{
			this.shapes.PaintItems(column, row, bounds, flags, clip);
		}
	}

	public virtual PageSetup GetGridModel()
	{
		if (this.pageSetup == null)
		{
			this.pageSetup = new CellBuilder(this.Owner(), (object)this);
		}
		return this.pageSetup;
	}

	internal CellBuilder n()
	{
		return (CellBuilder)this.GetGridModel();
	}

	/// <summary>A copy of the sheet for another owner; <paramref name="full"/> copies its parts as well.</summary>
	public virtual object Clone4(object owner, bool full)
	{
		SheetBase copy = (SheetBase)this.MemberwiseClone();
		copy.SetTarget(owner);
		copy.keptRecords = new ItemCollection8();
		for (int i = 0; i < this.keptRecords.Count; i++)
		{
			copy.keptRecords.Add((RecordBase2)this.keptRecords[i].Clone());
		}
		copy.shapes = null;
		copy.comments = null;
		copy.xmlPart = null;
		copy.pictures = null;
		copy.pageSetup = null;
		copy.Initialize();
		return copy;
	}

	/// <summary>Copies the settings another sheet has as a sheet.</summary>
	internal virtual void CopyFrom(SheetBase source)
	{
		this.maxUsedRow = source.maxUsedRow;
		this.visibility = source.visibility;
		this.tabColor = source.tabColor;
		this.rightToLeft = source.rightToLeft;
	}

	/// <summary>Copies the settings another sheet has as a sheet, and its drawings when the flags hold <see cref="CopyFlags2.Flag1"/>.</summary>
	internal void a(SheetBase source, Hashtable sheetMap, Hashtable indexMap, IDictionary nameMap, CopyFlags2 flags, System.Collections.Generic.Dictionary<int, int> rowMap)
	{
		this.CopyFrom(source);
		if ((flags & CopyFlags2.Flag1) != 0 && source.shapes != null)
		{
			this.shapes = (ShapeCollection)source.shapes.Convert(this);
		}
	}

	/// <summary>Drops the parts the flags name.</summary>
	internal virtual void Invalidate(CopyFlags2 flags)
	{
		if ((flags & CopyFlags2.Shapes) != 0 && this.shapes != null)
		{
			this.shapes.Clear();
		}
	}

	internal void Invalidate()
	{
		this.Invalidate(CopyFlags2.All);
	}

	public virtual Alignment2 GetBaseBinding()
	{
		return this.tabColor;
	}

	public virtual void SetBaseBinding(Alignment2 value)
	{
		this.tabColor = value;
	}

	internal Alignment2 bi() { return this.GetBaseBinding(); }
	internal void b(Alignment2 value) { this.SetBaseBinding(value); }
	internal void a(Alignment2 value) { this.SetBaseBinding(value); }

	#region State

	/// <summary>Marks the sheet as being materialized (its kept records turned into parts).</summary>
	internal void t(bool value)
	{
		this.materializing = value;
	}

	internal bool IsMaterializing()
	{
		return this.materializing;
	}

	/// <summary>Marks the sheet's parts as built.</summary>
	internal void w(bool value)
	{
		this.materialized = value;
	}

	internal bool IsMaterialized()
	{
		return this.materialized;
	}

	/// <summary>Marks the sheet's views as built.</summary>
	internal void v(bool value)
	{
		this.viewsReady = value;
	}

	internal bool AreViewsReady()
	{
		return this.viewsReady;
	}


	/// <summary>An Office Open XML sheet part has been read: its parts are built from what was read.</summary>
	internal void q()
	{
		this.materialized = true;
		this.viewsReady = true;
	}

	internal void MarkModified()
	{
		this.modified = true;
	}

	internal bool IsModified()
	{
		return this.modified;
	}

	/// <summary>Whether the sheet was changed: its kept records are then no longer built into parts.</summary>

	#endregion

	#region Workbook and position

	internal Document2 Document
	{
		get { return this.ownerWorkbook; }
		set { this.ownerWorkbook = value; }
	}

	internal Document2 Context
	{
		get { return this.ownerWorkbook; }
	}

	internal Document2 Workbook()
	{
		return this.ownerWorkbook;
	}

	internal Document2 GetOwnerWorkbook()
	{
		return this.ownerWorkbook;
	}

	internal IList RawRecords
	{
		get { return this.keptRecords; }
	}

	/// <summary>Tab position of the sheet.</summary>
	internal int GetIndex()
	{
		return ((IList)this.ownerWorkbook.GetSheets()).IndexOf(this);
	}

	/// <summary>Makes the sheet the workbook's active one.</summary>
	internal void Activate()
	{
		this.ownerWorkbook.a(this);
	}

	internal void a8()
	{
		this.Activate();
	}

	internal EntryFlag GetVisibility()
	{
		return this.visibility;
	}

	internal EntryFlag bm()
	{
		return this.GetVisibility();
	}

	internal void a(EntryFlag value)
	{
		this.visibility = value;
	}

	/// <summary>Page orientation read from a SpreadsheetML sheet.</summary>
	internal void SetOrientation(EntryFlag value)
	{
		this.orientation = value;
	}

	/// <summary>How the comments of the sheet are shown.</summary>
	internal void SetEntryFlag(EntryFlag value)
	{
		this.commentDisplay = value;
	}

	internal void y(bool rightToLeft)
	{
		this.rightToLeft = rightToLeft;
	}

	/// <summary>The code name (VBA) of the sheet.</summary>
	internal void i(string name)
	{
		this.codeName = name;
	}

	/// <summary>A copy of the sheet for a copied sheet collection.</summary>
	internal object a(ItemCollection5 owner, bool full)
	{
		return this.Clone4(owner, full);
	}

	/// <summary>Links a copy made by <see cref="a(ItemCollection5, bool)"/> with the rest of the copied workbook.</summary>
	internal void c(SheetBase copy)
	{
		copy.CopyFrom(this);
	}

	#endregion

	#region Drawing parts

	internal ShapeCollection GetShapes()
	{
		if (this.shapes == null)
		{
			this.shapes = new ShapeCollection(this.Owner(), this);
		}
		return this.shapes;
	}

	internal ShapeCollection Shapes() { return this.GetShapes(); }
	internal ContainerNode GetContainer() { return this.GetShapes(); }
	internal ContainerNode GetDrawingContainer() { return this.GetShapes(); }
	internal ContainerNode gy() { return this.GetShapes(); }

	/// <summary>A drawing container that the sheet's drawing is built in.</summary>
	internal void a(ContainerNode container)
	{
		if (this.containers == null)
		{
			this.containers = new ArrayList();
		}
		if (!this.containers.Contains(container))
		{
			this.containers.Add(container);
		}
	}

	internal ArrayList GetDrawingItems()
	{
		if (this.containers == null)
		{
			this.containers = new ArrayList();
		}
		return this.containers;
	}

	internal CommentList GetComments()
	{
		return this.comments;
	}

	internal void a(CommentList list)
	{
		this.comments = list;
	}

	internal int GetCommentShapeCount()
	{
		return this.comments == null ? 0 : this.comments.Count;
	}

	internal CommentsWriter Comments
	{
		get { return this.xmlPart; }
	}

	internal CommentsWriter GetCommentsWriter()
	{
		return this.xmlPart;
	}


	internal void SetComments(CommentsWriter writer)
	{
		this.xmlPart = writer;
	}

	internal void a(CommentsWriter writer) { this.SetComments(writer); }
	internal void AttachWriter(CommentsWriter writer) { this.SetComments(writer); }

	internal bool HasVmlContent()
	{
		return this.vmlContent || this.GetCommentShapeCount() > 0;
	}

	internal bool HasLegacyShapes()
	{
		return this.legacyShapeId != 0;
	}

	/// <summary>The legacy (VML) drawing of the sheet: its shape id and options.</summary>
	internal void a(ushort shapeId, ShapeFlags flags)
	{
		this.legacyShapeId = shapeId;
		this.legacyShapeFlags = flags;
	}

	internal void u(bool value)
	{
		this.vmlContent = value;
	}


	internal TileCollection GetTiles()
	{
		if (this.tiles == null)
		{
			this.tiles = new TileCollection(this.Owner(), this);
		}
		return this.tiles;
	}

	/// <summary>The pictures of the sheet, by name.</summary>
	internal CellImageSet GetImageStore()
	{
		if (this.pictures == null)
		{
			this.pictures = new CellImageSet(this.Owner(), this);
		}
		return this.pictures;
	}

	internal CellImageSet Pictures() { return this.GetImageStore(); }
	internal CellImageSet GetPictures() { return this.GetImageStore(); }

	internal ArrayList GetCheckBoxes()
	{
		return this.checkBoxes ?? (this.checkBoxes = new ArrayList());
	}

	internal ArrayList GetDropDowns()
	{
		return this.dropDowns ?? (this.dropDowns = new ArrayList());
	}

	internal ArrayList GetTextBoxes()
	{
		return this.textBoxes ?? (this.textBoxes = new ArrayList());
	}

	internal ArrayList GetCharts()
	{
		return this.charts ?? (this.charts = new ArrayList());
	}

	/// <summary>The custom properties of the sheet.</summary>
	internal NodeCollection gx()
	{
		if (this.properties == null)
		{
			this.properties = new NodeCollection();
		}
		return this.properties;
	}

	internal SettingsStore GetSettings()
	{
		return this.ownerWorkbook.GetSettings();
	}

	#endregion
}
