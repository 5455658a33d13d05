/*
 * A plain list of TableDefinition entries with no members of its own.
 */
using System.Collections.Generic;

internal class TableDefinitionList : List<TableDefinition>
{
}
