using System;
using System.Collections.Generic;
using PageSource = PageSetupSource;

/// <summary>
/// Column data collection class.
/// </summary>
internal class PageRegistry : ItemBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PageRegistry"/> class.
    /// </summary>
    public PageRegistry() : base()
    {
        this.Pages = new BlockMap<Int32, ColumnPart>();
    }

    /// <summary>
    /// Gets the column information.
    /// </summary>
    /// <value>The column information.</value>
    public BlockMap<Int32, ColumnPart> Pages { get; private set; }

    /// <summary>
    /// Gets or sets the source of the column information.
    /// </summary>
    public PageSource Source { get; set; }

    /// <summary>
    /// Gets the highest level found during the last enumeration.
    /// </summary>
    public UInt16 Level { get; private set; }

    /// <summary>
    /// Gets the column information at the specified column index.
    /// </summary>
    /// <param name="columnIndex">The column index.</param>
    public ColumnPart this[Int32 columnIndex]
    {
        get { return this.Pages.a(columnIndex).Value; }
    }

    /// <summary>
    /// Add Column information.
    /// </summary>
    /// <param name="column">The column.</param>
    public void AddPage(ColumnPart column)
    {
        // If a record for this column already exists, the new one is ignored and the first one
        // added is kept.
        if (!this.Pages.ContainsKey(column.f().Value))
            this.Pages.Add((Int32)column.f().Value, column);
    }

    /// <summary>
    /// Gets the with the specified column information.
    /// </summary>
    /// <param name="columnIndex">The column index.</param>
    /// <returns>ColumnPart.</returns>
    public ColumnPart GetPage(Int32 columnIndex)
    {
        // A missing column gets a default record that is also stored, so this never returns null
        // and a later call returns the same record.
        if (this.Pages.ContainsKey(columnIndex))
            return this.Pages.a(columnIndex).Value;
        else
            return this.CreatePage(columnIndex);
    }

    /// <summary>
    /// Creates a default COLINFO record for the specified column and registers it.
    /// </summary>
    public ColumnPart CreatePage(Int32 columnIndex)
    {
        BiffRecord record = RecordFactory2.a.dh(125);
        ColumnPart ci = new ColumnPart(record);

        ci.c(new UInt16?((UInt16)columnIndex));
        ci.b(new UInt16?((UInt16)columnIndex));
        this.Pages.Add(columnIndex, ci);
        return ci;
    }

    /// <summary>
    /// Gets the enumerator.
    /// </summary>
    /// <returns>IEnumerator&lt;BiffRecord&gt;.</returns>
    public override IEnumerator<BiffRecord> GetEnumerator()
    {
        // Iterator code runs lazily, so this reset happens on the first MoveNext, and Level holds
        // the full maximum only after the walk ends.
        this.Level = 0;
        for (Int32 i = 0; i < this.Pages.Count; i++)
        {
            // A record whose level is null compares false here and never raises Level.
            if (this.Level < this.Pages.a(i).Value.g())
                this.Level = (UInt16)this.Pages.a(i).Value.g().Value;

            yield return this.Pages.a(i).Value;
        }
    }

}
