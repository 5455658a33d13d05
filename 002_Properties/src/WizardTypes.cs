/*
 * Declares four void delegates that each take one string, and three enums whose ordinal-named
 * members are numbered consecutively from zero.
 */
using System.Windows.Forms;

internal delegate void MessageHandler(string message);

/// <summary>
/// Mode has five members, 0 through 4, one more than Phase and Status.
/// </summary>
internal enum Mode
{
   Zero = 0,
   One = 1,
   Two = 2,
   Three = 3,
   Four = 4
}

internal enum Phase
{
   Zero = 0,
   One = 1,
   Two = 2,
   Three = 3
}

internal delegate void TextCallback(string text);

internal delegate void ValueCallback(string value);

internal enum Status
{
   Zero = 0,
   One = 1,
   Two = 2,
   Three = 3
}

internal delegate void NotifyCallback(string message);
