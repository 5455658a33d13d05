/*
 * Stores a Placement for each of four sides (north, south, east, west), with a default plus
 * separate even-page and odd-page overrides per side, and picks one for a given page. Every setter
 * passes through Modify, which stamps the side onto the Placement and rejects one that is already
 * stamped. The Resolve methods find the page's parity from its one-based position in its
 * document's page list. When the matching override is null they fall back to that side's default.
 * Sequence creates its dictionary on first read.
 */
using System;

internal class PageNeighborMap
{
	private Placement defaultNorth;
	private Placement northEven;
	private Placement southEven;
	private Placement eastEven;
	private Placement westEven;
	private Placement defaultSouth;
	private Placement northOdd;
	private Placement southOdd;
	private Placement eastOdd;
	private Placement westOdd;
	private Placement defaultEast;
	private PageTransitionDictionary sequence;
	private Placement defaultWest;

	/// <summary>
	/// Tags the Placement with the side it is stored under. A null passes through unchanged, so a
	/// slot can be cleared. Any nonzero Side throws LayoutException. As a result, one Placement
	/// object cannot be shared between slots, and cannot be assigned twice, even to the same
	/// property.
	/// </summary>
	private Placement Modify(Placement value, ImageFormat templatePosition)
	{
		if(value != null)
		{
			if(value.Side != 0)
			{
				throw new LayoutException();
			}

			value.Side = templatePosition;
		}

		return value;
	}

	#region Conditions

	/// <summary>
	/// Example: the second page in the document has position 2, which is even. NorthEven is
	/// returned if it is set, otherwise DefaultNorth. The default may itself be null, so callers
	/// can get null back. The South, East and West methods follow the same pattern.
	/// </summary>
	internal Placement ResolveNorth(HostContext page)
	{
		if(page == null)
		{
			throw (new ArgumentNullException("page"));
		}

		if(IsEven(page))
		{
			if(NorthEven == null)
			{
				return DefaultNorth;
			}
			else
			{
				return NorthEven;
			}
		}
		else
		{
			if(NorthOdd == null)
			{
				return DefaultNorth;
			}
			else
			{
				return NorthOdd;
			}
		}
	}

	internal Placement ResolveSouth(HostContext page)
	{
		if(page == null)
		{
			throw (new ArgumentNullException("page"));
		}

		if(IsEven(page))
		{
			if(SouthEven == null)
			{
				return DefaultSouth;
			}
			else
			{
				return SouthEven;
			}
		}
		else
		{
			if(SouthOdd == null)
			{
				return DefaultSouth;
			}
			else
			{
				return SouthOdd;
			}
		}
	}

	internal Placement ResolveEast(HostContext page)
	{
		if(page == null)
		{
			throw (new ArgumentNullException("page"));
		}

		if(IsEven(page))
		{
			if(EastEven == null)
			{
				return DefaultEast;
			}
			else
			{
				return EastEven;
			}
		}
		else
		{
			if(EastOdd == null)
			{
				return DefaultEast;
			}
			else
			{
				return EastOdd;
			}
		}
	}

	internal Placement ResolveWest(HostContext page)
	{
		if(page == null)
		{
			throw (new ArgumentNullException("page"));
		}

		if(IsEven(page))
		{
			if(WestEven == null)
			{
				return DefaultWest;
			}
			else
			{
				return WestEven;
			}
		}
		else
		{
			if(WestOdd == null)
			{
				return DefaultWest;
			}
			else
			{
				return WestOdd;
			}
		}
	}

	private bool IsEven(HostContext page)
	{
		if(page == null)
		{
			throw (new ArgumentNullException("page"));
		}

		// IndexOf is zero-based, so adding 1 makes the first page position 1, which counts as odd.
		int index = page.Document.Pages.IndexOf(page) + 1;

		return((index % 2) == 0);
	}

	#endregion


	#region Public properties

	public Placement DefaultNorth
	{
		get
		{
			return defaultNorth;
		}
		set
		{
			defaultNorth = Modify(value, ImageFormat.North);
		}
	}

	public Placement NorthEven
	{
		get
		{
			return northEven;
		}
		set
		{
			northEven = Modify(value, ImageFormat.North);
		}
	}

	public Placement SouthEven
	{
		get
		{
			return southEven;
		}
		set
		{
			southEven = Modify(value, ImageFormat.South);
		}
	}

	public Placement EastEven
	{
		get
		{
			return eastEven;
		}
		set
		{
			eastEven = Modify(value, ImageFormat.East);
		}
	}

	public Placement WestEven
	{
		get
		{
			return westEven;
		}
		set
		{
			westEven = Modify(value, ImageFormat.West);
		}
	}

	public Placement DefaultSouth
	{
		get
		{
			return defaultSouth;
		}
		set
		{
			defaultSouth = Modify(value, ImageFormat.South);
		}
	}

	public Placement NorthOdd
	{
		get
		{
			return northOdd;
		}
		set
		{
			northOdd = Modify(value, ImageFormat.North);
		}
	}

	public Placement SouthOdd
	{
		get
		{
			return southOdd;
		}
		set
		{
			southOdd = Modify(value, ImageFormat.South);
		}
	}

	public Placement EastOdd
	{
		get
		{
			return eastOdd;
		}
		set
		{
			eastOdd = Modify(value, ImageFormat.East);
		}
	}

	public Placement WestOdd
	{
		get
		{
			return westOdd;
		}
		set
		{
			westOdd = Modify(value, ImageFormat.West);
		}
	}

	public Placement DefaultEast
	{
		get
		{
			return defaultEast;
		}
		set
		{
			defaultEast = Modify(value, ImageFormat.East);
		}
	}

	/// <summary>
	/// Created on first read, so this getter never returns null. There is no setter.
	/// </summary>
	public PageTransitionDictionary Sequence
	{
		get
		{
			if(sequence == null)
			{
				sequence = new PageTransitionDictionary();
			}
			return sequence;
		}
	}

	public Placement DefaultWest
	{
		get
		{
			return defaultWest;
		}
		set
		{
			defaultWest = Modify(value, ImageFormat.West);
		}
	}

	#endregion 
}
