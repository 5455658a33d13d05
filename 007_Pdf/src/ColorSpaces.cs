using System;
using System.Collections.Generic;

/// <summary>
/// A colour space or other resource whose PDF object (its source) is built once and can be shared
/// with an equal resource.
/// </summary>
internal interface IPdfResource
{
	bool GetSpace(IPdfResource other);
	ContentEntry GetSource();
	void SetSource(ContentEntry source);
}

/// <summary>
/// The resources built so far, so that an equal one can reuse a source. A resource is equal to
/// another when its GetSpace says so.
/// </summary>
internal class ResourceCache
{
	private List<IPdfResource> resources = new List<IPdfResource>();

	/// <summary>
	/// An earlier resource equal to this one, or null; this one is kept for later lookups.
	/// </summary>
	public T GetVersion<T>(T resource) where T : class, IPdfResource
	{
		lock (resources)
		{
			foreach (IPdfResource known in resources)
			{
				T match = known as T;
				if (match != null && !ReferenceEquals(match, resource) && resource.GetSpace(match))
				{
					return match;
				}
			}
			if (!resources.Contains(resource))
			{
				resources.Add(resource);
			}
			return null;
		}
	}
}

internal partial class Document
{
	private static ResourceCache cache = new ResourceCache();

	internal static ResourceCache GetCache()
	{
		return cache;
	}
}

/// <summary>
/// What a colour space is: its name and number of components.
/// </summary>
internal class ColorSpaceDescriptor
{
	internal string Name;
	internal int ComponentCount;
}

/// <summary>
/// A colour space that says how many components its colours have.
/// </summary>
internal abstract class ColorSpaceDefinition : ColorSpace
{
	internal abstract int ComponentCount { get; }
}

/// <summary>
/// The CIE L*a*b* colour space: [/Lab &lt;&lt; /WhitePoint /BlackPoint /Range &gt;&gt;].
/// </summary>
internal class LabColorSpace : ColorSpaceDefinition, IColorSpace
{
	private double[] whitePoint = new double[] { 0.9505, 1.0, 1.089 };

	public LabColorSpace()
	{
		Build();
	}

	/// <summary>
	/// The ranges of a* and b*: amin, amax, bmin, bmax.
	/// </summary>
	public double[] Range { get; set; }

	internal override int ComponentCount
	{
		get { return 3; }
	}

	private void Build()
	{
		PdfArray space = new PdfArray();
		space.Add(new PdfName("Lab"));
		PdfDictionary parameters = new PdfDictionary();
		parameters.Set("WhitePoint", new PdfArray(whitePoint));
		if (Range != null)
		{
			parameters.Set("Range", new PdfArray(Range));
		}
		space.Add(parameters);
		((IPdfResource)this).SetSource(space);
	}
}
