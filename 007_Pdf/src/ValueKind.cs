internal enum ValueKind
{
	Null,
	Boolean,
	Number,
	String,
	Name,
	Array
}
