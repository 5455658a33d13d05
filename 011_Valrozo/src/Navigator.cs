using System;
using System.Drawing;

/// <summary>
/// The fill of a cell format as a style editor hands it out (<see cref="ItemEditor.Navigator"/>): the pattern, its
/// colour (fore) and the colour behind it (back). Each change is made on the format and reported to the editor.
/// </summary>
internal class Navigator : IBorderStyle
{
	private CellFormat5 model;

	private EventHandler changed;

	public Navigator(CellFormat5 model)
	{
		this.model = model;
	}

	internal CellFormat5 GetModel()
	{
		return this.model;
	}

	internal void AddChanged(EventHandler value)
	{
		this.changed = (EventHandler)Delegate.Combine(this.changed, value);
	}

	private void OnChanged()
	{
		if (this.changed != null)
		{
			this.changed(this, EventArgs.Empty);
		}
	}

	public Color ForeColor()
	{
		return this.model.ShadowColor();
	}

	public void ForeColor(Color value)
	{
		this.model.ShadowColor(value);
		this.OnChanged();
	}

	public Color BackColor()
	{
		return this.model.BorderColor();
	}

	public void BackColor(Color value)
	{
		this.model.BorderColor(value);
		this.OnChanged();
	}

	public Alignment2 Alignment()
	{
		return this.model.ShadowStyle();
	}

	public void Alignment(Alignment2 value)
	{
		this.model.ShadowStyle(value);
		this.OnChanged();
	}

	public Alignment2 Justification()
	{
		return this.model.BorderStyle();
	}

	public void Justification(Alignment2 value)
	{
		this.model.BorderStyle(value);
		this.OnChanged();
	}

	public IColorCollection ColorList()
	{
		return this.model.GetGradient();
	}

	public CellStyleKey Density()
	{
		return this.model.Alignment();
	}

	public void Density(CellStyleKey value)
	{
		this.model.Alignment(value);
		this.OnChanged();
	}
}
