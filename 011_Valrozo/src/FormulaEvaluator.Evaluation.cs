/*
 * Evaluates spreadsheet-style cell text and writes the results back into a document. Evaluate
 * sorts an expression by its leading characters. Literal text, numbers, booleans and single
 * references return early. Other formulas have braces turned into parentheses and are passed to
 * Evaluate2. Resolve and ResolveNode evaluate a cell through EvaluateCell. They swap the shared
 * CurrentNode and CellKey for the lookup and restore them afterwards. FillResult handles a cell
 * edit: it caches the converted formula and its value in a DocumentInfo, writes the value back
 * with Suppressed set, and re-expands dependents when the value changed.
 */
using System;
using System.Collections;
using System.Globalization;

#pragma warning disable
internal partial class FormulaEvaluator : IDisposable
{
	public virtual string Evaluate(string expression)
	{
		double number;
		string inner;
		double negated;
		ArrayList pending;
		string result;

		// Null or empty input yields an empty string.
		if (IsNullOrEmpty(expression))
		{
			return "";
		}
		// Text that begins with the first character of delimiter is returned as it is, without
		// evaluation.
		if (expression[0] == delimiter[0])
		{
			return expression;
		}
		if (expression[0] == '\u0092' || expression[0] == 'q')
		{
			expression = expression.Replace('{', '(');
			expression = expression.Replace('}', ')');
			return Evaluate2(expression);
		}
		// Evaluate2 is first tried on the text without its first character. If that result parses
		// as a number, its negation is returned, so an inner result of 5 gives "-5". Otherwise the
		// whole expression goes to Evaluate2.
		if (expression.Length > 1 && expression.Substring(0, 2) == "if")
		{
			expression = expression.Replace('{', '(');
			expression = expression.Replace('}', ')');
			inner = expression.Substring(1);
			inner = Evaluate2(inner);
			if (double.TryParse(inner, out negated))
			{
				negated = -negated;
				return negated.ToString();
			}
			return Evaluate2(expression);
		}
		if (expression.StartsWith("or"))
		{
			expression = "ИЛИ" + expression.Substring(3);
		}
		else if (expression.StartsWith("if"))
		{
			expression = "ЕСЛИ" + expression.Substring(2);
		}
		// Every 'u' becomes '-' before the numeric test, so the leading-minus check below sees it.
		expression = expression.Replace('u', '-');

		if (!char.IsUpper(expression[0]) &&
			(char.IsDigit(expression[0]) || expression[0] == b() || expression[0] == '-' || expression[0] == 'n'))
		{
			if (expression[0] == 'n')
			{
				expression = expression.Substring(1);
			}
			// The parse accepts exponents, thousands separators and a trailing sign in the current
			// culture. When ah() is true, the original text is returned instead of the reformatted
			// number.
			if (double.TryParse(expression, NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowTrailingSign, null, out number))
			{
				if (ah())
				{
					return expression;
				}
				return number.ToString();
			}
			if (expression.StartsWith(TrueText) || expression.StartsWith(FalseText))
			{
				return expression;
			}
		}

		// Text with no operators or parentheses that starts with an uppercase letter, or any text
		// starting with '!', is handled as a single reference.
		if ((expression.IndexOfAny(new[] { '+', '-', '/', '*', ')', ')', '{' }) == -1 && char.IsUpper(expression[0])) || expression[0] == '!')
		{
			// A reference equal to the cell being evaluated points at itself. It is removed from
			// the list stored under its key and from the index, and then an ArgumentException is
			// thrown.
			if (expression == CellKey)
			{
				pending = (ArrayList)aq()[expression];
				if (pending != null && pending.IndexOf(expression) > -1)
				{
					pending.Remove(expression);
				}
				RemoveFromIndex(CellKey);
				throw new ArgumentException(ErrorMessages[errorIndex] + expression);
			}
			result = Resolve(expression);
			if (expression != TrueText && expression != FalseText)
			{
				// Delimiter characters are stripped before the numeric check, so a numeric result
				// comes back reformatted without them.
				if (!ah() && result.Length > 0 && double.TryParse(result.Replace(delimiter, ""), NumberStyles.Any, null, out number))
				{
					result = number.ToString();
				}
				am(expression);
			}
			return result;
		}

		expression = expression.Replace('{', '(');
		expression = expression.Replace('}', ')');
		expression = ProcessTemplate(expression);
		// A trailing percent sign divides by 100, so "50%" becomes 0.5. If the rest does not
		// parse, the text passes on unchanged.
		if (expression.EndsWith("%"))
		{
			if (double.TryParse(expression.Substring(0, expression.Length - 1), NumberStyles.Any, null, out number))
			{
				double fraction;
				fraction = number / 100;
				expression = fraction.ToString();
			}
		}
		if (expression == "and")
		{
			return "И";
		}
		return Evaluate2(expression);
	}

	public string Resolve(string reference)
	{
		if (reference == TrueText || reference == FalseText)
		{
			return reference;
		}

		int row;
		int column;
		// The last '!' ends a qualifier; the text up to and including it selects the node from
		// NestedNames.
		int separatorIndex = reference.LastIndexOf('!');
		IDocumentWriter savedNode = CurrentNode;
		SymbolTables context = GetContext(CurrentNode);

		if (separatorIndex > -1 && context.NestedNames != null)
		{
			CurrentNode = (IDocumentWriter)context.NestedNames[reference.Substring(0, separatorIndex + 1)];
			row = ParseIndex(reference);
			column = ColumnNumber(reference);
		}
		else
		{
			row = ParseIndex(reference);
			column = ColumnNumber(reference);
			// With no qualifier, the current node's type-name prefix is prepended when q() is
			// true.
			if (q() && context.TypeNames != null)
			{
				reference = string.Concat(context.TypeNames[CurrentNode], reference);
			}
		}

		string savedKey = CellKey;
		CellKey = reference;

		// While pending work exists and depth is positive, a value cached in e() is returned
		// instead of evaluating again. A pending name with no entry first gets an empty
		// placeholder. Both paths restore the saved node and key.
		if (pendingCount > 0)
		{
			if (pendingNames.IndexOf(CellKey) > -1 && depth > 0)
			{
				CurrentNode = savedNode;
				CellKey = savedKey;
				if (!e().ContainsKey(CellKey))
				{
					e().Add(CellKey, "");
				}
				return e()[CellKey].ToString();
			}
			if (e().ContainsKey(CellKey) && depth > 0)
			{
				CurrentNode = savedNode;
				CellKey = savedKey;
				return e()[reference].ToString();
			}
		}

		string result = EvaluateCell(row, column, CurrentNode);
		CurrentNode = savedNode;
		CellKey = savedKey;
		return result;
	}

	public string ResolveIndexed(int row, int column)
	{
		return EvaluateCell(row, column, CurrentNode);
	}

	public string ResolveNode(IDocumentWriter node, int row, int column)
	{
		SymbolTables context = GetContext(node);
		string prefix;
		if (context.TypeNames == null)
		{
			prefix = "";
		}
		else
		{
			prefix = context.TypeNames[node].ToString();
		}
		// The key is the node's prefix, then the column name, then the row number, in the same
		// form FillResult builds.
		string key = prefix + CellRange3.ToColumnName(column) + row.ToString();
		IDocumentWriter savedNode = CurrentNode;
		string savedKey = CellKey;
		CellKey = key;
		CurrentNode = node;
		string result = EvaluateCell(row, column, node);
		CurrentNode = savedNode;
		CellKey = savedKey;
		return result;
	}

	internal void FillResult(object sender, CellEdit edit)
	{
		// Returning here lets the write-back at the end of this method run without handling the
		// edit again.
		if (Suppressed)
		{
			return;
		}

		IDocumentWriter writer = sender as IDocumentWriter;
		CurrentNode = sender as IDocumentWriter;
		bool changed = true;
		SymbolTables context = GetContext(writer);
		string key = CellRange3.ToColumnName(edit.a()) + edit.b().ToString();

		if (context.MethodNames != null && context.MethodNames.Count > 0)
		{
			string prefix = context.TypeNames[writer] as string;
			key = prefix + key;
		}

		// Only text starting with f() is treated as a formula. Otherwise, outside iteration, the
		// cached entry and its index entry are dropped.
		if (edit.c().Length > 0 && edit.c()[0] == f())
		{
			CellKey = key;
			bool succeeded = true;
			DocumentInfo info;

			if (s().ContainsKey(key))
			{
				info = s()[key] as DocumentInfo;
				// Conversion is repeated only when the text changed or no converted form exists. A
				// conversion error's message becomes the stored value, and the lookup is skipped.
				if (edit.c() != info.Title() || info.Keywords() == null)
				{
					info.SetTitle(edit.c());
					try
					{
						info.SetKeywords(ConvertInput(edit.c()));
					}
					catch (Exception ex)
					{
						info.SetAuthor(ex.Message);
						succeeded = false;
					}
				}
				if (succeeded)
				{
					string value = LookupVariable(info.Keywords());
					// An unchanged value counts as no change unless preserveCase is set, which
					// stops dependents from being re-expanded.
					changed = value != info.Author() || preserveCase;
					info.SetAuthor(value);
				}
				info.Priority = Generation;
			}
			else
			{
				info = new DocumentInfo();
				info.SetTitle(edit.c());
				if (!k().ContainsKey(key))
				{
					k().Add(key, new Hashtable());
				}
				try
				{
					info.SetKeywords(ConvertInput(edit.c()));
				}
				catch (Exception ex)
				{
					info.SetAuthor(ex.Message);
					succeeded = false;
				}
				if (succeeded)
				{
					info.SetAuthor(LookupVariable(info.Keywords()));
				}
				info.Priority = Generation;
				if (s().ContainsKey(key))
				{
					s()[key] = info;
				}
				else
				{
					s().Add(key, info);
				}
			}

			// Values are stored only if CellKey still equals this cell's key after evaluation.
			if (pendingCount > 0 && succeeded && !isComplete && key == CellKey)
			{
				StoreValues(info);
			}

			bool savedSuppressed = Suppressed;
			Suppressed = true;
			writer.SetCellObject(info.Author(), edit.b(), edit.a());
			Suppressed = savedSuppressed;
		}
		else if (!Iterating && s().ContainsKey(key))
		{
			s().Remove(key);
			RemoveFromIndex(key);
		}

		if (changed && aq().ContainsKey(key))
		{
			// Depth is reset before dependents of this key are expanded.
			Depth = 0;
			ExpandName(key);
		}
	}
}
