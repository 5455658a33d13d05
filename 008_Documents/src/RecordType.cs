internal enum RecordType : ushort
{
	Type1 = 1,
	Type2,
	Type3,
	Type6 = 6,
	Type7,
	Type10 = 10,
	Type11,
	Type13 = 13,
	Type15 = 15,
	Type16,
	Type29 = 29
}
