/// <summary>The member of a defined name the sheet calls when it drops its local names before a copy.</summary>
internal partial class CellFormula
{
}
