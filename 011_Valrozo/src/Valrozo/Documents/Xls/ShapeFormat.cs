/*
 * Holds the line and fill formatting of a shape, reads it from attribute records and writes it
 * back. TryReadProperty sends each record by key to a field, first through TryReadLayoutProperty,
 * and turns raw integers into points, fractions and enum values. WriteTo writes the same keys with
 * the inverse conversions. Border kinds are matched by name against a static table of
 * length-prefixed byte strings, built once in the static constructor. The document bound from the
 * wrapped target is passed to colour reading and colour-index conversion, and the setters also
 * mark the shape visible.
 */
using System;
using System.Drawing;
using System.IO;

namespace Valrozo.Documents.Xls
{
	internal class ShapeFormat : ProxyWrapper, IStyleable
	{
		private const int MaxLineWidth = 1584;

		private const double EmuPerPoint = 12700.0;

		private const int NameTableSize = 5088;

		private Color fillColor;

		private bool isCustom;

		private PatternType pattern;

		private TabKind placement;

		private ReadMode orientation;

		private Document2 document;

		private SplitMode mode;

		private PatternType style;

		private TabKind alignment;

		private ReadMode direction;

		private Color borderColor;

		/// <summary>
		/// Concatenated entries, each one length byte followed by that many name bytes; an entry's
		/// 1-based position is its BorderKind value, and a name longer than 255 bytes cannot be
		/// described by its length byte.
		/// </summary>
		private static byte[] borderKindNames;

		private BorderKind customData;

		private ThicknessType thickness;

		private double transparency;

		private bool isVisible;

		private double lineWidth;

		/// <summary>
		/// Builds entries for indices 1 to 48 from the Module.Decode result with the index
		/// appended; their bytes plus one length byte each must fit the 5088 bytes allocated, or
		/// the copy throws.
		/// </summary>
		static ShapeFormat()
		{
			borderKindNames = new byte[5088];
			int position = 0;
			int index = 1;
			while (index < 49)
			{
				byte[] bytes = PatternFill.GetCachedBytes(Module.Decode("", 16) + index);
				borderKindNames[position] = (byte)bytes.Length;
				position++;
				bytes.CopyTo(borderKindNames, position);
				position += bytes.Length;
				index++;
			}
		}

		public ShapeFormat(OwnerContext context, object target)
			: base(context, target)
		{
			// Defaults are a 0.75 line width, black border, white fill, visible, and customData
			// set to BorderKind.f, the same value FindBorderKind returns when no name matches.
			lineWidth = 0.75;
			borderColor = Color.Black;
			fillColor = Color.White;
			pattern = PatternType.b;
			style = PatternType.b;
			orientation = ReadMode.b;
			direction = ReadMode.b;
			thickness = ThicknessType.a;
			isVisible = true;
			customData = BorderKind.f;
			// Runs last so document comes from the target given to the base constructor.
			BindDocument();
		}

		public ShapeFormat CopyWith(object target)
		{
			if (target == null)
			{
				throw new ArgumentNullException(Module.Decode("", 16));
			}
			// MemberwiseClone copies every field shallowly, document included, so the copy is
			// retargeted and rebound; without BindDocument it would keep the source's document.
			ShapeFormat copy = (ShapeFormat)MemberwiseClone();
			((ProxyWrapper)copy).SetTarget(target);
			copy.BindDocument();
			return copy;
		}

		private void BindDocument()
		{
			document = (Document2)GetAs(typeof(Document2));
		}

		/// <summary>
		/// Walks the table entry by entry: the byte at position is a length, and only entries of
		/// the same length are compared byte by byte. For a two-byte name and a table starting with
		/// a 3-byte entry and then a 2-byte entry, the first is skipped by its length and the
		/// second, if equal, yields BorderKind 2.
		/// </summary>
		private BorderKind FindBorderKind(byte[] name)
		{
			if (name == null)
			{
				throw new ArgumentNullException(Module.Decode("", 6));
			}
			int index = 1;
			int position = 0;
			int length = name.Length;
			while (position < borderKindNames.Length)
			{
				position++;
				if (borderKindNames[position - 1] == length)
				{
					int matched = 0;
					while (matched < length && name[matched] == borderKindNames[position + matched])
					{
						matched++;
					}
					if (matched == length)
					{
						return (BorderKind)index;
					}
				}
				// Skips the entry's name bytes whether or not it matched, so position lands on the
				// next length byte.
				position += borderKindNames[position - 1];
				index++;
			}
			return BorderKind.f;
		}

		/// <summary>
		/// Handles the six layout keys and returns false for anything else, so TryReadProperty can
		/// try its own keys.
		/// </summary>
		private bool TryReadLayoutProperty(AttributeList.RecordReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException(Module.Decode("", 13));
			}
			switch (reader.b())
			{
			case AttributeKeys.r:
				alignment = (TabKind)reader.f();
				return true;
			case AttributeKeys.an:
				pattern = (PatternType)reader.f();
				return true;
			case AttributeKeys.i:
				direction = (ReadMode)reader.f();
				return true;
			case AttributeKeys.ao:
				orientation = (ReadMode)reader.f();
				return true;
			case AttributeKeys.h:
				style = (PatternType)reader.f();
				return true;
			case AttributeKeys.t:
				placement = (TabKind)reader.f();
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Returns true when the record's key was recognised and applied; an unknown key returns
		/// false and changes no field.
		/// </summary>
		public bool TryReadProperty(AttributeList.RecordReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException(Module.Decode("", 19));
			}
			if (TryReadLayoutProperty(reader))
			{
				return true;
			}
			AttributeKeys key = reader.b();
			switch (key)
			{
			// The key's presence alone sets the flag; no value is read.
			case AttributeKeys.f:
				isCustom = true;
				return true;
			case AttributeKeys.u:
				// Stored one higher than the raw value, so raw 0 becomes ThicknessType 1;
				// WriteThickness subtracts the 1 again.
				thickness = (ThicknessType)((uint)reader.f() + 1u);
				return true;
			case AttributeKeys.v:
				// Raw 49125 gives (65500 - 49125) / 65500 = 0.25.
				transparency = ToFraction(reader.f());
				return true;
			case AttributeKeys.o:
				fillColor = PatternFill.ReadColorFromBytes(document, reader.i());
				return true;
			case AttributeKeys.p:
				borderColor = PatternFill.ReadColorFromBytes(document, reader.i());
				return true;
			case AttributeKeys.w:
				// Raw value divided by 12700, the EmuPerPoint ratio; raw 9525 gives the 0.75
				// default.
				lineWidth = (double)reader.f() / 12700.0;
				return true;
			case AttributeKeys.s:
				customData = ReadBorderKind(reader);
				return true;
			case AttributeKeys.q:
				mode = (SplitMode)reader.f();
				return true;
			// Sets SplitMode.e, which WriteMode writes as a g record plus a q record holding
			// SplitMode.d.
			case AttributeKeys.g:
				mode = SplitMode.e;
				return true;
			case AttributeKeys.z:
				// Uses the record's byte payload rather than its integer value.
				ReadVisibility(reader.i());
				return true;
			default:
				return false;
			}
		}

		private BorderKind ReadBorderKind(AttributeList.RecordReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException(Module.Decode("", 17));
			}
			byte[] array;
			// A missing or empty inline byte value means the name is held in a picture record,
			// looked up by the record's integer value.
			if (reader.h() == null || reader.h().Length == 0)
			{
				PictureRecord record = document.GetImageEncoder().a((int)reader.f());
				// The record body is written into a stream sized by bc(), and the name is taken as
				// every byte after the first 36, so bc() must be at least 36.
				MemoryStream memoryStream = new MemoryStream(record.bc());
				record.WriteBody(memoryStream, 0, null, null);
				array = new byte[record.bc() - 36];
				memoryStream.Position = 36L;
				memoryStream.Read(array, 0, array.Length);
			}
			else
			{
				array = reader.h();
			}
			return FindBorderKind(array);
		}

		/// <summary>
		/// Inverse of WriteTransparencyRecord's encoding: raw 0 gives 1.0, raw 65500 gives 0.0, and
		/// raw values above 65500 give a negative result.
		/// </summary>
		internal static double ToFraction(uint value)
		{
			return (65500.0 - value) / 65500.0;
		}

		private void ReadVisibility(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException(Module.Decode("", 0));
			}
			// Needs at least six bytes. Visible when byte 2 is from 8 to 16; otherwise hidden only
			// if bytes 3 and 5 are zero and byte 4 is from 8 to 16, so bytes 2 to 5 of 0, 0, 8, 0
			// read as hidden.
			byte first = data[2];
			byte second = data[4];
			if (first >= 8 && first <= 16)
			{
				isVisible = true;
				return;
			}
			isVisible = data[3] != 0 || data[5] != 0 || second < 8 || second > 16;
		}

		/// <summary>
		/// Writes the properties in a fixed order: width, visibility, border and fill colours,
		/// layout, mode, thickness, transparency, then custom border data.
		/// </summary>
		public void WriteTo(AttributeList attributes)
		{
			if (attributes == null)
			{
				throw new ArgumentNullException(Module.Decode("", 14));
			}
			// The cast truncates toward zero; 0.75 points becomes 9525.
			ChartLayoutCore.a(attributes, AttributeKeys.w, (int)(lineWidth * 12700.0));
			WriteVisibility(attributes);
			WriteColorRecord(attributes, borderColor, AttributeKeys.p);
			WriteColorRecord(attributes, fillColor, AttributeKeys.o);
			WriteLayout(attributes);
			WriteMode(attributes);
			WriteThickness(attributes);
			WriteTransparencyRecord(attributes, AttributeKeys.v, transparency);
			WriteCustomData(attributes);
		}

		private void WriteLayout(AttributeList attributes)
		{
			if (attributes == null)
			{
				throw new ArgumentNullException(Module.Decode("", 19));
			}
			ChartLayoutCore.a(attributes, AttributeKeys.t, (int)placement);
			ChartLayoutCore.a(attributes, AttributeKeys.r, (int)alignment);
			ChartLayoutCore.a(attributes, AttributeKeys.an, (int)pattern);
			ChartLayoutCore.a(attributes, AttributeKeys.h, (int)style);
			ChartLayoutCore.a(attributes, AttributeKeys.ao, (int)orientation);
			ChartLayoutCore.a(attributes, AttributeKeys.i, (int)direction);
		}

		internal static void WriteColorRecord(IBinaryWriter writer, Color color, AttributeKeys key)
		{
			if (writer == null)
			{
				throw new ArgumentNullException(Module.Decode("", 14));
			}
			// Written as R, G, B and a zero fourth byte, so the colour's alpha is not kept.
			byte[] bytes = new byte[4]
			{
				color.R,
				color.G,
				color.B,
				0
			};
			ChartLayoutCore.a(writer, key, bytes);
		}

		private void WriteMode(AttributeList attributes)
		{
			SplitMode currentMode = mode;
			if (attributes != null)
			{
				// Only the written copy is changed to SplitMode.d; the mode field stays at e.
				if (currentMode == SplitMode.e)
				{
					currentMode = SplitMode.d;
					ChartLayoutCore.a(attributes, AttributeKeys.g, 0);
				}
				else
				{
					attributes.a(471);
				}
				ChartLayoutCore.a(attributes, AttributeKeys.q, (int)currentMode);
				return;
			}
			throw new ArgumentNullException(Module.Decode("", 19));
		}

		private void WriteThickness(AttributeList attributes)
		{
			if (attributes == null)
			{
				throw new ArgumentNullException(Module.Decode("", 17));
			}
			int value = (int)thickness;
			// Undoes the +1 applied on read.
			ChartLayoutCore.a(attributes, AttributeKeys.u, value - 1);
		}

		private void WriteCustomData(AttributeList attributes)
		{
			byte[] bytes;
			if (attributes != null)
			{
				// When custom, the s record carries the Module.Decode result with customData's
				// numeric value appended, and an f record set to 1 follows.
				if (isCustom)
				{
					bytes = PatternFill.GetCachedBytes(Module.Decode("", 10) + (int)customData);
					ChartLayoutCore.a(attributes, AttributeKeys.s, 0, bytes, true);
					ChartLayoutCore.a(attributes, AttributeKeys.f, 1);
				}
				else
				{
					attributes.a(453);
					attributes.a(452);
				}
				return;
			}
			throw new ArgumentNullException(Module.Decode("", 10));
		}

		internal static void WriteTransparencyRecord(IBinaryWriter writer, AttributeKeys key, double value)
		{
			if (writer == null)
			{
				throw new ArgumentNullException(Module.Decode("", 18));
			}
			// Only fractions from 0 to 1 are accepted, the same range SetTransparency enforces.
			if (value < 0.0)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("", 18));
			}
			if (value > 1.0)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("", 18));
			}
			// Computes (100 - value * 100) * 655 and truncates; 0.25 gives 75 * 655 = 49125, which
			// ToFraction maps back to 0.25, and 0 gives 65500.
			int encoded = (int)((100.0 - value * 100.0) * 655.0);
			ChartLayoutCore.a(writer, key, encoded);
		}

		private void WriteVisibility(AttributeList attributes)
		{
			if (attributes != null)
			{
				// Visible writes 8, 0, 8, 0; hidden clears only the first byte.
				byte[] bytes = new byte[4]
				{
					8,
					0,
					8,
					0
				};
				if (!isVisible)
				{
					bytes[0] = 0;
				}
				ChartLayoutCore.a(attributes, AttributeKeys.z, bytes);
				return;
			}
			throw new ArgumentNullException(Module.Decode("", 0));
		}

		public Color FillColor()
		{
			return fillColor;
		}

		public void SetFillColor(Color value)
		{
			fillColor = value;
			// Changing the fill also makes the shape visible, as the other property setters do.
			SetVisible(true);
		}

		public Alignment2 FillColorIndex()
		{
			// Converted through the bound document, so BindDocument must have run first.
			return document.a(fillColor);
		}

		public void SetFillColorIndex(Alignment2 value)
		{
			SetFillColor(document.a(value));
		}

		public PatternType Pattern()
		{
			return pattern;
		}

		public void SetPattern(PatternType value)
		{
			pattern = value;
			SetVisible(true);
		}

		public TabKind Placement()
		{
			return placement;
		}

		public void SetPlacement(TabKind value)
		{
			placement = value;
			SetVisible(true);
		}

		public ReadMode Orientation()
		{
			return orientation;
		}

		public void SetOrientation(ReadMode value)
		{
			orientation = value;
			SetVisible(true);
		}

		public SplitMode Mode()
		{
			return mode;
		}

		public void SetMode(SplitMode value)
		{
			mode = value;
			SetVisible(true);
		}

		public PatternType Style()
		{
			return style;
		}

		public void SetStyle(PatternType value)
		{
			style = value;
			SetVisible(true);
		}

		public TabKind Alignment()
		{
			return alignment;
		}

		public void SetAlignment(TabKind value)
		{
			alignment = value;
			SetVisible(true);
		}

		public ReadMode Direction()
		{
			return direction;
		}

		public void SetDirection(ReadMode value)
		{
			direction = value;
			SetVisible(true);
		}

		public Color BorderColor()
		{
			return borderColor;
		}

		public void SetBorderColor(Color value)
		{
			borderColor = value;
			SetVisible(true);
		}

		public Alignment2 BorderColorIndex()
		{
			return document.a(borderColor);
		}

		public void SetBorderColorIndex(Alignment2 value)
		{
			SetBorderColor(document.a(value));
		}

		public bool IsCustom()
		{
			return isCustom;
		}

		public void SetCustomFlag(bool value)
		{
			// Visibility is forced only when the flag actually changes.
			if (IsCustom() != value)
			{
				isCustom = value;
				SetVisible(true);
			}
		}

		public BorderKind CustomData()
		{
			// The kind can only be read while the custom flag is set.
			if (!isCustom)
			{
				throw new NotSupportedException(Module.Decode("", 18));
			}
			return customData;
		}

		public void SetCustomData(BorderKind value)
		{
			customData = value;
			// Turning the flag on here makes WriteCustomData write the new kind.
			SetCustomFlag(true);
			SetVisible(true);
		}

		/// <summary>
		/// As a new member it hides the base member, so a call through a ProxyWrapper reference
		/// reaches the base method, not this one.
		/// </summary>
		public new ThicknessType GetOwnerProxy()
		{
			return thickness;
		}

		public void SetThickness(ThicknessType value)
		{
			thickness = value;
			SetVisible(true);
		}

		public double Transparency()
		{
			return transparency;
		}

		public void SetTransparency(double value)
		{
			if (value < 0.0 || value > 1.0)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("", 1));
			}
			transparency = value;
			SetVisible(true);
		}

		public bool IsVisible()
		{
			return isVisible;
		}

		public void SetVisible(bool value)
		{
			isVisible = value;
		}

		/// <summary>The line colour (the short name callers use).</summary>
		internal void b(Color value)
		{
			// Forwards to SetBorderColor, so it also makes the shape visible.
			SetBorderColor(value);
		}

		/// <summary>The line's back colour.</summary>
		internal void a(Color value)
		{
			// Forwards to SetFillColor, the same field FillColor returns.
			SetFillColor(value);
		}

		public double LineWidth()
		{
			return lineWidth;
		}

		public void SetLineWidth(double value)
		{
			// Accepts 0 to 1584, the MaxLineWidth value.
			if (value < 0.0 || value > 1584.0)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("", 16));
			}
			lineWidth = value;
			SetVisible(true);
		}

		/// <summary>
		/// Returns the document set by BindDocument; like GetOwnerProxy it is not reached through a
		/// ProxyWrapper reference.
		/// </summary>
		public new Document2 GetTargetProxy()
		{
			return document;
		}
	}
}
