using System;
using System.Drawing;

/// <summary>The colour palette ([MS-XLS] 2.5.161 ICV, PALETTE record) and the default theme colours.</summary>
internal partial class Document2
{
	/// <summary>Indexes 0-63: the eight fixed colours, then the 56 colours of the default BIFF8 palette.</summary>
	internal static readonly Color[] DefaultPalette = Document2.CreateDefaultPalette();

	/// <summary>The theme colours of the default Office theme: lt1, dk1, lt2, dk2, accent1-6, hlink, folHlink.</summary>
	private static readonly int[] DefaultTheme =
	{
		0xFFFFFF, 0x000000, 0xEEECE1, 0x1F497D, 0x4F81BD, 0xC0504D, 0x9BBB59, 0x8064A2, 0x4BACC6, 0xF79646, 0x0000FF, 0x800080
	};

	private Color[] theme;

	private static Color[] CreateDefaultPalette()
	{
		int[] rgb =
		{
			0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
			0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
			0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
			0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
			0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
			0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
			0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
			0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333
		};
		Color[] colors = new Color[rgb.Length];
		for (int i = 0; i < rgb.Length; i++)
		{
			colors[i] = Color.FromArgb(255, (rgb[i] >> 16) & 0xFF, (rgb[i] >> 8) & 0xFF, rgb[i] & 0xFF);
		}
		return colors;
	}

	/// <summary>The colour of a palette index; 64 and above are the system colours (window text, window).</summary>
	internal Color GetColor(Alignment2 index)
	{
		int i = (int)index;
		if (i >= 0 && i < this.palette.Length)
		{
			return this.palette[i];
		}
		if (i == 65)
		{
			return SystemColors.Window;
		}
		return SystemColors.WindowText;
	}

	internal Color a(Alignment2 index) { return this.GetColor(index); }

	/// <summary>The palette index, from <paramref name="first"/> on, whose colour is nearest.</summary>
	internal Alignment2 GetColorIndex(Color color, int first)
	{
		int best = first;
		int bestDistance = int.MaxValue;
		for (int i = first; i < this.palette.Length; i++)
		{
			Color entry = this.palette[i];
			int r = entry.R - color.R;
			int g = entry.G - color.G;
			int b = entry.B - color.B;
			int distance = r * r + g * g + b * b;
			if (distance < bestDistance)
			{
				bestDistance = distance;
				best = i;
				if (distance == 0)
				{
					break;
				}
			}
		}
		return (Alignment2)best;
	}

	internal Alignment2 a(Color color) { return this.GetColorIndex(color, 8); }
	internal Alignment2 GetLineStyle(Color color) { return this.GetColorIndex(color, 8); }

	/// <summary>Sets the colour of a palette index.</summary>
	internal void a(int index, Color color)
	{
		if (index < 0 || index >= this.palette.Length)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 2));
		}
		this.palette[index] = color;
	}

	internal Color GetColorInTheme(int index)
	{
		if (this.theme == null)
		{
			this.theme = new Color[Document2.DefaultTheme.Length];
			for (int i = 0; i < this.theme.Length; i++)
			{
				int rgb = Document2.DefaultTheme[i];
				this.theme[i] = Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
			}
		}
		if (index < 0 || index >= this.theme.Length)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 2));
		}
		return this.theme[index];
	}
}
