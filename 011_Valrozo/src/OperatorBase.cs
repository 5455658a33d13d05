/*
 * Base class for formula operator tokens that take their display text and marked flag from a table
 * of descriptors supplied by the subclass. Read scans that table for the entry whose code matches
 * the token's own code. After that, both text-formatting overrides return the stored text and
 * ignore their row, column and culture arguments. Subclasses provide parsing, stack output, the
 * descriptor table and associativity.
 */
using System;
using System.Web;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

internal abstract class OperatorBase : FormulaToken
{
    #region 字符串数值

    private const string Separator = ",";

    #endregion

    #region 受保护变量

    private bool marked;

    /// <summary>
    /// 计算后的结果字符串
    /// </summary>
    private string text;

    #endregion

    #region 抽象方法、属性

    public abstract string[] SplitValues(string arrayCells, ref int currentIndex, ExcelReferenceParser obj);

    public abstract void WriteEntries(ExcelReferenceParser currentRow, Stack stacks, bool ret);

    protected abstract CellDescriptor[] GetEntries();
    public abstract Associativity GetState();

    #endregion

    #region 构造

    public OperatorBase()
    {
        this.text = string.Empty;
    }

    protected OperatorBase(BinaryAccessor inst, int index, SerializationContext context) : base(inst, index, context)
    {
        this.text = string.Empty;
    }

    #endregion

    #region 方法

    /// <summary>
    /// With no parser, returns the result of Module.Decode; otherwise returns the parser's R1C1
    /// form.
    /// </summary>
    protected string ResolveName(ExcelReferenceParser cell)
    {
        if (cell == null) return Module.Decode("", 8);
        return cell.GetR1C1Format();
    }

    #endregion

    #region 抽象父类实现

    public override void Read(BinaryAccessor inst, ref int index, SerializationContext context)
    {
        // The first matching entry wins. If the table is null or nothing matches, text stays empty
        // and marked keeps its current value.
        CellDescriptor[] entries = this.GetEntries();
        if (entries == null) return;
        foreach (CellDescriptor op in entries)
        {
            if (op.GetCode() == this.GetTokenCode())
            {
                this.text = op.GetText();
                this.marked = op.IsMarked();
                break;
            }
        }
    }

    /// <summary>
    /// Passes no row and false to the subclass's three-argument WriteEntries.
    /// </summary>
    public virtual void WriteTo(Stack stacks) { this.WriteEntries(null, stacks, false); }

    /// <summary>
    /// The fourth argument is not passed on, so this overload behaves the same as the
    /// three-argument one.
    /// </summary>
    public virtual void WriteEntries(ExcelReferenceParser currentRow, Stack stacks, bool ret1, bool boolAnd1) { this.WriteEntries(currentRow, stacks, ret1); }

    /// <summary>
    /// 返回计算结果
    /// </summary>
    public override String FormatText(ExcelReferenceParser currentRow, int firstCol, int lastCol, bool ret1)
    {
        return this.text;
    }

    public override String FormatTextCulture(ExcelReferenceParser currentRow, int firstCol, int lastCol, bool boolAnd1, NumberFormatInfo arrayFormula, bool ret2)
    {
        return this.text;
    }

    public virtual FontFlags AddFlag(FontFlags flags)
    {
        return flags | FontFlags.BaseFlag;
    }

    public override bool IsReady()
    {
        return true;
    }

    #endregion


    #region 扩展属性

    public bool IsMarked()
    {
        return this.marked;
    }

    public void SetMarked(bool value)
    {
        this.marked = value;
    }

    /// <summary>
    /// Maps associativity to a code: Left gives 2, Right gives 1, and any other state gives 0.
    /// </summary>
    public virtual int ComputeCode()
    {
        switch (this.GetState())
        {
            case Associativity.Left:
                return 2;
            case Associativity.Right:
                return 1;
        }
        return 0;
    }

    /// <summary>
    /// 计算后的结果字符串
    /// </summary>
    public string GetText()
    {
        return this.text;
    }

    public void SetText(string value)
    {
        this.text = value;
    }

    /// <summary>
    /// These members forward to GetText, SplitValues, SetText and ResolveName.
    /// </summary>
    internal string v() { return this.GetText(); }
    internal string[] a(string text, ref int position, ExcelReferenceParser parser) { return this.SplitValues(text, ref position, parser); }
    internal void b(string value) { this.SetText(value); }
    internal string a(ExcelReferenceParser parser) { return this.ResolveName(parser); }

    /// <summary>How many operands the operator takes from the stack.</summary>
    public virtual int GetOperandCount()
    {
        return 1;
    }

    #endregion
}
