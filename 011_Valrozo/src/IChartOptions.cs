using System.Drawing;

/// <summary>
/// The page setup's settings as the SpreadsheetML reader sets them: scale, margins, header and
/// footer texts and pictures, orientation.
/// </summary>
internal interface IChartOptions
{
	double Maximum { get; set; }

	double Minimum { get; set; }

	double Offset { get; set; }

	double Opacity { get; set; }

	double Scale { get; set; }

	double Weight { get; set; }

	int Level { get; set; }

	int Rotation { get; set; }

	Position2 Pen { get; set; }

	ProtectionKind Brush { get; set; }

	string Color { get; set; }

	string Comment { get; set; }

	string Format { get; set; }

	string Label { get; set; }

	string Name { get; set; }

	string Text { get; set; }

	Image Icon { get; set; }

	Image Image { get; set; }

	Image Picture { get; set; }

	Image Preview { get; set; }

	Image Template { get; set; }

	Image Thumbnail { get; set; }
}
