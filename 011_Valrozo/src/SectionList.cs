/*
 * At construction, builds one Section per page in the container's page collection, each tied to
 * the container's document. The sections are exposed through an indexer that checks both bounds.
 */
using System;

internal class SectionList : ObservableList, ISectionList
{
	public SectionList(Container container) : base(container.h7(), container)
	{
		ItemCollection3 pages = container.al().l();
		for (int i = 0; i < pages.Count; i++)
		{
			this.AddSection(pages.a(i), container.am());
		}
	}

	private void AddSection(PageInfo pageInfo, Document2 document)
	{
		Section value = new Section(document, pageInfo);
		base.List.Add(value);
	}

	public Section this[int index]
	{
		get
		{
			// Either bound throws ArgumentOutOfRangeException. The as-cast yields null for an
			// entry that is not a Section.
			if (index < 0)
			{
				string str = Module.Decode("ah<`jcrfq~fif2fnetkke<rzn~fi~,{cqcibwq_", 17);
				throw new ArgumentOutOfRangeException(str);
			}
			if (index >= base.Count)
			{
				string str2 = Module.Decode("ah<`jcrfq~fif2fnetkke<rzn~fi~,{cqcibwq_", 17);
				throw new ArgumentOutOfRangeException(str2);
			}
			return base.InnerList[index] as Section;
		}
	}
}
