/*
 * Holds a barcode control's font settings in the owning BarcodeWebStyle rather than in fields of
 * its own. Each of seven properties is kept in the owner's ViewState under the prefix plus a short
 * suffix, and a matching bit in the owner's flags marks whether that entry is present. Getters
 * return the stored value when its bit is set and otherwise fall back to the font from
 * BarcodeDefaults, except Overline, which falls back to false. All setters but Overline's drop the
 * entry and clear the bit when given the default font's value. CopyFrom, MergeWith, Reset and
 * ClearDefaults act on these bits, and ToFont builds a System.Drawing.Font from the result.
 */
namespace Valrozo.Barcodes.Web
{
	using System;
	using System.Drawing;
	using System.Security.Permissions;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// ExpandableObjectConverter lets a property grid show this object as an expandable node with
	/// the properties below as children.
	/// </summary>
	[
	AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal),
	TypeConverter(typeof(ExpandableObjectConverter))
	]
	public sealed class FontInfo
	{
		#region Constructors and components
		/// <summary>
		/// Indexes into staten: A Names, B Size, C Bold, D Italic, E Underline, F Overline, G
		/// Strikeout; the numeric calls Bit(0) to Bit(6) elsewhere use the same mapping.
		/// </summary>
		private const int StateA = 0;
		private const int StateB = 1;
		private const int StateC = 2;
		private const int StateD = 3;
		private const int StateE = 4;
		private const int StateF = 5;
		private const int StateG = 6;

		/// <summary>
		/// Owner of both the ViewState entries and the flag bits that every property reads and
		/// writes.
		/// </summary>
		private BarcodeWebStyle   owner;
		private string            prefix;
		/// <summary>
		/// Seven bit masks, one per property in the index order above, passed to the owner's
		/// IsBitSet, SetBit and ClearBit.
		/// </summary>
		private long[]            staten;
		
		/// <summary>
		/// Uses seven consecutive single-bit masks, 0x2000 up to 0x80000, so the flags sit in one
		/// contiguous run of the owner's bit set.
		/// </summary>
		internal FontInfo(BarcodeWebStyle owner, string prefix)
		{
			this.owner   = owner;
			this.prefix  = prefix;
			this.staten  = new long[]{(long)0x2000,(long)0x4000,(long)0x8000,(long)0x10000,(long)0x20000,(long)0x40000,(long)0x80000};
		}
		
		/// <summary>
		/// The caller's mask array is kept as given, not copied, and must have at least seven
		/// entries because Bit is called with indexes 0 to 6.
		/// </summary>
		internal FontInfo(BarcodeWebStyle owner, string prefix, long[] staten)
		{
			this.owner   = owner;
			this.prefix  = prefix;
			this.staten  = staten;
		}

		/// <summary>
		/// The prefix keeps the view-state keys of several FontInfo objects on one owner apart;
		/// with prefix "X", Bold is stored under "XF_B".
		/// </summary>
		private string Key(string s)
		{
			return prefix + s;
		}
		
		private long Bit(int i)
		{
			return staten[i];
		}
		#endregion

		#region Properties
		/// <summary>
		/// True only when none of the seven flags is set, that is, when every property shows its
		/// fallback value.
		/// </summary>
		public bool IsEmpty 
		{
			get
			{
				if (owner.IsBitSet(Bit(0))) return false;
				if (owner.IsBitSet(Bit(1))) return false;
				if (owner.IsBitSet(Bit(2))) return false;
				if (owner.IsBitSet(Bit(3))) return false;
				if (owner.IsBitSet(Bit(4))) return false;
				if (owner.IsBitSet(Bit(5))) return false;
				return !owner.IsBitSet(Bit(6));
			}
		}

		/// <summary>
		/// Resets each property whose current value is empty or false; for a boolean stored as
		/// false this removes the entry, so the property then reads the default font's value.
		/// </summary>
		public void ClearDefaults()
		{
			if (Names.Length==0)            ResetNames();
			if (Size==FontUnit.Empty)       ResetSize();
			if (!Bold)                      ResetBold();
			if (!Italic)                    ResetItalic();
			if (!Underline)                 ResetUnderline();
			if (!Overline)                  ResetOverline();
			if (!Strikeout)                 ResetStrikeout();
		}
		
		/// <summary>
		/// Copies only properties whose flag is set on the source owner, testing it with this
		/// instance's masks; going through the setters means a copied value equal to the default is
		/// reset here rather than stored.
		/// </summary>
		public void CopyFrom(FontInfo f)
		{
			if (f!=null)
			{
				BarcodeWebStyle sourcestate = f.Owner;

				if (sourcestate.IsBitSet(Bit(0))) Names     = f.Names;
				// An empty source Size is not copied even when flagged.
				if (sourcestate.IsBitSet(Bit(1)) && (f.Size!=FontUnit.Empty)) Size = f.Size;
				if (sourcestate.IsBitSet(Bit(2))) Bold      = f.Bold;
				if (sourcestate.IsBitSet(Bit(3))) Italic    = f.Italic;
				if (sourcestate.IsBitSet(Bit(5))) Overline  = f.Overline;
				if (sourcestate.IsBitSet(Bit(6))) Strikeout = f.Strikeout;
				if (sourcestate.IsBitSet(Bit(4))) Underline = f.Underline;
			}
		}

		/// <summary>
		/// Fills in only properties this object has not set itself, so values already set here win
		/// over the source.
		/// </summary>
		public void MergeWith(FontInfo f)
		{
			BarcodeWebStyle thisstate = Owner;

			if (f!=null)
			{
				BarcodeWebStyle sourcestate = f.Owner;

				if (sourcestate.IsBitSet(Bit(0)) && !thisstate.IsBitSet(Bit(0))) Names = f.Names;
				// Size is also taken from the source when this object's Size is FontUnit.Empty,
				// even if flagged here.
				if (sourcestate.IsBitSet(Bit(1)) && (!thisstate.IsBitSet(Bit(1)) || (Size==FontUnit.Empty))) Size = f.Size;
				if (sourcestate.IsBitSet(Bit(2)) && !thisstate.IsBitSet(Bit(2))) Bold      = f.Bold;
				if (sourcestate.IsBitSet(Bit(3)) && !thisstate.IsBitSet(Bit(3))) Italic    = f.Italic;
				if (sourcestate.IsBitSet(Bit(5)) && !thisstate.IsBitSet(Bit(5))) Overline  = f.Overline;
				if (sourcestate.IsBitSet(Bit(6)) && !thisstate.IsBitSet(Bit(6))) Strikeout = f.Strikeout;
				if (sourcestate.IsBitSet(Bit(4)) && !thisstate.IsBitSet(Bit(4))) Underline = f.Underline;
			}
		}

		/// <summary>
		/// Clears every flagged property so all getters fall back to their defaults.
		/// </summary>
		public void Reset()
		{
			if (Owner.IsBitSet(Bit(0))) ResetNames();
			if (Owner.IsBitSet(Bit(1))) ResetSize();
			if (Owner.IsBitSet(Bit(2))) ResetBold();
			if (Owner.IsBitSet(Bit(3))) ResetItalic();
			if (Owner.IsBitSet(Bit(4))) ResetUnderline();
			if (Owner.IsBitSet(Bit(5))) ResetOverline();
			if (Owner.IsBitSet(Bit(6))) ResetStrikeout();
		}

		/// <summary>
		/// Each Reset method removes the view-state entry and clears the flag together, keeping the
		/// bit and the entry in step.
		/// </summary>
		private void ResetBold()
		{
			Owner.ViewState.Remove(Key("F_B"));
			Owner.ClearBit(Bit(2));		
		}

		private void ResetSize()
		{
			Owner.ViewState.Remove(Key("F_S"));
			Owner.ClearBit(Bit(1));		
		}

		private void ResetItalic()
		{
			Owner.ViewState.Remove(Key("F_I"));
			Owner.ClearBit(Bit(3));		
		}

		private void ResetNames()
		{
			Owner.ViewState.Remove(Key("F_N"));
			Owner.ClearBit(Bit(0));		
		}
		
		private void ResetOverline()
		{
			Owner.ViewState.Remove(Key("F_O"));
			Owner.ClearBit(Bit(5));		
		}
		
		private void ResetStrikeout()
		{
			Owner.ViewState.Remove(Key("F_St"));
			Owner.ClearBit(Bit(6));		
		}
		
		private void ResetUnderline()
		{
			Owner.ViewState.Remove(Key("F_U"));
			Owner.ClearBit(Bit(4));		
		}

		private bool IsBoldSet()
		{
			return Owner.IsBitSet(Bit(StateC));
		}
		
		private bool IsItalicSet()
		{
			return Owner.IsBitSet(Bit(StateD));
		}
		
		private bool HasNames()
		{
			return Names.Length>0;
		}
		
		private bool IsOverlineSet()
		{
			return Owner.IsBitSet(Bit(StateF));
		}
		
		private bool IsStrikeoutSet()
		{
			return Owner.IsBitSet(Bit(StateG));
		}
		
		private bool IsUnderlineSet()
		{
			return Owner.IsBitSet(Bit(StateE));
		}		

		/// <summary>
		/// Joins the name and the invariant-culture size, for example "Arial, 10pt"; if either part
		/// is empty only the other is returned.
		/// </summary>
		public override string ToString()
		{
			FontUnit fu = Size;

			string sr = fu.ToString(System.Globalization.CultureInfo.InvariantCulture);

			string sn = Name;

			if ((sn.Length>0)&&(sr.Length>0))
			{
				return sn + ", " + sr;
			}
			else
			{
				return (sn.Length==0)?sr:sn;
			}
		}
		
		[
		DefaultValue(false), 
		Category("Appearance"),
		Description("Bold"),
		NotifyParentProperty(true)
		]
		public bool Bold
		{
			get
			{
				// The unboxing cast relies on the flag being set only when a bool was stored under
				// this key.
				if (IsBoldSet()) return (bool)Owner.ViewState[Key("F_B")];
				return BarcodeDefaults.GetInstance().GetFont().Bold;
			}
			set
			{
				// Setting the default font's value removes any stored entry instead of storing a
				// copy of it.
				if (BarcodeDefaults.GetInstance().GetFont().Bold==value)
				{ ResetBold(); return; }
				
				Owner.ViewState[Key("F_B")]=value;
				Owner.SetBit(Bit(StateC));
			}
		}
		
		[
		DefaultValue(false),
		Category("Appearance"),
		Description("Italic"),
		NotifyParentProperty(true)
		]
		public bool Italic
		{
			get
			{
				if (IsItalicSet()) return (bool)Owner.ViewState[Key("F_I")];
				return BarcodeDefaults.GetInstance().GetFont().Italic;
			}
			set
			{
				if (value==BarcodeDefaults.GetInstance().GetFont().Italic)
				{ ResetItalic(); return; }
				
				Owner.ViewState[Key("F_I")]=value;
				Owner.SetBit(Bit(StateD));
			}
		}

		[
		DefaultValue(""), 
		Category("Appearance"),
		Description("FontInfo_Name"), 
		NotifyParentProperty(true),
		TypeConverter(typeof(System.Drawing.FontConverter.FontNameConverter)),
		Editor("System.Drawing.Design.FontNameEditor, System.Drawing.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public string Name
		{
			// Returns the first of Names, or an empty string only when Names is an empty array.
			get
			{
				string[] fns = Names;

				return (fns.Length>0)?fns[0]:string.Empty;
			}
			set
			{
				if (value==null)
					throw new ArgumentNullException("value");
				
				// An empty name stores a null array, which the Names getter turns back into the
				// default font's name.
				if (value.Length==0)
				{
					Names = null;
				}
				else
				{
					string[] names = new string[1];
					names[0] = value;
					Names = names;
				}
			}
		}
		
		[
		Category("Appearance"),
		Description("Names"),
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.Repaint),
		TypeConverter(typeof(System.Web.UI.WebControls.FontNamesConverter)),
		Editor("System.Windows.Forms.Design.StringArrayEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))
		]
		public string[] Names
		{
			get
			{
				// A stored null, or no flag, gives a one-element array holding the default font's
				// name.
				string[] names = (Owner.IsBitSet(Bit(StateA))) ? ((string[])Owner.ViewState[Key("F_N")]) : null;
				return names ?? new string[]{BarcodeDefaults.GetInstance().GetFont().Name};
			}
			set
			{
				// A single name equal to the default font's name is not stored and clears any
				// stored names. Any other array, including null or an empty array,
				// is stored and flagged.
				if ((value!=null) && (value.Length==1) && value[0].Equals(BarcodeDefaults.GetInstance().GetFont().Name))
				{ ResetNames(); return; }
				
				Owner.ViewState[Key("F_N")]=value;
				Owner.SetBit(Bit(StateA));
			}
		}
		
		[
		DefaultValue(typeof(FontUnit), ""), 
		Category("Appearance"),
		Description("Size"),
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public FontUnit Size
		{
			get
			{
				return (Owner.IsBitSet(Bit(StateB))) ? 
					(FontUnit)Owner.ViewState[Key("F_S")] : 
					new FontUnit(BarcodeDefaults.GetInstance().GetFont().Size);
			}
			set
			{
				// Only negative unit-typed sizes are rejected; named sizes such as FontSize.Large
				// pass this check.
				if ((value.Type==FontSize.AsUnit) && (value.Unit.Value < 0))
					throw new ArgumentOutOfRangeException();

				// Sizes within 0.0001 of the default font's size count as equal and clear the
				// stored entry; with a default of 8.25, a value of 8.25 resets and 10 is stored.
				if (!(Math.Abs(BarcodeDefaults.GetInstance().GetFont().Size - value.Unit.Value) > 0.0001))
				{ ResetSize(); return; }
			
				Owner.ViewState[Key("F_S")]=value;
				Owner.SetBit(Bit(StateB));
			}
		}
		
		[
		DefaultValue(false), 
		Category("Appearance"),
		Description("Strikeout"),
		NotifyParentProperty(true)
		]
		public bool Strikeout
		{
			get
			{
				if (IsStrikeoutSet()) return (bool)Owner.ViewState[Key("F_St")];
				return BarcodeDefaults.GetInstance().GetFont().Strikeout;
			}
			set
			{
				if (BarcodeDefaults.GetInstance().GetFont().Strikeout==value)
				{ ResetStrikeout(); return; }
				
				Owner.ViewState[Key("F_St")]=value;
				Owner.SetBit(Bit(StateG));
			}
		}

		[
		DefaultValue(false), 
		Category("Appearance"),
		Description("Underline"),
		NotifyParentProperty(true)
		]
		public bool Underline
		{
			get
			{
				if (IsUnderlineSet()) return (bool)Owner.ViewState[Key("F_U")];
				return BarcodeDefaults.GetInstance().GetFont().Underline;
			}
			set
			{
				if (BarcodeDefaults.GetInstance().GetFont().Underline==value)
				{ ResetUnderline(); return; }
				
				Owner.ViewState[Key("F_U")]=value;
				Owner.SetBit(Bit(StateE));
			}
		}
		
		[
		DefaultValue(false), 
		Category("Appearance"),
		Description("Overline"),
		NotifyParentProperty(true)
		]
		public bool Overline
		{
			get
			{
				// Unlike the other properties, an unset Overline reads false, and its setter
				// always stores and flags the value.
				return (Owner.IsBitSet(Bit(StateF))) ? ((bool)Owner.ViewState[Key("F_O")]) : false;
			}
			set
			{
				Owner.ViewState[Key("F_O")]=value;
				Owner.SetBit(Bit(StateF));
			}
		}
		
		internal BarcodeWebStyle Owner
		{
			get 
			{
				return owner;
			}
		}
		#endregion
		
		#region Helpers
		internal Font ToFont()
		{
			// Starts with the four styles System.Drawing supports and removes each one that is
			// off; Overline has no FontStyle member and is not used.
			FontStyle fs = FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout;

			if (!Bold)      fs &= ~FontStyle.Bold;
			if (!Italic)    fs &= ~FontStyle.Italic;
			if (!Underline) fs &= ~FontStyle.Underline;
			if (!Strikeout) fs &= ~FontStyle.Strikeout;

			// Only the numeric part of a unit-typed Size is used, as points; other sizes take the
			// default font's size.
			return new Font(Name, (Size.Type==FontSize.AsUnit) ? (float)Size.Unit.Value : BarcodeDefaults.GetInstance().GetFont().Size, fs);
		}
		
		public FontInfo Parse(Font f)
		{			
			// The new object shares this owner and prefix but uses the default masks, so its
			// property assignments write into the owner's view state and flags; Overline is not
			// assigned.
			return new FontInfo(owner, prefix)
			{
				Bold      = f.Bold,
				Italic    = f.Italic,
				Size      = new FontUnit(f.Size),
				Strikeout = f.Strikeout,
				Underline = f.Underline,
				Name      = f.Name
			};
		}		
		#endregion
	}
}
