internal enum InputKind
{
	Text,
	Password,
	Number,
	Date,
	Time,
	Email
}
