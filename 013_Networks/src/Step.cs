/// <summary>
/// Start is 0 and the rest count up to End at 3.
/// </summary>
internal enum Step
{
	Start = 0,
	Middle,
	Finish,
	End
}
