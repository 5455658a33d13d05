using System;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>A non-RGB color description.</summary>
	public class Color : IChangeNotifier
	{
		/// <summary>
		/// Shared instances: changing them changes every user.
		/// </summary>
		public static readonly Color Empty = new Color();
		public static readonly Color Auto = new Color(true);

		Nullable<double> tint;

		ChangeHandler changedHandler;
		bool isAuto;
		Nullable<long> value;

		public Color()
		{
		}

		public Color(long rgb)
		{
			this.Value = rgb;
		}

		private Color(bool auto)
		{
			this.IsAuto = auto;
		}

		/// <summary>
		/// An auto colour has no value, so it also reports empty.
		/// </summary>
		public virtual bool IsEmpty { get { return !this.Value.HasValue; } }
		public bool IsAuto { get { return this.isAuto; } internal set { this.isAuto = value; } }

		/// <summary>Tint is a value between -1.0 and +1.0 that determines the lightness or darkness of the fill. Values below zero indicate that the color is to be made darker while values above zero make it lighter. Shading occurs according to the current color properties of the applicable color components. If no tint element is present, a default value of zero (0.0) should be assumed. A tint value shall be of type ST_Double and clamped from negative one to positive one. 
		/// A value of -1.0 specifies the color shall be shaded 100% toward black. 
		/// A value of 1.0 specifies the color shall be shaded 100% toward white. 
		/// A value of 0.3 specifies the color shall be shaded 30% toward white, or become 70% basic color and 30% white, alpha is unaffected. 
		/// A value of -0.3 specifies the color shall be shaded 30% toward black, or become 70% basic color and 30% black, alpha is unaffected. 
		/// </summary>
		/// <value>The tint.</value>
		public Nullable<double> Tint
		{
			get { return this.tint; }
			set
			{
				if ( value != this.tint )
				{
					this.tint = value;
					if ( this.changedHandler != null )
						this.changedHandler();
				}
			}
		}

		public byte Red
		{
			get
			{
				// The value is packed as ARGB: 0x80FF4020 gives alpha 0x80, red 0xFF, green 0x40
				// and blue 0x20. These throw when there is no value.
				return (byte) ( ( this.Value >> 16 ) & 0x00FF ).Value;
			}
		}

		public byte Green
		{
			get
			{
				return (byte) ( ( this.Value >> 8 ) & 0x00FF ).Value;
			}
		}

		public byte Blue
		{
			get
			{
				return (byte) ( this.Value & 0x00FF ).Value;
			}
		}

		public byte Alpha
		{
			get
			{
				return (byte) ( ( this.Value >> 24 ) & 0x00FF ).Value;
			}
		}

		internal Nullable<long> Value { get { return this.value; } set { this.value = value; } }

		public int ToArgb()
		{
			// Truncates to 32 bits; throws when there is no value.
			return (int) this.Value;
		}

		public int ToRgb()
		{
			// Drops alpha: 0x80FF4020 gives 0x00FF4020.
			return (int) ( this.Value & 0x00FFFFFF ).Value;
		}

		public override bool Equals(object obj)
		{
			Color other = obj as Color;
			if ( other == null )
				return false;
			// Auto colours are equal to each other whatever their value or tint.
			if ( this.IsAuto && other.IsAuto )
				return true;
			if ( this.IsAuto && !other.IsAuto )
				return false;
			if ( this.Value == null && other.Value == null )
				return true;
			if ( this.Value == null && other.Value != null )
				return false;
			if ( other.Value == null )
				return false;
			// Values are compared as 32 bits, and tint must also match; an auto colour on the
			// other side alone still goes on to the value check.
			if ( (int) this.Value == other.ToArgb() )
				return this.Tint == other.Tint;
			return false;
		}

		public virtual object Clone()
		{
			// Auto state and handler are not copied.
			Color color = new Color();
			color.Value = this.Value;
			color.Tint = this.Tint;
			return color;
		}

		public static implicit operator Color(System.Drawing.Color rgbColor)
		{
			Color color = new Color();
			// Signed ARGB from System.Drawing is widened as is, so a colour with alpha 0xFF is
			// stored as a negative value.
			color.Value = (long) rgbColor.ToArgb();
			return color;
		}

		internal static bool IsSameColor(Color first, Color second)
		{
			// Empty colours count as null, so empty and null match each other.
			if ( first != null && first.IsEmpty )
				first = null;
			if ( second != null && second.IsEmpty )
				second = null;
			if ( first == null && second == null )
				return true;
			if ( first == null && second != null )
				return false;
			return first.Equals(second);
		}

		#region IChangeNotifier Members

		void IChangeNotifier.a(ChangeHandler handler)
		{
			this.changedHandler = handler;
		}

		void IChangeNotifier.a()
		{
			this.changedHandler = null;
		}

		#endregion

		// The other spellings of attach and detach that callers use.
		void IChangeNotifier.Attach(ChangeHandler handler) { ((IChangeNotifier)this).a(handler); }
		void IChangeNotifier.Detach() { ((IChangeNotifier)this).a(); }
		void IChangeNotifier.Register(ChangeHandler handler) { ((IChangeNotifier)this).a(handler); }
		void IChangeNotifier.UnRegister() { ((IChangeNotifier)this).a(); }
		void IChangeNotifier.SetChangeHandler(ChangeHandler handler) { ((IChangeNotifier)this).a(handler); }
		void IChangeNotifier.Dispose() { ((IChangeNotifier)this).a(); }
		void IChangeNotifier.RegisterChangeNotificationHandler(ChangeHandler handler) { ((IChangeNotifier)this).a(handler); }
		void IChangeNotifier.UnregisterChangeNotificationHandler() { ((IChangeNotifier)this).a(); }
		void IChangeNotifier.AddSpreadsheetChangedHandler(ChangeHandler handler) { ((IChangeNotifier)this).a(handler); }
		void IChangeNotifier.RemoveSpreadsheetChangedHandler() { ((IChangeNotifier)this).a(); }


	}
}
