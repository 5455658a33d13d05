/// <summary>
/// Eight states, State0 through State7, numbered 0 to 7.
/// </summary>
internal enum SpinnerState
{
	State0,
	State1,
	State2,
	State3,
	State4,
	State5,
	State6,
	State7
}
