/// <summary>
/// Sparse values 0 to 4 and 7. Values 5 and 6 are unnamed.
/// </summary>
internal enum ChannelInfo
{
	Info0 = 0, 
	Info1 = 1, 
	Info4 = 4, 
	Info7 = 7, 
	Info3 = 3, 
	Info2 = 2, 
	// The legend positions [MS-XLS 2.4.152 Legend] under the names the chart pieces use.
	Bottom = Info0,
	Corner = Info1,
	Top = Info2,
	Right = Info3,
	Left = Info4,
	None = Info7,
}
