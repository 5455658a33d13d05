/*
 * A plain list of SheetProtection2 entries with no members of its own.
 */
using System.Collections.Generic;

internal class SheetProtectionList : List<SheetProtection2>
{
}
