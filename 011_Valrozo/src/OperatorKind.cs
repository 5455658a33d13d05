/// <summary>
/// Operator0 to Operator16 are 0 to 16 by position.
/// </summary>
internal enum OperatorKind
{
	Operator0,
	Operator1,
	Operator2,
	Operator3,
	Operator4,
	Operator5,
	Operator6,
	Operator7,
	Operator8,
	Operator9,
	Operator10,
	Operator11,
	Operator12,
	Operator13,
	Operator14,
	Operator15,
	Operator16,
	a = Operator0,
	b = Operator1,
	c = Operator2,
	d = Operator3,
	e = Operator4,
	g = Operator6,
	k = Operator10,
	l = Operator11,
	m = Operator12,
	p = Operator15,
	q = Operator16,
	/// <summary>The RTF writer's control words: the document's opening group and its close (the pairs before them open and close the font and colour tables, bold, italic, underline and a group).</summary>
	BeginDocument = Operator13,
	EndDocument = Operator14,
}
