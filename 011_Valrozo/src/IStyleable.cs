/// <summary>The shape format of a chart element (<see cref="Valrozo.Documents.Xls.ShapeFormat"/>); nothing reads a member through it.</summary>
internal interface IStyleable
{
}
