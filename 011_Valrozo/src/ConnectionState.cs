/// <summary>
/// Four values by position, 0 to 3; a is an alias of State0.
/// </summary>
internal enum ConnectionState
{
	State0,
	State1,
	State2,
	State3,
	a = State0,
}
