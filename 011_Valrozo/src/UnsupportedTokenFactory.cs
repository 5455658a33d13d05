/*
 * Implements TokenFactory2 with every creation method throwing NotSupportedException. Concrete
 * factories derive from it and override only the constructions their token type supports.
 * FunctionTokenFactory and ReferenceTokenFactory, for example, override Create and
 * CreateFromTextWithFormat. A call to any method left as is fails at run time instead of returning
 * null.
 */
using System;
class UnsupportedTokenFactory : TokenFactory2
{
    /// <summary>
    /// TokenRegistry2.Register calls Create for every factory it registers, so any factory passed
    /// there must override this.
    /// </summary>
    internal override FormulaToken Create()
    {
        throw new NotSupportedException();
    }

    internal override FormulaToken CreateFromSheetRef(ValueCode code)
    {
        throw new NotSupportedException();
    }

    internal override FormulaToken CreateFromRange(int first, int last)
    {
        throw new NotSupportedException();
    }

    internal override FormulaToken CreateFromKind(TokenKind3 kind)
    {
        throw new NotSupportedException();
    }

    internal override FormulaToken CreateFromText(string text)
    {
        throw new NotSupportedException();
    }

    internal override FormulaToken CreateFromTextWithFormat(string text, Document2 format)
    {
        throw new NotSupportedException();
    }

    internal override FormulaToken CreateFromPair(ushort first, ushort second)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Reading tokens from binary data lands here unless the factory overrides this method, and
    /// offset is left unchanged when it throws.
    /// </summary>
    internal override FormulaToken CreateFromReader(BinaryAccessor data, ref int offset, EvalContext context)
    {
        throw new NotSupportedException();
    }

    internal override FormulaToken CreateNameRef(int first, int second, string text1, string text2, bool flag)
    {
        throw new NotSupportedException();
    }

    internal override FormulaToken CreateExternalName(int first, int second, string text1, string text2, string text3, string text4, bool flag, Document2 format)
    {
        throw new NotSupportedException();
    }

    internal override FormulaToken CreateExternalRef3D(int first, int second, int third, string text1, string text2, string text3, string text4, bool flag, Document2 format)
    {
        throw new NotSupportedException();
    }

    internal override FormulaToken CreateArea(TokenKind3 kind, int value1, int value2, int value3, int value4, int value5, byte flags1, byte flags2)
    {
        throw new NotSupportedException();
    }
}
