/*
 * Token derived from GridSpan for the kinds AreaErrReference, AreaErrValue and AreaErrArray, with
 * a two-way mapping between those kinds and the codes 1 to 3. ComputeCode maps the current kind
 * through OrientationToCode, and IntToKind performs the inverse; each throws for anything outside
 * its three cases. The copy constructor shifts the source kind by a fixed amount, the text
 * constructor always sets AreaErrReference, and both formatters return strings from Module.Decode.
 * Resolve returns null whatever it is given.
 */
using System;
using System.Globalization;

internal class TextNode : GridSpan, IRowFormatter {
    #region BaseClass Methods

    // ---------------------------------------------------------------------------------
    internal static new CellDescriptor[] CreateDefaultOrientations() {
        return new CellDescriptor[] { new CellDescriptor(TokenKind3.AreaErrValue), new CellDescriptor(TokenKind3.AreaErrReference), new CellDescriptor(TokenKind3.AreaErrArray) };
    }

    public TextNode() {
    }

    // ---------------------------------------------------------------------------------
    public TextNode(GridSpan A_0) : base(A_0) {
        // The kind's numeric value rises by 0x2b - 0x25 = 6, so a source kind of 0x25 becomes
        // 0x2b; every kind is shifted this way without a range check.
        SetKind((TokenKind3)((int) A_0.GetKind() - 0x25 + 0x2b));
    }

    // ---------------------------------------------------------------------------------
    public TextNode(string A_0, Document2 A_1) : base(A_0, A_1) {
        SetKind(TokenKind3.AreaErrReference);
    }

    // ---------------------------------------------------------------------------------
    public TextNode(BinaryAccessor A_0, int A_1, SerializationContext A_2) : base(A_0, A_1, A_2) {
    }

    // ---------------------------------------------------------------------------------
    public override int ComputeCode() {
        return OrientationToCode(GetKind());
    }
    // ---------------------------------------------------------------------------------
    public static new int OrientationToCode(TokenKind3 A_0) {
        TokenKind3 v;
        switch (v = A_0) {
        // Codes: AreaErrReference is 1, AreaErrValue 2 and AreaErrArray 3; IntToKind must stay the
        // exact inverse of this switch.
        case TokenKind3.AreaErrReference:
            return 0x01;
        case TokenKind3.AreaErrValue:
            return 0x02;
        case TokenKind3.AreaErrArray:
            return 0x03;
        default:
            // Any other kind throws, so ComputeCode fails on a TextNode whose kind is not one of
            // the three.
            throw new ArgumentOutOfRangeException(Module.Decode("", 13));
        }
    }
    // ---------------------------------------------------------------------------------
    public Worksheet Resolve(Document2 A_0, Worksheet A_1) {
        return null;
    }
    // ---------------------------------------------------------------------------------
    public static TokenKind3 IntToKind(int A_0) {
        int v;
        switch (v = A_0) {
        case 0x01:
            return TokenKind3.AreaErrReference;
        case 0x02:
            return TokenKind3.AreaErrValue;
        case 0x03:
            return TokenKind3.AreaErrArray;
        }
        // Values other than 1, 2 or 3 fall out of the switch and throw ArgumentException.
        throw new ArgumentException(Module.Decode("", 14));
    }
    // ---------------------------------------------------------------------------------
    public override string FormatText(ExcelReferenceParser A_0, int A_1, int A_2, bool A_3) {
        return Module.Decode("", 8);
    }
    // ---------------------------------------------------------------------------------
    public override string FormatTextCulture(ExcelReferenceParser A_0, int A_1, int A_2, bool A_3, NumberFormatInfo A_4, bool A_5) {
        return Module.Decode("", 6);
    }
    #endregion BaseClass Methods
}
