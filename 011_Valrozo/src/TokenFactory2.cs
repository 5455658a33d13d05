/// <summary>
/// Declares every way a formula token can be built: empty, from a kind, a sheet reference, a range,
/// text with or without a document, a pair of words, a binary reader with an evaluation context,
/// names, external references or an area. TokenRegistry2 maps each token kind to one factory.
/// UnsupportedTokenFactory supplies throwing versions, so subclasses override only what they
/// support.
/// </summary>
abstract class TokenFactory2
{
    internal abstract FormulaToken Create();
    internal abstract FormulaToken CreateFromSheetRef(ValueCode code);
    internal abstract FormulaToken CreateFromKind(TokenKind3 kind);
    internal abstract FormulaToken CreateFromRange(int first, int last);
    internal abstract FormulaToken CreateFromText(string text);
    internal abstract FormulaToken CreateFromTextWithFormat(string text, Document2 format);
    internal abstract FormulaToken CreateFromPair(ushort first, ushort second);
    internal abstract FormulaToken CreateFromReader(BinaryAccessor data, ref int offset, EvalContext context);
    internal abstract FormulaToken CreateNameRef(int first, int second, string text1, string text2, bool flag);
    internal abstract FormulaToken CreateExternalName(int first, int second, string text1, string text2, string text3, string text4, bool flag, Document2 format);
    internal abstract FormulaToken CreateExternalRef3D(int first, int second, int third, string text1, string text2, string text3, string text4, bool flag, Document2 format);
    internal abstract FormulaToken CreateArea(TokenKind3 kind, int value1, int value2, int value3, int value4, int value5, byte flags1, byte flags2);
}
