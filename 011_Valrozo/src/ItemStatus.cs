/// <summary>
/// Seven values 0 to 6 with aliases; Number and Defined both equal Status1.
/// </summary>
internal enum ItemStatus
{
	Status0,
	Status1,
	Status2,
	Status3,
	Status4,
	Status5,
	Status6,
	a = Status0,
	b = Status1,
	c = Status2,
	d = Status3,
	e = Status4,
	f = Status5,
	g = Status6,
	Number = Status1,
	Defined = Status1,
	Text = Status2,
	Boolean = Status3,
	Error = Status4,
}
