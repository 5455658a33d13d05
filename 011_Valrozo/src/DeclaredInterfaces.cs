// Interfaces and bases that the classes of the workbook, sheet and style model declare and that no code reaches
// through: each has no member a caller uses, so each is declared without members.

/// <summary>The slots of a chart's axis group (<see cref="SlotTable"/>).</summary>
internal interface ISlotContainer
{
}

/// <summary>A bookmark section (<see cref="Section"/>).</summary>
internal interface ISectionState
{
}

/// <summary>The bookmark sections (<see cref="SectionList"/>).</summary>
internal interface ISectionList
{
}

/// <summary>A chart parameter item (<see cref="ParameterItem"/>).</summary>
internal interface IParameterItem
{
}

/// <summary>The worksheets of a workbook (<see cref="NodeCollection2"/>).</summary>
internal interface IOwnedCollection
{
}

/// <summary>A chart item table (<see cref="ItemTable"/>).</summary>
internal interface IIndexable
{
}

/// <summary>The layout records of a sheet (<see cref="LayoutCollection"/>).</summary>
internal interface IElementList
{
}

/// <summary>The open workbooks (<see cref="DocumentCollection"/>).</summary>
internal interface IDocumentCollection
{
}

/// <summary>The cursor records of a workbook (<see cref="CursorRecordSet"/>).</summary>
internal interface ICursorStore
{
}

/// <summary>A chart element editor (<see cref="ElementEditor"/>).</summary>
internal interface IConfigurable
{
}

/// <summary>The bookmarks of a section (<see cref="BookmarkList"/>).</summary>
internal interface IBookmarkCollection
{
}

/// <summary>A cursor item (<see cref="CursorItem"/>).</summary>
internal interface ICursorItem
{
}

/// <summary>A hyperlink (<see cref="Hyperlink"/>).</summary>
internal interface IHyperlink
{
}

/// <summary>The hyperlinks of a sheet (<see cref="HyperlinkCollection"/>).</summary>
internal interface IHyperlinkCollection
{
}

/// <summary>A style descriptor (<see cref="StyleDescriptor"/>).</summary>
internal interface d6
{
}

/// <summary>A value a cursor item keeps (<see cref="TypedValue"/>).</summary>
internal interface Serializable2
{
}

/// <summary>The base of a bookmark (<see cref="Bookmark"/>).</summary>
internal abstract class NamedItem2
{
}
