/*
 * Exposes the run at the classifier's read cursor as a token: each accessor looks up
 * Runs[ReadCursor.RunIndex], and Advance and ReadInto move that cursor through ParseSource, so the
 * state lives in the classifier. Text runs are slices of the shared Chars buffer starting at
 * ReadCursor.RunStart. Escaped runs keep their characters packed in the run's value, which
 * ParseSource helpers decode.
 */
using System;

internal struct ElementToken
{
	private ParseSource classifier;

	internal ElementToken(ParseSource classifier)
	{
		this.classifier = classifier;
	}

	public int TokenIndex()
	{
		return classifier.ReadCursor.RunIndex;
	}

	public Origin Kind()
	{
		return classifier.Runs[classifier.ReadCursor.RunIndex].GetOrigin();
	}

	public EncodingKind Flags()
	{
		return classifier.Runs[classifier.ReadCursor.RunIndex].GetEncodingKind();
	}

	public bool IsNullKind()
	{
		return classifier.Runs[classifier.ReadCursor.RunIndex].GetOrigin() == Origin.Null;
	}

	public bool IsEndKind()
	{
		return classifier.Runs[classifier.ReadCursor.RunIndex].GetOrigin() == Origin.End;
	}

	public bool IsStringKind()
	{
		return classifier.Runs[classifier.ReadCursor.RunIndex].GetOrigin() == Origin.Text;
	}

	public bool IsEscaped()
	{
		return classifier.Runs[classifier.ReadCursor.RunIndex].GetOrigin() == Origin.Escaped;
	}

	public char[] Buffer()
	{
		return classifier.Chars;
	}

	public int Offset()
	{
		return classifier.ReadCursor.RunStart;
	}

	public int Length()
	{
		return classifier.Runs[classifier.ReadCursor.RunIndex].GetLength();
	}

	public int Payload()
	{
		return classifier.Runs[classifier.ReadCursor.RunIndex].GetValue();
	}

	public uint Bits()
	{
		return classifier.Runs[classifier.ReadCursor.RunIndex].GetFlags();
	}

	public int Value()
	{
		return this.Payload();
	}

	/// <summary>
	/// Character count of the run: a text run's length, the decoded count of an escaped run's
	/// value, and 0 for any other kind, such as Null or End.
	/// </summary>
	public int GetIntValue()
	{
		if (this.IsStringKind())
		{
			return this.Length();
		}
		if (this.IsEscaped())
		{
			return ParseSource.GetCharCount(this.Value());
		}
		return 0;
	}

	public int RawCode()
	{
		return classifier.Runs[classifier.ReadCursor.RunIndex].GetValue();
	}

	/// <summary>
	/// A text run reads Chars at the run start, while an escaped run takes its first character from
	/// the packed value.
	/// </summary>
	public char CurrentChar()
	{
		if (!this.IsEscaped())
		{
			return this.Buffer()[this.Offset()];
		}
		else
		{
			return ParseSource.GetFirstChar(this.Value());
		}
	}

	/// <summary>
	/// For a text run this reads Chars at Offset + Length - 1, so it expects a run of at least one
	/// character.
	/// </summary>
	public char LastChar()
	{
		if (!this.IsEscaped())
		{
			return this.Buffer()[this.Offset() + this.Length() - 1];
		}
		else
		{
			return ParseSource.GetSecondChar(this.Value());
		}
	}

	/// <summary>
	/// Compares by enum order, so every EncodingKind declared at or below None counts as small.
	/// </summary>
	public bool IsSmall()
	{
		return this.Flags() <= EncodingKind.None;
	}

	public static bool IsSmallFlag(EncodingKind mode)
	{
		return mode <= EncodingKind.None;
	}

	public bool Advance()
	{
		return classifier.NextRun(ref classifier.ReadCursor);
	}

	public int ReadInto(char[] buffer, int index, int count)
	{
		// The amount read is added to ReadCount, keeping a running total on the shared cursor.
		int read = classifier.ReadRun(ref classifier.ReadCursor, buffer, index, count);
		classifier.ReadCursor.ReadCount += read;
		return read;
	}

	public void WriteTo(ITextSink output)
	{
		int index = classifier.ReadCursor.RunIndex;
		ParseSource.SavedToken[] segments = classifier.Runs;
		Origin kind = segments[index].GetOrigin();
		// Text runs append their slice of Chars, escaped runs hand their packed value to Advance,
		// and any other kind writes nothing.
		if (kind == Origin.Text)
		{
			output.AppendChars(classifier.Chars, classifier.ReadCursor.RunStart, segments[index].GetLength());
		}
		else if (kind == Origin.Escaped)
		{
			output.Advance(segments[index].GetValue());
		}
	}

	public string GetString(int maxLength)
	{
		int index = classifier.ReadCursor.RunIndex;
		ParseSource.SavedToken[] segments = classifier.Runs;
		Origin kind = segments[index].GetOrigin();
		if (kind == Origin.Text)
		{
			// The text is cut to maxLength, so a 10-character run with maxLength 4 gives its first
			// 4 characters.
			return new String(classifier.Chars, classifier.ReadCursor.RunStart, Math.Min(maxLength, segments[index].GetLength()));
		}
		if (kind == Origin.Escaped)
		{
			// A single escaped character is returned directly, without building a fragment cursor.
			if (this.GetIntValue() == 1)
			{
				char current = this.CurrentChar();
				return current.ToString();
			}
			ParseSource.BufferPosition cursor = default(ParseSource.BufferPosition);
			cursor.Start(index, classifier.ReadCursor.RunStart);
			// Setting EndRun one past HeadRun bounds the fragment to one run.
			cursor.EndRun = cursor.HeadRun + 1;
			return classifier.GetFragmentText(ref cursor, maxLength);
		}
		// Null, End and any other kinds give an empty string.
		return "";
	}
}
