/// <summary>
/// Eleven values 0 to 10; Default aliases Function0 and does not shift Function1.
/// </summary>
internal enum FunctionKind
{
	Function0,
	Default = Function0,
	Function1,
	Function2,
	Function3,
	Function4,
	Function5,
	Function6,
	Function7,
	Function8,
	Function9,
	Function10
}
