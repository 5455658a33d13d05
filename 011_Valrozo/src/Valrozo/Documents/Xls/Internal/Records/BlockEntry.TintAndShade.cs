namespace Valrozo.Documents.Xls.Internal.Records
{
	internal partial class BlockEntry
	{
		/// <summary>The tint applied to the stop's colour (-1 for none).</summary>
		internal int a() { return this.tint; }

		/// <summary>The shade applied to the stop's colour (-1 for none).</summary>
		internal int f() { return this.shade; }
	}
}
