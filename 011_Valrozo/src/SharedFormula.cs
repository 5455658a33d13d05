/*
 * Wraps a target with a sheet id and a formula index, and resolves the target's Document2 through
 * GetAs, throwing ArgumentNullException when none is found. GetOwnerProxy uses the two numbers to
 * pick a name. CreateShared, also reached through IValueConverter.Convert, copies the wrapper onto
 * a new target.
 */
using System;

internal class SharedFormula : ProxyWrapper, abo, IValueConverter
{
    internal SharedFormula(OwnerContext owner, object target, int sheetId, int formulaIndex) : base(owner, target)
    {
        this.sheetId = sheetId;
        this.formulaIndex = formulaIndex;
        this.ResolveDocument();
    }

    internal object CreateShared(object target)
    {
        // MemberwiseClone is shallow, so the clone keeps sheetId and formulaIndex, then gets the
        // new target and its own document lookup.
        SharedFormula e = (SharedFormula)base.MemberwiseClone();
        e.SetTarget(target);
        e.ResolveDocument();
        return e;
    }

    private void ResolveDocument()
    {
        this.document = (this.GetAs(typeof(Document2)) as Document2);
        if (this.document == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }
    }

    internal int GetTargetProxy()
    {
        return this.sheetId;
    }

    internal void SetSheetId(int value)
    {
        this.sheetId = value;
    }

    internal string GetOwnerProxy()
    {
        // A sheet id of -1 selects the document's own name list; any other value indexes the
        // supporting books.
        if (this.GetTargetProxy() == -1)
        {
            return this.document.GetNames().NotifyEntries(this.GetFormulaIndex()).GetName();
        }
        CacheNode node = this.document.GetSupBooks()[this.GetTargetProxy()];
        return node.GetNames()[this.GetFormulaIndex()].GetTargetProxy();
    }

    internal int GetFormulaIndex()
    {
        return this.formulaIndex;
    }

    internal void SetFormulaIndex(int value)
    {
        this.formulaIndex = value;
    }

    object IValueConverter.Convert(object value)
    {
        return this.CreateShared(value);
    }

    private Document2 document;

    private int sheetId;

    private int formulaIndex;
}
