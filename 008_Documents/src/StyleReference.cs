using System;

/// <summary>
/// All three parts are nullable, so the reference can name any subset of appearance, index and
/// scheme.
/// </summary>
internal class StyleReference
{
	private Level4Gr? appearance;

	private uint? index;

	private Quarter? scheme;

	public Level4Gr? Appearance()
	{
		return this.appearance;
	}

	public void Appearance(Level4Gr? A_0)
	{
		this.appearance = A_0;
	}

	public uint? Index()
	{
		return this.index;
	}

	public void Index(uint? A_0)
	{
		this.index = A_0;
	}

	public Quarter? Scheme()
	{
		return this.scheme;
	}

	public void Scheme(Quarter? A_0)
	{
		this.scheme = A_0;
	}

	/// <summary>The index setter under the spelling the converter uses.</summary>
	public void Appearance(uint? A_0)
	{
		this.Index(A_0);
	}

	/// <summary>The scheme setter under the spelling the converter uses.</summary>
	public void Appearance(Quarter? A_0)
	{
		this.Scheme(A_0);
	}
}
