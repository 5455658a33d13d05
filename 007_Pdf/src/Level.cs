/// <summary>
/// Six severities rising from Trace 0 to Fatal 5, so numeric comparison orders them.
/// </summary>
internal enum Level
{
	Trace,
	Debug,
	Info,
	Warning,
	Error,
	Fatal
}
