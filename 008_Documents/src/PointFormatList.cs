/*
 * Names a plain List of PointFormat with no added members.
 */
using System.Collections.Generic;

internal class PointFormatList : List<PointFormat>
{
}
