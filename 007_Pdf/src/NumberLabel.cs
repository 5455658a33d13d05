using System;

/// <summary>
/// Specifies the numbered text line marker.
/// </summary>
internal class NumberLabel : MarkerBase {
	/// <summary>
	/// Defaults to 0 and has no range check, so it may be negative.
	/// </summary>
	private int offset;

	private string prefix;

	private int baseNumber;

	private NumberedHeadingStyle style;

	private string suffix;

	/// <summary>
	/// Initializes a new instance of NumberLabel class.
	/// </summary>
	/// <param name="style">
	/// The numbering style.
	/// </param>
	/// <param name="font">
	/// The font of this marker.
	/// </param>
	public NumberLabel(NumberedHeadingStyle style, Font font) : this(style, string.Empty, string.Empty, font) {
	}

	/// <summary>
	/// Initializes a new instance of NumberLabel class.
	/// </summary>
	/// <param name="style">
	/// The numbering style.
	/// </param>
	/// <param name="suffix">
	/// The text written after the number.
	/// </param>
	/// <param name="font">
	/// The font of this marker.
	/// </param>
	public NumberLabel(NumberedHeadingStyle style, string suffix, Font font) : this(style, string.Empty, suffix, font) {
	}

	/// <summary>
	/// Initializes a new instance of NumberLabel class.
	/// </summary>
	/// <param name="style">
	/// The numbering style.
	/// </param>
	/// <param name="prefix">
	/// The prefix text.
	/// </param>
	/// <param name="suffix">
	/// The text written after the number.
	/// </param>
	/// <param name="font">
	/// The font of this marker.
	/// </param>
	public NumberLabel(NumberedHeadingStyle style, string prefix, string suffix, Font font) {
		// Numbering starts at 1 unless Base is set, and Offset starts at 0.
		baseNumber = 1;
		this.style = style;
		this.prefix = prefix;
		this.suffix = suffix;
		this.SetFont(font);
	}

	/// <summary>
	/// Writes the text of marker at the specified position in the specified instance of PageContext2 class.
	/// </summary>
	/// <param name="page">
	/// The instance of PageContext2 class in which writes the marker.
	/// </param>
	/// <param name="location">
	/// The initial point of text.
	/// </param>
	internal void Draw(PageContext2 page, System.Drawing.PointF location) {
		// The drawn text is the formatted number followed by Suffix. With Base 3 and Offset 2 the
		// formatter gets 5, and an empty suffix adds a trailing ".".
		page.DrawString(this.Format() + this.Suffix, this.GetFont(), this.GetBrush(), location);
	}

	/// <summary>
	/// Writes the text of marker at the specified position in the page of the specified instance of HostContext class.
	/// </summary>
	/// <param name="host">
	/// The instance of HostContext class in which writes the marker.
	/// </param>
	/// <param name="location">
	/// The initial point of text.
	/// </param>
	internal void Draw(HostContext host, System.Drawing.PointF location) {
		this.Draw(host.GetPage(), location);
	}

	/// <summary>
	/// Gets the formatted number of marker.
	/// </summary>
	internal string Format() {
		// This is plain int addition. With Base 1 and Offset -3 the formatter gets -2, and a sum
		// past int.MaxValue wraps unless overflow checking is enabled for the build.
		return NumberFormatter.Format(baseNumber + offset, style);
	}

	/// <summary>
	/// Gets or sets the offset added to the start number.
	/// </summary>
	internal int Offset {
		get {
			return offset;
		}
		set {
			offset = value;
		}
	}

	/// <summary>
	/// Gets or sets the prefix text.
	/// </summary>
	public string Prefix {
		get {
			// Null and empty both read back as ".", so this getter never returns an empty prefix.
			// The setter still stores the raw value.
			if (!(prefix == string.Empty) && prefix != null) {
				return prefix;
			}
			return ".";
		}
		set {
			prefix = value;
		}
	}

	/// <summary>
	/// Gets or sets a value indicating the start number of ordered list.
	/// </summary>
	public int Base {
		get {
			return baseNumber;
		}
		set {
			// Zero and negatives throw, so the stored start number is always at least 1.
			if (value <= 0) {
				throw new ArgumentOutOfRangeException();
			}
			baseNumber = value;
		}
	}

	/// <summary>
	/// Gets or sets the numbering style.
	/// </summary>
	public NumberedHeadingStyle Style {
		get {
			return style;
		}
		set {
			style = value;
		}
	}

	/// <summary>
	/// Gets or sets the text written after the number.
	/// </summary>
	public string Suffix {
		get {
			// This uses the same fallback as Prefix: a null or empty suffix reads as ".", so this
			// property cannot give a number with no trailing text.
			if (suffix != null && !(suffix == string.Empty)) {
				return suffix;
			}
			return ".";
		}
		set {
			suffix = value;
		}
	}
}
