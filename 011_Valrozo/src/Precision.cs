/// <summary>
/// The vertical alignment of the text of a text box or comment [MS-XLS 2.4.329 TxO, vAlignment]:
/// 1 top (the default), 2 middle, 3 bottom, 4 justify, 7 distributed. The names are the first
/// commit's; <see cref="ValueKindRegistry"/> registers the other four in this order.
/// </summary>
internal enum Precision
{
	Ones = 1,
	Units = 2,
	Tenths = 3,
	Hundredths = 4,
	Thousandths = 7,
}
