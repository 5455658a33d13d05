/*
 * Holds a named bookmark tied to one Section, with a mode value. The constructor and the Name
 * setter both reject a null or empty name with ArgumentOutOfRangeException.
 */
using System;

internal class Bookmark : NamedItem2
{
	private Section owner;

	private string name;

	private CellFlags2 mode;

	public Bookmark(string name, CellFlags2 mode, Section owner) : base()
	{
		if (name == null || name.Length == 0)
		{
			string s1 = Module.Decode("v|lm<jborqfc", 16);
			throw new ArgumentOutOfRangeException(s1);
		}
		if (owner == null)
		{
			string s3 = Module.Decode("v|lm<jborqfc", 16);
			throw new ArgumentNullException(s3);
		}
		this.name = name;
		this.mode = mode;
		this.owner = owner;
		// Creating a bookmark changes its section: the section's Kind is set to TextAlign.b
		// through that section's settings record. The null check above must run first.
		owner.Kind = TextAlign.b;
	}

	public Section Owner
	{
		get
		{
			return this.owner;
		}
	}

	public string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			if (value == null || value.Length == 0)
			{
				string str = Module.Decode("v|lm<jborqfc", 14);
				throw new ArgumentOutOfRangeException(str);
			}
			this.name = value;
		}
	}

	public CellFlags2 Mode
	{
		get
		{
			return this.mode;
		}
		set
		{
			this.mode = value;
		}
	}
}
