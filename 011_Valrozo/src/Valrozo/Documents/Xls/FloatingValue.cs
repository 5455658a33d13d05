/*
 * Packs a double into one 32-bit word and back, and stores that word as a record field.
 * EncodeDouble tries these forms in order: the upper 32 bits of the double, an exact integer, and
 * then the value times 100 in either of those two forms. Bit 0 of the word marks the times-100
 * forms and bit 1 the integer forms; a value that fits none of them becomes int.MaxValue.
 * DecodeDouble, DecodeValue and ComputeValue reverse this, and ComputeValue reads the two flags
 * from isInteger and isFraction instead of from the word. SetValue, RightValue, LeftValue(int) and
 * Assign keep rawBits and both flag fields in step.
 */
using System;
using System.Globalization;

namespace Valrozo.Documents.Xls
{
	internal class FloatingValue : DataRecordBase, IMeasurable
	{
		internal const int DefaultSize = 10;

		internal const int HeaderSize = 6;

		internal const int CompactSize = 10;

		internal const int ExtendedSize = 14;

		internal const uint MantissaMask = 4294967292u;

		private const int UpperLimit = 536870912;

		private const int LowerLimit = -536870912;

		/// <summary>
		/// Mirrors bit 0 of rawBits; when set, ComputeValue divides the decoded number by 100.
		/// </summary>
		[FieldLayout(6, 0, FieldKind.Packed)]
		private bool isInteger;

		/// <summary>
		/// Mirrors bit 1 of rawBits; when set, ComputeValue reads rawBits &gt;&gt; 2 as an integer
		/// rather than as double bits.
		/// </summary>
		[FieldLayout(6, 1, FieldKind.Packed)]
		private bool isFraction;

		[FieldLayout(6, 4, true)]
		private int rawBits;

		internal override int GetFixedSize()
		{
			return 10;
		}

		/// <summary>
		/// Keeps only the high 32 bits of the double's bit pattern. Callers have checked that the
		/// low 34 bits are zero, so bits 0 and 1 of the result are free, and bit 0 marks a value
		/// that was multiplied by 100.
		/// </summary>
		private static int PackBits(long bits, bool scaled)
		{
			int num = (int)(bits >> 32);
			if (scaled)
			{
				num |= 1;
			}
			return num;
		}

		internal static double DecodeDouble(int encoded)
		{
			bool flag = (encoded & 1) != 0;
			bool flag2 = (encoded & 2) != 0;
			// The arithmetic shift drops the two flag bits, and shifting left by 34 puts the rest
			// back as bits 34 to 63. For 1.5, the encoded word is 0x3FF80000; 0x3FF80000 >> 2 <<
			// 34 gives 0x3FF8000000000000, which is 1.5 again.
			long num = encoded >> 2;
			if (flag2)
			{
				double num2 = num;
				if (flag)
				{
					return num2 / 100.0;
				}
				return num2;
			}
			double result = BitConverter.Int64BitsToDouble(num << 34);
			if (flag)
			{
				return result / 100.0;
			}
			return result;
		}

		internal static int EncodeDouble(double value)
		{
			// The negated comparisons also send NaN here, because every comparison with NaN is
			// false.
			if (!(value <= 536870912.0) || !(value >= -536870912.0))
			{
				return int.MaxValue;
			}
			long m = BitConverter.DoubleToInt64Bits(value);
			// The bit-pattern form is exact only when the low 34 bits are zero, as for 0.0, 1.5 or
			// -3.0, whose fractions use few bits.
			if ((m & 0x3FFFFFFFFL) == 0L)
			{
				return PackBits(m, false);
			}
			// Example: 1000001 needs more mantissa bits than the high word keeps, so it lands here
			// and encodes as (1000001 << 2) | 2 = 4000006. 1073741823 is the largest value that
			// still fits in an int after the two-bit shift. Negative values that miss the first
			// test also miss both integer tests, because of num > 0.
			int num = (int)Math.Round(value, 0);
			if (value - num == 0.0 && num > 0 && num <= 1073741823)
			{
				return (num << 2) | 2;
			}
			// Retries both forms on the value times 100, with bit 0 set so that decoding divides
			// by 100 again.
			value *= 100.0;
			m = BitConverter.DoubleToInt64Bits(value);
			if ((m & 0x3FFFFFFFFL) == 0L)
			{
				return PackBits(m, true);
			}
			int num2 = (int)Math.Round(value, 0);
			if (value - num2 == 0.0 && num2 > 0 && num2 <= 1073741823)
			{
				return (num2 << 2) | 3;
			}
			return int.MaxValue;
		}

		internal static int ParseEncoded(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException("value");
			}
			// Uses NumberStyles.Any with the current culture; text that doesn't parse gives
			// int.MaxValue, the same as an unencodable number.
			if (double.TryParse(text, NumberStyles.Any, null, out double result))
			{
				return EncodeDouble(result);
			}
			return int.MaxValue;
		}

		internal static double DecodeValue(int encoded)
		{
			double num;
			if ((encoded & 2) <= 0)
			{
				// BitsToDouble rebuilds the same bit pattern as the shift in DecodeDouble, so both
				// methods give the same result.
				num = BitsToDouble(encoded);
			}
			else
			{
				num = encoded >> 2;
			}
			if ((encoded & 1) > 0)
			{
				num /= 100.0;
			}
			return num;
		}

		/// <summary>
		/// ORs the flag fields into rawBits before returning, so flags set through IsInteger(bool)
		/// or IsFraction(bool) reach the packed entry; clearing a flag does not clear its bit here.
		/// </summary>
		public RunSegment.PackedEntry LeftValue()
		{
			if (isInteger)
			{
				rawBits |= 1;
			}
			if (isFraction)
			{
				rawBits |= 2;
			}
			return new RunSegment.PackedEntry(shortValue, rawBits);
		}

		/// <summary>
		/// 10 bytes, or 14 in the Long context.
		/// </summary>
		internal override int GetSize(SerializationContext context)
		{
			int num = 10;
			if (context == SerializationContext.Long)
			{
				num += 4;
			}
			return num;
		}

		public FloatingValue()
		{
			SetRecordType(638);
		}

		/// <summary>
		/// The flags are written after the int, so they overwrite bits 0 and 1 of the stored word;
		/// written first, they would be replaced by rawBits.
		/// </summary>
		protected override void WriteExtra(BinaryAccessor accessor, int offset, SerializationContext context)
		{
			accessor.WriteInt32(offset, rawBits);
			accessor.WriteBool(offset, isFraction, 1);
			accessor.WriteBool(offset, isInteger, 0);
		}

		/// <summary>
		/// rawBits keeps its flag bits, which are also read into the two fields.
		/// </summary>
		protected override void ReadExtra(BinaryAccessor accessor, int offset, SerializationContext context)
		{
			rawBits = accessor.ReadInt32(offset);
			isFraction = accessor.HasBit(offset, 1);
			isInteger = accessor.HasBit(offset, 0);
		}

		/// <summary>
		/// Reads the word straight from a buffer without an instance: it lies 10 bytes past offset,
		/// plus 4 in any context other than Short.
		/// </summary>
		internal static int ReadRawBits(BinaryAccessor accessor, int offset, SerializationContext context)
		{
			offset += 10;
			if (context != SerializationContext.Short)
			{
				offset += 4;
			}
			return accessor.ReadInt32(offset);
		}

		private static double BitsToDouble(int encoded)
		{
			// Puts the word, with its flag bits cleared, into bytes 4 to 7, the upper half of the
			// double when BitConverter is little-endian; the lower half stays zero.
			byte[] array = new byte[8];
			Buffer.BlockCopy(BitConverter.GetBytes(encoded & 0xFFFFFFFCL), 0, array, 4, 4);
			return BitConverter.ToDouble(array, 0);
		}

		public void RightValue(int value)
		{
			rawBits = value;
			isInteger = (rawBits & 1) != 0;
			isFraction = (rawBits & 2) != 0;
		}

		public void SetValue(double value)
		{
			rawBits = EncodeDouble(value);
			isInteger = (rawBits & 1) != 0;
			isFraction = (rawBits & 2) != 0;
		}

		/// <summary>
		/// Text that doesn't parse leaves the value unchanged.
		/// </summary>
		public void SetFromText(string text)
		{
			double parsed = default(double);
			if (double.TryParse(text, NumberStyles.Any, null, out parsed))
			{
				SetValue(parsed);
			}
		}

		public void Assign(RunSegment.PackedEntry value)
		{
			base.shortValue = value.Key();
			rawBits = value.Value();
			isFraction = (rawBits & 2) == 2;
			isInteger = (rawBits & 1) == 1;
		}

		public double ShortValue()
		{
			return ComputeValue();
		}

		/// <summary>
		/// IMeasurable's IsFraction returns the decoded number, not the flag.
		/// </summary>
		double IMeasurable.IsFraction()
		{
			return ShortValue();
		}

		public bool IsFraction()
		{
			return isFraction;
		}

		public void IsFraction(bool value)
		{
			isFraction = value;
		}

		public bool IsInteger()
		{
			return isInteger;
		}

		public void IsInteger(bool value)
		{
			isInteger = value;
		}

		internal override int GetMinSize()
		{
			return 10;
		}

		internal override int GetMaxSize()
		{
			return 10;
		}

		/// <summary>
		/// Decodes the same way as DecodeDouble, but the flags come from the fields, so those
		/// fields decide the form even if the low bits of rawBits differ.
		/// </summary>
		public double ComputeValue()
		{
			long num = rawBits >> 2;
			if (IsFraction())
			{
				double num3 = num;
				if (IsInteger())
				{
					return num3 / 100.0;
				}
				return num3;
			}
			double result = BitConverter.Int64BitsToDouble(num << 34);
			if (IsInteger())
			{
				return result / 100.0;
			}
			return result;
		}

		public void Value(double value)
		{
			SetValue(value);
		}

		public int RawBits()
		{
			return rawBits;
		}

		public void LeftValue(int value)
		{
			rawBits = value;
			isInteger = (value & 1) != 0;
			isFraction = (value & 2) != 0;
		}
	}
}
