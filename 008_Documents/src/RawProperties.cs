// OfficeArt property records that the property table names for a property id and whose value no
// code reads yet: each reads and writes the property as PropertyBase does (the 16-bit id with its
// blip and complex flags, then the 32-bit value). The comment gives the property id.

/// <summary>Property 0x0181.</summary>
internal class BlipFillRecord : PropertyBase
{
	public BlipFillRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0182.</summary>
internal class GradientRecord : PropertyBase
{
	public GradientRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0183.</summary>
internal class FillStyleRecord : PropertyBase
{
	public FillStyleRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0184.</summary>
internal class PatternRecord : PropertyBase
{
	public PatternRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0185.</summary>
internal class ShadowRecord : PropertyBase
{
	public ShadowRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0186.</summary>
internal class ThreeDStyleRecord : PropertyBase
{
	public ThreeDStyleRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0187.</summary>
internal class ShadowStyleRecord : PropertyBase
{
	public ShadowStyleRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0188.</summary>
internal class LineStyleRecord : PropertyBase
{
	public LineStyleRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x018A.</summary>
internal class TextRecord2 : PropertyBase
{
	public TextRecord2(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x018B.</summary>
internal class ShapeTransformRecord : PropertyBase
{
	public ShapeTransformRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x018C.</summary>
internal class ArrowRecord : PropertyBase
{
	public ArrowRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x018D.</summary>
internal class PictureRecordA : PropertyBase
{
	public PictureRecordA(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0190.</summary>
internal class PropertyRecordAlpha : PropertyBase
{
	public PropertyRecordAlpha(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0191.</summary>
internal class PropertyRecordBeta : PropertyBase
{
	public PropertyRecordBeta(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0192.</summary>
internal class UnknownPropertyRecord : PropertyBase
{
	public UnknownPropertyRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0193.</summary>
internal class PropertyRecordGamma : PropertyBase
{
	public PropertyRecordGamma(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0194.</summary>
internal class PropertyRecordDelta : PropertyBase
{
	public PropertyRecordDelta(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0195.</summary>
internal class PropertyRecordEpsilon : PropertyBase
{
	public PropertyRecordEpsilon(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0196.</summary>
internal class PropertyRecordZeta : PropertyBase
{
	public PropertyRecordZeta(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0197.</summary>
internal class PropertyRecordEta : PropertyBase
{
	public PropertyRecordEta(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0198.</summary>
internal class PropertyRecordTheta : PropertyBase
{
	public PropertyRecordTheta(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0199.</summary>
internal class PropertyRecordIota : PropertyBase
{
	public PropertyRecordIota(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x019A.</summary>
internal class PropertyRecordKappa : PropertyBase
{
	public PropertyRecordKappa(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x019B.</summary>
internal class PropertyRecordLambda : PropertyBase
{
	public PropertyRecordLambda(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x019C.</summary>
internal class PropertyRecordMu : PropertyBase
{
	public PropertyRecordMu(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x019E.</summary>
internal class ConnectorRecord : PropertyBase
{
	public ConnectorRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x01A0.</summary>
internal class PropertyRecordNu : PropertyBase
{
	public PropertyRecordNu(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x01A2.</summary>
internal class PropertyRecordXi : PropertyBase
{
	public PropertyRecordXi(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x01A4.</summary>
internal class PropertyRecordOmicron : PropertyBase
{
	public PropertyRecordOmicron(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0087.</summary>
internal class EmptyPropertyRecord : PropertyBase
{
	public EmptyPropertyRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x0158.</summary>
internal class LinePropertyRecord : PropertyBase
{
	public LinePropertyRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x00BF.</summary>
internal class TextBoxPropertyRecord : PropertyBase
{
	public TextBoxPropertyRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x01BF.</summary>
internal class GroupShapeRecord : PropertyBase
{
	public GroupShapeRecord(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x01C0.</summary>
internal class ShapeRecord2 : PropertyBase
{
	public ShapeRecord2(RecordReader reader)
		: base(reader)
	{
	}
}

/// <summary>Property 0x03BF.</summary>
internal class CustomTextRecord : PropertyBase
{
	public CustomTextRecord(RecordReader reader)
		: base(reader)
	{
	}
}
