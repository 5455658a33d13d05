/// <summary>A shape that holds text on a sheet (<see cref="TextBoxControl"/>), as the shapes hand it out.</summary>
internal interface IControlContainer
{
}
