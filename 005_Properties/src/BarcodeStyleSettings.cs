/*
 * Holds the visual settings used to render a barcode image and converts them to and from two text
 * forms. The settings cover image size, bar height, text font and colours, alignment, rotation,
 * unit, border, top and bottom labels, margins, resolution, bar ratios and spacings. Field
 * initializers seed most values from the shared ChartSettings.Instance. WriteProperties and
 * ToSerializedString emit only values that differ from a ChartSettings.Instance member.
 * TryReadProperty and Parse feed values back through the public setters, so the same validation
 * applies. The copy constructor clones reference members, and Dispose releases the two labels and
 * the text font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;

//条码外观类
[Serializable]
[TypeConverter(typeof(BarcodeStyleConverter))]
public class BarcodeStyleSettings : StyleBase, IDisposable
{
	/// <summary>
	/// displayChecksum, textSpace and rotationAngle have no initializer, so they start at false, 0
	/// and the zero value of Orientation.
	/// </summary>
	private bool displayChecksum;
	private float textSpace;
	private ImageFitMode imageFitMode = ImageFitMode.AutoSize;
	/// <summary>
	/// Defaults are read from ChartSettings.Instance at each construction. Float and Color fields
	/// hold their own copy, so a later change to ChartSettings affects only instances created
	/// afterwards.
	/// </summary>
	private float imageWidth = ChartSettings.Instance.MaxValue;
	private float imageHeight = ChartSettings.Instance.MinValue;
	private float supplementSpace = ChartSettings.Instance.Radius;
	private float secondaryBarHeight = ChartSettings.Instance.BarWidth;
	/// <summary>
	/// Built as a separate PointCoordinate from the X and Y of ChartSettings.Instance.DefaultPoint.
	/// </summary>
	private PointCoordinate dimension = new PointCoordinate(ChartSettings.Instance.DefaultPoint.X, ChartSettings.Instance.DefaultPoint.Y);
	private bool textVisible = true;
	private float barHeight = ChartSettings.Instance.Margin;
	/// <summary>
	/// This Font belongs to the instance: Dispose disposes it, and the copy constructor clones it
	/// instead of sharing it.
	/// </summary>
	private Font textFont = new Font("Arial", 8.0f);
	private Color textColor = ChartSettings.Instance.LabelColor;
	private Color backgroundColor = ThemeColors.Background;
	private Color foreColor = ThemeColors.Foreground;
	private StringAlignment textAlignment = StringAlignment.Center;
	private Orientation rotationAngle;
	private GraphicsUnit graphicsUnit = GraphicsUnit.Millimeter;
	private BorderStyle2 border = new BorderStyle2();
	/// <summary>
	/// Each label gets its own LabelStyle and its own Font object. Dispose and TryReadProperty
	/// dispose a label when it is discarded.
	/// </summary>
	private LabelStyle topLabel = new LabelStyle("Label1", false, StringAlignment.Center, 0f, ThemeColors.Foreground, new Font("Arial", 8f));
	private LabelStyle bottomLabel = new LabelStyle("Label1", false, StringAlignment.Center, 0f, ThemeColors.Foreground, new Font("Arial", 8f));
	private Margins margins = new Margins(3f, 3f, 3f, 3f);
	private float wideNarrowRatio = ChartSettings.Instance.Thickness;
	private float aspectRatio = ChartSettings.Instance.Offset;

	/// <summary>
	/// WriteProperties and ToSerializedString compare resolution against
	/// ChartSettings.Instance.Size, the same object these defaults are read from.
	/// </summary>
	private Resolution resolution = new Resolution(ChartSettings.Instance.Size.Horizontal, ChartSettings.Instance.Size.Vertical);

	public BarcodeStyleSettings()
	{
		// Do nothing
	}

	public BarcodeStyleSettings(BarcodeStyleSettings style)
	{
		// A null source throws ArgumentException carrying the text "style" as its message.
		if (style == null)
		{
			throw new System.ArgumentException("style");
		}

		// Copy all elements
		this.ImageFitMode = style.ImageFitMode;
		// Values are assigned through the setters, so the positive-size and non-null checks run
		// again on the copied values.
		this.ImageWidth = style.ImageWidth;
		this.ImageHeight = style.ImageHeight;
		this.Dimension = new PointCoordinate(style.Dimension.X, style.Dimension.Y);
		this.BarHeight = style.BarHeight;
		// Font, Border, both labels, Margins and Resolution are taken as clones and Dimension is
		// rebuilt, not shared. Disposing this copy's font therefore leaves the source's font
		// usable.
		this.TextFont = (Font)style.TextFont.Clone();
		this.TextVisible = style.TextVisible;
		this.TextColor = style.TextColor;
		this.BackgroundColor = style.BackgroundColor;
		this.ForeColor = style.ForeColor;
		this.TextAlignment = style.TextAlignment;
		this.RotationAngle = style.RotationAngle;
		this.GraphicsUnit = style.GraphicsUnit;
		this.Border = style.Border.Clone();
		this.TopLabel = style.TopLabel.Clone();
		this.BottomLabel = style.BottomLabel.Clone();
		this.Margins = style.Margins.Clone();
		this.Resolution = style.Resolution.Clone();

		this.WideNarrowRatio = style.WideNarrowRatio;
		this.AspectRatio = style.AspectRatio;
		this.TextSpace = style.TextSpace;
		this.SecondaryBarHeight = style.SecondaryBarHeight;
		this.SupplementSpace = style.SupplementSpace;
		this.DisplayChecksum = style.DisplayChecksum;
	}

	//获取或设置条形图片尺寸调整模式
	public ImageFitMode ImageFitMode
	{
		get
		{
			return this.imageFitMode; 
		}
		set
		{ 
			this.SetProperty(ref this.imageFitMode, value); 
		}
	}
	
	//设置或获取输出图片的宽度(单位:位图点Pixel)
	public float ImageWidth
	{
		get
		{
			return this.imageWidth; 
		}
		set
		{
			// Zero, negative and NaN values throw ArgumentException, because NaN > 0 is false.
			// When it throws, the stored width is left unchanged.
			if (value > 0)
			{
				this.SetProperty(ref this.imageWidth, value);
			}
			else
			{
				throw new System.ArgumentException(); 
			}
		}
	}
	
	//设置或获取输出图片的高度(单位:位图点Pixel)
	public float ImageHeight
	{
		get
		{
			return this.imageHeight;
		}
		set
		{
			// Same rule as ImageWidth: only values above zero are stored.
			if (value > 0)
			{
				this.SetProperty(ref this.imageHeight, value);
			}
			else
			{
				throw new System.ArgumentException(); 
			}
		}
	}

	//获取或设置输出图片的尺寸参数
	public PointCoordinate Dimension
	{
		get
		{ 
			return this.dimension;
		}
		set
		{
			// A null dimension is rejected with ArgumentException. Border and the labels differ:
			// they turn null into hiding the current object.
			if (PointCoordinate.AreNotEqual(value, null))
			{
				this.SetProperty(ref this.dimension, value);
			}
			else
			{
				throw new System.ArgumentException(); 
			}
		}
	}
	
	//获取或设置输出图片是否显示校验码
	public bool DisplayChecksum
	{
		get
		{ 
			return this.displayChecksum;
		}
		set
		{
			this.SetProperty(ref this.displayChecksum, value);
		}
	}

	//设置或获取条棒的高度(单位:位图点Pixel)
	public float BarHeight
	{
		get
		{ 
			return this.barHeight;
		}
		set
		{
			// Same positive-only rule as ImageWidth. For example, 0 throws and 0.5 is stored.
			if (value > 0)
			{
				this.SetProperty(ref this.barHeight, value);
			}
			else
			{
				throw new System.ArgumentException();
			}
		}
	}
	
	//获取或设置输出图片上文本的字体
	public Font TextFont
	{
		get
		{ 
			return this.textFont;
		}
		set
		{
			// A null font is ignored silently: the current font stays and nothing throws. Dispose
			// later disposes whichever font is current.
			if (value != null)
			{
				this.SetProperty(ref this.textFont, value);
			}
		}
	}
	
	//获取或设置输出图片是否显示文本
	public bool TextVisible
	{
		get
		{ 
			return this.textVisible;
		}
		set
		{
			this.SetProperty(ref this.textVisible, value);
		}
	}

	//获取或设置输出图片上文本的颜色
	public Color TextColor
	{
		get
		{ 
			return this.textColor;
		}
		set
		{
			this.SetProperty(ref this.textColor, value);
		}
	}
			
	//获取或设置输出图片的背景色
	public Color BackgroundColor
	{
		get
		{ 
			return this.backgroundColor;
		}
		set
		{
			this.SetProperty(ref this.backgroundColor, value);
		}
	}
	
	//获取或设置输出图片的条码颜色
	public Color ForeColor
	{
		get
		{ 
			return this.foreColor;
		}
		set
		{
			this.SetProperty(ref this.foreColor, value);
		}
	}
	
	//获取或设置输出图片上文本的对齐方式
	public StringAlignment TextAlignment
	{
		get
		{ 
			return this.textAlignment;
		}
		set
		{
			this.SetProperty(ref this.textAlignment, value);
		}
	}

	//获取或设置输出图片的旋转角度
	public Orientation RotationAngle
	{
		get
		{ 
			return this.rotationAngle;
		}
		set
		{
			this.SetProperty(ref this.rotationAngle, value);
		}
	}
	
	//获取或设置输出图片的尺寸单位
	public GraphicsUnit GraphicsUnit
	{
		get
		{ 
			return this.graphicsUnit;
		}
		set
		{
			this.SetProperty(ref this.graphicsUnit, value);
		}
	}

	//获取或设置输出图片的边框参数
	public BorderStyle2 Border
	{
		get
		{ 
			return this.border;
		}
		set
		{
			// Null does not clear the border. The existing BorderStyle2 object stays and is made
			// invisible.
			if (BorderStyle2.AreNotEqual(value, null))
			{
				this.SetProperty(ref this.border, value);
			}
			else
			{
				this.border.Visible = false;
			}
		}
	}

	//获取或设置输出图片上文本的下方参数
	public LabelStyle BottomLabel
	{
		get
		{ 
			return this.bottomLabel;
		}
		set
		{
			// Null keeps the existing bottom label object and only hides it, so the getter never
			// starts returning null this way.
			if (LabelStyle.AreNotEqual(value, null))
			{
				this.SetProperty(ref this.bottomLabel, value);
			}
			else 
			{
				this.bottomLabel.Visible = false;
			}
		}
	}

	//获取或设置输出图片上文本的上方参数
	public LabelStyle TopLabel
	{
		get
		{ 
			return this.topLabel;
		}
		set
		{
			// Same null handling as BottomLabel: the current top label is kept and hidden.
			if (LabelStyle.AreNotEqual(value, null))
			{
				this.SetProperty(ref this.topLabel, value);
			}
			else
			{
				this.topLabel.Visible = false;
			}
		}
	}
	
	//获取或设置输出图片的页边距
	public Margins Margins
	{
		get
		{ 
			return this.margins;
		}
		set
		{
			// A null Margins throws ArgumentException; there is no hiding fallback here.
			if (Margins.AreNotEqual(value, null))
			{
				this.SetProperty(ref this.margins, value);
			}
			else 
			{
				throw new System.ArgumentException();
			}
		}
	}

	//获取或设置输出图片的分辨率参数
	public Resolution Resolution
	{
		get
		{ 
			return this.resolution;
		}
		set
		{
			// No validation here: any value, including null, is passed straight to SetProperty.
			this.SetProperty(ref this.resolution, value);
		}
	}

	/// <summary>
	/// 设置或获取宽窄条比例
	/// </summary>
	public float WideNarrowRatio
	{
		get
		{
			return this.wideNarrowRatio;
		}
		set
		{
			// No range check applies to the ratio and spacing properties from here on. Any float,
			// including zero or a negative value, is stored.
			this.SetProperty(ref this.wideNarrowRatio, value);
		}
	}

	//获取或设置条形横竖径比
	public float AspectRatio
	{
		get
		{ 
			return this.aspectRatio;
		}
		set
		{
			this.SetProperty(ref this.aspectRatio, value);
		}
	}

	//获取或设置文本与条棒的间距
	public float TextSpace
	{
		get
		{ 
			return this.textSpace;
		}
		set
		{
			this.SetProperty(ref this.textSpace, value);
		}
	}

	/// <summary>
	/// 设置或获取专用条码主条离辅助条的高度
	/// </summary>
	public float SecondaryBarHeight
	{
		get
		{ 
			return this.secondaryBarHeight;
		}
		set
		{
			this.SetProperty(ref this.secondaryBarHeight, value);
		}
	}
	
	//获取或设置附加码的间距
	public float SupplementSpace
	{
		get
		{ 
			return this.supplementSpace;
		}
		set
		{
			this.SetProperty(ref this.supplementSpace, value);
		}
	}

	/// <summary>
	/// Disposes the two labels and the text font and sets their fields to null, so a second call
	/// finds nothing left to dispose. Border, Margins, Resolution and Dimension are not disposed.
	/// After this call, TextFont returns null.
	/// </summary>
	public void Dispose()
	{
		if (LabelStyle.AreNotEqual(this.topLabel, null))
		{
			this.topLabel.Dispose();
			this.topLabel = null;
		}
		if (LabelStyle.AreNotEqual(this.bottomLabel, null))
		{
			this.bottomLabel.Dispose();
			this.bottomLabel = null;
		}
		if (this.textFont != null)
		{
			this.textFont.Dispose();
			this.textFont = null;
		}
	}

	/// <summary>
	/// Handles the single property named by reader.GetName() and returns true for every name listed
	/// here. It returns true even when a composite value failed to load. Unknown names are passed
	/// to the StyleBase implementation.
	/// </summary>
	internal override bool TryReadProperty(BarcodeReader2 reader)
	{
		switch (reader.GetName())
		{
			case "ImageFitMode":
				// Simple values go through the setters. A non-positive ImageWidth, ImageHeight or
				// BarHeight in the input therefore throws out of this method instead of being
				// skipped.
				this.ImageFitMode = reader.ReadValue<ImageFitMode>();
				return true;
			case "ImageWidth":
				this.ImageWidth = reader.ReadValue<float>();
				return true;
			case "ImageHeight":
				this.ImageHeight = reader.ReadValue<float>();
				return true;
			case "BarHeight":
				this.BarHeight = reader.ReadValue<float>();
				return true;
			case "TextFont":
				// The font and colours are stored as strings. A null or empty string leaves the
				// current value. The invariant-culture converters read the same form that
				// WriteProperties writes, whatever the current culture.
				string fontText = reader.ReadString();
				if (!string.IsNullOrEmpty(fontText))
				{
					System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
					this.TextFont = (Font)fontConverter.ConvertFromInvariantString(fontText);
				}
				return true;
			case "TextVisible":
				this.TextVisible = reader.ReadValue<bool>();
				return true;
			case "TextColor":
				string textColorText = reader.ReadString();
				if (!string.IsNullOrEmpty(textColorText))
				{
					System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
					this.TextColor = (Color)colorConverter.ConvertFromInvariantString(textColorText);
				}
				return true;
			case "BackgroundColor":
				string backgroundColorText = reader.ReadString();
				if (!string.IsNullOrEmpty(backgroundColorText))
				{
					System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
					this.BackgroundColor = (Color)colorConverter.ConvertFromInvariantString(backgroundColorText);
				}
				return true;
			case "ForeColor":
				string foreColorText = reader.ReadString();
				if (!string.IsNullOrEmpty(foreColorText))
				{
					System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
					this.ForeColor = (Color)colorConverter.ConvertFromInvariantString(foreColorText);
				}
				return true;
			case "TextAlignment":
				this.TextAlignment = reader.ReadValue<StringAlignment>();
				return true;
			case "RotationAngle":
				this.RotationAngle = reader.ReadValue<Orientation>();
				return true;
			case "GraphicsUnit":
				this.GraphicsUnit = reader.ReadValue<GraphicsUnit>();
				return true;
			case "WideNarrowRatio":
				this.WideNarrowRatio = reader.ReadValue<float>();
				return true;
			case "Dimension":
				{
					PointCoordinate newDimension;
					try
					{
						newDimension = new PointCoordinate();
						// Each composite is read into a fresh object first. If ReadFrom or the
						// setter throws, the empty catch swallows it and the current value is
						// kept.
						newDimension.ReadFrom(reader, reader.GetName());
						this.Dimension = newDimension;
					}
					catch
					{
					}
				}
				return true;
			case "Margins":
				{
					Margins newMargins;
					try
					{
						newMargins = new Margins();
						newMargins.ReadFrom(reader, reader.GetName());
						this.Margins = newMargins;
					}
					catch
					{
					}
				}
				return true;
			case "Resolution":
				{
					Resolution newResolution;
					try
					{
						newResolution = new Resolution();
						newResolution.ReadFrom(reader, reader.GetName());
						this.Resolution = newResolution;
					}
					catch
					{
					}
				}
				return true;
			case "TopLabel":
				{
					LabelStyle newTopLabel;
					try
					{
						newTopLabel = new LabelStyle();
						newTopLabel.ReadFrom(reader, reader.GetName());
						{
							// The label being replaced is captured first and disposed in the
							// finally block after the new label is assigned.
							LabelStyle oldLabel = this.TopLabel;
							try
							{
								this.TopLabel = newTopLabel;
							}
							finally
							{
								if (oldLabel != null) ((IDisposable)oldLabel).Dispose();
							}
						}
					}
					catch
					{
					}
				}
				return true;
			case "BottomLabel":
				{
					LabelStyle newBottomLabel;
					try
					{
						newBottomLabel = new LabelStyle();
						newBottomLabel.ReadFrom(reader, reader.GetName());
						{
							// Same replace-then-dispose sequence as TopLabel.
							LabelStyle oldLabel = this.BottomLabel;
							try
							{
								this.BottomLabel = newBottomLabel;
							}
							finally
							{
								if (oldLabel != null) ((IDisposable)oldLabel).Dispose();
							}
						}
					}
					catch
					{
					}
				}
				return true;
			case "Border":
				{
					BorderStyle2 newBorder;
					try
					{
						newBorder = new BorderStyle2();
						// Like Dimension, a failed read leaves the current border in place. A
						// successful read replaces it without disposing the old one.
						newBorder.ReadFrom(reader, reader.GetName());
						this.Border = newBorder;
					}
					catch
					{
					}
				}
				return true;
			case "AspectRatio":
				this.AspectRatio = reader.ReadValue<float>();
				return true;
			case "TextSpace":
				this.TextSpace = reader.ReadValue<float>();
				return true;
			case "SecondaryBarHeight":
				this.SecondaryBarHeight = reader.ReadValue<float>();
				return true;
			case "SupplementSpace":
				this.SupplementSpace = reader.ReadValue<float>();
				return true;
			case "DisplayChecksum":
				this.DisplayChecksum = reader.ReadValue<bool>();
				return true;
			default:
				return base.TryReadProperty(reader);
		}
	}

	internal override void WriteProperties(BarcodeWriter writer)
	{
		// Base properties are written first. After that, each value is written only when it
		// differs from its paired ChartSettings.Instance member.
		base.WriteProperties(writer);

		System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
		System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();

		// Each property is paired with a specific ChartSettings.Instance member, for example
		// ImageWidth with MaxValue and BarHeight with Margin. ToSerializedString uses the same
		// pairs, so both text forms skip the same values.
		if (ChartSettings.Instance.LabelStyle != this.ImageFitMode)
		{
			writer.WriteProperty(PropertyCategory.Appearance, "ImageFitMode", this.ImageFitMode);
		}
		// Floats are compared with FloatMath.IsNearlyEqual, so a rounding-level difference from
		// the reference value is not written.
		if (!FloatMath.IsNearlyEqual(this.ImageWidth, ChartSettings.Instance.MaxValue))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "ImageWidth", this.ImageWidth);
		}
		if (!FloatMath.IsNearlyEqual(this.ImageHeight, ChartSettings.Instance.MinValue))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "ImageHeight", this.ImageHeight);
		}
		if (!FloatMath.IsNearlyEqual(this.BarHeight, ChartSettings.Instance.Margin))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "BarHeight", this.BarHeight);
		}
		if (!ChartSettings.Instance.LabelFont.Equals(this.TextFont))
		{
			// The font and colours are written as invariant strings, which TryReadProperty
			// converts back with the matching converters.
			writer.WriteProperty(PropertyCategory.Appearance, "TextFont", fontConverter.ConvertToInvariantString(this.TextFont));
		}
		if (!(this.TextVisible == ChartSettings.Instance.ShowGridLines))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "TextVisible", this.TextVisible);
		}
		System.Drawing.Color defaultTextColor = ChartSettings.Instance.LabelColor;
		if (!defaultTextColor.Equals(this.TextColor))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "TextColor", colorConverter.ConvertToInvariantString(this.TextColor));
		}
		if (!(ChartSettings.Instance.LabelAlignment == this.TextAlignment))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "TextAlignment", this.TextAlignment);
		}
		System.Drawing.Color defaultBackColor = ChartSettings.Instance.BackColor;
		if (!defaultBackColor.Equals(this.BackgroundColor))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "BackgroundColor", colorConverter.ConvertToInvariantString(this.BackgroundColor));
		}
		if (!ChartSettings.Instance.BorderColor.Equals(this.ForeColor))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "ForeColor", colorConverter.ConvertToInvariantString(this.ForeColor));
		}
		if (!(ChartSettings.Instance.TickStyle == this.RotationAngle))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "RotationAngle", this.RotationAngle);
		}
		if (!(ChartSettings.Instance.Unit == this.GraphicsUnit))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "GraphicsUnit", this.GraphicsUnit);
		}
		if (!FloatMath.IsNearlyEqual(ChartSettings.Instance.Thickness, this.WideNarrowRatio))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "WideNarrowRatio", this.WideNarrowRatio);
		}
		if (!FloatMath.IsNearlyEqual(ChartSettings.Instance.Offset, this.AspectRatio))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "AspectRatio", this.AspectRatio);
		}
		if (!FloatMath.IsNearlyEqual(ChartSettings.Instance.Angle, this.TextSpace))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "TextSpace", this.TextSpace);
		}
		if (!FloatMath.IsNearlyEqual(ChartSettings.Instance.Radius, this.SupplementSpace))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "SupplementSpace", this.SupplementSpace);
		}
		if (!FloatMath.IsNearlyEqual(ChartSettings.Instance.BarWidth, this.SecondaryBarHeight))
		{
			writer.WriteProperty(PropertyCategory.Appearance, "SecondaryBarHeight", this.SecondaryBarHeight);
		}
		// Composite values write themselves under their property name through WriteTo, and
		// TryReadProperty reads them back with ReadFrom under that same name.
		if (!ChartSettings.Instance.DefaultPoint.Equals(this.Dimension))
		{
			this.Dimension.WriteTo(writer, "Dimension");
		}
		if (!ChartSettings.Instance.Insets.Equals(this.Margins))
		{
			this.Margins.WriteTo(writer, "Margins");
		}
		if (!ChartSettings.Instance.Size.Equals(this.Resolution))
		{
			this.Resolution.WriteTo(writer, "Resolution");
		}
		if (!ChartSettings.Instance.FirstLabel.Equals(this.TopLabel))
		{
			this.TopLabel.WriteTo(writer, "TopLabel");
		}
		if (!ChartSettings.Instance.SecondLabel.Equals(this.BottomLabel))
		{
			this.BottomLabel.WriteTo(writer, "BottomLabel");
		}
		if (!ChartSettings.Instance.Transform.Equals(this.Border))
		{
			this.Border.WriteTo(writer, "Border");
		}
		// Unlike the others, DisplayChecksum is not compared with a ChartSettings value. It is
		// written only when true, which matches its default of false.
		if (this.DisplayChecksum)
		{
			writer.WriteProperty(PropertyCategory.Appearance, "DisplayChecksum", this.DisplayChecksum);
		}
	}

	//解析条码样式字串
	public static BarcodeStyleSettings Parse(string text)
	{
		// Starts from a fresh instance, so every property missing from the text keeps its
		// field-initializer value.
		BarcodeStyleSettings style = new BarcodeStyleSettings();
		// Entries are separated by ';'. A trailing ';', as ToSerializedString produces, leaves an
		// empty last entry whose IndexOf(':') is -1, so it is skipped. A null text throws from
		// Split.
		string[] strAttrValues = text.Split(new char[] { ';' });
		foreach (string strAttrValue in strAttrValues)
		{
			// Only the first ':' separates name from value, so a value may itself contain ':'.
			// Entries with no ':' or with an empty name (pos 0) are ignored. Example:
			// "BarHeight:12;TextVisible:false" sets BarHeight to 12 and TextVisible to false.
			int pos = strAttrValue.IndexOf(':');
			if (pos > 0)
			{
				string name = strAttrValue.Substring(0, pos);
				string value = strAttrValue.Substring(pos + 1);
				// Names are matched case-sensitively, and unknown names are dropped silently. Enum
				// values are parsed ignoring case, so "center" works for TextAlignment.
				switch (name)
				{
					case "ImageFitMode":
						style.ImageFitMode = (ImageFitMode)Enum.Parse(typeof(ImageFitMode), value, true);
						break;
					case "ImageWidth":
						// float.Parse uses the current culture, as do the AppendFormat calls in
						// ToSerializedString. Malformed text throws FormatException, and
						// "ImageWidth:0" parses but then throws ArgumentException from the setter.
						style.ImageWidth = float.Parse(value);
						break;
					case "ImageHeight":
						style.ImageHeight = float.Parse(value);
						break;
					case "BarHeight":
						style.BarHeight = float.Parse(value);
						break;
					case "TextFont":
						if (string.IsNullOrEmpty(value)) break;
						System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
						style.TextFont = (Font)fontConverter.ConvertFromInvariantString(value);
						break;
					case "TextVisible":
						style.TextVisible = bool.Parse(value);
						break;
					case "TextColor":
						if (string.IsNullOrEmpty(value)) break;
						System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
						style.TextColor = (Color)colorConverter.ConvertFromInvariantString(value);
						break;
					case "BackgroundColor":
						if (string.IsNullOrEmpty(value)) break;
						// colorConverter is declared in the TextColor section. All switch sections
						// share one scope, so later sections can reuse the name but must assign
						// it, because the declaring section may not have run.
						colorConverter = new System.Drawing.ColorConverter();
						style.BackgroundColor = (Color)colorConverter.ConvertFromInvariantString(value);
						break;
					case "ForeColor":
						if (string.IsNullOrEmpty(value)) break;
						colorConverter = new System.Drawing.ColorConverter();
						style.ForeColor = (Color)colorConverter.ConvertFromInvariantString(value);
						break;
					case "TextAlignment":
						style.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), value, true);
						break;
					case "RotationAngle":
						style.RotationAngle = (Orientation)Enum.Parse(typeof(Orientation), value, true);
						break;
					case "GraphicsUnit":
						style.GraphicsUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), value, true);
						break;
					case "WideNarrowRatio":
						style.WideNarrowRatio = float.Parse(value);
						break;
					case "Dimension":
						// Composite values are handed to each type's own Parse, and anything those
						// calls throw is not caught here.
						style.Dimension = PointCoordinate.Parse(value);
						break;
					case "Margins":
						style.Margins = Margins.Parse(value);
						break;
					case "Resolution":
						style.Resolution = Resolution.Parse(value);
						break;
					case "TopLabel":
						// If LabelStyle.Parse returns null, the setter hides the existing label
						// instead of replacing it.
						style.TopLabel = LabelStyle.Parse(value);
						break;
					case "BottomLabel":
						style.BottomLabel = LabelStyle.Parse(value);
						break;
					case "Border":
						style.Border = BorderStyle2.Parse(value);
						break;
					case "AspectRatio":
						style.AspectRatio = float.Parse(value);
						break;
					case "TextSpace":
						style.TextSpace = float.Parse(value);
						break;
					case "SecondaryBarHeight":
						style.SecondaryBarHeight = float.Parse(value);
						break;
					case "SupplementSpace":
						style.SupplementSpace = float.Parse(value);
						break;
					case "DisplayChecksum":
						style.DisplayChecksum = bool.Parse(value);
						break;
				}
			}
		}
		return style;
	}
	
	//输出条码样式字串
	public override string ToSerializedString()
	{ 
		// Builds the "Name:value;" text that Parse reads. It uses the same properties and skip
		// conditions as WriteProperties.
		StringBuilder builder = new StringBuilder();
		System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
		// Labels are converted with LabelConverter, while Dimension, Margins, Resolution and
		// Border use their own ToString.
		LabelConverter labelConverter = new LabelConverter();
		System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
		
		if (ChartSettings.Instance.LabelStyle != this.ImageFitMode)
		{
			builder.AppendFormat("ImageFitMode:{0};", this.ImageFitMode);
		}
		if (!FloatMath.IsNearlyEqual(this.ImageWidth, ChartSettings.Instance.MaxValue))
		{
			// Floats and enums are formatted by AppendFormat with the current culture, and enums
			// appear as their member names.
			builder.AppendFormat("ImageWidth:{0};", this.ImageWidth);
		}
		if (!FloatMath.IsNearlyEqual(this.ImageHeight, ChartSettings.Instance.MinValue))
		{
			builder.AppendFormat("ImageHeight:{0};", this.ImageHeight);
		}
		if (!FloatMath.IsNearlyEqual(this.BarHeight, ChartSettings.Instance.Margin))
		{
			builder.AppendFormat("BarHeight:{0};", this.BarHeight);
		}
		if (! ChartSettings.Instance.LabelFont.Equals(this.TextFont))
		{
			builder.AppendFormat("TextFont:{0};", fontConverter.ConvertToInvariantString(this.TextFont));
		}
		if (! (this.TextVisible == ChartSettings.Instance.ShowGridLines))
		{
			builder.AppendFormat("TextVisible:{0};", this.TextVisible);
		}
		Color color = ChartSettings.Instance.LabelColor;
		if (! color.Equals(this.TextColor))
		{
			builder.AppendFormat("TextColor:{0};", colorConverter.ConvertToInvariantString(this.TextColor));
		}
		if (! (ChartSettings.Instance.LabelAlignment == this.TextAlignment))
		{
			builder.AppendFormat("{0}:{1};", "TextAlignment", this.TextAlignment);
		}
		Color backColor = ChartSettings.Instance.BackColor;
		if (! backColor.Equals(this.BackgroundColor))
		{
			builder.AppendFormat("{0}:{1};", "BackgroundColor", colorConverter.ConvertToInvariantString(this.BackgroundColor));
		}
		if (! ChartSettings.Instance.BorderColor.Equals(this.ForeColor))
		{
			builder.AppendFormat("{0}:{1};", "ForeColor", colorConverter.ConvertToInvariantString(this.ForeColor));
		}
		if (! (ChartSettings.Instance.TickStyle == this.RotationAngle))
		{
			builder.AppendFormat("{0}:{1};", "RotationAngle", this.RotationAngle);
		}
		if (! (ChartSettings.Instance.Unit == this.GraphicsUnit))
		{
			builder.AppendFormat("{0}:{1};", "GraphicsUnit", this.GraphicsUnit);
		}
		if (!FloatMath.IsNearlyEqual(ChartSettings.Instance.Thickness, this.WideNarrowRatio))
		{
			builder.AppendFormat("{0}:{1};", "WideNarrowRatio", this.WideNarrowRatio);
		}
		if (!FloatMath.IsNearlyEqual(ChartSettings.Instance.Offset, this.AspectRatio))
		{
			builder.AppendFormat("{0}:{1};", "AspectRatio", this.AspectRatio);
		}
		if (!FloatMath.IsNearlyEqual(ChartSettings.Instance.Angle, this.TextSpace))
		{
			builder.AppendFormat("{0}:{1};", "TextSpace", this.TextSpace);
		}
		if (!FloatMath.IsNearlyEqual(ChartSettings.Instance.Radius, this.SupplementSpace))
		{
			builder.AppendFormat("{0}:{1};", "SupplementSpace", this.SupplementSpace);
		}
		if (!FloatMath.IsNearlyEqual(ChartSettings.Instance.BarWidth, this.SecondaryBarHeight))
		{
			builder.AppendFormat("{0}:{1};", "SecondaryBarHeight", this.SecondaryBarHeight);
		}
		if (! ChartSettings.Instance.DefaultPoint.Equals(this.Dimension))
		{
			builder.AppendFormat("{0}:{1};", "Dimension", this.Dimension.ToString());
		}
		if (! ChartSettings.Instance.Insets.Equals( this.Margins))
		{
			builder.AppendFormat("{0}:{1};", "Margins", this.Margins.ToString());
		}
		if (! ChartSettings.Instance.Size.Equals(this.Resolution))
		{
			builder.AppendFormat("{0}:{1};", "Resolution", this.Resolution.ToString());
		}
		if (! ChartSettings.Instance.FirstLabel.Equals(this.TopLabel))
		{
			builder.AppendFormat("{0}:{1};", "TopLabel", labelConverter.ConvertToInvariantString(this.TopLabel));
		}
		if (!ChartSettings.Instance.SecondLabel.Equals(this.BottomLabel))
		{
			builder.AppendFormat("{0}:{1};", "BottomLabel", labelConverter.ConvertToInvariantString(this.BottomLabel));
		}
		if (!ChartSettings.Instance.Transform.Equals(this.Border))
		{
			builder.AppendFormat("{0}:{1};", "Border", this.Border.ToString());
		}
		if (this.DisplayChecksum)
		{
			// This last entry has no trailing ';'. When DisplayChecksum is true it appends
			// "DisplayChecksum:True", which bool.Parse in Parse accepts.
			builder.AppendFormat("{0}:{1}", "DisplayChecksum", this.DisplayChecksum); 
		}
		
		return builder.ToString();
	}

	/// <summary>
	/// Hashes the text returned by ToString, not ToSerializedString. A null or empty text hashes to
	/// 0.
	/// </summary>
	public override int GetHashCode()
	{
		string text = ToString();
		if (!string.IsNullOrEmpty(text))
		{
			return text.GetHashCode();
		}
		return 0;
	}

	/// <summary>
	/// Returns false for null or for any object that is not a BarcodeStyleSettings. Otherwise it
	/// compares every field, stopping at the first difference: floats with FloatMath.IsNearlyEqual
	/// and reference members through their own Equals.
	/// </summary>
	public override bool Equals2(object obj)
	{
		BarcodeStyleSettings other = obj as BarcodeStyleSettings;
		if (other == null)
		{
			return false;
		}
		return this.imageFitMode == other.imageFitMode
			&& FloatMath.IsNearlyEqual(this.imageWidth, other.imageWidth)
			&& FloatMath.IsNearlyEqual(this.imageHeight, other.imageHeight)
			&& this.dimension.Equals(other.dimension)
			&& FloatMath.IsNearlyEqual(this.barHeight, other.barHeight)
			&& this.textFont.Equals(other.textFont)
			&& this.textVisible == other.textVisible
			&& this.textColor.Equals(other.textColor)
			&& this.backgroundColor.Equals(other.backgroundColor)
			&& this.foreColor.Equals(other.foreColor)
			&& this.textAlignment == other.textAlignment
			&& this.rotationAngle == other.rotationAngle
			&& this.graphicsUnit == other.graphicsUnit
			&& this.border.Equals(other.border)
			&& this.bottomLabel.Equals(other.bottomLabel)
			&& this.topLabel.Equals(other.topLabel)
			&& this.margins.Equals(other.margins)
			&& this.resolution.Equals(other.resolution)
			&& FloatMath.IsNearlyEqual(this.wideNarrowRatio, other.wideNarrowRatio)
			&& FloatMath.IsNearlyEqual(this.aspectRatio, other.aspectRatio)
			&& FloatMath.IsNearlyEqual(this.textSpace, other.textSpace)
			&& FloatMath.IsNearlyEqual(this.secondaryBarHeight, other.secondaryBarHeight)
			&& FloatMath.IsNearlyEqual(this.supplementSpace, other.supplementSpace)
			&& this.displayChecksum == other.displayChecksum;
	}
}
