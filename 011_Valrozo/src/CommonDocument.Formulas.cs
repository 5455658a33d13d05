/*
 * Rewrites an infix formula string into marked tokens in which each operator's code follows its
 * two operands. First the text is normalised by two replacement chains and its leading sign is
 * handled. A value with no operator character is checked as a single operand and returned, after a
 * lone cell reference is passed to AddReference. Otherwise the leftmost operator character is
 * taken on each pass. Its left operand is read backward and its right operand forward, names are
 * resolved through GetAliases or TryResolve and expanded again by ProcessTemplate, and the span is
 * replaced by a token until no operator remains. Malformed input raises ArgumentException with an
 * ErrorMessages entry.
 */
using System;
using System.Text;

internal partial class FormulaEvaluator : IDisposable
{
	/// <summary>
	/// operators and operatorCodes are parallel: the code for operators[i] is operatorCodes[i].
	/// modified is only ever set to false, and only when the whole value is one registered cell
	/// reference.
	/// </summary>
	private string ExpandTemplate(string value, char[] operatorCodes, char[] operators, ref bool modified)
	{
		int key = 11;

		string operatorList = "";
		for (int operatorIndex = 0; operatorIndex < operators.Length; operatorIndex++)
			operatorList += operators[operatorIndex];

		StringBuilder builder = new StringBuilder(value);
		value = builder.Replace(SeparatorText + Module.Decode("", key), GetSeparatorText() + Module.Decode("", key))
			.Replace(PrefixChar + Module.Decode("", key), PrefixChar + Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.ToString();
		value = builder.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(PrefixChar + Module.Decode("", key), PrefixChar.ToString())
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.Replace(Module.Decode("", key), Module.Decode("", key))
			.ToString();

		// leading sign
		if (value.Length > 0 && value[0] == '-')
			value = Module.Decode("", key) + value;
		else if (value.Length > 0 && value[0] == '+')
			value = value.Substring(1);

		// IndexOfAny returns -1 when no operator is present, so this branch handles a formula that
		// is a single operand.
		if (value.IndexOfAny(operators) <= -1)
		{
			int last = value.Length - 1;
			// A trailing marker must close a marked token, so FindEscapeBackward must find the
			// opening marker in the text before it.
			if (value[last] == '\u0092')
			{
				if (FindEscapeBackward(value.Substring(0, last - 1)) < 0)
					throw new ArgumentException(ErrorMessages[UnterminatedTokenError]);
			}
			else if (value[last] == CloseBracket)
			{
				// Walks backward from the character before the closing bracket, counting nested
				// closing brackets in depth, and stops at a 'q' seen at depth zero.
				int depth = 0;
				int start = last - 1;
				while (start > 0 && !(value[start] == 'q' && depth == 0))
				{
					if (value[start] == 'q')
						depth--;
					else if (value[start] == CloseBracket)
						depth++;
					start--;
				}
				if (start < 0)
					throw new ArgumentException(ErrorMessages[UnbalancedBracketsError]);
			}
			else if (char.IsDigit(value[last]))
			{
				bool hasSeparator = false, hasPercent = false;
				int start = last;
				while (start > -1)
				{
					char current = value[start];
					if (!(char.IsDigit(current) || (!hasSeparator && current == GetDecimalSeparator()) || (!hasPercent && current == '%')))
						break;
					if (current == GetDecimalSeparator())
						hasSeparator = true;
					else if (current == '%')
						hasPercent = true;
					start--;
				}
				if (start > -1 && hasSeparator && value[start] == GetDecimalSeparator())
					throw new ArgumentException(ErrorMessages[InvalidNumberError]);
			}

			// a single cell reference is registered
			if (value.Length > 0 && (char.IsUpper(value, 0) || value[0] == '!'))
			{
				// A reference may start with sheet parts of the form '!' digits '!', and after
				// those no letter may follow a character that is not upper case. "!3!B7" passes,
				// while "B7C" fails because 'C' follows the digit '7'.
				bool isReference = true;
				bool previousUpper = true;
				bool sheetSeen = false;
				int position = 0;
				while (position < value.Length)
				{
					if (value[position] == '!')
					{
						// A '!' is only accepted at the start or right after an earlier sheet
						// part, otherwise the sheet reference is rejected outright.
						if (position > 0 && !sheetSeen)
							throw new ArgumentException(ErrorMessages[InvalidSheetReferenceError]);
						sheetSeen = true;
						position++;
						while (position < value.Length && char.IsDigit(value[position]))
							position++;
						if (position == value.Length || value[position] != '!')
						{
							isReference = false;
							break;
						}
						position++;
						continue;
					}
					if (!previousUpper && char.IsLetter(value, position))
					{
						isReference = false;
						break;
					}
					if (!char.IsLetterOrDigit(value, position))
					{
						isReference = false;
						break;
					}
					previousUpper = char.IsUpper(value, position);
					position++;
				}
				if (isReference)
				{
					AddReference(value);
					modified = false;
				}
			}
			return value;
		}

		int index;
		// Each pass replaces exactly one operator and its operands. Because the leftmost operator
		// character is taken, operators are grouped left to right with no precedence in this
		// method.
		while ((index = value.IndexOfAny(operators)) > -1)
		{
			string left = "", right = "";
			int leftStart = 0, rightEnd = 0;
			int position;

			// left operand
			if (IsDirty() && value[index] == '\u0091')
			{
				leftStart = index;
			}
			else
			{
				if (index == 0)
				{
					// At position 0 only '-' is accepted. The value is rewrapped in markers and
					// the loop restarts on the new text.
					if (value[0] != '-')
						throw new ArgumentException(ErrorMessages[MissingOperandError]);
					value = '\u0092' + Module.Decode("", key) + value.Substring(1) + '\u0092';
					continue;
				}

				position = index - 1;
				char previous = value[position];
				if (previous == delimiter[0])
				{
					// The search excludes the character before the closing delimiter. With
					// delimiter '"' and value "ab"+1, it finds 0 and left becomes "ab" with both
					// quotes.
					int start = value.Substring(0, position - 1).LastIndexOf(delimiter);
					if (start < 0)
						throw new ArgumentException(ErrorMessages[UnterminatedTokenError]);
					left = value.Substring(start, position - start + 1);
					leftStart = start;
				}
				else if (previous == '\u0092')
				{
					int start = FindEscapeBackward(value.Substring(0, position - 1));
					if (start < 0)
						throw new ArgumentException(ErrorMessages[UnterminatedTokenError]);
					// left is the text between the opening marker and the closing marker at
					// position, without the markers.
					left = value.Substring(start + 1, position - start - 1);
					leftStart = start + 1;
				}
				else if (previous == CloseBracket)
				{
					int depth = 0;
					int start = position - 1;
					while (start > 0 && !(value[start] == 'q' && depth == 0))
					{
						if (value[start] == 'q')
							depth--;
						else if (value[start] == CloseBracket)
							depth++;
						start--;
					}
					if (start < 0)
						throw new ArgumentException(ErrorMessages[UnbalancedBracketsError]);
					left = value.Substring(start, position - start + 1);
					leftStart = start;
				}
				else if (char.IsDigit(previous) || previous == '%')
				{
					// 'u' is accepted here too, so a unary sign inside the number stays part of
					// the token.
					bool hasSeparator = false, hasPercent = false;
					while (position > -1)
					{
						char current = value[position];
						if (!(char.IsDigit(current) || (!hasSeparator && current == GetDecimalSeparator()) || (!hasPercent && current == '%') || current == 'u'))
							break;
						if (current == GetDecimalSeparator())
							hasSeparator = true;
						else if (current == '%')
							hasPercent = true;
						position--;
					}
					if (position > -1 && hasSeparator && value[position] == GetDecimalSeparator())
						throw new ArgumentException(ErrorMessages[InvalidNumberError]);
					position++;

					// An upper-case letter before the digits makes this a cell reference rather
					// than a number literal.
					if (position > 0 && char.IsUpper(value[position - 1]))
					{
						// cell reference, optionally with sheet and range start
						position--;
						while (position > -1 && char.IsUpper(value[position]))
							position--;
						if (position > -1 && value[position] == 'u')
							position--;
						if (position > -1 && value[position] == '!')
						{
							position--;
							while (position > -1 && value[position] != '!')
								position--;
							if (position > -1 && value[position] == '!')
								position--;
						}
						// A ':' before the reference means it ends a range. For "A1:B2+3" the scan
						// stops at -1, position becomes 0, and BuildReport receives "A1:B2".
						if (position > -1 && value[position] == ':')
						{
							position--;
							while (position > -1 && char.IsDigit(value[position]))
								position--;
							while (position > -1 && char.IsUpper(value[position]))
								position--;
							if (position > -1 && value[position] == '!')
							{
								position--;
								while (position > -1 && value[position] != '!')
									position--;
								if (position > -1 && value[position] == '!')
									position--;
							}
							position++;
							left = BuildReport(value.Substring(position, index - position));
						}
						else
						{
							position++;
							left = value.Substring(position, index - position);
						}
						AddReference(left);
						leftStart = position;
					}
					else
					{
						// Number literals get the 'n' prefix, the same one used for the true and
						// false texts.
						left = 'n' + value.Substring(position, index - position);
						leftStart = position;
					}
				}
				else
				{
					// A name is a run of upper-case letters, '_' and '.' ending just before the
					// operator.
					while (position >= 0 && (char.IsUpper(value[position]) || value[position] == '_' || value[position] == '.'))
						position--;
					left = value.Substring(position + 1, index - position - 1);
					leftStart = position + 1;
					string resolved = "";
					// Aliases are checked first, then TryResolve, then the true and false texts.
					// Resolved text goes back through ProcessTemplate, so it is expanded in turn.
					if (GetAliases().ContainsKey(left))
						left = ProcessTemplate((string)GetAliases()[left]);
					else if (TryResolve(left, out resolved))
						left = ProcessTemplate(resolved);
					else if (left == TrueText)
						left = 'n' + TrueText;
					else if (left == FalseText)
						left = 'n' + FalseText;
					else
						throw new ArgumentException(ErrorMessages[UnknownOperandError] + Module.Decode("", key) + value[index]);
				}
			}

			// right operand
			if (index == value.Length - 1)
				throw new ArgumentException(ErrorMessages[MissingRightOperandError]);

			position = index + 1;
			// A 'u' right after the operator marks a unary right operand and is skipped before the
			// operand's first character is read.
			bool isUnary = value[position] == 'u';
			if (isUnary)
				position++;

			char next = value[position];
			if (next == delimiter[0])
			{
				int length = value.Substring(position + 1).IndexOf(delimiter);
				if (length < 0)
					throw new ArgumentException(ErrorMessages[UnterminatedTokenError]);
				// The length includes both delimiters, and rightEnd points just past the closing
				// one.
				right = value.Substring(position, length + 2);
				rightEnd = length + position + 2;
			}
			else if (next == '\u0092')
			{
				int length = CountEscapes(value.Substring(position + 1));
				if (length < 0)
					throw new ArgumentException(ErrorMessages[UnterminatedTokenError]);
				// CountEscapes gives the length of the content before the closing marker, and
				// rightEnd adds 2 to step over both markers.
				right = value.Substring(position + 1, length);
				if (isUnary)
					right += Module.Decode("", key);
				rightEnd = length + position + 2;
			}
			else if (next == 'q')
			{
				int depth = 0;
				int end = position + 1;
				// This is the forward mirror of the backward bracket scan: depth counts nested
				// closing brackets, and the matching one is the one reached at depth zero.
				while (end < value.Length && !(value[end] == CloseBracket && depth == 0))
				{
					if (value[end] == CloseBracket)
						depth++;
					else if (value[end] == 'q')
						depth--;
					end++;
				}
				if (end == value.Length)
					throw new ArgumentException(ErrorMessages[UnterminatedTokenError]);
				right = value.Substring(position, end - position + 1);
				if (isUnary)
					right = 'u' + right;
				rightEnd = end + 1;
			}
			else if (char.IsDigit(next) || next == GetDecimalSeparator())
			{
				bool hasSeparator = next == GetDecimalSeparator();
				position++;
				while (position < value.Length && (char.IsDigit(value[position]) || (!hasSeparator && value[position] == GetDecimalSeparator())))
				{
					if (value[position] == GetDecimalSeparator())
						hasSeparator = true;
					position++;
				}
				if (position < value.Length && value[position] == '%')
					position++;
				if (hasSeparator && position < value.Length && value[position] == GetDecimalSeparator())
					throw new ArgumentException(ErrorMessages[InvalidNumberError]);
				// The substring starts at index + 1, so a unary 'u' is kept. For "2*u3", right
				// becomes "nu3" and rightEnd is 4.
				right = 'n' + value.Substring(index + 1, position - index - 1);
				rightEnd = position;
			}
			else if (char.IsUpper(next) || next == '!' || next == 'u')
			{
				if (value[position] == '!')
				{
					position++;
					while (position < value.Length && value[position] != '!')
						position++;
				}
				// This steps past the closing '!' of a sheet part, or past the first letter, which
				// letters therefore does not count.
				position++;

				int letters = 0;
				while (position < value.Length && (char.IsUpper(value[position]) || value[position] == '_' || value[position] == '.'))
				{
					position++;
					letters++;
				}
				// Letters with no digits after them form a name. More than four further letters
				// also make a name, even when digits follow.
				bool isName = position == value.Length || !char.IsDigit(value[position]);
				if (letters > 4)
				{
					while (position < value.Length && (char.IsUpper(value[position]) || char.IsDigit(value[position])))
						position++;
					isName = true;
				}
				while (position < value.Length && char.IsDigit(value[position]))
					position++;

				if (position < value.Length && value[position] == ':')
				{
					// range end
					position++;
					if (position < value.Length && value[position] == '!')
					{
						position++;
						while (position < value.Length && value[position] != '!')
							position++;
						if (position < value.Length && value[position] == '!')
							position++;
					}
					while (position < value.Length && char.IsUpper(value[position]))
						position++;
					while (position < value.Length && char.IsDigit(value[position]))
						position++;
					position--;
					right = BuildReport(value.Substring(index + 1, position - index));
				}
				else
				{
					position--;
					// For "1+AB12", position ends at 5, and right is "AB12", which is registered
					// as a reference.
					right = value.Substring(index + 1, position - index);
					if (isUnary)
						right = 'u' + right;
				}

				if (isName)
				{
					string resolved = "";
					if (GetAliases().ContainsKey(right))
						right = ProcessTemplate((string)GetAliases()[right]);
					else if (TryResolve(right, out resolved))
						right = ProcessTemplate(resolved);
					else if (right == TrueText)
						right = 'n' + TrueText;
					else if (right == FalseText)
						right = 'n' + FalseText;
					else
						throw new ArgumentException(ErrorMessages[UnknownNameError]);
				}
				else
					AddReference(right);
				rightEnd = position + 1;
			}
			else
				throw new ArgumentException(ErrorMessages[UnknownNameError]);

			// replace operator and operands with a marked token
			int codeIndex = operatorList.IndexOf(value[index]);
			// The token holds both wrapped operands and then the operator code, between markers.
			// Text before leftStart and after rightEnd is kept around it.
			string expanded = string.Concat('\u0092', WrapOperand(left), WrapOperand(right), operatorCodes[codeIndex], '\u0092');
			if (leftStart > 0)
				expanded = value.Substring(0, leftStart) + expanded;
			if (rightEnd < value.Length)
				expanded += value.Substring(rightEnd);
			// EscapedMarker sequences created by the splice are collapsed into single markers
			// before the next pass searches again.
			value = expanded.Replace(EscapedMarker, '\u0092'.ToString());
		}

		return value;
	}
}
