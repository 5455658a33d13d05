/// <summary>Positions along the rows or the columns of a sheet, in pixels, from the size of each row or column.</summary>
internal class GridAxis
{
	/// <summary>The size in pixels of row or column <c>index</c> (1-based).</summary>
	internal delegate int SizeProvider(int index);

	internal delegate int SizeCallback(int index);

	private readonly SizeProvider sizes;

	internal GridAxis(SizeProvider sizes)
	{
		this.sizes = sizes;
	}

	internal GridAxis(SizeCallback sizes)
	{
		this.sizes = new SizeProvider(sizes);
	}

	/// <summary>The size of one row or column.</summary>
	internal int b(int index)
	{
		return this.sizes(index);
	}

	/// <summary>The total size of rows or columns <paramref name="first"/> to <paramref name="last"/>; 0 when last comes before first.</summary>
	internal int a(int first, int last)
	{
		int total = 0;
		for (int index = first; index <= last; index++)
		{
			total += this.sizes(index);
		}
		return total;
	}

	/// <summary>The position of the end of row or column <paramref name="index"/> from the start of the sheet.</summary>
	internal int a(int index)
	{
		return this.a(1, index);
	}
}
