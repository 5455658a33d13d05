using System;

namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// The arguments of an ItemEventHandler event.
	/// </summary>
	internal class ItemEventArgs : EventArgs
	{
	}
}
