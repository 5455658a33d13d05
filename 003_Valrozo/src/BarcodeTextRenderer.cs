using System.Drawing;
using Valrozo.Barcodes;

/// <summary>
/// Формирует представление штрих-кода в виде множества прямоугольных блоков, объединенных в строки для одномерных штрих-кодов.
/// </summary>
/// <remarks>Размер блока берется из ширины символа макета, блоки квадратные</remarks>
internal class BarcodeTextRenderer : BarcodeRenderer
{
	/// <summary>
	/// Инициализирует генератор блоков самим штрих-кодом, являющимся владельцем этого генератора.
	/// </summary>
	/// <param name="sourceBarcode"></param>
	public BarcodeTextRenderer(BarcodeObject sourceBarcode)
		: base(sourceBarcode) { }

	/// <summary>
	/// Добавляет на холст квадратные блоки со стороной, равной ширине символа макета.
	/// </summary>
	/// <param name="canvas">Холст</param>
	/// <param name="layout">Макет ШК</param>
	/// <returns>Холст</returns>
	internal override BarcodeGeometry DrawSymbol(BarcodeGeometry canvas, BarcodeRenderer2 layout)
	{
		PointF currentPoint = Origin;
		float width = layout.GetDimensionWidth();
		// Height is read from the symbol width on purpose so every block is square; a separate
		// height would stretch the rows.
		float height = layout.GetDimensionWidth();
		float startX = currentPoint.X;
		float startY = currentPoint.Y;

		foreach (char c in new CharCollection(Barcode))
		{
			if (c == '1')
				canvas.AddRectangle(new RectangleF(startX, startY, width, height));
			// A line break moves down one block height and returns to the row's starting X.
			if (c == '\n')
			{
				startY += height;
				startX = currentPoint.X;
			}
			else if (c == '0' || c == '1')
			{
				startX += width;
			}
		}

		base.MeasureArea(canvas, layout);
		return canvas;
	}
}
