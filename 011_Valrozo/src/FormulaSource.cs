/// <summary>
/// Two sources, 0 and 1, with Source0 as the default value.
/// </summary>
internal enum FormulaSource
{
	Source0 = 0, 
	Source1 = 1, 
}
