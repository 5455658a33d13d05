/// <summary>
/// A name of an external or internal workbook that a formula refers to (SharedFormula).
/// </summary>
internal interface abo
{
}
