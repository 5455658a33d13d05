/*
 * A Note list plus an optional start index the setter stores unchecked.
 */
using System.Collections.Generic;

internal class NoteList : List<Note>
{
	private uint? startIndex;

	public uint? StartIndex()
	{
		return this.startIndex;
	}

	public void StartIndex(uint? A_0)
	{
		this.startIndex = A_0;
	}
}
