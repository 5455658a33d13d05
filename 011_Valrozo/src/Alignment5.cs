/// <summary>
/// The vertical alignment of a text box's text as <see cref="KnownTypeRegistry"/> reads it: the same
/// TxO vAlignment codes as <see cref="Precision"/>, in the same order of registration (Top is the
/// default, 1).
/// </summary>
internal enum Alignment5
{
	Top = 1,
	Left = 2,
	Center = 3,
	Justify = 4,
	Right = 7,
}
