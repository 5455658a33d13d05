/*
 * Supplies encoding descriptors and writes a tag's collected attribute segments. EncodingInfo
 * lists five standard .NET encodings and adds the platform default when its code page is not among
 * them. TextRunWriter gathers up to three style/text segments per tag, starting a fresh list on
 * Restart. It answers the base context's index-based queries from those segments and sends tag and
 * attribute output to the owner's writer. PackedColor keeps RGB in the low 24 bits and a three-bit
 * tint level in bits 24–26, and converts to and from percentages and to a text form.
 */
using System;
using System.Text;

namespace Valrozo
{
	namespace Documents
	{
		namespace Transform
		{
			internal class EncodingInfo
			{
				private int codePage;

				private string webName;

				private string headerName;

				public int CodePage()
				{
					return this.codePage;
				}

				public string WebName()
				{
					return this.webName;
				}

				public string HeaderName()
				{
					return this.headerName;
				}

				private EncodingInfo(int codePage, string webName, string headerName)
				{
					this.codePage = codePage;
					this.webName = webName;
					this.headerName = headerName;
				}

				public static EncodingInfo[] GetEncodings()
				{
					EncodingInfo[] array = new EncodingInfo[]
					{
						new EncodingInfo(Encoding.ASCII.CodePage, Encoding.ASCII.WebName, Encoding.ASCII.WebName),
						new EncodingInfo(Encoding.BigEndianUnicode.CodePage, Encoding.BigEndianUnicode.WebName, Encoding.BigEndianUnicode.WebName),
						new EncodingInfo(Encoding.UTF7.CodePage, Encoding.UTF7.WebName, Encoding.UTF7.WebName),
						new EncodingInfo(Encoding.UTF8.CodePage, Encoding.UTF8.WebName, Encoding.UTF8.WebName),
						new EncodingInfo(Encoding.Unicode.CodePage, Encoding.Unicode.WebName, Encoding.Unicode.WebName)
					};
					// The default encoding is appended only if its code page differs from all
					// five, so when the default is UTF-8 the five-entry array is returned
					// unchanged.
					for (int j = 0; j < 5; j++)
					{
						if (array[j].CodePage() == Encoding.Default.CodePage)
						{
							return array;
						}
					}
					EncodingInfo[] array2 = new EncodingInfo[6];
					for (int i = 0; i < 5; i++)
					{
						array2[i] = array[i];
					}
					array2[5] = new EncodingInfo(Encoding.Default.CodePage, Encoding.Default.WebName, Encoding.Default.WebName);
					return array2;
				}
			}

			internal class TextRunWriter : TagCallbackContext
			{
				private const int MaxSegments = 3;

				private static readonly Slot DefaultBrush;

				private static readonly ByteSource ActiveCursor;

				private static readonly ByteSource EmptyCursor;

				private int segmentCount;

				private HtmlStyleWriter owner;

				/// <summary>
				/// Holds three segments, and AddSegment does not check the count, so at most three
				/// may be added between calls to Restart or ClearSegments.
				/// </summary>
				private TextRunWriter.Segment[] segments = new TextRunWriter.Segment[3];

				public TextRunWriter(HtmlStyleWriter owner)
				{
					this.owner = owner;
				}

				internal void AddSegment(FrameTag style, string text)
				{
					this.segments[this.segmentCount].Style = style;
					this.segments[this.segmentCount].Text = text;
					this.segments[this.segmentCount].Offset = 0;
					this.segmentCount++;
				}

				internal override Record GetRecord(int index)
				{
					// The style token is narrowed to a byte to index HtmlNames.Entries, so only its low
					// eight bits select the entry.
					return HtmlNames.Entries[(int)((byte)this.segments[index].Style)].Attribute;
				}

				internal override string GetLabel(int index)
				{
					return HtmlNames.Entries[(int)((byte)this.segments[index].Style)].Name;
				}

				/// <summary>
				/// Every index gets the same shared static entry.
				/// </summary>
				internal override Slot GetEntry(int index)
				{
					return DefaultBrush;
				}

				internal override string GetText(int index)
				{
					return this.segments[index].Text;
				}

				internal override string ReadName()
				{
					return HtmlNames.Entries[(int)((byte)this.GetTagName())].Name;
				}

				/// <summary>
				/// Picks ActiveCursor when at least one segment is queued and EmptyCursor
				/// otherwise, passing the segment count along with it.
				/// </summary>
				public void Flush(bool value)
				{
					this.SetAttributes(value, this.segmentCount, (this.segmentCount != 0) ? ActiveCursor : EmptyCursor);
				}

				public void Restart(bool first, FrameTag token, bool second)
				{
					// The base tag state is set first, then the segment list is emptied so
					// segments from the previous tag are not carried into this one.
					base.BeginTag(first, token, second);
					this.segmentCount = 0;
				}

				internal override int ReadChars(int index, char[] buffer, int offset, int count)
				{
					// Offset persists per segment, so repeated calls continue where the last one
					// stopped; a 10-character text read with count 4 returns 4, 4, 2 and then 0.
					int num = Math.Min(count, this.segments[index].Text.Length - this.segments[index].Offset);
					if (num != 0)
					{
						this.segments[index].Text.CopyTo(this.segments[index].Offset, buffer, offset, num);
						this.segments[index].Offset += num;
					}
					return num;
				}

				internal void ClearSegments()
				{
					this.segmentCount = 0;
				}

				internal override void SetFlags(int index, bool writeStyle, bool writeText)
				{
					if (writeStyle)
					{
						this.owner.writer.WriteAttributeName(this.segments[index].Style);
					}
					if (writeText)
					{
						this.owner.writer.WriteAttributeValue(this.segments[index].Text);
					}
				}

				internal override void SetEnabled(bool emitSegments)
				{
					// The tag is written before any attributes, and each segment then follows as a
					// name and then its value.
					this.owner.writer.WriteTag(this.GetTagName(), null, this.IsEndTag(), false, false);
					if (emitSegments)
					{
						for (int i = 0; i < this.segmentCount; i++)
						{
							this.SetFlags(i, true, true);
						}
					}
				}

				static TextRunWriter()
				{
					DefaultBrush = new Slot(HtmlToken.EntryFlags.b, HtmlToken.EntryKind.e);
					ActiveCursor = new ByteSource(HtmlToken.ScanMode.b, HtmlToken.ScanPhase.f);
					EmptyCursor = new ByteSource(HtmlToken.ScanMode.b, HtmlToken.ScanPhase.e);
				}

				private struct Segment
				{
					public FrameTag Style;

					public string Text;

					public int Offset;
				}
			}

			internal struct PackedColor
			{
				private uint packed;

				public PackedColor(uint value)
				{
					this.packed = value;
				}

				public PackedColor(uint red, uint green, uint blue)
				{
					this.packed = (red << 16 | green << 8 | blue);
				}

				public PackedColor(float red, float green, float blue)
				{
					// Inputs are percentages: 100 maps to 255, and 50 maps to 127 because the cast
					// truncates 127.5.
					this.packed = ((uint)(red * 255f / 100f) << 16 | (uint)(green * 255f / 100f) << 8 | (uint)(blue * 255f / 100f));
				}

				public PackedColor(uint red, uint green, uint blue, uint tint)
				{
					// The tint is shifted without a mask, and TintLevel keeps only its low three
					// bits, so a tint of 8 reads back as 0.
					this.packed = (red << 16 | green << 8 | blue | tint << 24);
				}

				public PackedColor(float red, float green, float blue, float tint)
				{
					// The tint percentage is scaled to the range 0–7, so 100 gives 7, which
					// IsTransparent reports, and 50 gives 3.
					this.packed = ((uint)(red * 255f / 100f) << 16 | (uint)(green * 255f / 100f) << 8 | (uint)(blue * 255f / 100f) | (uint)(tint * 7f / 100f) << 24);
				}

				public uint Value()
				{
					return this.packed;
				}

				public uint RgbValue()
				{
					return this.packed & 16777215u;
				}

				public bool IsTransparent()
				{
					return this.TintLevel() == 7u;
				}

				public bool IsUntinted()
				{
					return this.TintLevel() == 0u;
				}

				public uint TintLevel()
				{
					return this.packed >> 24 & 7u;
				}

				public uint Red()
				{
					return this.packed >> 16 & 255u;
				}

				public uint Green()
				{
					return this.packed >> 8 & 255u;
				}

				public uint Blue()
				{
					return this.packed & 255u;
				}

				public float RedFraction()
				{
					// The factor is 100/255, so the result is a percentage: a channel of 255 gives
					// about 100.
					return (this.packed >> 16 & 255u) * 0.3921569f;
				}

				public float GreenFraction()
				{
					return (this.packed >> 8 & 255u) * 0.3921569f;
				}

				public float BlueFraction()
				{
					return (this.packed & 255u) * 0.3921569f;
				}

				public float TintPercent()
				{
					// Each tint step is 100/7 percent, so level 7 gives about 100.
					return (this.packed >> 24 & 7u) * 14.28571f;
				}

				public override string ToString()
				{
					string[] array = new string[8];
					// Level 7 prints as "transparent" whatever the RGB values are. Otherwise
					// 0x01FF8000 prints "rgb(255, 128, 0)+t1", and level 0 adds no suffix.
					if (this.IsTransparent())
					{
						array[0] = "transparent";
					}
					else
					{
						array[0] = "rgb(";
						array[1] = this.Red().ToString();
						array[2] = ", ";
						array[3] = this.Green().ToString();
						array[4] = ", ";
						array[5] = this.Blue().ToString();
						array[6] = ")";
						array[7] = ((this.TintLevel() != 0u) ? ("+t" + this.TintLevel().ToString()) : "");
					}
					return string.Concat(array);
				}
			}
		}
	}
}
