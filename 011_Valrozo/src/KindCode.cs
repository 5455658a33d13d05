/// <summary>
/// Five codes from 26 to 30; each name carries its own number.
/// </summary>
internal enum KindCode
{
	Code30 = 30, 
	Code29 = 29, 
	Code26 = 26, 
	Code28 = 28, 
	Code27 = 27, 
}
