/*
 * Maps formula operator values of ColumnIndex2 to display symbols, to fixed names, and from those
 * names back to values. ToOperatorSymbol returns a short symbol where an operator has one;
 * otherwise it asks GetOperatorName and wraps the name in square brackets. GetOperatorName and
 * ParseOperator invert each other over the 28 values GetOperatorName lists, so
 * ParseOperator(GetOperatorName(x)) gives x back. Both throw ArgumentException on a value or name
 * outside their lists, and ToOperatorSymbol lets that exception through.
 */
using System.Linq;

/// <summary>
///     Conversions between formula operators, their names and their symbols.
/// </summary>
internal static class OperatorExtensions
{
    /// <summary>
    ///     Gets the symbol of the operator.
    /// </summary>
    /// <param name="operatorValue"></param>
    /// <returns></returns>
    public static string ToOperatorSymbol(this ColumnIndex2 operatorValue)
    {
        // Symbols are not one-to-one. Positive and Add both give "+", and Negate and Subtract both
        // give "-", so a symbol alone can't be turned back into an operator. Only names
        // round-trip, through ParseOperator.
        var value = operatorValue;
        switch (value)
        {
            case ColumnIndex2.LessThanOrEqual:
                return "<=";
            // None gives an empty string rather than a bracketed name, so it adds no text where a
            // symbol is written.
            case ColumnIndex2.None:
                return string.Empty;
            case ColumnIndex2.Positive:
                return "+";
            case ColumnIndex2.Negate:
                return "-";
            case ColumnIndex2.Add:
                return "+";
            case ColumnIndex2.Subtract:
                return "-";
            case ColumnIndex2.Multiply:
                return "*";
            case ColumnIndex2.Divide:
                return "/";
            case ColumnIndex2.Power:
                return "^";
            case ColumnIndex2.Concatenate:
                return "&";
            case ColumnIndex2.LessThan:
                return "<";
            case ColumnIndex2.GreaterThan:
                return ">";
            case ColumnIndex2.GreaterThanOrEqual:
                return ">=";
            case ColumnIndex2.Equal:
                return "=";
            case ColumnIndex2.NotEqual:
                return "<>";
            // Every value without a symbol of its own lands here, including In, NotIn, IsNot and
            // Is, which have no case in this switch. For example, Xor gives "[Xor]" and In gives
            // "[In]". A value that GetOperatorName doesn't list either makes it throw
            // ArgumentException, so this branch throws instead of returning.
            default:
            case ColumnIndex2.Not:
            case ColumnIndex2.Invert:
            case ColumnIndex2.TrueDivide:
            case ColumnIndex2.Percentage:
            case ColumnIndex2.BitwiseOr:
            case ColumnIndex2.Xor:
            case ColumnIndex2.LeftShift:
            case ColumnIndex2.RightShift:
            case ColumnIndex2.FloorDivide:
                return "[" + GetOperatorName(operatorValue) + "]";
        }
    }

    /// <summary>
    ///     Gets the name of the operator.
    /// </summary>
    public static string GetOperatorName(ColumnIndex2 operatorValue)
    {
        // Each case returns a fixed name that ParseOperator maps back after lowercasing. Two names
        // differ from the member: Positive gives "Pos" and Concatenate gives "TextConcatenation".
        // Renaming one here needs the same change in ParseOperator, or the round trip breaks.
        var value = operatorValue;
        switch (value)
        {
            case ColumnIndex2.LessThanOrEqual:
                return "LessThanOrEqual";
            // The default case only breaks out of the switch, so any unlisted value, such as an
            // integer cast to ColumnIndex2 that matches no member, reaches the throw below. Its
            // position among the cases doesn't affect matching.
            default:
                break;
            case ColumnIndex2.None:
                return "None";
            case ColumnIndex2.Not:
                return "Not";
            case ColumnIndex2.Positive:
                return "Pos";
            case ColumnIndex2.Invert:
                return "Invert";
            case ColumnIndex2.Negate:
                return "Negate";
            case ColumnIndex2.Add:
                return "Add";
            case ColumnIndex2.Subtract:
                return "Subtract";
            case ColumnIndex2.Multiply:
                return "Multiply";
            case ColumnIndex2.Divide:
                return "Divide";
            case ColumnIndex2.TrueDivide:
                return "TrueDivide";
            case ColumnIndex2.Percentage:
                return "Percentage";
            case ColumnIndex2.Concatenate:
                return "TextConcatenation";
            case ColumnIndex2.BitwiseOr:
                return "BitwiseOr";
            case ColumnIndex2.Xor:
                return "Xor";
            case ColumnIndex2.LeftShift:
                return "LeftShift";
            case ColumnIndex2.RightShift:
                return "RightShift";
            case ColumnIndex2.Power:
                return "Power";
            case ColumnIndex2.FloorDivide:
                return "FloorDivide";
            case ColumnIndex2.LessThan:
                return "LessThan";
            case ColumnIndex2.GreaterThan:
                return "GreaterThan";
            case ColumnIndex2.GreaterThanOrEqual:
                return "GreaterThanOrEqual";
            case ColumnIndex2.Equal:
                return "Equal";
            case ColumnIndex2.NotEqual:
                return "NotEqual";
            case ColumnIndex2.In:
                return "In";
            case ColumnIndex2.NotIn:
                return "NotIn";
            case ColumnIndex2.IsNot:
                return "IsNot";
            case ColumnIndex2.Is:
                return "Is";
        }
        throw new System.ArgumentException();
    }

    /// <summary>
    ///     Gets the operator from the specified name.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static ColumnIndex2 ParseOperator(string name)
    {
        // Matching ignores case, so "LessThan", "lessthan" and "LESSTHAN" all give LessThan; a
        // null name throws from ToLowerInvariant before any match. ToLowerInvariant ignores the
        // current culture, so a name lowercases the same way under every culture.
        switch (name.ToLowerInvariant())
        {
            // Each label is the lowercased form of a name GetOperatorName returns. For example,
            // "TextConcatenation" becomes "textconcatenation" and gives Concatenate. Symbols such
            // as "+" and bracketed names such as "[Xor]" from ToOperatorSymbol match no label.
            case "none":
                return ColumnIndex2.None;
            case "not":
                return ColumnIndex2.Not;
            case "pos":
                return ColumnIndex2.Positive;
            case "invert":
                return ColumnIndex2.Invert;
            case "negate":
                return ColumnIndex2.Negate;
            case "add":
                return ColumnIndex2.Add;
            case "subtract":
                return ColumnIndex2.Subtract;
            case "multiply":
                return ColumnIndex2.Multiply;
            case "divide":
                return ColumnIndex2.Divide;
            case "truedivide":
                return ColumnIndex2.TrueDivide;
            case "percentage":
                return ColumnIndex2.Percentage;
            case "textconcatenation":
                return ColumnIndex2.Concatenate;
            case "bitwiseor":
                return ColumnIndex2.BitwiseOr;
            case "xor":
                return ColumnIndex2.Xor;
            case "leftshift":
                return ColumnIndex2.LeftShift;
            case "rightshift":
                return ColumnIndex2.RightShift;
            case "power":
                return ColumnIndex2.Power;
            case "floordivide":
                return ColumnIndex2.FloorDivide;
            case "lessthan":
                return ColumnIndex2.LessThan;
            case "lessthanorequal":
                return ColumnIndex2.LessThanOrEqual;
            case "greaterthan":
                return ColumnIndex2.GreaterThan;
            case "greaterthanorequal":
                return ColumnIndex2.GreaterThanOrEqual;
            case "equal":
                return ColumnIndex2.Equal;
            case "notequal":
                return ColumnIndex2.NotEqual;
            case "in":
                return ColumnIndex2.In;
            case "notin":
                return ColumnIndex2.NotIn;
            case "isnot":
                return ColumnIndex2.IsNot;
            case "is":
                return ColumnIndex2.Is;
        }
        // Reached for any name outside the list, including one with surrounding spaces, since the
        // name isn't trimmed before matching.
        throw new System.ArgumentException();
    }
}
