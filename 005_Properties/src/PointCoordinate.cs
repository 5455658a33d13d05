/*
 * A point whose coordinates are never negative, with a string form supplied by
 * PointCoordinateConverter and element-based serialization of X and Y. The setters and the
 * two-argument constructor reject negative values with ArgumentException but accept zero. Equality
 * compares both coordinates within 0.0001.
 */
using System;
using System.ComponentModel;

[Serializable]
[TypeConverter(typeof(PointCoordinateConverter))]
public sealed class PointCoordinate : StyleBase
{
	/// <summary>
	/// Returns one shared (0, 0) object. X and Y can be set on it, so a change made through any
	/// caller is seen by every caller.
	/// </summary>
	public static PointCoordinate GetOrigin()
	{
		return PointCoordinate.origin;
	}

	public float X
	{
		get
		{
			return this.x;
		}
		set
		{
			if (value < 0f)
			{
				throw new ArgumentException("X");
			}
			this.x = value;
		}
	}

	public float Y
	{
		get
		{
			return this.y;
		}
		set
		{
			if (value < 0f)
			{
				throw new ArgumentException("Y");
			}
			this.y = value;
		}
	}

	/// <summary>
	/// Starts at (0.3, 1), not at the origin.
	/// </summary>
	public PointCoordinate()
	{
		this.x = 0.3f;
		this.y = 1f;
	}

	public PointCoordinate(float x, float y)
	{
		if (x < 0f)
		{
			throw new ArgumentException("x");
		}
		if (y < 0f)
		{
			throw new ArgumentException("y");
		}
		this.x = x;
		this.y = y;
	}

	public override string ToString()
	{
		// Formats with the invariant culture, whose list separator is a comma, so (2, 5) becomes
		// "2, 5".
		return new PointCoordinateConverter().ConvertToInvariantString(this);
	}

	public static PointCoordinate Parse(string text)
	{
		// Parses with the invariant culture, so text from ToString round-trips under any current
		// culture. Empty or blank text gives null.
		return (PointCoordinate)new PointCoordinateConverter().ConvertFromInvariantString(text);
	}

	/// <summary>
	/// Two nulls are equal and one null is not. Otherwise both coordinates must be within 0.0001 of
	/// each other.
	/// </summary>
	public static bool AreEqual(PointCoordinate left, PointCoordinate right)
	{
		if (left == null && right == null)
		{
			return true;
		}
		if (left == null || right == null)
		{
			return false;
		}
		return FloatMath.IsNearlyEqual(left.X, right.X) && FloatMath.IsNearlyEqual(left.Y, right.Y);
	}

	public static bool AreNotEqual(PointCoordinate left, PointCoordinate right)
	{
		return !PointCoordinate.AreEqual(left, right);
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}
		PointCoordinate other = (PointCoordinate)obj;
		return Math.Abs(this.X - other.X) < 0.0001 && Math.Abs(this.Y - other.Y) < 0.0001;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	internal override void SerializeProperties(BarcodeWriter writer)
	{
		base.SerializeProperties(writer);
		writer.WriteElement(PropertyCategory.Default, "X", this.X);
		writer.WriteElement(PropertyCategory.Default, "Y", this.Y);
	}

	/// <summary>
	/// X and Y are assigned through their setters, so a stored negative value throws
	/// ArgumentException. Any other element name is passed to the base reader.
	/// </summary>
	internal override bool ReadProperty(BarcodeReader2 reader)
	{
		string name;
		if ((name = reader.GetElementName()) != null)
		{
			if (name == "X")
			{
				this.X = reader.ReadValue<float>();
				return true;
			}
			if (name == "Y")
			{
				this.Y = reader.ReadValue<float>();
				return true;
			}
		}
		return base.ReadProperty(reader);
	}

	private static PointCoordinate origin = new PointCoordinate(0f, 0f);

	private float x;

	private float y;
}
