using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace Valrozo.Barcodes.Writing
{
	/// <summary>
	///     Thickness of some horizontal edges, four edges for example: left, right, top and bottom.
	/// </summary>
	[
		Serializable,
		TypeConverter(typeof(ThicknessConverter)),
	]
	public class Thickness : CustomProperty
	{
		/// <summary>
		/// Empty returns this same instance on every access.
		/// </summary>
		private static Thickness empty = new Thickness(0, 0, 0, 0);

		private float bottom;
		private float left;
		private float right;
		private float top;

		/// <summary>
		///		Thickness of all directions were equal to zero.
		/// </summary>
		public static Thickness Empty
		{
			get
			{
				return empty;
			}
		}

		/// <summary>
		///     Create a new instance of the <see cref="Thickness"/> class.
		/// </summary>
		public Thickness()
			: this(0, 0, 0, 0)
		{
		}

		/// <summary>
		///     Create a new instance of the <see cref="Thickness"/> class.
		/// </summary>
		/// <param name="left">
		///     Left thickness.
		/// </param>
		/// <param name="right">
		///     Right thickness.
		/// </param>
		/// <param name="top">
		///     Top thickness.
		/// </param>
		/// <param name="bottom">
		///     Bottom thickness.
		/// </param>
		/// <exception cref="ArgumentException">
		///     'left', 'right', 'top', 'bottom' must not less than zero.
		/// </exception>
		public Thickness(float left, float right, float top, float bottom)
		{
			// The sides are checked in the order left, right, top, bottom, and the first negative
			// one is reported. Nothing is stored unless all four are zero or more.
			if (left < 0)
			{
				throw new ArgumentException("left");
			}
			else if (right < 0)
			{
				throw new ArgumentException("right");
			}
			else if (top < 0)
			{
				throw new ArgumentException("top");
			}
			else if (bottom < 0)
			{
				throw new ArgumentException("bottom");
			}
			else
			{
				this.left = left;
				this.right = right;
				this.top = top;
				this.bottom = bottom;
			}
		}

		public override int GetHashCode()
		{
			// The hash is taken from the invariant string produced by ThicknessConverter.
			return this.ToString().GetHashCode();
		}

		public override string ToString()
		{
			ThicknessConverter converter = new ThicknessConverter();
			return converter.ConvertToInvariantString(this);
		}

		/// <summary>  
		/// Create a new instance of thickness from a string.
		/// </summary>  
		/// <returns>  
		///     New instance of thickness.
		/// </returns>  
		public static Thickness FromString(string value)
		{
			ThicknessConverter converter = new ThicknessConverter();
			// ThicknessConverter defines the accepted text format.
			return (Thickness)converter.ConvertFromString(value);
		}

		#region Bottom, Left, ... Top

		/// <summary>
		///     Thickness of bottom.
		/// </summary>
		public float Bottom
		{
			get
			{
				return this.bottom;
			}
			set
			{
				// Zero is accepted; only a negative value throws. The same rule applies to Left,
				// Right and Top.
				if (value < 0)
				{
					throw new ArgumentException("Bottom");
				}
				this.bottom = value;
			}
		}

		/// <summary>
		///     Thickness of left.
		/// </summary>
		public float Left
		{
			get
			{
				return this.left;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentException("Left");
				}
				this.left = value;
			}
		}

		/// <summary>
		///     Thickness of right.
		/// </summary>
		public float Right
		{
			get
			{
				return this.right;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentException("Right");
				}
				this.right = value;
			}
		}

		/// <summary>
		///     Thickness of top.
		/// </summary>
		public float Top
		{
			get
			{
				return this.top;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentException("Top");
				}
				this.top = value;
			}
		}

        #endregion

        #region == !=

		/// <summary>
		///      Compare whether two instances have same values
		/// </summary>
		/// <param name="left">
		///     Target.
		/// </param>
		/// <param name="right">
		///     Compare to.
		/// </param>
		/// <returns>
		///     true for same; otherwise, false.
		/// </returns>
		public static bool operator ==(Thickness left, Thickness right)
		{
			if ((object)left == null)
			{
				if ((object)right == null)
				{
					return true;
				}
				return false;
			}
			else if ((object)right == null)
			{
				return false;
			}
			else
			{
				// Each side is compared with the AlmostEquals tolerance rather than exact float
				// equality.
				if (!left.bottom.AlmostEquals(right.bottom))
				{
					return false;
				}
				if (!left.left.AlmostEquals(right.left))
				{
					return false;
				}
				if (!left.right.AlmostEquals(right.right))
				{
					return false;
				}
				if (!left.top.AlmostEquals(right.top))
				{
					return false;
				}
				return true;
			}
		}

		public static bool operator !=(Thickness left, Thickness right)
		{
			return !(left == right);
		}

        #endregion

		public override bool Equals(object obj)
		{
			return obj != null && obj is Thickness && this == (Thickness)obj;
		}

		#region WriteElementsToXml

		internal override void WriteElementsToXml(XmlTextWriter writer)
		{
			// Unlike Label and Border, all four sides are written every time, even when they are
			// zero.
			writer.WriteAttributeString("Left", XmlConvert.ToString(this.Left));
			writer.WriteAttributeString("Right", XmlConvert.ToString(this.Right));
			writer.WriteAttributeString("Top", XmlConvert.ToString(this.Top));
			writer.WriteAttributeString("Bottom", XmlConvert.ToString(this.Bottom));
		}

		#endregion

		/// <summary>
		/// Each side is read through its setter. A negative or unparsable value throws inside the
		/// try and is swallowed, leaving that side unchanged, and the name still counts as handled.
		/// </summary>
		internal override bool TryReadElementFromXml(BarcodesXmlTextReader reader)
		{
			switch (reader.LocalName)
			{
				case "Top":
					try { this.Top = reader.ReadContentAsFloat(); }
					catch { }
					return true;

				case "Bottom":
					try { this.Bottom = reader.ReadContentAsFloat(); }
					catch { }
					return true;

				case "Left":
					try { this.Left = reader.ReadContentAsFloat(); }
					catch { }
					return true;

				case "Right":
					try { this.Right = reader.ReadContentAsFloat(); }
					catch { }
					return true;

				default:
					return base.TryReadElementFromXml(reader);
			}
		}

		public Thickness Clone()
		{
			// The constructor's checks cannot fail here, because the setters keep every side at
			// zero or more.
			return new Thickness(this.left, this.right, this.top, this.bottom);
		}
	}
}
