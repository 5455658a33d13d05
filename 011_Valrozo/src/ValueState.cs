/// <summary>
/// Two states, 0 and 1, with State0 as the default value.
/// </summary>
internal enum ValueState
{
	State0 = 0, 
	State1 = 1, 
}
