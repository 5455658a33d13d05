/*
 * Holds one cell's formatting: apply flags, ids into the stylesheet, and border, fill, font and
 * number-format parts that are looked up lazily. A constructor picks a prototype from the list
 * returned by the stylesheet's c(), then copies the prototype's settings in through
 * SheetXmlConverter.CopyCellFormat. IsDirty later compares the format against that prototype. Each
 * part getter resolves its id against this format's stylesheet on first read and caches the
 * result. A handler installed through IChangeNotifier.a(handler) is passed on to parts that
 * already exist and to parts created later, and the setters call it when a value really changes.
 */
using System;
using Valrozo.Documents.Spreadsheets;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// A CellFormat defines the formatting attributes of a Cell.
	/// </summary>
	public class CellFormat : IChangeNotifier
	{
		/// <summary>
		/// Created empty on first read of Alignment, never looked up in the stylesheet.
		/// </summary>
		Alignment alignment;
		/// <summary>
		/// Cached parts stay null until their getter runs or a setter assigns them; Equals and the
		/// Is...Dirty/Changed checks read these fields directly rather than through the getters.
		/// </summary>
		internal CellBorder borderPart;
		internal Fill fillPart;
		internal Font fontPart;
		internal NumberingFormat numberingFormatPart;

		/// <summary>
		/// Null while detached; the setters and the lazy getters check it before calling it or
		/// handing it to a part.
		/// </summary>
		ChangeHandler changedHandler;
		bool? applyAlignment;
		bool? applyBorder;
		bool? applyFill;
		bool? applyFont;
		bool? applyNumberFormat;
		bool? applyProtection;
		/// <summary>
		/// Nullable ids into the stylesheet's lists; HasSameSettings compares these ids instead of
		/// the parts they resolve to.
		/// </summary>
		int? borderId;
		int? fillId;
		int? fontId;
		int? formatId;
		int? numberFormatId;
		bool? pivotButton;
		bool? quotePrefix;

		BoolPair protection;

		Stylesheet2 stylesheet;
		/// <summary>
		/// The format this one was copied from at construction; IsDirty measures changes against
		/// it.
		/// </summary>
		CellFormat prototype;

		/// <summary>
		/// Creates a CellFormat object.
		/// </summary>
		public CellFormat()
		{
			// Without a stylesheet argument, Stylesheet2.dgw and element 0 of its c() list are
			// used.
			this.Stylesheet = Stylesheet2.dgw;
			this.Prototype = this.Stylesheet.c()[ 0 ];
			// The copy runs after Prototype is set, so the fields start as the prototype's values.
			SheetXmlConverter.CopyCellFormat(this.Prototype, this);
		}

		/// <summary>
		/// Creates a CellFormat object.
		/// </summary>
		internal CellFormat(int id)
		{
		}

		/// <summary>
		/// Out-of-range ids fall back to element 0: with formatId 3 and a c() list of two entries,
		/// 2 &gt; 3 fails and the prototype is element 0. A null formatId also takes element 0.
		/// </summary>
		internal CellFormat(Nullable<int> formatId, Stylesheet2 stylesheet)
		{
			this.FormatId = formatId;
			// A null stylesheet is replaced before any lookup, so the c() calls below do not run
			// on null.
			this.Stylesheet = stylesheet ?? Stylesheet2.dgw;
			if ( !formatId.HasValue )
				this.Prototype = this.Stylesheet.c()[ 0 ];
			else if ( this.Stylesheet.c().Count > formatId.Value )
				this.Prototype = this.Stylesheet.c()[ formatId.Value ];
			else
				this.Prototype = this.Stylesheet.c()[ 0 ];

			SheetXmlConverter.CopyCellFormat(this.Prototype, this);
		}

		internal Nullable<bool> ApplyAlignment { get { return this.applyAlignment; } set { this.applyAlignment = value; } }
		internal Nullable<bool> ApplyBorder { get { return this.applyBorder; } set { this.applyBorder = value; } }
		internal Nullable<bool> ApplyFill { get { return this.applyFill; } set { this.applyFill = value; } }
		internal Nullable<bool> ApplyFont { get { return this.applyFont; } set { this.applyFont = value; } }
		internal Nullable<bool> ApplyNumberFormat { get { return this.applyNumberFormat; } set { this.applyNumberFormat = value; } }
		internal Nullable<bool> ApplyProtection { get { return this.applyProtection; } set { this.applyProtection = value; } }
		internal Nullable<int> BorderId { get { return this.borderId; } set { this.borderId = value; } }
		internal Nullable<int> FillId { get { return this.fillId; } set { this.fillId = value; } }
		internal Nullable<int> FontId { get { return this.fontId; } set { this.fontId = value; } }
		internal Nullable<int> FormatId { get { return this.formatId; } set { this.formatId = value; } }
		internal Nullable<int> NumberFormatId { get { return this.numberFormatId; } set { this.numberFormatId = value; } }
		internal Nullable<bool> PivotButton { get { return this.pivotButton; } set { this.pivotButton = value; } }
		internal Nullable<bool> QuotePrefix { get { return this.quotePrefix; } set { this.quotePrefix = value; } }

		/// <summary>
		/// Returns the Alignment.
		/// </summary>
		public Alignment Alignment
		{
			get
			{
				// The handler is attached only if one is already installed; a later a(handler)
				// reaches this alignment through the forwarding in IChangeNotifier.a.
				if ( this.alignment == null )
				{
					this.alignment = new Alignment();
					if ( this.changedHandler != null )
						((IChangeNotifier) this.alignment).a(this.changedHandler);
				}
				return this.alignment;
			}
			set
			{
				// The handler fires only when a different object is assigned, and it also fires
				// when null is assigned; the new alignment is attached after the call.
				if ( value != this.alignment )
				{
					this.alignment = value;
					if ( this.changedHandler != null )
					{
						this.changedHandler();
						if ( this.alignment != null )
							((IChangeNotifier) this.alignment).a(this.changedHandler);
					}
				}
			}
		}

		internal BoolPair Protection { get { return this.protection; } set { this.protection = value; } }

		/// <summary>
		/// Gets or sets the border.
		/// </summary>
		/// <value>The border.</value>
		public CellBorder Border
		{
			get
			{
				if ( this.borderPart == null )
				{
					// e() receives the nullable BorderId as is. If it returns null, element 0 from
					// Stylesheet2.dgw is used, so after this block the getter does not return
					// null.
					this.borderPart = this.stylesheet.e(this.BorderId);
					if ( this.borderPart == null )
						this.borderPart = Stylesheet2.dgw.e(0);
					if ( this.changedHandler != null )
						((IChangeNotifier) this.borderPart).a(this.changedHandler);
				}
				return this.borderPart;
			}
			set
			{
				if ( value != this.borderPart )
				{
					this.borderPart = value;
					if ( this.changedHandler != null )
					{
						this.changedHandler();
						if ( this.borderPart != null )
							((IChangeNotifier) this.borderPart).a(this.changedHandler);
					}
				}
			}
		}

		/// <summary>
		/// Returns the Fill.
		/// </summary>
		public Fill Fill
		{
			get
			{
				if ( this.fillPart == null )
				{
					// Same lookup-then-fallback pattern as Border, using f() and FillId.
					this.fillPart = this.stylesheet.f(this.FillId);
					if ( this.fillPart == null )
						this.fillPart = Stylesheet2.dgw.f(0);
					if ( this.changedHandler != null )
						((IChangeNotifier) this.fillPart).a(this.changedHandler);
				}
				return this.fillPart;
			}
			set
			{
				if ( value != this.fillPart )
				{
					this.fillPart = value;
					if ( this.changedHandler != null )
					{
						this.changedHandler();
						if ( this.fillPart != null )
							((IChangeNotifier) this.fillPart).a(this.changedHandler);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the font.
		/// </summary>
		/// <value>The font.</value>
		public Font Font
		{
			get
			{
				if ( this.fontPart == null )
				{
					// Same lookup-then-fallback pattern as Border, using h() and FontId.
					this.fontPart = this.stylesheet.h(this.FontId);
					if ( this.fontPart == null )
						this.fontPart = Stylesheet2.dgw.h(0);
					if ( this.changedHandler != null )
						((IChangeNotifier) this.fontPart).a(this.changedHandler);
				}
				return this.fontPart;
			}
			set
			{
				if ( value != this.fontPart )
				{
					this.fontPart = value;
					if ( this.changedHandler != null )
					{
						this.changedHandler();
						if ( this.fontPart != null )
							((IChangeNotifier) this.fontPart).a(this.changedHandler);
					}
				}
			}
		}

		internal NumberingFormat NumberingFormat
		{
			get
			{
				// Unlike the other parts, there is no fallback and no handler attachment here, so
				// the cached value can stay null if d() returns null.
				if ( this.numberingFormatPart == null )
					this.numberingFormatPart = this.stylesheet.d(this.NumberFormatId);
				return this.numberingFormatPart;
			}
			set { this.numberingFormatPart = value; }
		}

		public string FormatCode
		{
			get { return this.NumberingFormat.FormatCode; }
			set
			{
				// The change is written into the NumberingFormat object itself; the handler fires
				// only when the code text differs.
				if ( value != this.NumberingFormat.FormatCode )
				{
					this.NumberingFormat.FormatCode = value;
					if ( this.changedHandler != null )
						this.changedHandler();
				}
			}
		}

		internal Stylesheet2 Stylesheet
		{
			get { return this.stylesheet; }
			set { this.stylesheet = value; }
		}

		internal CellFormat Prototype
		{
			get { return this.prototype; }
			set { this.prototype = value; }
		}

		/// <summary>
		/// True as soon as any compared value differs from the prototype, for example a changed
		/// Tint inside the cached fill.
		/// </summary>
		internal bool IsDirty { get { return !this.Equals(this.Prototype); } }

		/// <summary>
		/// Compares flags, alignment and protection, then the cached parts. FormatId and the part
		/// ids are not compared here.
		/// </summary>
		public override bool Equals(object obj)
		{
			CellFormat other = obj as CellFormat;
			if ( other == null )
				return false;

			if ( this.ApplyAlignment != other.ApplyAlignment )
				return false;
			if ( this.ApplyBorder != other.ApplyBorder )
				return false;
			if ( this.ApplyFill != other.ApplyFill )
				return false;
			if ( this.ApplyFont != other.ApplyFont )
				return false;
			if ( this.ApplyNumberFormat != other.ApplyNumberFormat )
				return false;
			if ( this.ApplyProtection != other.ApplyProtection )
				return false;
			if ( this.PivotButton != other.PivotButton )
				return false;
			if ( this.QuotePrefix != other.QuotePrefix )
				return false;
			// Reading Alignment on both sides creates an empty alignment on each format that had
			// none, so this comparison can change state.
			if ( !Alignment.AreEquivalent(this.Alignment, other.Alignment) )
				return false;
			if ( this.Protection == null && other.Protection != null )
				return false;
			if ( this.Protection != null && !this.Protection.Equals(other.Protection) )
				return false;
			// Raw fields are compared, so a format whose Fill was read and one whose Fill was
			// never read compare unequal even when both have the same FillId.
			if ( this.fillPart == null && other.fillPart != null )
				return false;
			if ( this.fillPart != null && !this.fillPart.Equals(other.fillPart) )
				return false;
			if ( this.fontPart == null && other.fontPart != null )
				return false;
			if ( this.fontPart != null && !this.fontPart.Equals(other.fontPart) )
				return false;
			if ( this.borderPart == null && other.borderPart != null )
				return false;
			if ( this.borderPart != null && !this.borderPart.Equals(other.borderPart) )
				return false;
			if ( this.numberingFormatPart == null && other.numberingFormatPart != null )
				return false;
			if ( this.numberingFormatPart != null && !this.numberingFormatPart.Equals(other.numberingFormatPart) )
				return false;

			return true;
		}

		/// <summary>
		/// Like Equals, but it compares FillId, FontId, BorderId and NumberFormatId instead of the
		/// parts, so fill, font, border and number format are not loaded. Alignment is still read
		/// and may be created.
		/// </summary>
		internal bool HasSameSettings(CellFormat other)
		{
			if ( other == null )
				return false;
			if ( this.ApplyAlignment != other.ApplyAlignment )
				return false;
			if ( this.ApplyBorder != other.ApplyBorder )
				return false;
			if ( this.ApplyFill != other.ApplyFill )
				return false;
			if ( this.ApplyFont != other.ApplyFont )
				return false;
			if ( this.ApplyNumberFormat != other.ApplyNumberFormat )
				return false;
			if ( this.ApplyProtection != other.ApplyProtection )
				return false;
			if ( this.PivotButton != other.PivotButton )
				return false;
			if ( this.QuotePrefix != other.QuotePrefix )
				return false;
			if ( !Alignment.AreEquivalent(this.Alignment, other.Alignment) )
				return false;
			if ( this.Protection == null && other.Protection != null )
				return false;
			if ( this.Protection != null && !this.Protection.Equals(other.Protection) )
				return false;

			if ( this.FillId != other.FillId )
				return false;
			if ( this.FontId != other.FontId )
				return false;
			if ( this.BorderId != other.BorderId )
				return false;
			if ( this.NumberFormatId != other.NumberFormatId )
				return false;
			return true;
		}

		internal bool IsNumberingFormatChanged()
		{
			// A part that was never read or assigned is null here, so it reports no change.
			return ( this.numberingFormatPart != null && this.numberingFormatPart.IsChanged );
		}

		internal bool IsBorderDirty()
		{
			return ( this.borderPart != null && this.borderPart.IsDirty );
		}

		internal bool IsFillChanged()
		{
			return ( this.fillPart != null && this.fillPart.IsChanged );
		}

		internal bool IsFontDirty()
		{
			return ( this.fontPart != null && this.fontPart.IsDirty );
		}

		internal CellFormat Copy()
		{
			// The constructor first fills the new format from the default prototype, then
			// CopyCellFormat copies this format's values over it.
			CellFormat format = new CellFormat();
			SheetXmlConverter.CopyCellFormat(this, format);
			return format;
		}

		internal bool IsNumberFormatDefined()
		{
			// Passes the nullable id straight to the stylesheet's a(); the four Is...Defined
			// methods follow this pattern with b(), g() and c().
			return this.stylesheet.a(this.NumberFormatId);
		}

		internal bool IsBorderDefined()
		{
			return this.stylesheet.b(this.BorderId);
		}

		internal bool IsFillDefined()
		{
			return this.stylesheet.g(this.FillId);
		}

		internal bool IsFontDefined()
		{
			return this.stylesheet.c(this.FontId);
		}

		#region IChangeNotifier Members

		void IChangeNotifier.a(ChangeHandler handler)
		{
			// A null handler is ignored, so a handler that is already installed stays in place.
			if ( handler == null )
				return;
			this.changedHandler = handler;
			// Only parts that already exist are attached here; the numbering format is never given
			// the handler.
			if ( this.fillPart != null )
				((IChangeNotifier) this.fillPart).a(handler);
			if ( this.borderPart != null )
				((IChangeNotifier) this.borderPart).a(handler);
			if ( this.alignment != null )
				((IChangeNotifier) this.alignment).a(handler);
			if ( this.fontPart != null )
				((IChangeNotifier) this.fontPart).a(handler);
		}

		void IChangeNotifier.a()
		{
			// Parts are detached before the field is cleared; a part created later gets no handler
			// until a(handler) runs again.
			if ( this.fillPart != null )
				((IChangeNotifier) this.fillPart).a();
			if ( this.borderPart != null )
				((IChangeNotifier) this.borderPart).a();
			if ( this.alignment != null )
				((IChangeNotifier) this.alignment).a();
			if ( this.fontPart != null )
				((IChangeNotifier) this.fontPart).a();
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
