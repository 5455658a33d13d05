using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Keeps track of function names and script-text equivalent.
/// </summary>
internal partial class FormulaEvaluator : IDisposable {
	/// <summary>
	/// Registers a function name for a writer under a generated key.
	/// </summary>
	/// <param name="name">Function name to register.</param>
	/// <param name="writer">Writer the name belongs to.</param>
	/// <param name="index">Index stored for the writer.</param>
	public void Store(string name, IDocumentWriter writer, int index) {
		SymbolTables tables;
		string key;
		string existing;
		string generated;

		if (Entries != null) {
			writer.Separator();
			writer.AddChanged(new RecordEventHandler(this.OnRecordChanged));
		}
		if (Entries == null) { Entries = new Hashtable(); }
		if (Entries[writer] == null) {
			Entries.Add(writer, index);
		}

		tables = GetContext(writer);
		tables.IsLoaded = true;
		key = name.ToUpper();

		if (tables.MethodNames == null) { tables.MethodNames = new Hashtable(); }
		if (tables.NestedNames == null) { tables.NestedNames = new Hashtable(); }
		if (tables.ConstantNames == null) { tables.ConstantNames = new Hashtable(); }
		if (tables.TypeNames == null) { tables.TypeNames = new Hashtable(); }

		if (tables.MethodNames.ContainsKey(key)) {
			existing = (string)tables.ConstantNames[key];
			tables.NestedNames[existing] = writer;
			tables.TypeNames[writer] = existing;
			return;
		}

		generated = string.Concat('!', KeySequence.ToString(), '!');
		KeySequence++;
		tables.NestedNames.Add(generated, writer);
		tables.ConstantNames.Add(key, generated);
		tables.MethodNames.Add(key, writer);
		tables.TypeNames.Add(writer, generated);
		gcd = null;
	}
	/// <summary>
	/// Defines new xls functions.
	/// </summary>
	/// <param name="fnames">Function names to define.</param>
	public void RegisterNames(string[] fnames) {
		string lower;
		int actual;
		string actual_string;

		if (gdc == null) {
			gdc = new Hashtable();
			gdd = new Hashtable();
		}

		foreach (string name2 in fnames) {
			lower = name2.Trim().ToLower();
			if (!gdc.ContainsKey(lower)) {
				string prefix = Module.Decode("", 9);
				actual = gdc.Count + 1;
				actual_string = prefix + actual.ToString();

				gdc.Add(lower, actual_string);
				gdd.Add(actual_string, name2);
			}
		}

		return;
	}
	/// <summary>
	/// Removes a name from the alias table.
	/// </summary>
	/// <param name="name">Function name to remove</param>
	/// <returns>Boolean representing whether name is removed</returns>
	public bool RemoveEntry(string name) {
		if (GetAliasTable()[name] != null) {
			GetAliasTable().Remove(name);
			return true;
		}

		return false;
	}
	/// <summary>
	/// Removes function name from internal function name database, ignoring case.
	/// </summary>
	/// <param name="name">Function name to remove</param>
	/// <returns>Boolean representing whether name was removed</returns>
	public bool RemoveIgnoreCase(string name) {
		name = name.ToUpper(CultureInfo.InvariantCulture);
		if (this.GetStrictNameTable()[name] != null) {
			this.GetStrictNameTable().Remove(name);
			ResetCache();
			return true;
		}

		return false;
	}
	/// <summary>
	/// Clears any static resources.
	/// </summary>
	public static void ResetTables() {
		gcc = 0;
		if (Entries != null) {
			Entries.Clear();
			Entries = null;
		}
		if (gcb != null) {
			gcb.Clear();
			gcb = null;
			ResetKeySequence();
		}
		return;
	}
	/// <summary>
	/// Restarts the generated key sequence.
	/// </summary>
	public static void ResetKeySequence() {
		KeySequence = 0;
	}
	/// <summary>
	/// Clears the defined function names.
	/// </summary>
	public void ClearNames() {
		if (gdc != null) {
			gdc.Clear();
			gdc = null;
			gdd.Clear();
			gdd = null;
		}
	}
	/// <summary>
	/// Parses out the index that follows a generated key.
	/// </summary>
	/// <param name="str">String to parse.</param>
	/// <returns>Retrieved index.</returns>
	public int ParseIndex(string str) {
		int i = 0;
		if (i < str.Length && str[i] == '!') {
			i++;
			while (i < str.Length && str[i] != '!') {
				i++;
			}
			i++;
		}
		while (i < str.Length && char.IsLetter(str[i])) {
			i++;
		}
		if (i < str.Length) {
			return int.Parse(str.Substring(i));
		}
		throw new ArgumentException(ErrorMessages[ErrorIndex]);
	}
	/// <summary>
	/// Replaces quoted parts of a string with placeholders and collects them into a hashtable.
	/// </summary>
	/// <param name="str">Reference to string to parse.</param>
	/// <returns>Placeholders and the text they replace.</returns>
	private Hashtable ParseOutEscaped(ref string str) {
		Hashtable retVal = null;
		int counter = 0;
		int curPos;
		string tempPair;
		int pos = str.IndexOf(gco);

		while (pos > -1 && pos < str.Length) {
			if (retVal == null) { retVal = new Hashtable(); }
			curPos = (pos + 1 < str.Length) ? str.IndexOf(gco, pos + 1) : -1;
			if (curPos <= -1) { throw new ArgumentException(ErrorMessages[MessageIndex]); }
			tempPair = gco + gcv + counter.ToString() + gco;
			if (curPos < str.Length - 2 && str[curPos + 1] == gco[0]) {
				curPos = str.IndexOf(gco, curPos + 2);
				if (curPos == -1) { throw new ArgumentException(ErrorMessages[MessageIndex]); }
			}
			retVal.Add(tempPair, str.Substring(pos, curPos - pos + 1));
			counter++;
			str = str.Substring(0, pos) + tempPair + str.Substring(curPos + 1);
			pos = pos + tempPair.Length;
			if (pos < str.Length) {
				pos = str.IndexOf(gco, pos);
			}
		}

		return retVal;
	}
	/// <summary>
	/// Calculates sample standard deviation and stores the average in <c>out</c> parameter.
	/// </summary>
	/// <param name="series">Double array representing double values</param>
	/// <param name="average">Average of the values.</param>
	/// <returns>double representing standard deviation</returns>
	private double CalcStdDevS(double[] series, out double average) {
		double retVal;
		int samples = series.GetLength(0);
		double expterm;
		int i = 0;
		average = 0d;

		while (i < samples) {
			average += series[i];
			i++;
		}

		average = average / samples;

		retVal = 0d;
		i = 0;
		while (i < samples) {
			expterm = series[i] - average;
			retVal += expterm * expterm; i++;
		}

		return Math.Sqrt(retVal / (samples - 1));
	}
	/// <summary>
	/// Puts the text collected by <see cref="ParseOutEscaped"/> back in place of its placeholders.
	/// </summary>
	/// <param name="str">String to restore.</param>
	/// <param name="tab">Placeholders and the text they replace.</param>
	private void Alias(ref string str, Hashtable tab) {
		foreach (string key in tab.Keys) {
			str = str.Replace(key, (string)tab[key]);
		}
		return;
	}
	/// <summary>
	/// Retrieves the generated key at the start of a string.
	/// </summary>
	/// <param name="str">String to read.</param>
	/// <returns>Key including both '!' marks, or an empty string.</returns>
	private string ReadPrefix(string str) {
		int i = 0;
		string retVal = "";

		if (i < str.Length && str[i] == '!') {
			i++;
			while (true) {
				if (i >= str.Length || str[i] == '!') {
					retVal = str.Substring(0, i + 1);
					break;
				}
				i++;
			}
		}

		if (i < str.Length) {
			return retVal;
		}
		throw new ArgumentException(ErrorMessages[ErrorIndex]);
	}
	/// <summary>
	/// Splits a string into its parts, keeping quoted text intact.
	/// </summary>
	/// <param name="splitter">String to split.</param>
	/// <returns>Parsed string</returns>
	public string[] SplitNames(string splitter) {
		Hashtable tab;
		List<string> arr;
		string[] temp;
		string str;

		if (splitter.IndexOf(gco) == -1) {
			return splitter.Split(new char[] { GetSeparator() });
		}

		tab = ParseOutEscaped(ref splitter);
		temp = splitter.Split(new char[] { GetSeparator() });
		arr = new List<string>();
		foreach (string str2 in temp) {
			str = str2;
			this.Alias(ref str, tab);
			arr.Add(str);
		}

		return arr.ToArray();
	}
	/// <summary>Removes enclosing delimiters when none appear inside.</summary>
	/// <param name="A_0">String to unwrap.</param>
	/// <returns>Parsed string.</returns>
	public string UnwrapDelimiters(string A_0) {
		if (A_0.Length > 1) {
			if (A_0[0] == gco[0] && A_0[A_0.Length - 1] == gco[0]) {
				if (A_0.Substring(1, A_0.Length - 2).IndexOf(gco) == -1) {
					return A_0.Substring(1, A_0.Length - 2);
				}
			}
		}
		return A_0;
	}
	/// <summary>
	/// Removes enclosing delimiters.
	/// </summary>
	/// <param name="A_0">String to unwrap.</param>
	/// <returns>Parsed string.</returns>
	private string StripDelimiters(string A_0) {
		if (A_0.Length > 1) {
			if (A_0[0] == gco[0] && A_0[A_0.Length - 1] == gco[0]) {
				return A_0.Substring(1, A_0.Length - 2);
			}
		}
		return A_0;
	}
	/// <summary>Checks string for emptiness.</summary>
	/// <param name="A_0">String to check</param>
	/// <returns>Boolean representing whether string is <c>null</c> or empty.</returns>
	private static bool IsNullOrEmpty(string A_0) { return (A_0 == null || A_0.Length == 0); }
	/// <summary>
	/// Returns a string representation of the instance.
	/// </summary>
	public override string ToString() {
		return "File:\t\t\t" + (CellKey != null ? CellKey.ToString() : "") +
			"\r\nSummary:\t\t" + (this.GetLocalNames() != null ? this.GetLocalNames().Count : -1).ToString() +
			"\r\nFrom:\t\t\t";
	}
	/// <summary>
	/// Removes a registered function name of a writer.
	/// </summary>
	/// <param name="name">Function name to remove.</param>
	/// <param name="writer">Writer the name belongs to.</param>
	public static void Unregister(string name, IDocumentWriter writer) {
		SymbolTables tables = GetContext(writer);
		string key = name.ToUpper();
		string generated;

		if (tables.MethodNames != null && tables.MethodNames.ContainsKey(key)) {
			tables.MethodNames.Remove(key);
			generated = (string)tables.ConstantNames[key];
			tables.ConstantNames.Remove(key);
			tables.NestedNames.Remove(generated);
			tables.TypeNames.Remove(writer);
		}
	}
	/// <summary>
	/// Advances the version counter, wrapping before it reaches the maximum.
	/// </summary>
	public void IncrementVersion() {
		fyk++;
		if (fyk == int.MaxValue) {
			fyk = -2147483647;
		}
	}
}
