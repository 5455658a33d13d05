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
}
