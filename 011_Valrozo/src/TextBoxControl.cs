/*
 * A form text box control built on PropertyStore. Both constructors set the same command, and only
 * the two-argument one applies default colors. InitializeAppearance creates the shape record that
 * BuildContent later places first in the frame it assembles. BuildContent then adds a non-empty
 * attribute list, ei(), an object builder carrying a LineFormat, and the result of BuildRecord,
 * and passes the frame to the render context.
 */
using System;
using System.Drawing;

/// <summary>フォーム上で編集を行うテキストボックスを表わすオブジェクトへの機能を定義するクラスです。</summary>
internal class TextBoxControl : PropertyStore, IControlContainer
{
    #region 定数
    /// <summary>オブジェクトの識別子です。</summary>
    internal const string TextBoxProgId = "Forms.TextBox.1";
    private const int ObjectKind = 202;
    private const int ObjectFlags = 2;
    #endregion

    #region 変数
    #endregion

    #region プロパティ

    #endregion

    #region 関数
    #endregion

    #region コンストラクタ
    /// <summary>
    /// 新規のオブジェクトを生成して返します。
    /// </summary>
    public TextBoxControl(OwnerContext A_0, object A_1) : base(A_0, A_1)
    {
        // Only this constructor sets default colors: White through d1() and DarkGray twice through
        // ek(). The four-argument constructor leaves colors to its base.
        this.a(CommandId2.u);
        this.d1().b(Color.White);
        this.ek().b(Color.DarkGray);
        this.ek().a(Color.DarkGray);
    }
    /// <summary>
    /// 新規のオブジェクトを生成して返します。
    /// </summary>
    public TextBoxControl(OwnerContext A_0, object A_1, FrameElement A_2, ControlSite A_3) : base(A_0, A_1, A_2, A_3)
    {
        this.a(CommandId2.u);
    }
    #endregion

    #region 手続き
    internal override AttributeList BuildPropertyBag()
    {
        AttributeList lo_Xf = base.BuildPropertyBag();
        // This adjusts the base property bag, using the same ObjectFlags value that
        // InitializeAppearance sets on the shape record.
        lo_Xf.i(3);
        lo_Xf.j(ObjectFlags);
        return lo_Xf;
    }
    private void ResetCommand()
    {
        this.a(CommandId2.u);
        // Restoring the command also sets the flag that marks the properties as changed.
        this.propertiesChanged = true;
    }
    internal override void InitializeAppearance()
    {
        // The cast fails unless the factory returns a BitFlagRecord for this command.
        this.shapeRecord = (BitFlagRecord)ElementFactory.a(CommandId.z);
        ((Record)this.shapeRecord).i(ObjectFlags);
        ((Record)this.shapeRecord).j(ObjectKind);
        this.shapeRecord.SetPersistent(true);
        this.shapeRecord.SetDefault(true);
    }
    internal override void BuildContent(RenderContext A_0)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException("cla");
        }
        FrameElement lo_Ob = (FrameElement)ElementFactory.a(CommandId.aa);
        ObjectBuilder lo_Ft = (ObjectBuilder)ElementFactory.a(CommandId.i);
        LineFormat lo_Font = null;
        // An existing list from fk() is reused, and its first item is taken as the LineFormat.
        // Otherwise a new list is built holding a fresh LineFormat followed by a StatusBlock.
        if (this.fk() != null)
        {
            lo_Font = this.fk().Items()[0] as LineFormat;
            lo_Ft.b(this.fk());
        }
        else
        {
            ElementList2 lo_Range = (ElementList2)RecordFactory2.Create(RecordKind2.ds);
            lo_Font = new LineFormat();
            lo_Font.a(ItemType.g);
            lo_Font.c(true);
            lo_Font.e(true);
            lo_Font.b(true);
            StatusBlock lo_Span = new StatusBlock();
            lo_Range.Add(lo_Font);
            lo_Range.Add(lo_Span);
            lo_Ft.b(lo_Range);
        }
        // A positive fm() wins; otherwise the value comes from fj().dn(). The cast to ushort keeps
        // only the low 16 bits of values above 65535.
        if (this.fm() > 0)
        {
            lo_Font.a((ushort)this.fm());
        }
        else
        {
            lo_Font.a((ushort)this.fj().dn());
        }
        lo_Ob.a(this.shapeRecord);
        AttributeList lo_Text = this.a(lo_Ob);
        // The attribute list is added only when b() is non-empty, so an empty list leaves no entry
        // in the frame.
        if (lo_Text.b().Length > 0)
        {
            lo_Ob.a(lo_Text);
        }
        lo_Ob.a(this.ei());
        lo_Ob.a(lo_Ft);
        // BuildRecord receives the frame after the shape record, attributes, ei() and builder are
        // already in it.
        lo_Ob.a(this.BuildRecord(lo_Ob));
        A_0.a(lo_Ob);
    }
    #endregion
}
