using System;

/// <summary>
/// The parameter types of three delegates of the sources that nothing in the library invokes or subscribes to
/// (<see cref="NativeCallback"/>, <see cref="ProgressHandler"/>, <see cref="Valrozo.Documents.Xls.ItemPredicate"/>).
/// Their own classes are lost; they carry nothing, as no caller gives them anything.
/// </summary>
internal class CallbackOwner
{
}

/// <summary>The arguments of a progress event (<see cref="ProgressHandler"/>).</summary>
internal class ProgressArgs : EventArgs
{
}

namespace Valrozo.Documents.Xls
{
	/// <summary>An item an <see cref="ItemPredicate"/> tests.</summary>
	internal class SheetItem
	{
	}

	/// <summary>The context an <see cref="ItemPredicate"/> tests an item in.</summary>
	internal class MatchContext
	{
	}
}
