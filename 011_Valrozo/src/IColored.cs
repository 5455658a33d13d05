using System.Drawing;

/// <summary>An item that carries a colour: a point of a colour scale (<see cref="ItemWrapper"/>) or a legend key (<see cref="Valrozo.Documents.Xls.ColoredKey"/>).</summary>
internal interface IColored
{
	Color GetTint();

	/// <summary>Sets the colour.</summary>
	void a(Color value);
}
