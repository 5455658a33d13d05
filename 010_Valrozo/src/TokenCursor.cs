using System;

using CharClassifier = ParseSource;
using ITextOutput = ITextSink;
using AccessMode = EncodingKind;
using EmitKind = Origin;
using Flags = ac;
/// <summary>
/// Value type holding only the classifier reference, so copies share the same underlying state;
/// every query reads the segment at the current index on each call.
/// </summary>
internal struct ElementToken
{
	private CharClassifier classifier;

	internal ElementToken(CharClassifier classifier)
	{
		this.classifier = classifier;
	}

	public int TokenIndex()
	{
		return classifier.ya.yb;
	}

	public EmitKind Kind()
	{
		return classifier.xu[classifier.ya.yb].e();
	}

	public AccessMode Flags()
	{
		return classifier.xu[classifier.ya.yb].f();
	}

	public bool IsNullKind()
	{
		return classifier.xu[classifier.ya.yb].e() == EmitKind.Null;
	}

	public bool IsEndKind()
	{
		return classifier.xu[classifier.ya.yb].e() == EmitKind.End;
	}

	public bool IsStringKind()
	{
		return classifier.xu[classifier.ya.yb].e() == EmitKind.Text;
	}

	public bool IsEscaped()
	{
		return classifier.xu[classifier.ya.yb].e() == EmitKind.Escaped;
	}

	public char[] Buffer()
	{
		return classifier.xs;
	}

	public int Offset()
	{
		return classifier.ya.yc;
	}

	public int Length()
	{
		return classifier.xu[classifier.ya.yb].b();
	}

	public int Payload()
	{
		return classifier.xu[classifier.ya.yb].d();
	}

	public uint Bits()
	{
		return classifier.xu[classifier.ya.yb].c();
	}

	public int Value()
	{
		return this.Payload();
	}

	/// <summary>
	/// Text tokens report their length; escaped tokens decode a count from the payload; every other
	/// kind yields 0.
	/// </summary>
	public int GetIntValue()
	{
		if (this.IsStringKind())
		{
			return this.Length();
		}
		if (this.IsEscaped())
		{
			return CharClassifier.aq(this.Value());
		}
		return 0;
	}

	public int RawCode()
	{
		return classifier.xu[classifier.ya.yb].d();
	}

	/// <summary>
	/// Text tokens index the shared buffer at the token offset; escaped tokens decode the character
	/// from the payload instead.
	/// </summary>
	public char CurrentChar()
	{
		if (!this.IsEscaped())
		{
			return this.Buffer()[this.Offset()];
		}
		else
		{
			return CharClassifier.@as(this.Value());
		}
	}

	public char LastChar()
	{
		if (!this.IsEscaped())
		{
			// Reads the final character of the token's span; a zero-length text token would read
			// the character before the offset.
			return this.Buffer()[this.Offset() + this.Length() - 1];
		}
		else
		{
			return CharClassifier.ar(this.Value());
		}
	}

	public bool IsSmall()
	{
		return this.Flags() <= AccessMode.None;
	}

	public static bool IsSmallFlag(AccessMode mode)
	{
		return mode <= AccessMode.None;
	}

	public bool Advance()
	{
		return classifier.ap(ref classifier.ya);
	}

	public int ReadInto(char[] buffer, int index, int count)
	{
		int read = classifier.h(ref classifier.ya, buffer, index, count);
		// The cursor's yd field is advanced by the count actually copied, so a later call
		// continues after this read.
		classifier.ya.yd += read;
		return read;
	}

	public void WriteTo(ITextOutput output)
	{
		int index = classifier.ya.yb;
		CharClassifier.Segment[] segments = classifier.xu;
		EmitKind kind = segments[index].e();
		if (kind == EmitKind.Text)
		{
			output.c(classifier.xs, classifier.ya.yc, segments[index].b());
		}
		else if (kind == EmitKind.Escaped)
		{
			output.c(segments[index].d());
		}
	}

	public string GetString(int maxLength)
	{
		int index = classifier.ya.yb;
		CharClassifier.Segment[] segments = classifier.xu;
		EmitKind kind = segments[index].e();
		if (kind == EmitKind.Text)
		{
			// Truncated to maxLength; for example, a 10-character token with maxLength 4 returns
			// its first 4 characters.
			return new String(classifier.xs, classifier.ya.yc, Math.Min(maxLength, segments[index].b()));
		}
		if (kind == EmitKind.Escaped)
		{
			// A single decoded character skips building a cursor.
			if (this.GetIntValue() == 1)
			{
				char current = this.CurrentChar();
				return current.ToString();
			}
			CharClassifier.Cursor cursor = default(CharClassifier.Cursor);
			cursor.c(index, classifier.ya.yc);
			cursor.yj = cursor.yi + 1;
			return classifier.an(ref cursor, maxLength);
		}
		// Any kind other than text or escaped yields an empty string.
		return "";
	}
}
