/// <summary>
/// Event0 to Event21 are 0 to 21 by position.
/// </summary>
internal enum EventKind
{
	Event0,
	Event1,
	Event2,
	Event3,
	Event4,
	Event5,
	Event6,
	Event7,
	Event8,
	Event9,
	Event10,
	Event11,
	Event12,
	Event13,
	Event14,
	Event15,
	Event16,
	Event17,
	Event18,
	Event19,
	Event20,
	Event21,
	t = Event19,
	// The OBJ subrecord types [MS-XLS 2.5.x Ft*] that ElementList2 reads by name: ftEnd, ftNts, ftLbsData (whose
	// length field does not count its data), ftCmo.
	Status = Event0,
	Shape = Event8,
	Note = Event13,
	Continue = Event19,
	Key = Event19,
	Line = Event21,
}
