using System;

internal class BoundWrapper : ItemEditor, CellView
{
    /// <summary> Contains a reference to sheet.  </summary>   
    private CellRange2 sheet;

    IContextProvider IContextProvider.GetOwnerProxy()
    {
        return this.GetRootNode();
    }

    IContextProvider IContextProvider.GetTargetProxy()
    {
        return (IContextProvider)this.GetModelObject();
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="BoundWrapper"/> class with the specified sheet reference.
    /// </summary>
    /// <param name="s">Reference to sheet. </param>   
    public BoundWrapper(CellRange2 s)
        : base(s.f0())
    {
        this.sheet = s;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BoundWrapper"/> class with the specified sheet reference and object identifier.
    /// </summary>
    /// <param name="s">Reference to sheet.</param>   
    /// <param name="obid">The object identifier. </param>
    public BoundWrapper(CellRange2 s, int obid)
        : base(s.f0(), obid)
    {
        this.sheet = s;
    }

    internal override void EnsureLoaded()
    {
        if (this.a9() != 0)
        {
            return;
        }

        base.EnsureLoaded();
        this.SelectItem((int)this.sheet.fn());
    }        

    public override void Reset()
    {
        if (this.a9() == 0)
        {
            this.EnsureLoaded();
        }    

        this.Model = this.OwnerDocument.a(this.Model);
        base.Reset();
    }

    public override void Refresh()
    {
        if (this.a9() == 0)
        {
            this.EnsureLoaded();
        }

        this.Model = this.OwnerDocument.a(this.Model);
        this.sheet.a((ushort)this.Model.GetIndex());

        base.Refresh();
        this.t();
    }     

    internal override void AttachOwner(object owner)
    {
        this.sheet = ProxyWrapper.CastTo(owner, typeof(CellRange2)) as CellRange2;
        if (this.sheet == null)
        {
            throw new System.ArgumentNullException("sheet", "sheet");
        }

        this.OwnerDocument = this.sheet.f0();
    }

    /// <summary>How many changes are open (<see cref="ReferenceCounted.GetRefCount"/>).</summary>
    internal int a9()
    {
        return this.GetRefCount();
    }

    /// <summary>Tells the listeners the cell's format changed.</summary>
    internal void t()
    {
        this.RaiseChanged();
    }

    /// <summary>The format under edit.</summary>
    internal CellFormat5 n()
    {
        this.EnsureLoaded();
        return this.Model;
    }

    /// <summary>The number format text of the format under edit.</summary>
    internal string GetLabel()
    {
        return this.Label();
    }

    /// <summary>The name of the style the format is based on.</summary>
    internal string GetTitle()
    {
        return this.Title();
    }

    /// <summary>The formula is hidden when the sheet is protected.</summary>
    internal bool IsHidden()
    {
        return this.Visible();
    }

    internal bool cz()
    {
        return this.Locked();
    }

    /// <summary>The cell took another format: the editor shows that one.</summary>
    internal void c(int index)
    {
        this.SelectItem(index);
    }
}
