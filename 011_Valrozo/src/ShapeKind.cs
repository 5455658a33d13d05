/// <summary>
/// Eight values, 0 to 7, numbered by declaration order.
/// </summary>
internal enum ShapeKind
{
	Shape0,
	Shape1,
	Shape2,
	Shape3,
	Shape4,
	Shape5,
	Shape6,
	Shape7
}
