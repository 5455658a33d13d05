/*
 * Rewrites formula text into forms the evaluator can work on. It swaps marker strings that sit
 * between runs of digits for single operator characters, resolves a bracketed function call or a
 * condition with two branches into result text, and expands a range of names written before '!'
 * into a list of names, each with the same reference. Repeated evaluation through LookupVariable
 * writes each result under CellKey until two results in a row are close or a limit set by
 * pendingCount is reached, and isComplete is raised while that runs.
 */
using System;
using System.Globalization;

internal partial class FormulaEvaluator : IDisposable {

	#region Private Methods

	/// <summary>
	/// Each pass replaces a marker only if HasEvenDelimiters accepts its position, at least one
	/// digit or b() character comes right before it with no uppercase letter before that run, and
	/// at least one digit comes right after it. For example, with 12, then the marker, then 3, the
	/// marker becomes secondaryChar.
	/// </summary>
	private string NormalizeMarkers(string text) {
		int position = 0;
		while((position = text.IndexOf(altMarker, position)) > -1) {
			if(HasEvenDelimiters(text, position)) {
				int start = position;
				while(start > 0 && (char.IsDigit(text[start - 1]) || text[start - 1] == b()))
					start--;
				// The uppercase check means digits that follow a capital letter, as in A1, are not
				// taken as a number.
				if(start != position && (start == 0 || !char.IsUpper(text[start - 1]))) {
					int end = position + altMarker.Length;
					while(end < text.Length && char.IsDigit(text[end]))
						end++;
					if(end != position + altMarker.Length)
						text = text.Substring(0, position) + secondaryChar + text.Substring(position + altMarker.Length);
				}
			}
			// The search moves on by one after each hit, whether or not it was replaced, so it
			// continues past a marker that was rewritten to one character.
			position++;
		}

		position = 0;
		while((position = text.IndexOf(pairMarker, position)) > -1) {
			if(HasEvenDelimiters(text, position)) {
				int start = position;
				while(start > 0 && (char.IsDigit(text[start - 1]) || text[start - 1] == b()))
					start--;
				if(start != position && (start == 0 || !char.IsUpper(text[start - 1]))) {
					int end = position + pairMarker.Length;
					while(end < text.Length && char.IsDigit(text[end]))
						end++;
					if(end != position + pairMarker.Length)
						text = text.Substring(0, position) + altOpChar + text.Substring(position + pairMarker.Length);
				}
			}
			position++;
		}

		position = 0;
		while((position = text.IndexOf(startMarker2, position)) > -1) {
			if(text[0] == '\u0092')
				return text;
			if(HasEvenDelimiters(text, position)) {
				int start = position;
				while(start > 0 && (char.IsDigit(text[start - 1]) || text[start - 1] == b()))
					start--;
				if(start != position && (start == 0 || !char.IsUpper(text[start - 1]))) {
					int end = position + startMarker2.Length;
					while(end < text.Length && char.IsDigit(text[end]))
						end++;
					if(end != position + startMarker2.Length && (start == -1 || !char.IsUpper(text[start])))
						text = text.Substring(0, position) + secondaryChar + text.Substring(position + startMarker2.Length);
				}
			}
			position++;
		}
		return text;
	}

	private string EvaluateExpression2(string expression) {
		int separator = prefixToken.Length;
		int end;
		double value;

		// When ap() holds, the expression is a function call whose bracketed arguments follow
		// prefixToken. If a group or the function can't be found, the expression is returned as
		// given.
		if(ap()) {
			if(!MatchGroupAt(expression, ref separator))
				return expression;
			end = separator + 1;
			MatchNestedGroup(expression, ref end);
			if(end <= -1)
				return expression;
			FormulaFunction function = (FormulaFunction)ar()[Module.Decode("", 0)];
			if(function == null)
				return expression;
			string arguments = expression.Substring(prefixToken.Length, end - prefixToken.Length);
			int nested = arguments.IndexOf(prefixToken);
			// Each inner call that starts with prefixToken is resolved by a recursive call and put
			// back in its place, and then the search starts again. An unclosed inner call ends the
			// loop, and the rest goes to the function as it is.
			while(nested > -1) {
				int length = FindClosingBracket(arguments.Substring(nested));
				if(length > -1)
					arguments = arguments.Substring(0, nested) + EvaluateExpression2(arguments.Substring(nested)) + arguments.Substring(nested + length + 1);
				else
					break;
				nested = arguments.IndexOf(prefixToken);
			}
			string result = function.Invoke(arguments);
			// A numeric result is rebuilt as a decoded prefix followed by its magnitude, formatted
			// with the current culture. Results that are not numbers pass through unchanged.
			if(double.TryParse(result, out value)) {
				if(value < 0d)
					result = Module.Decode("", 0) + (-value).ToString();
				else
					result = Module.Decode("", 0) + value.ToString();
			}
			return result;
		}

		if(!MatchGroupAt(expression, ref separator))
			return expression;
		end = separator + 1;
		// If the second branch group is missing, c() and FalseText are inserted before the next
		// CloseBracket, and end then points at the inserted c().
		if(!MatchGroupAt(expression, ref end)) {
			end = expression.IndexOf(CloseBracket, separator);
			if(end > -1)
				expression = expression.Substring(0, end) + c() + FalseText + expression.Substring(end);
		}
		string condition = Evaluate2(expression.Substring(prefixToken.Length, separator - prefixToken.Length));
		// The condition counts as true if it equals TrueText or parses to a nonzero number. For
		// example, 0.5 picks the first branch and 0 picks the second.
		if(condition == TrueText || (double.TryParse(condition, NumberStyles.Any, null, out value) && value != 0d)) {
			expression = expression.Substring(separator + 1, end - separator - 1);
		} else {
			int elseEnd = end + 1;
			// If the second group can't be matched, the whole expression is kept and goes on to
			// the numeric check.
			if(MatchNestedGroup(expression, ref elseEnd))
				expression = expression.Substring(end + 1, elseEnd - end - 1);
		}
		if(!double.TryParse(expression, out value))
			return expression;
		if(value < 0d)
			return Module.Decode("", 0) + (-value).ToString();
		return Module.Decode("", 0) + value.ToString();
	}

	private void StoreValues(DocumentInfo info) {
		isComplete = true;
		double previous = 0d;
		double current = 0d;
		int iteration = 1;
		bool first = true;
		// With pendingCount 3, at most two passes run. With pendingCount 1 or less, none run and
		// only the final store happens.
		while(iteration < pendingCount) {
			// The loop stops once AreClose finds two results in a row close. Text that doesn't
			// parse counts as 0.
			if(!first && AreClose(current, previous))
				break;
			first = false;
			if(!e().ContainsKey(CellKey))
				e().Add(CellKey, Module.Decode("", 11));
			// The previous result, or a decoded default if it is empty, is published under CellKey
			// before LookupVariable recomputes Author from Keywords, so each pass sees the last
			// result.
			e()[CellKey] = info.Author().Length == 0 ? Module.Decode("", 11) : info.Author();
			info.SetAuthor(LookupVariable(info.Keywords()));
			previous = current;
			double.TryParse(info.Author(), NumberStyles.Any, null, out current);
			iteration++;
		}
		e()[CellKey] = info.Author().Length == 0 ? Module.Decode("", 11) : info.Author();
		// isComplete is cleared only on a normal return, so an exception leaves it set.
		isComplete = false;
	}

	/// <summary>
	/// Looks for first:last!reference, where both names, uppercased, trimmed and with a decoded
	/// string removed, are keys of tables.ConstantNames. separator is counted from offset.
	/// </summary>
	private void ExpandPlaceholders(ref string text, SymbolTables tables) {
		int separator = text.IndexOf('!');
		int offset = 0;
		while(separator > 0) {
			int colon = text.Substring(offset, separator).LastIndexOf(':');
			if(colon > -1) {
				string lastName = text.Substring(offset + colon + 1, separator - colon - 1).ToUpper().Replace(Module.Decode("", 5), "");
				if(tables.ConstantNames.ContainsKey(lastName.Trim())) {
					int start = offset + colon - 1;
					// Walks back to the nearest character in delimiterChars to find where the
					// first name starts.
					while(start > 0 && delimiterChars.IndexOf(text[start]) == -1)
						start--;
					string firstName = text.Substring(start + 1, colon - start + offset - 1).ToUpper().Replace(Module.Decode("", 5), "");
					if(tables.ConstantNames.ContainsKey(firstName.Trim())) {
						int end = separator + offset + 1;
						while(end < text.Length && delimiterChars.IndexOf(text[end]) == -1)
							end++;
						string reference = text.Substring(offset + separator + 1, end - offset - separator - 1);
						string low = tables.ConstantNames[firstName.Trim()].ToString();
						string high = tables.ConstantNames[lastName.Trim()].ToString();
						// The swap lets the range be written in either order. Values are compared
						// as strings.
						if(high.CompareTo(low) == -1) {
							string swap = low;
							low = high;
							high = swap;
						}
						string expanded = "";
						foreach(string name in BuildSortedKeys()) {
							string index = tables.ConstantNames[name].ToString();
							if(index.CompareTo(low) < 0 || index.CompareTo(high) > 0)
								continue;
							if(expanded.Length > 0)
								expanded = expanded + c();
							expanded = expanded + name + '\u0083' + reference;
						}
						text = text.Substring(0, start + 1) + expanded + text.Substring(end);
						offset = text.Length - end;
					} else {
						offset = separator + offset;
					}
				} else {
					offset = separator + offset;
				}
			} else {
				offset = separator + offset;
			}
			// When no '!' remains, IndexOf gives -1, separator becomes 0 and the loop ends.
			separator = text.Substring(offset + 1).IndexOf('!') + 1;
		}
		text = text.Replace('\u0083', '!');
	}

	#endregion
}
