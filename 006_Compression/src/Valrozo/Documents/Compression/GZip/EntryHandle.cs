/*
 * Holds an EntryAccessor in an ItemScope and hands it back typed through Accessor.
 */
namespace Valrozo.Documents.Compression.GZip
{
	using System.Runtime.CompilerServices;

	internal sealed class EntryHandle : ItemScope
	{
		[SpecialName]
		public EntryAccessor Accessor()
		{
			// Yields null when the scope's target is not an EntryAccessor.
			return Target() as EntryAccessor;
		}

		public EntryHandle(EntryAccessor accessor)
			: base(accessor)
		{
		}
	}
}
