/*
 * Names List<TagItem> as its own type, adding no members.
 */
using System.Collections.Generic;

internal class TagList : List<TagItem>
{
}
