/*
 * Three-dimensional shapes for chart bars: cone, box, cylinder or pyramid.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum ShapeType
{
	Cone = 0,
	ConeToMax = 1,
	Box = 2,
	Cylinder = 3,
	Pyramid = 4,
	PyramidToMaximum = 5,
}
