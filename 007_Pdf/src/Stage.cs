/// <summary>
/// Stages are declared in order, so comparing values orders the stages.
/// </summary>
internal enum Stage
{
	Init,
	Parse,
	Layout,
	Render,
	Write,
	Done
}
