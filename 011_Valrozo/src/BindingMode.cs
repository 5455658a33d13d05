/// <summary>
/// Three modes numbered 0 to 2, each also named by a one-letter alias a to c.
/// </summary>
internal enum BindingMode
{
	Mode0 = 0, 
	Mode1 = 1, 
	Mode2 = 2, 
	a = Mode0,
	b = Mode1,
	c = Mode2,
}
