/*
 * Holds the visual settings of a barcode drawn by an ASP.NET control and keeps them in a StateBag
 * so they survive postbacks. Each property reads from the bag only when its bit is on in setFlags,
 * and otherwise falls back to the shared BarcodeDefaults instance, so an untouched property adds
 * nothing to view state. SetBit always records a change in setFlags, and after TrackViewState has
 * run it also records it in trackedFlags. SaveViewState writes trackedFlags into the bag under the
 * flags key, and LoadViewState reads them back and merges them into setFlags. ApplyTo turns every
 * property, stored or default, into a BarcodeStyle for painting, and the bag is either supplied by
 * an owning control or created here on demand and owned by this instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valrozo.Barcodes.Web
{
	/// <summary>
	/// The class is hidden from the toolbox and converted by BarcodeWebStyleConverter. Callers and
	/// subclasses must hold at least Minimal ASP.NET hosting permission, which is checked at link
	/// time and on inheritance.
	/// </summary>
	[TypeConverter(typeof(BarcodeWebStyleConverter))]
	[AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	[AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	[ToolboxItem(false)]
	public class BarcodeWebStyle : Component, IStateManager
	{
		// Fields //

		internal const long ImageFitModeFlag = 2L;
		/// <summary>
		/// Each flag is a distinct power of two that marks one stored property in setFlags and
		/// trackedFlags. For example, BarHeightFlag 64 is bit 6: setting BarHeight does setFlags |=
		/// 64, and IsBitSet(64) then returns true.
		/// </summary>
		internal const long BackgroundColorFlag = 4L;
		internal const long ForeColorFlag = 8L;
		internal const long ImageHeightFlag = 16L;
		internal const long ImageWidthFlag = 32L;
		internal const long BarHeightFlag = 64L;
		internal const long TextVisibleFlag = 128L;
		internal const long TextColorFlag = 256L;
		internal const long DimensionFlag = 512L;
		internal const long WideNarrowRatioFlag = 1024L;
		internal const long AspectRatioFlag = 2048L;
		internal const long RotationAngleFlag = 4096L;
		internal const long ReservedFlag1 = 8192L;
		internal const long ReservedFlag2 = 16384L;
		internal const long ReservedFlag3 = 32768L;
		internal const long ReservedFlag4 = 65536L;
		internal const long ReservedFlag5 = 131072L;
		internal const long ReservedFlag6 = 262144L;
		internal const long ReservedFlag7 = 524288L;
		/// <summary>
		/// Each LabelInfo receives thirteen of these flags, the top ones here and the bottom ones
		/// below, so every label field gets its own bit in the same 64-bit masks.
		/// </summary>
		internal const long TopLabelFlag1 = 2097152L;
		internal const long TopLabelFlag2 = 4194304L;
		internal const long TopLabelFlag3 = 8388608L;
		internal const long TopLabelFlag4 = 16777216L;
		internal const long TopLabelFlag5 = 33554432L;
		internal const long TopLabelFlag6 = 67108864L;
		internal const long TopLabelFlag7 = 134217728L;
		internal const long TopLabelFlag8 = 268435456L;
		internal const long TopLabelFlag9 = 536870912L;
		internal const long TopLabelFlag10 = 1073741824L;
		/// <summary>
		/// From this flag on the values exceed the int range, so the masks must stay long. Integer
		/// literals passed to SetBit and IsBitSet elsewhere widen to long.
		/// </summary>
		internal const long TopLabelFlag11 = 2147483648L;
		internal const long TopLabelFlag12 = 4294967296L;
		internal const long TopLabelFlag13 = 8589934592L;
		internal const long BottomLabelFlag1 = 17179869184L;
		internal const long BottomLabelFlag2 = 34359738368L;
		internal const long BottomLabelFlag3 = 68719476736L;
		internal const long BottomLabelFlag4 = 137438953472L;
		internal const long BottomLabelFlag5 = 274877906944L;
		internal const long BottomLabelFlag6 = 549755813888L;
		internal const long BottomLabelFlag7 = 1099511627776L;
		internal const long BottomLabelFlag8 = 2199023255552L;
		internal const long BottomLabelFlag9 = 4398046511104L;
		internal const long BottomLabelFlag10 = 8796093022208L;
		internal const long BottomLabelFlag11 = 17592186044416L;
		internal const long BottomLabelFlag12 = 35184372088832L;
		internal const long BottomLabelFlag13 = 70368744177664L;
		internal const long MarginsFlag = 281474976710656L;
		internal const long ResolutionFlag = 562949953421312L;
		internal const long ReservedFlag8 = 1125899906842624L;
		internal const long ReservedFlag9 = 2251799813685248L;
		internal const long ReservedFlag10 = 4503599627370496L;
		internal const long ReservedFlag11 = 9007199254740992L;
		internal const long ReservedFlag12 = 18014398509481984L;
		internal const long ReservedFlag13 = 36028797018963968L;
		internal const long GraphicsUnitFlag = 72057594037927936L;
		internal const long ShortBarHeightFlag = 144115188075855872L;
		internal const long TextAlignmentFlag = 288230376151711744L;
		internal const long TextSpaceFlag = 2305843009213693952L;
		internal const long SecondaryBarHeightFlag = 4611686018427387904L;
		/// <summary>
		/// This is bit 63, the sign bit of a long, which is why the literal is negative. IsBitSet
		/// tests for a nonzero result rather than a positive one, so this flag behaves like the
		/// others.
		/// </summary>
		internal const long SupplementSpaceFlag = -9223372036854775808L;
		/// <summary>
		/// These are the bag keys for the stored property values. Each setter writes its key and
		/// sets its flag bit together.
		/// </summary>
		internal const string ImageFitModeKey = "B_IFM";
		internal const string BackgroundColorKey = "B_BC";
		internal const string ForeColorKey = "B_FC";
		internal const string ImageHeightKey = "B_IH";
		internal const string ImageWidthKey = "B_IW";
		internal const string DimensionKey = "B_DS";
		internal const string BarHeightKey = "B_BH";
		internal const string TextVisibleKey = "B_TV";
		internal const string TextColorKey = "B_TC";
		internal const string TextAlignmentKey = "B_TA";
		internal const string RotationAngleKey = "B_RA";
		internal const string GraphicsUnitKey = "B_GU";
		internal const string MarginsKey = "B_MR";
		internal const string ResolutionKey = "B_RL";
		internal const string WideNarrowRatioKey = "B_WNR";
		internal const string AspectRatioKey = "B_AR";
		internal const string ShortBarHeightKey = "B_SH";
		internal const string TextSpaceKey = "B_TS";
		internal const string SecondaryBarHeightKey = "B_SBH";
		internal const string SupplementSpaceKey = "B_SS";
		/// <summary>
		/// SaveViewState stores trackedFlags under this key and LoadViewState reads them back from
		/// it. The key shares the bag with the property values.
		/// </summary>
		internal const string StateFlagsKey = "_!NSB";
		internal const int FormatVersion = 1;

		/// <summary>
		/// Created on the first read of TextFont. Reset drops it so that a fresh one is built on
		/// the next read.
		/// </summary>
		private FontInfo textFont;
		/// <summary>
		/// Both label objects are created on first access by their properties and reset, not
		/// dropped, by Reset.
		/// </summary>
		private LabelInfo topLabel;
		private LabelInfo bottomLabel;
		/// <summary>
		/// Set by TrackViewState. It decides whether SetBit also records bits in trackedFlags, and
		/// whether a lazily created bag starts tracking straight away.
		/// </summary>
		private bool isTracking;
		/// <summary>
		/// Holds the bits changed after tracking began, or every set bit after SetDirty. This mask
		/// is what SaveViewState persists.
		/// </summary>
		private long trackedFlags;
		/// <summary>
		/// True only for the parameterless constructor. Only then does this instance load, save and
		/// track the bag itself.
		/// </summary>
		private bool ownsStateBag;
		/// <summary>
		/// Holds the bits of every property currently stored, whether it was set before tracking,
		/// after tracking, or restored by LoadViewState. All the getters consult this mask.
		/// </summary>
		private long setFlags;
		/// <summary>
		/// Stays null until the ViewState getter first runs, unless an owner passed a bag to the
		/// constructor.
		/// </summary>
		private StateBag viewState;

		// Properties //

		/// <summary>Gets or sets the image fit mode for painted barcode.</summary>
		public ImageFitMode ImageFitMode
		{
			get
			{
				// A stored value is used only while its bit is on. A value left in the bag after
				// its bit has been cleared is ignored.
				if (this.IsBitSet(ImageFitModeFlag))
				{
					return (ImageFitMode)ViewState["B_IFM"];
				}
				return global::BarcodeDefaults.GetInstance().GetImageFitMode();
			}
			// A value equal to the library default returns early while nothing is stored. Once a
			// value is stored, the default is stored like any other value.
			set
			{
				if (global::BarcodeDefaults.GetInstance().GetImageFitMode() == value && !this.IsBitSet(ImageFitModeFlag))
				{
					return;
				}
				ViewState["B_IFM"] = (object)value;
				this.SetBit(ImageFitModeFlag);
			}
		}
		/// <summary>
		/// Gets or sets the background color of the barcode.
		/// </summary>

		[DefaultValue(typeof(Color), "")]
		[TypeConverter(typeof(WebColorConverter))]
		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[Description("BackgroundColor")]
		public Color BackgroundColor
		{
			get
			{
				if (this.IsBitSet(BackgroundColorFlag))
				{
					return (Color)ViewState["B_BC"];
				}
				return global::BarcodeDefaults.GetInstance().GetBackgroundColor();
			}
			set
			{
				if (global::BarcodeDefaults.GetInstance().GetBackgroundColor() == value && !this.IsBitSet(BackgroundColorFlag))
				{
					return;
				}
				ViewState["B_BC"] = (object)value;
				this.SetBit(BackgroundColorFlag);
			}
		}
		/// <summary>
		/// Gets or sets the foreground color of the barcode.
		/// </summary>

		[DefaultValue(typeof(Color), "")]
		[TypeConverter(typeof(WebColorConverter))]
		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[Description("ForeColor")]
		public Color ForeColor
		{
			get
			{
				if (this.IsBitSet(ForeColorFlag) == false)
				{
					return global::BarcodeDefaults.GetInstance().GetForeColor();
				}
				return (Color)this.ViewState["B_FC"];
			}
			set
			{
				if (global::BarcodeDefaults.GetInstance().GetForeColor() == value && !this.IsBitSet(ForeColorFlag))
				{
					return;
				}
				this.ViewState["B_FC"] = value;
				// 8 is ForeColorFlag, so this sets the same bit the getter tests.
				this.SetBit(8);
			}
		}
		/// <summary>
		/// Gets or sets the height of the secondary bar.
		/// </summary>

		[DefaultValue(typeof(Unit), "")]
		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[Description("SecondaryBarHeight")]
		public Unit SecondaryBarHeight
		{
			get
			{
				if (this.IsBitSet(SecondaryBarHeightFlag))
				{
					return (Unit)ViewState["B_SBH"];
				}
				// The default is wrapped with the Unit(double) constructor, which produces a pixel
				// unit.
				return new Unit((double)global::BarcodeDefaults.GetInstance().GetSecondaryBarHeight());
			}
			set
			{
				// A negative Value throws ArgumentOutOfRangeException before anything is stored,
				// leaving setFlags unchanged.
				if (value.Value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				// The default is matched within 0.0001. For example, with a default of 50, the
				// value 50.00005 differs by 0.00005, so nothing is stored and the getter keeps
				// returning the default.
				if (Math.Abs((double)(global::BarcodeDefaults.GetInstance().GetSecondaryBarHeight() - value.Value)) <= 0.0001 && !this.IsBitSet(SecondaryBarHeightFlag))
				{
					return;
				}
				ViewState["B_SBH"] = (object)value;
				this.SetBit(SecondaryBarHeightFlag);
			}
		}
		/// <summary>
		/// Gets or sets the spacing between 1D barcodes containing supplement data.
		/// </summary>

		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[DefaultValue(typeof(Unit), "")]
		[Description("SupplementSpace")]
		public Unit SupplementSpace
		{
			get
			{
				if (this.IsBitSet(SupplementSpaceFlag))
				{
					return (Unit)ViewState["B_SS"];
				}
				return new Unit((double)global::BarcodeDefaults.GetInstance().GetSupplementSpace());
			}
			set
			{
				if (value.Value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (Math.Abs((double)(global::BarcodeDefaults.GetInstance().GetSupplementSpace() - value.Value)) <= 0.0001 && !this.IsBitSet(SupplementSpaceFlag))
				{
					return;
				}
				ViewState["B_SS"] = (object)value;
				this.SetBit(SupplementSpaceFlag);
			}
		}
		/// <summary>
		/// Gets or sets the space between barcode pattern and human readable text.
		/// </summary>

		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[DefaultValue(typeof(Unit), "")]
		[Description("TextSpace")]
		public Unit TextSpace
		{
			get
			{
				if (this.IsBitSet(TextSpaceFlag))
				{
					return (Unit)ViewState["B_TS"];
				}
				return new Unit((double)global::BarcodeDefaults.GetInstance().GetTextSpace());
			}
			set
			{
				if (value.Value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (Math.Abs((double)(global::BarcodeDefaults.GetInstance().GetTextSpace() - value.Value)) <= 0.0001 && !this.IsBitSet(TextSpaceFlag))
				{
					return;
				}
				ViewState["B_TS"] = (object)value;
				this.SetBit(TextSpaceFlag);
			}
		}
		/// <summary>
		/// Gets or sets the height of the image.
		/// </summary>

		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[Description("ImageHeight")]
		[DefaultValue(typeof(Unit), "")]
		public Unit ImageHeight
		{
			get
			{
				if (this.IsBitSet(ImageHeightFlag) == false)
				{
					return new Unit((double)global::BarcodeDefaults.GetInstance().GetImageHeight());
				}
				return (Unit)ViewState["B_IH"];
			}
			set
			{
				if (value.Value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (Math.Abs((double)(global::BarcodeDefaults.GetInstance().GetImageHeight() - value.Value)) <= 0.0001 && !this.IsBitSet(ImageHeightFlag))
				{
					return;
				}
				this.ViewState["B_IH"] = value;
				this.SetBit(ImageHeightFlag);
			}
		}
		/// <summary>
		/// Gets or sets the width of the image.
		/// </summary>

		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[Description("ImageWidth")]
		[DefaultValue(typeof(Unit), "")]
		public Unit ImageWidth
		{
			get
			{
				// 32 is ImageWidthFlag.
				if (this.IsBitSet(32L))
				{
					return (Unit)ViewState["B_IW"];
				}
				return new Unit((double)global::BarcodeDefaults.GetInstance().GetImageWidth());
			}
			set
			{
				if (value.Value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (Math.Abs((double)(global::BarcodeDefaults.GetInstance().GetImageWidth() - value.Value)) <= 0.0001 && !this.IsBitSet(32L))
				{
					return;
				}
				ViewState["B_IW"] = value;
				this.SetBit(32);
			}
		}
		/// <summary>
		/// Gets or sets the height of the 1D primary bar.
		/// </summary>

		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[Description("BarHeight")]
		[DefaultValue(typeof(Unit), "")]
		public Unit BarHeight
		{
			get
			{
				// 64 is BarHeightFlag.
				if (this.IsBitSet(64) == false)
				{
					return new Unit((double)global::BarcodeDefaults.GetInstance().GetBarHeight());
				}
				return (Unit)ViewState["B_BH"];
			}
			set
			{
				if (value.Value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (Math.Abs((double)(global::BarcodeDefaults.GetInstance().GetBarHeight() - value.Value)) <= 0.0001 && !this.IsBitSet(64))
				{
					return;
				}
				this.ViewState["B_BH"] = value;
				this.SetBit(64);
			}
		}
		/// <summary>
		/// Gets or sets the height of the 1D barcode's short bars.
		/// </summary>

		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[Description("ShortBarHeight")]
		[DefaultValue(typeof(Unit), "")]
		public Unit ShortBarHeight
		{
			get
			{
				// This literal equals ShortBarHeightFlag.
				if (this.IsBitSet(144115188075855872))
				{
					return (Unit)this.ViewState["B_SH"];
				}
				return new Unit((double)global::BarcodeDefaults.GetInstance().GetMinimumBarWidth());
			}
			set
			{
				if (value.Value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (Math.Abs((double)(global::BarcodeDefaults.GetInstance().GetMinimumBarWidth() - value.Value)) <= 0.0001 && !this.IsBitSet(144115188075855872))
				{
					return;
				}
				ViewState["B_SH"] = value;
				this.SetBit(144115188075855872);
			}
		}
		/// <summary>
		/// Gets the font used for writing human readable text.
		/// </summary>

		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[Description("TextFont")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FontInfo TextFont
		{
			get
			{
				if (this.textFont == null)
				{
					// The font is created on the first read with this style and the key prefix
					// B_TF. The property has no setter, so callers change the font through the
					// returned object.
					this.textFont = new FontInfo(this, "B_TF");
				}
				return this.textFont;
			}
		}
		/// <summary>
		/// Gets or sets whether the human readable text is visible.
		/// </summary>

		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[DefaultValue(typeof(bool), "true")]
		[Description("TextVisible")]
		public bool TextVisible
		{
			get
			{
				if (this.IsBitSet(TextVisibleFlag))
				{
					return (bool)ViewState["B_TV"];
				}
				return global::BarcodeDefaults.GetInstance().GetTextVisible();
			}
			set
			{
				if (global::BarcodeDefaults.GetInstance().GetTextVisible() == value && !this.IsBitSet(TextVisibleFlag))
				{
					return;
				}
				ViewState["B_TV"] = (object)value;
				this.SetBit(TextVisibleFlag);
			}
		}
		/// <summary>
		/// Gets or sets the color of the human readable text.
		/// </summary>

		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[Description("TextColor")]
		[DefaultValue(typeof(Color), "")]
		[TypeConverter(typeof(WebColorConverter))]
		public Color TextColor
		{
			get
			{
				if (this.IsBitSet(TextColorFlag))
				{
					return (Color)ViewState["B_TC"];
				}
				return global::BarcodeDefaults.GetInstance().GetTextColor();
			}
			set
			{
				if (global::BarcodeDefaults.GetInstance().GetTextColor() == value && !this.IsBitSet(TextColorFlag))
				{
					return;
				}
				ViewState["B_TC"] = (object)value;
				this.SetBit(TextColorFlag);
			}
		}
		/// <summary>
		/// Gets or sets the horizontal alignment of the human readable text.
		/// </summary>
		public StringAlignment TextAlignment
		{
			get
			{
				if (this.IsBitSet(TextAlignmentFlag))
				{
					return (StringAlignment)ViewState["B_TA"];
				}
				return global::BarcodeDefaults.GetInstance().GetTextAlignment();
			}
			set
			{
				if (global::BarcodeDefaults.GetInstance().GetTextAlignment() == value && !this.IsBitSet(TextAlignmentFlag))
				{
					return;
				}
				ViewState["B_TA"] = (object)value;
				this.SetBit(TextAlignmentFlag);
			}
		}
		/// <summary>
		/// Gets or sets the angle of painted barcode.
		/// </summary>

		[DefaultValue(typeof(RotationAngle), "Degree0")]
		[NotifyParentProperty(true)]
		[Category("Appearance")]
		[Description("RotationAngle")]
		public RotationAngle RotationAngle
		{
			get
			{
				if (this.IsBitSet(RotationAngleFlag))
				{
					return (RotationAngle)ViewState["B_RA"];
				}
				return global::BarcodeDefaults.GetInstance().GetRotationAngle();
			}
			set
			{
				if (value == global::BarcodeDefaults.GetInstance().GetRotationAngle() && !this.IsBitSet(RotationAngleFlag))
				{
					return;
				}
				ViewState["B_RA"] = (object)value;
				this.SetBit(RotationAngleFlag);
			}
		}
		/// <summary>
		/// This follows the same pattern as the other properties: it returns the stored enum while
		/// GraphicsUnitFlag is set, and the library default otherwise.
		/// </summary>
		public GraphicsUnit GraphicsUnit
		{
			get
			{
				if (this.IsBitSet(GraphicsUnitFlag))
				{
					return (GraphicsUnit)ViewState["B_GU"];
				}
				return global::BarcodeDefaults.GetInstance().GetGraphicsUnit();
			}
			set
			{
				if (value == global::BarcodeDefaults.GetInstance().GetGraphicsUnit() && !this.IsBitSet(GraphicsUnitFlag))
				{
					return;
				}
				ViewState["B_GU"] = (object)value;
				this.SetBit(GraphicsUnitFlag);
			}
		}
		private LabelInfo BottomLabel
		{
			get
			{
				if (this.bottomLabel == null)
				{
					// BottomLabel is private, so within this class only ApplyTo reads it through
					// the property. Its LabelInfo gets the B_C1_ prefix and the thirteen
					// bottom-label bits.
					this.bottomLabel = new LabelInfo(this, "B_C1_", new long[]
					{
						BottomLabelFlag1, BottomLabelFlag2, BottomLabelFlag3, BottomLabelFlag4, BottomLabelFlag5, BottomLabelFlag6, BottomLabelFlag7, BottomLabelFlag8, BottomLabelFlag9, BottomLabelFlag10, BottomLabelFlag11, BottomLabelFlag12, BottomLabelFlag13
					});
				}
				return this.bottomLabel;
			}
		}
		public LabelInfo TopLabel
		{
			get
			{
				if (this.topLabel == null)
				{
					// TopLabel is public and uses the B_C2_ prefix with the thirteen top-label
					// bits, keeping its keys and bits apart from the bottom label's.
					this.topLabel = new LabelInfo(this, "B_C2_", new long[]
					{
						TopLabelFlag1,
						TopLabelFlag2,
						TopLabelFlag3,
						TopLabelFlag4,
						TopLabelFlag5,
						TopLabelFlag6,
						TopLabelFlag7,
						TopLabelFlag8,
						TopLabelFlag9,
						TopLabelFlag10,
						TopLabelFlag11,
						TopLabelFlag12,
						TopLabelFlag13
					});
				}
				return this.topLabel;
			}
		}
		private Dimension Dimension
		{
			get
			{
				if (this.IsBitSet(DimensionFlag))
				{
					// The value is kept in the bag as its string form and parsed back with
					// FromString on every read.
					return Valrozo.Barcodes.Dimension.FromString((string)this.ViewState["B_DS"]);
				}
				return global::BarcodeDefaults.GetInstance().GetDimension();
			}
			set
			{
				// The comparison with the default uses Equals rather than ==, and only the
				// ToString form is stored.
				if (global::BarcodeDefaults.GetInstance().GetDimension().Equals(value) && !this.IsBitSet(DimensionFlag))
				{
					return;
				}
				this.ViewState["B_DS"] = value.ToString();
				this.SetBit(DimensionFlag);
			}
		}
		private Margins Margins
		{
			get
			{
				// This literal equals MarginsFlag. Margins round-trips through its string form in
				// the same way as Dimension.
				if (this.IsBitSet(281474976710656L))
				{
					return Valrozo.Barcodes.Margins.FromString((string)this.ViewState["B_MR"]);
				}
				return global::BarcodeDefaults.GetInstance().GetMargins();
			}
			set
			{
				if (global::BarcodeDefaults.GetInstance().GetMargins().Equals(value) && !this.IsBitSet(281474976710656L))
				{
					return;
				}
				this.ViewState["B_MR"] = value.ToString();
				this.SetBit(281474976710656L);
			}
		}
		private Resolution Resolution
		{
			get
			{
				if (this.IsBitSet(562949953421312L))
				{
					return Valrozo.Barcodes.Resolution.FromString((string)this.ViewState["B_RL"]);
				}
				// The fallback is the resolution captured when this instance was constructed, not
				// a fresh call to BarcodeDefaults.
				return this.defaultResolution;
			}
			set
			{
				// The setter compares against the current library default returned by
				// GetResolution.
				if (global::BarcodeDefaults.GetInstance().GetResolution().Equals(value) && !this.IsBitSet(562949953421312L))
				{
					return;
				}
				this.ViewState["B_RL"] = value.ToString();
				this.SetBit(562949953421312L);
			}
		}
		/// <summary>
		/// Gets or sets the ratio of wide elements to narrow elements for 1D barcodes.
		/// </summary>

		[Category("Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Unit), "")]
		[Description("WideNarrowRatio")]
		public Unit WideNarrowRatio
		{
			get
			{
				// 1024 is WideNarrowRatioFlag. The setter matches the default within the same
				// 0.0001 tolerance as the size properties.
				if (this.IsBitSet(1024))
				{
					return (Unit)ViewState["B_WNR"];
				}
				return new Unit((double)global::BarcodeDefaults.GetInstance().GetWideNarrowRatio());
			}
			set
			{
				if (Math.Abs((double)(global::BarcodeDefaults.GetInstance().GetWideNarrowRatio() - value.Value)) <= 0.0001 && !this.IsBitSet(1024))
				{
					return;
				}
				ViewState["B_WNR"] = (object)value;
				this.SetBit(1024);
			}
		}
		/// <summary>
		/// Gets or sets the value that represents the ratio of label height in relation to its width.
		/// </summary>

		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Unit), "")]
		[Category("Appearance")]
		[Description("AspectRatio")]
		public Unit AspectRatio
		{
			get
			{
				// 2048 is AspectRatioFlag.
				if (this.IsBitSet(2048))
				{
					return (Unit)ViewState["B_AR"];
				}
				return new Unit((double)global::BarcodeDefaults.GetInstance().GetAspectRatio());
			}
			set
			{
				if (Math.Abs((double)(global::BarcodeDefaults.GetInstance().GetAspectRatio() - value.Value)) <= 0.0001 && !this.IsBitSet(2048))
				{
					return;
				}
				ViewState["B_AR"] = (object)value;
				this.SetBit(2048);
			}
		}

		// Constructors //

		public BarcodeWebStyle()
			: this(null)
		{
			// This runs after the chained constructor has stored a null bag. The bag is therefore
			// created on demand by ViewState, and this instance saves, loads and tracks it itself.
			this.ownsStateBag = true;
		}
		/// <summary>
		/// Evaluated once per instance during construction. The Resolution getter uses it as its
		/// fallback.
		/// </summary>
		private Resolution defaultResolution = global::BarcodeDefaults.GetInstance().GetResolution();

		/// <summary>
		/// Initializes a new instance of the BarcodeWebStyle class with the specified state.
		/// </summary>
		/// <param name="bag">The StateBag to which the current BarcodeWebStyle should refer.</param>
		public BarcodeWebStyle(StateBag bag)
		{
			// When an owning control passes a bag, ownsStateBag stays false: the owner saves and
			// loads the bag, and this instance only keeps its values and flags in it.
			this.viewState = bag;
			this.isTracking = false;
			this.setFlags = 0L;
			// Component declares a finalizer. Suppressing it keeps instances off the finalization
			// queue.
			GC.SuppressFinalize(this);
		}

		// Methods //

		internal void ApplyTo(BarcodeStyle style)
		{
			// Every property is read through its getter, so unset ones contribute the
			// BarcodeDefaults value. Unit properties pass only their numeric Value, cast to float.
			style.AspectRatio = (float)AspectRatio.Value;
			style.BackgroundColor = BackgroundColor;
			style.BarHeight = (float)BarHeight.Value;
			style.Dimension = this.Dimension;
			style.ForeColor = ForeColor;
			style.GraphicsUnit = GraphicsUnit;
			style.ImageFitMode = ImageFitMode;
			style.ImageHeight = (float)ImageHeight.Value;
			style.ImageWidth = (float)ImageWidth.Value;
			style.Margins = this.Margins;
			style.Resolution = this.Resolution;
			style.RotationAngle = RotationAngle;
			style.SecondaryBarHeight = (float)SecondaryBarHeight.Value;
			style.SupplementSpace = (float)SupplementSpace.Value;
			style.TextAlignment = TextAlignment;
			style.TextColor = TextColor;
			style.TextFont = TextFont.ToFont();
			style.TextSpace = (float)TextSpace.Value;
			style.TextVisible = TextVisible;
			// Each label is copied field by field from its LabelInfo into a new Label. Reading
			// BottomLabel here creates its LabelInfo if it does not exist yet.
			style.TopLabel = new Label(TopLabel.Text, TopLabel.Visible, TopLabel.TextAlignment, (float)TopLabel.Space.Value, TopLabel.ForeColor, TopLabel.Font.ToFont());
			style.BottomLabel = new Label(BottomLabel.Text, BottomLabel.Visible, BottomLabel.TextAlignment, (float)BottomLabel.Space.Value, BottomLabel.ForeColor, BottomLabel.Font.ToFont());
			style.WideNarrowRatio = (float)WideNarrowRatio.Value;
		}
		internal void ClearBit(long bit)
		{
			// Clearing the bit in both masks makes the getter return the default again and keeps
			// the bit out of the next save. The bag entry itself is left in place.
			this.trackedFlags &= ~bit;
			this.setFlags &= ~bit;
		}

		/// <summary>
		/// Sets the specified bit.
		/// </summary>
		/// <param name="bit">The bit to set.</param>
		protected internal virtual void SetBit(long bit)
		{
			// Before TrackViewState, changes count as initial state: they mark setFlags only.
			// SaveViewState therefore does not write them under the flags key unless SetDirty
			// copies them over first.
			if (this.IsTrackingViewState)
			{
				this.trackedFlags |= bit;
			}
			this.setFlags |= bit;
		}

		internal bool IsBitSet(long bit)
		{
			// Any mask can be passed. With several bits, the result is true when at least one of
			// them is set.
			return (this.setFlags & bit) != 0;
		}

		/// <summary>
		/// Loads the state of a previously saved BarcodeWebStyle.
		/// </summary>
		/// <param name="state">An Object that represents the state of a BarcodeWebStyle.</param>
		protected internal void LoadViewState(object state)
		{
			// A null state skips loading the bag but still reads the flags key, which covers a bag
			// that an owning control has already restored.
			if (state != null)
			{
				if (this.ownsStateBag)
				{
					((IStateManager)ViewState).LoadViewState(state);
				}
			}
			// The field is checked instead of the ViewState property so that no empty bag is
			// created just to look for flags.
			if (this.viewState != null)
			{
				object var = ViewState["_!NSB"];
				if (var != null)
				{
					// Restored bits replace trackedFlags and are ORed into setFlags, so properties
					// set before loading keep their bits. For example, setFlags 8 with saved flags
					// 64 gives trackedFlags 64 and setFlags 72.
					this.trackedFlags = (long)var;
					this.setFlags |= this.trackedFlags;
				}
			}
		}

		/// <summary>
		/// Resets the style to its default state.
		/// </summary>
		internal virtual void Reset()
		{
			// With a bag, this removes the entries for the set bits checked below, resets the font
			// and labels, and clears the flags key. Without a bag nothing is stored, so only
			// setFlags is cleared.
			if (this.viewState != null)
			{
				if (this.IsBitSet(WideNarrowRatioFlag))
				{
					this.ViewState.Remove("B_WNR");
				}
				if (this.IsBitSet(DimensionFlag))
				{
					this.ViewState.Remove("B_DS");
				}
				if (this.IsBitSet(GraphicsUnitFlag))
				{
					this.ViewState.Remove("B_GU");
				}
				if (this.IsBitSet(2048))
				{
					this.ViewState.Remove("B_AR");
				}
				if (this.IsBitSet(281474976710656L))
				{
					this.ViewState.Remove("B_MR");
				}
				if (this.IsBitSet(562949953421312L))
				{
					this.ViewState.Remove("B_RL");
				}
				if (this.IsBitSet(TextVisibleFlag))
				{
					this.ViewState.Remove("B_TV");
				}
				if (this.IsBitSet(32L))
				{
					this.ViewState.Remove("B_IW");
				}
				if (this.IsBitSet(16L))
				{
					this.ViewState.Remove("B_IH");
				}
				if (this.IsBitSet(BackgroundColorFlag))
				{
					this.ViewState.Remove("B_BC");
				}
				if (this.IsBitSet(ImageFitModeFlag))
				{
					this.ViewState.Remove("B_IFM");
				}
				if (this.IsBitSet(64))
				{
					this.ViewState.Remove("B_BH");
				}
				if (this.IsBitSet(ForeColorFlag))
				{
					this.ViewState.Remove("B_FC");
				}
				if (this.IsBitSet(TextColorFlag))
				{
					this.ViewState.Remove("B_TC");
				}
				if (this.IsBitSet(RotationAngleFlag))
				{
					this.ViewState.Remove("B_RA");
				}
				if (this.textFont != null)
				{
					this.textFont.Reset();
					this.textFont = null;
				}
				if (this.IsBitSet(TextAlignmentFlag))
				{
					this.ViewState.Remove("B_TA");
				}
				if (this.IsBitSet(144115188075855872L))
				{
					this.ViewState.Remove("B_SH");
				}
				if (this.topLabel != null)
				{
					this.topLabel.Reset();
				}
				if (this.bottomLabel != null)
				{
					this.bottomLabel.Reset();
				}
				// Removing the key and zeroing trackedFlags means the next SaveViewState writes no
				// flags until a property is set again.
				this.ViewState.Remove("_!NSB");
				this.trackedFlags = 0L;
			}
			// This is cleared even when there is no bag, so every getter falls back to
			// BarcodeDefaults afterwards.
			this.setFlags = 0L;
		}

		/// <summary>
		/// Saves the current state of the BarcodeWebStyle.
		/// </summary>
		/// <returns>An Object that contains the current state of the BarcodeWebStyle.</returns>
		protected internal virtual object SaveViewState()
		{
			if (this.viewState != null)
			{
				// A zero mask writes nothing, so a style without tracked changes adds no flags key
				// to the bag.
				if (this.trackedFlags != 0L)
				{
					ViewState["_!NSB"] = this.trackedFlags;
				}
				// A borrowed bag is saved by its owner, so null is returned here. The flags
				// written above still travel in that shared bag.
				if (this.ownsStateBag)
				{
					return ((IStateManager)ViewState).SaveViewState();
				}
			}
			return null;
		}

		/// <summary>
		/// Reloads the style state.
		/// </summary>
		public void SetDirty()
		{
			// Every bag entry is marked dirty and all set bits are treated as tracked, so the next
			// SaveViewState persists the whole style, including values set before tracking began.
			// Reading ViewState creates a bag if none exists.
			ViewState.SetDirty(true);
			this.trackedFlags = this.setFlags;
		}

		void IStateManager.LoadViewState(object state)
		{
			// The explicit interface members forward to protected virtual methods so that
			// subclasses can override the state handling.
			LoadViewState(state);
		}

		object IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			TrackViewState();
		}

		/// <summary>
		/// Causes the BarcodeWebStyle to track changes to its state.
		/// </summary>
		protected internal virtual void TrackViewState()
		{
			// A borrowed bag is tracked by its owner. isTracking is set either way, so SetBit
			// starts filling trackedFlags.
			if (this.ownsStateBag)
			{
				((IStateManager)ViewState).TrackViewState();
			}
			this.isTracking = true;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsEmpty
		{
			get
			{
				// This looks only at setFlags, not at the bag's contents, so it is true before any
				// property is stored and again after Reset.
				return this.setFlags == 0L;
			}
		}

		protected bool IsTrackingViewState
		{
			get
			{
				return this.isTracking;
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return IsTrackingViewState;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal StateBag ViewState
		{
			get
			{
				if (this.viewState == null)
				{
					// StateBag(false) makes key lookup case-sensitive. A bag created after
					// tracking has begun starts tracking at once, so later writes are saved.
					this.viewState = new StateBag(false);
					if (IsTrackingViewState)
					{
						((IStateManager)this.viewState).TrackViewState();
					}
				}
				return this.viewState;
			}
		}
	}
}
