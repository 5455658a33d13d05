/// <summary>
/// Types numbered 1 to 5, with cust as a second name for Type4.
/// </summary>
internal enum EnumValueType
{
	Type4 = 4, 
	Type2 = 2, 
	Type1 = 1, 
	Type3 = 3, 
	Type5 = 5, 
	cust = Type4,
}
