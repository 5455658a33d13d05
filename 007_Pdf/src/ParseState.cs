/// <summary>
/// Four parser states in order: Start, Token, Value, End, 0 to 3.
/// </summary>
internal enum ParseState
{
	Start,
	Token,
	Value,
	End
}
