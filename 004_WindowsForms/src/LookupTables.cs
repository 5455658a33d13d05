/*
 * Declares several small enums numbered from zero and a class holding six static string-to-integer
 * dictionaries. The dictionaries have no initializer, so they stay null until something assigns
 * them.
 */
using System.Collections.Generic;

internal enum ValidationMode
{
    None = 0,
    Basic = 1,
    Standard = 2,
    Strict = 3,
    Full = 4
}

internal class LookupTables
{
    /// <summary>
    /// Reading any of these tables before it is assigned throws a NullReferenceException.
    /// </summary>
    internal static Dictionary<string, int> CharacterCodes;
    internal static Dictionary<string, int> ModeCodes;
    internal static Dictionary<string, int> ShiftCodes;
    internal static Dictionary<string, int> ValueCodes;
    internal static Dictionary<string, int> KeyCodes;
    internal static Dictionary<string, int> SymbolCodes;
}

internal enum PaddingMode
{
    None = 0,
    Zeros = 1,
    Pattern = 2
}

internal enum ToggleState
{
    Off = 0,
    On = 1
}

internal enum StepKind
{
    Start = 0,
    Advance = 1,
    Repeat = 2,
    Skip = 3,
    Finish = 4
}

internal enum FlagState
{
    Clear = 0,
    Set = 1
}
