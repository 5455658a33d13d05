internal enum Priority
{
	Low,
	Normal,
	High,
	Highest
}
