/*
 * Implements IRefreshable so that Refresh walks count consecutive positions of the worksheet's row
 * list, taking the reader held at each position, calling a with null for that position, and
 * disposing any non-null reader.
 */
using System;

internal class RefreshCallback : IRefreshable
{
	private int count;

	private int start;

	private Worksheet worksheet;

	public RefreshCallback(Worksheet worksheet, int start, int count)
	{
		if (worksheet == null)
		{
			throw new ArgumentNullException("Ý\u001e訸\u0003怒䋨\u0010ᨪ禬潮ࢰ\u070f\u0e51果\u18f3༕꤇ሙ\u0013쌛優땝醟褡ݣ罥娧섩ᜫ㝭\u186f璱ᣳ뤵");
		}
		this.worksheet = worksheet;
		this.start = start;
		this.count = count;
	}

	void IRefreshable.Refresh()
	{
		this.a();
	}

	public void a()
	{
		BinaryTableReader reader = null;
		ItemList2 items = worksheet.GridCoreAccess().GetRows().g();
		int index = 0;
		// start is one-based: start 5, count 2 visits positions 4 and 5, and a count of zero or
		// less visits none.
		int position = start - 1;
		while (index < count)
		{
			reader = items.b(position);
			items.a(position, null);
			if (reader != null)
			{
				reader.Dispose();
			}
			index++;
			position++;
		}
	}
}
