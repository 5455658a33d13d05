/*
 * Reads a block of spreadsheet records into a ChartBlock tree and wraps its parts in typed lists
 * and objects that can write themselves back out. Initialize sorts the tree's AxisLines into three
 * entry lists and wraps its optional parts. EnumerateEntryChunks writes the view back out between
 * the tree's ChartRecord/BeginRecord and EndRecord, taking the body from EnumerateChunks in a
 * fixed order. While writing, the Filter2 argument's fsm list and each view's isSealed/isDirty
 * flags decide when icon and cursor chunks are inserted.
 */
using Valrozo.Documents.Spreadsheets;
using System;
using System.Collections.Generic;


internal class ResourceDirectory : IDataSetView
{
  /// <summary>
  /// Returns the same constant on every call, whatever the view holds.
  /// </summary>
  public Level12 GetTypeIds()
  {
    return Level12.j;
  }

  /// <summary>
  /// Ignores its argument and builds a new 16-byte array on each call; the second argument is the
  /// array length less four, 12 here, and the last is the full 16.
  /// </summary>
  public BiffRecord CreateIconChunk(Filter2 A_0)
  {
    byte[] arr = {0x52, 0x08, 0x0c, 0x00, 0x52, 0x08, 0x00, 0x00,
    0x0d, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};
    return new BiffRecord(0x0852, arr.Length - 4, arr, 0L, 0L, arr.Length);
  }

  /// <summary>
  /// Built like CreateIconChunk; EnumerateEntryChunks emits it after the body, at most once per
  /// view.
  /// </summary>
  public BiffRecord CreateCursorChunk(Filter2 A_0)
  {
    byte[] arr = {0x53, 0x08, 0x0c, 0x00, 0x53, 0x08, 0x00, 0x00,
    0x0d, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};
    return new BiffRecord(0x0853, arr.Length - 4, arr, 0L, 0L, arr.Length);
  }

  /// <summary>
  /// Set only through Initialize; EnumerateChunks and EnumerateEntryChunks read every record not
  /// owned by a wrapper object from it.
  /// </summary>
  private ChartBlock tree;

  public ChartBlock Tree()
  {
    return tree;
  }

  private void SetTree(ChartBlock A_0)
  {
    tree = A_0;
  }

  /// <summary>
  /// bg reads the workbook part from it to convert formula text.
  /// </summary>
  private ResourceContext context;

  public ResourceContext Context()
  {
    return context;
  }

  private void SetContext(ResourceContext A_0)
  {
    context = A_0;
  }

  public ResourceDirectory(IEnumerable<BiffRecord> A_0, ResourceContext A_1)
  {
    // The context is set before Initialize so the entries it creates can already reach it.
    this.SetContext(A_1);
    IdFilterEnumerator records = new IdFilterEnumerator(A_0.GetEnumerator());
    // Advances once so that Current holds the first record before ChartBlock.a consumes the rest
    // of the sequence.
    records.MoveNext();
    var block = ChartBlock.a(records.Current, records);
    this.Initialize(block);
  }

  public ResourceDirectory(ChartBlock A_0, ResourceContext A_1)
  {
    this.SetContext(A_1);
    this.Initialize(A_0);
  }

  /// <summary>
  /// The three entry lists, IconGroups and DataItems are always created, even when empty; the other
  /// parts stay null when their source part is missing.
  /// </summary>
  private void Initialize(ChartBlock A_0)
  {
    this.SetTree(A_0);
    if (A_0.ChartTextElement != null)
    {
      this.SetInfoBlock(new ResourceInfoBlock(A_0.ChartTextElement));
    }

    this.SetEntries(new List<ResourceEntry>());
    this.SetDialogEntries(new List<DialogResourceEntry>());
    this.SetMenuEntries(new List<MenuResourceEntry>());
    for (var i = 0; i < A_0.AxisLines.Count; i++)
    {
      // A line whose Where and Brace are both set goes to DialogEntries, because Where is checked
      // first; each line lands in exactly one list.
      if (A_0.AxisLines[i].Where != null)
      {
        this.DialogEntries().Add(new DialogResourceEntry(A_0.AxisLines[i], this));
      }
      else if (A_0.AxisLines[i].Brace != null)
      {
        this.MenuEntries().Add(new MenuResourceEntry(A_0.AxisLines[i], this));
      }
      else
      {
        this.Entries().Add(new ResourceEntry(A_0.AxisLines[i], this));
      }
    }

    this.SetIconGroups(new List<IconGroupEntry>());
    for (var i = 0; i < A_0.DataLabels.Count; i++)
    {
      this.IconGroups().Add(new IconGroupEntry(A_0.DataLabels[i]));
    }

    this.SetDataItems(new List<ResourceDataItem>());
    for (var i = 0; i < A_0.l.Count; i++)
    {
      this.DataItems().Add(new ResourceDataItem(A_0.l[i]));
    }

    if (A_0.n != null)
    {
      this.SetManifest(new ManifestResource(A_0.n));
    }

    if (A_0.ChartEnds != null)
    {
      // Languages is created only here, so unlike the entry lists it can be null.
      this.SetLanguages(new List<Children>());
      foreach (AttachedLabel label in A_0.ChartEnds)
      {
        this.Languages().Add(new Children(label));
      }
    }

    if (A_0.Legends != null)
    {
      this.SetDataResource(new DataResource(A_0.Legends));
    }
  }

  private System.Collections.Generic.List<IconGroupEntry> iconGroups;

  public System.Collections.Generic.List<IconGroupEntry> IconGroups()
  {
    return this.iconGroups;
  }

  private void SetIconGroups(System.Collections.Generic.List<IconGroupEntry> A_0)
  {
    this.iconGroups = A_0;
  }

  private ResourceInfoBlock infoBlock;

  public ResourceInfoBlock InfoBlock()
  {
    return this.infoBlock;
  }

  private void SetInfoBlock(ResourceInfoBlock A_0)
  {
    this.infoBlock = A_0;
  }

  private System.Collections.Generic.List<ResourceDataItem> dataItems;

  public System.Collections.Generic.List<ResourceDataItem> DataItems()
  {
    return this.dataItems;
  }

  private void SetDataItems(System.Collections.Generic.List<ResourceDataItem> A_0)
  {
    this.dataItems = A_0;
  }

  private System.Collections.Generic.List<ResourceEntry> entries;

  public System.Collections.Generic.List<ResourceEntry> Entries()
  {
    return this.entries;
  }

  private void SetEntries(System.Collections.Generic.List<ResourceEntry> A_0)
  {
    this.entries = A_0;
  }

  private System.Collections.Generic.List<DialogResourceEntry> dialogEntries;

  public System.Collections.Generic.List<DialogResourceEntry> DialogEntries()
  {
    return this.dialogEntries;
  }

  private void SetDialogEntries(System.Collections.Generic.List<DialogResourceEntry> A_0)
  {
    this.dialogEntries = A_0;
  }

  private System.Collections.Generic.List<MenuResourceEntry> menuEntries;

  public System.Collections.Generic.List<MenuResourceEntry> MenuEntries()
  {
    return this.menuEntries;
  }

  private void SetMenuEntries(System.Collections.Generic.List<MenuResourceEntry> A_0)
  {
    this.menuEntries = A_0;
  }

  private ManifestResource manifest;

  public ManifestResource Manifest()
  {
    return this.manifest;
  }

  private void SetManifest(ManifestResource A_0)
  {
    this.manifest = A_0;
  }

  private ResourceNode versionInfo;

  public ResourceNode VersionInfo()
  {
    return this.versionInfo;
  }

  private void SetVersionInfo(ResourceNode A_0)
  {
    this.versionInfo = A_0;
  }

  private DataResource dataResource;

  public DataResource DataResource()
  {
    return this.dataResource;
  }

  private void SetDataResource(DataResource A_0)
  {
    this.dataResource = A_0;
  }

  private List<Children> languages;

  public List<Children> Languages()
  {
    return this.languages;
  }

  private void SetLanguages(List<Children> A_0)
  {
    this.languages = A_0;
  }

  /// <summary>
  /// EnumerateEntryChunks sets this when it emits this view's icon chunk; together with isDirty it
  /// allows the cursor chunk only after sealing and only once.
  /// </summary>
  private bool isSealed;

  public bool IsSealed()
  {
    return this.isSealed;
  }

  public void SetIsSealed(bool A_0)
  {
    this.isSealed = A_0;
  }

  private bool isDirty;

  public bool IsDirty()
  {
    return this.isDirty;
  }

  public void SetIsDirty(bool A_0)
  {
    this.isDirty = A_0;
  }

  /// <summary>
  /// Parses a fresh record set from SequenceHelpers.ChunkSetB each call; if TryParse fails, nothing
  /// is added, which bg detects by comparing counts.
  /// </summary>
  public virtual void AddNamedEntry(string A_0)
  {
    TypeDeclaration declaration = null;
    IdFilterEnumerator declarations = new IdFilterEnumerator(SequenceHelpers.ChunkSetB().GetEnumerator());
    declarations.MoveNext();
    if (TypeDeclaration.TryParse(declarations.Current, declarations, out declaration))
    {
      ResourceEntry entry = new ResourceEntry(declaration, this);
      entry.d(A_0);
      // Both values are the index the entry will have once added; with 3 existing entries both are
      // 3.
      entry.a(null, (ushort)this.Entries().Count, (ushort)this.Entries().Count);
      this.Entries().Add(entry);
    }
  }

  /// <summary>
  /// Adds a series whose values are the cells the reference names (such as Sheet1!$A$1:$A$3),
  /// from the series template of the chart.
  /// </summary>
  public void bg(string values)
  {
    // The count taken before the call is also the index of the entry AddNamedEntry appends.
    int count = this.Entries().Count;
    this.AddNamedEntry(null);
    // An unchanged count means the template did not parse, so the formula is not converted at all.
    if (this.Entries().Count == count)
    {
      return;
    }
    List<Token2> formula = FormulaConverter.ConvertText(values, this.Context().GetWorkbookPart());
    int cells = 0;
    // Only a formula of exactly one token that is an ExternalArea3DToken gets a cell count;
    // anything else stores 0.
    ExternalArea3DToken area = formula.Count == 1 ? formula[0] as ExternalArea3DToken : null;
    if (area != null)
    {
      // Missing bounds count as 0, and Abs makes reversed bounds give the same size; with g=0,
      // j=2, e=4, f=4 this gives (2+1)*(0+1) = 3.
      cells = (System.Math.Abs(area.j.Value.GetValueOrDefault() - area.g.Value.GetValueOrDefault()) + 1) * (System.Math.Abs(area.f.Value.GetValueOrDefault() - area.e.Value.GetValueOrDefault()) + 1);
    }
    this.Entries()[count].SetValues(formula, (ushort)cells);
  }

  /// <summary>
  /// A lazy iterator, so nothing runs until the caller enumerates it. The title, subtitle,
  /// ShtPropsRecord, ChartEndRecord and m records are yielded without null checks, while the
  /// optional parts are skipped when null.
  /// </summary>
  public IEnumerable<BiffRecord> EnumerateChunks(Filter2 A_0)
  {
    if (this.Tree().SeriesValues != null)
    {
      foreach (FontList list in this.Tree().SeriesValues)
      {
        using (IEnumerator<BiffRecord> enumerator = list.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            yield return enumerator.Current;
          }
        }
      }
    }

    yield return this.Tree().ChartTitleRecord;
    yield return this.Tree().ChartSubtitleRecord;

    if (this.InfoBlock() != null)
    {
      foreach (BiffRecord current in this.InfoBlock().EnumerateEntryChunks(A_0))
      {
        yield return current;
      }
    }

    if (this.Entries() != null)
    {
      foreach (ResourceEntry entry in this.Entries())
      {
        foreach (BiffRecord current in entry.EnumerateEntryChunks(A_0))
        {
          yield return current;
        }
      }
    }

    if (this.DialogEntries() != null)
    {
      foreach (DialogResourceEntry dialogEntry in this.DialogEntries())
      {
        foreach (BiffRecord current in dialogEntry.EnumerateEntryChunks(A_0))
        {
          yield return current;
        }
      }
    }

    if (this.MenuEntries() != null)
    {
      foreach (MenuResourceEntry menuEntry in this.MenuEntries())
      {
        foreach (BiffRecord current in menuEntry.EnumerateEntryChunks(A_0))
        {
          yield return current;
        }
      }
    }

    // IconGroups is always created by Initialize, so the checks only skip the loop for an empty
    // list.
    if (this.IconGroups() != null && this.IconGroups().Count > 0)
    {
      foreach (IconGroupEntry iconGroup in this.IconGroups())
      {
        foreach (BiffRecord current in iconGroup.EnumerateEntryChunks(A_0))
        {
          yield return current;
        }
      }
    }

    yield return this.Tree().ShtPropsRecord;
    if (this.Tree().SeriesLinks != null)
    {
      foreach (DelimitedBlock block in this.Tree().SeriesLinks)
      {
        foreach (BiffRecord current in block.EnumerateBody(A_0))
        {
          yield return current;
        }
      }
    }

    yield return this.Tree().ChartEndRecord;
    if (this.DataItems() != null)
    {
      foreach (ResourceDataItem dataItem in this.DataItems())
      {
        foreach (BiffRecord current in dataItem.EnumerateEntryChunks(A_0))
        {
          yield return current;
        }
      }
    }

    yield return this.Tree().m;
    if (this.Manifest() != null)
    {
      foreach (BiffRecord current in this.Manifest().EnumerateEntryChunks(A_0))
      {
        yield return current;
      }
    }

    if (this.Languages() != null)
    {
      foreach (Children language in this.Languages())
      {
        foreach (BiffRecord current in language.EnumerateEntryChunks(A_0))
        {
          yield return current;
        }
      }
    }

    if (this.Tree().ChartFrames != null)
    {
      foreach (ContinuedNode frame in this.Tree().ChartFrames)
      {
        yield return frame;
      }
    }

    if (this.DataResource() != null)
    {
      foreach (BiffRecord current in this.DataResource().a(A_0))
      {
        yield return current;
      }
    }

    // ChartSize's two records are each optional and are checked separately.
    if (this.Tree().ChartSize != null)
    {
      if (this.Tree().ChartSize.ffr != null)
      {
        yield return this.Tree().ChartSize.ffr;
      }

      if (this.Tree().ChartSize.ffq != null)
      {
        yield return this.Tree().ChartSize.ffq;
      }
    }

    if (this.Tree().ChartFrameList != null)
    {
      foreach (ContinuedNode frame in this.Tree().ChartFrameList)
      {
        yield return frame;
      }
    }
  }

  /// <summary>
  /// A_0.a(this) runs when enumeration starts, and A_0.b() runs only if the caller enumerates past
  /// EndRecord; stopping early skips it.
  /// </summary>
  public IEnumerable<BiffRecord> EnumerateEntryChunks(Filter2 A_0)
  {
    A_0.a(this);
    yield return this.Tree().ChartRecord;
    yield return this.Tree().BeginRecord;

    foreach (BiffRecord current in EnumerateChunks(A_0))
    {
      // For records with type ids from 2048 to 2303, the fsm list is walked from last to first,
      // and each view not yet sealed is sealed and gets its icon chunk. The first such record
      // therefore emits chunks for every unsealed view, and later ones in the range find them all
      // sealed and add nothing.
      if (current.RecordTypeId() >= 2048 && current.RecordTypeId() <= 2303)
      {
        int num = (A_0.fsm.Count - 1);
        for (; num >= 0; num--)
        {
          IDataSetView view = A_0.fsm[num];
          if (view.IsSealed() == false)
          {
            view.SetIsSealed(true);
            yield return view.CreateIconChunk(A_0);
          }
        }
      }

      // The body record itself always follows any icon chunks it triggered.
      yield return current;
    }

    // Requires this view to be sealed, so a view with no record in the range (and not sealed
    // elsewhere) gets no cursor chunk. isDirty is set after the yield, so the flag changes only
    // once the caller moves past the chunk.
    if (this.IsSealed() && this.IsDirty() == false)
    {
      yield return this.CreateCursorChunk(A_0);

      this.SetIsDirty(true);
    }

    yield return this.Tree().EndRecord;
    A_0.b();
  }
}
