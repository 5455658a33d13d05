/// <summary>
/// Marks a chart text whose records are written wrapped as future records (<see cref="RecordListWriter"/>).
/// </summary>
internal interface IListBinder
{
}
