internal partial class Worksheet
{
	/// <summary>
	/// What a cell holds, as the cell store classifies its record: a value kind, or Formula together
	/// with the kind of the formula's cached result. CR (a cached result can be set) is Formula.
	/// </summary>
	[System.Flags]
	internal enum ExportState
	{
		None = 0,
		Boolean = 1,
		Error = 2,
		Formula = 4,
		Number = 8,
		Text = 16,
		CR = Formula,
		a = None,
		b = Boolean,
		c = Error,
		d = Formula,
		e = Number,
		f = Text,
	}
}
