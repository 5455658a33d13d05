namespace Valrozo.Documents.Xls
{
    /// <summary>The recalculation the public workbook asks of the sheets' grids (<see cref="XlsWorkbook.Calculate()"/>).</summary>
    partial class CellMap
    {
        /// <summary>The settings of the recalculation: the map itself.</summary>
        internal CellMap GetSettings()
        {
            return this;
        }

        /// <summary>Whether a changed cell of a grid goes to the evaluator at once (a grid that allows edits keeps them).</summary>
        internal void SetAutoUpdate(bool value)
        {
            for (int i = 0; i < this.ItemCount(); i++)
            {
                this.GetItem(i).SetAllowEdit(!value);
            }
        }

        /// <summary>Evaluates every formula of every sheet again.</summary>
        internal void RecalculateAll()
        {
            this.RefreshItems();
        }
    }
}
