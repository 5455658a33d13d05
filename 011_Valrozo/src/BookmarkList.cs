/// <summary>
/// An observable list of bookmarks: AddBookmark builds a Bookmark, whose constructor validates name
/// and owner, appends it and returns it, and the indexer casts entries back to Bookmark.
/// </summary>
internal class BookmarkList : ObservableList, IBookmarkCollection
{
	public BookmarkList(OwnerContext context, object owner) : base(context, owner)
	{
	}

	public Bookmark AddBookmark(Section section, string name, CellFlags2 mode)
	{
		Bookmark result = new Bookmark(name, mode, section);
		base.List.Add(result);
		return result;
	}

	public Bookmark this[int index]
	{
		get
		{
			return (Bookmark)base.List[index];
		}
	}
}
