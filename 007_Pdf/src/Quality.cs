internal enum Quality
{
	Low,
	Medium,
	High
}
