/*
 * Spreadsheet-style functions, each taking the raw argument text of one call and returning its
 * result as a string. Most split the text with SplitNames, pass each argument through Evaluate,
 * then parse the evaluated text as a double; arguments holding a colon are expanded by
 * ExpandReferences into single cells first. Bad input is mostly reported as a returned
 * ErrorMessages entry, Module.Decode text or exception message, but rethrowErrors makes some
 * functions throw GetLastError instead. BinomialProbability, NormalDensity, IntegrateRomberg and
 * SolveInverse do the numeric work for the statistical functions.
 */
using System;
using System.Collections;
using System.Globalization;

partial class FormulaEvaluator : IDisposable {

	public string ResolveMinimum(string expression) {
		string item;
		double value;
		string result;
		string[] cells;
		// Sentinel: if no argument or cell yields non-empty text, it survives to the check after
		// the loops and an empty string is returned.
		double minimum=double.MaxValue;
		this.Normalize(ref expression);
		string[] items=SplitNames(expression);
		for(int i=0;i<items.Length;i++) {
			item=items[i];
			// A colon marks a range, so each expanded cell is evaluated and compared on its own.
			if(item.IndexOf(':')>-1) {
				cells=ExpandReferences(item);
				for(int j=0;j<cells.Length;j++) {
					try {
						result=this.Evaluate(cells[j]);
					} catch(Exception ex) {
						// With rethrowErrors set and a stored error, that error propagates;
						// otherwise the exception message becomes the function's result.
						if(rethrowErrors && this.GetLastError()!=null) {
							throw this.GetLastError();
						}
						return ex.Message;
					}
					if(result.Length>0) {
						value=0;
						// Upper-cased text equal to TrueText counts as 1, so "3", TRUE gives 1.
						if(result.ToUpper()==this.TrueText) {
							value=1.0;
						} else {
							// TryParse sets value to 0 on failure, so non-empty text that isn't a
							// number counts as 0 and can become the minimum.
							double.TryParse(result,NumberStyles.AllowLeadingWhite|NumberStyles.AllowTrailingWhite|NumberStyles.AllowLeadingSign|NumberStyles.AllowTrailingSign|NumberStyles.AllowDecimalPoint|NumberStyles.AllowThousands|NumberStyles.AllowExponent,null,out value);
						}
						minimum=Math.Min(minimum,value);
					}
				}
			} else {
				try {
					result=this.Evaluate(item);
				} catch(Exception ex) {
					if(rethrowErrors && this.GetLastError()!=null) {
						throw this.GetLastError();
					}
					return ex.Message;
				}
				if(result.Length>0) {
					value=0;
					if(result.ToUpper()==this.TrueText) {
						value=1.0;
					} else {
						double.TryParse(result,NumberStyles.AllowLeadingWhite|NumberStyles.AllowTrailingWhite|NumberStyles.AllowLeadingSign|NumberStyles.AllowTrailingSign|NumberStyles.AllowDecimalPoint|NumberStyles.AllowThousands|NumberStyles.AllowExponent,null,out value);
					}
					minimum=Math.Min(minimum,value);
				}
			}
		}
		if(minimum==double.MaxValue) {
			return "";
		}
		return minimum.ToString();
	}

	public string ParseMinute(string expression) {
		DateTime date=DateTime.Now;
		double serial;
		int minute;
		expression=this.Evaluate(expression);
		// Text with the delimiter is parsed without a fallback, so a bad date throws here.
		if(expression.IndexOf(this.delimiter)>-1) {
			expression=expression.Replace(this.delimiter,"");
			date=DateTime.Parse(expression);
		} else {
			try {
				date=DateTime.Parse(expression);
			} catch {
				// Plain numbers are read as OLE Automation serials, e.g. 0.5 is noon and gives
				// minute "0"; if nothing parses, date stays at DateTime.Now and the current minute
				// is returned.
				if(double.TryParse(expression,NumberStyles.Any,null,out serial)) {
					date=DateTime.FromOADate(serial);
				}
			}
		}
		minute=date.Minute;
		return minute.ToString();
	}

	public string ComputeGrowthRate(string expression) {
		double result;
		double financeRate,reinvestRate;
		double number;
		double positive,negative,reinvestFactor,financeFactor;
		string[] args=SplitNames(expression);
		if(args.GetLength(0)!=3) {
			return ErrorMessages[NumErrorIndex];
		}
		// Expected arguments are a range of flows, a finance rate and a reinvestment rate;
		// unparsable rates and cells stay 0.
		double.TryParse(this.Evaluate(args[1]),NumberStyles.Any,null,out financeRate);
		double.TryParse(this.Evaluate(args[2]),NumberStyles.Any,null,out reinvestRate);
		string[] cells=ExpandReferences(args[0]);
		int count=cells.GetLength(0);
		double[] flows=new double[count];
		int index=0;
		for(int i=0;i<cells.Length;i++) {
			if(double.TryParse(this.Evaluate(cells[i]),NumberStyles.Any,null,out number)) {
				flows[index]=number;
			}
			index++;
		}
		positive=0;
		negative=0;
		reinvestFactor=1.0;
		financeFactor=1.0+financeRate;
		// After step i, reinvestFactor is (1+reinvestRate)^(i+1); positive flows are divided by it
		// and the rest by (1+financeRate)^(i+1).
		for(index=0;index<count;index++) {
			reinvestFactor*=1.0+reinvestRate;
			if(flows[index]>0) {
				positive+=flows[index]/reinvestFactor;
			} else {
				negative+=flows[index]/financeFactor;
			}
			financeFactor*=1.0+financeRate;
		}
		// Trace with flows -100, 120 and both rates 0: positive -120, negative -100, result
		// (1.2)^(1/1)-1 = 0.2.
		positive=-positive*reinvestFactor;
		negative*=1.0+financeRate;
		result=Math.Pow(positive/negative,1.0/(count-1.0))-1.0;
		return result.ToString();
	}

	public string Modulo(string expression) {
		string[] args=SplitNames(expression);
		string left=args[0];
		string right=args[1];
		left=this.Evaluate(left);
		right=this.Evaluate(right);
		// int.Parse throws on non-integer text and % throws on a zero divisor; the sign follows
		// the left operand, so -7 and 3 give "-1".
		return(int.Parse(left)%int.Parse(right)).ToString();
	}

	public string ComputeMode(string expression) {
		double[] values=ParseNumericValues(expression);
		// Array.Sort works in place, so this copy keeps input order for breaking ties.
		double[] original=values.Clone() as double[];
		int count=values.GetLength(0);
		ArrayList modes;
		double mode;
		int run,best;
		// Fewer than two values cannot repeat, so the Module.Decode text is returned.
		if(!(count>1)) {
			return Module.Decode("",9);
		}
		Array.Sort(values);
		modes=new ArrayList();
		mode=double.NaN;
		run=0;
		best=0;
		// run counts repeats beyond a value's first occurrence and is only compared when the value
		// changes.
		for(int i=1;i<count;i++) {
			if(values[i]!=values[i-1]) {
				if(run>best) {
					best=run;
					mode=values[i-1];
					modes.Clear();
					modes.Add(mode);
				} else if(run==best) {
					modes.Add(values[i-1]);
				}
				run=0;
			} else {
				run++;
			}
		}
		// The last run is never closed inside the loop, so it is compared here.
		if(run>best) {
			best=run;
			mode=values[count-1];
			modes.Clear();
			modes.Add(mode);
		}
		if(!(best>0)) {
			return Module.Decode("",9);
		}
		if(run==best) {
			modes.Add(values[count-1]);
		}
		// Tie break traced: 1,2,2,3,3 leaves modes {2,3}, and 2 is returned because it appears
		// first in the input.
		if(modes.Count>1) {
			for(int i=0;i<original.Length;i++) {
				if(modes.IndexOf(original[i])>-1) {
					mode=original[i];
					break;
				}
			}
		}
		return mode.ToString();
	}

	public string ParseMonth(string expression) {
		double month=1.0;
		DateTime date;
		double serial;
		// Date text, with delimiters stripped, gives its month directly; otherwise the text must
		// be a serial number.
		if(DateTime.TryParse(this.Evaluate(expression).Replace(delimiter,""),out date)) {
			month=date.Month;
		} else if(!double.TryParse(this.Evaluate(expression),NumberStyles.Any,null,out serial)) {
			return ErrorMessages[ParseErrorIndex];
		} else if(serial<1.0) {
			month=1.0;
		} else {
			DateTime value=this.SerialToDate((int)serial);
			month=value.Month;
		}
		return month.ToString();
	}

	public string CalculateFromThree(string expression) {
		double successes,trials,probability;
		double result;
		string[] args=SplitNames(expression);
		int count=args.GetLength(0);
		if(count!=3) {
			return ErrorMessages[NumErrorIndex];
		}
		result=0;
		for(int i=0;i<count;i++) {
			args[i]=this.Evaluate(args[i]);
		}
		// Successes and trials are truncated to int; if any argument fails to parse, the result
		// stays "0".
		if(!double.TryParse(args[0],NumberStyles.Any,null,out successes)) {
		} else if(!double.TryParse(args[1],NumberStyles.Any,null,out trials)) {
		} else if(!double.TryParse(args[2],NumberStyles.Any,null,out probability)) {
		} else {
			result=this.BinomialProbability((int)successes,(int)trials,probability);
		}
		return result.ToString();
	}

	public string CalculateScore(string expression) {
		double x,mean,deviation;
		double cumulative;
		double result;
		string[] args=SplitNames(expression);
		int count=args.GetLength(0);
		if(count!=4 && count!=3) {
			return ErrorMessages[NumErrorIndex];
		}
		cumulative=0.0;
		result=0.0;
		for(int i=0;i<count;i++) {
			args[i]=this.Evaluate(args[i]);
		}
		if(!double.TryParse(args[0],NumberStyles.Any,null,out x)) {
		} else if(!double.TryParse(args[1],NumberStyles.Any,null,out mean)) {
		} else if(!double.TryParse(args[2],NumberStyles.Any,null,out deviation)) {
		} else {
			if(count!=3) {
				// The flag must equal TrueText exactly, with no upper-casing; without a fourth
				// argument the density branch is used.
				if(args[3]==this.TrueText) {
					cumulative=1.0;
				} else {
					cumulative=0.0;
				}
			}
			if(cumulative!=0.0) {
				result=this.IntegrateRomberg(x,mean,deviation);
			} else {
				result=this.NormalDensity(x,mean,deviation);
			}
		}
		return result.ToString();
	}

	public string CalculateRatio(string expression) {
		double probability,mean,deviation;
		double result;
		string[] args=SplitNames(expression);
		int count=args.GetLength(0);
		if(count!=3) {
			return ErrorMessages[NumErrorIndex];
		}
		result=0.0;
		for(int i=0;i<count;i++) {
			args[i]=this.Evaluate(args[i]);
		}
		// Probability must lie strictly between 0 and 1; any failed check leaves result 0, which
		// the sign check turns into an error.
		if(!double.TryParse(args[0],NumberStyles.Any,null,out probability)) {
		} else if(!(probability>0.0)) {
		} else if(!(probability<1.0)) {
		} else if(!double.TryParse(args[1],NumberStyles.Any,null,out mean)) {
		} else if(!double.TryParse(args[2],NumberStyles.Any,null,out deviation)) {
		} else {
			result=this.SolveInverse(probability,mean,deviation);
		}
		// Non-positive results from SolveInverse are reported the same way, e.g. probability 1
		// gives the ErrorIndexSign entry.
		if(result<=0.0) {
			return ErrorMessages[ErrorIndexSign];
		}
		return result.ToString();
	}

	public string CalculateFromSuffixed(string expression) {
		string arguments;
		// TrueText is appended so that, when CalculateScore reads it as the fourth argument, the
		// cumulative branch runs.
		arguments=expression+Module.Decode("",5)+this.TrueText;
		return this.CalculateScore(arguments);
	}

	public string FormatValue(string expression) {
		string arguments;
		double probability;
		bool negate;
		double result,complement;
		negate=false;
		expression=this.Evaluate(expression);
		// When UseInverseCdf is true, the numeric input goes straight to InverseNormalCdf and none
		// of the checks below apply.
		if(this.UseInverseCdf()) {
			result=this.InverseNormalCdf(double.Parse(expression));
			return result.ToString();
		}
		if(!char.IsLetter(expression,0)) {
			probability=double.Parse(expression);
			if(probability<0.0) {
				return Module.Decode("",17);
			}
			if(probability>1.0) {
				return Module.Decode("",17);
			}
			// Probabilities below 0.5 are swapped for their complement and flagged, e.g. 0.2
			// becomes 0.8 and the result is formatted afterwards.
			if(probability<0.5) {
				complement=1.0-probability;
				expression=complement.ToString();
				negate=true;
			}
			if(probability==0.5) {
				return Module.Decode("",17);
			}
		}
		arguments=expression+Module.Decode("",17);
		if(negate) {
			return string.Format(Module.Decode("",17),this.CalculateRatio(arguments));
		}
		return this.CalculateRatio(arguments);
	}

	public string NormalizeInput(string expression) {
		double number;
		string value;
		string result;
		// Text starting with a non-letter and holding the list separator or a colon is rejected,
		// so "1:3" errors but "A1:A3" is evaluated.
		if(expression.Length>0 && !char.IsLetter(expression[0]) && expression.IndexOfAny(new char[] { this.GetListSeparator(),':' })>-1) {
			return ErrorMessages[ColonIndex];
		}
		try {
			value=this.Evaluate(expression);
			// TrueText and FalseText swap; numbers, zero or not, return Module.Decode text, and
			// any other text comes back unchanged.
			if(value==this.TrueText) {
				result=this.FalseText;
			} else if(value==this.FalseText) {
				result=this.TrueText;
			} else if(double.TryParse(value,NumberStyles.AllowLeadingWhite|NumberStyles.AllowTrailingWhite|NumberStyles.AllowLeadingSign|NumberStyles.AllowTrailingSign|NumberStyles.AllowDecimalPoint|NumberStyles.AllowThousands|NumberStyles.AllowExponent,null,out number)) {
				// Values within 1e-10 of zero are treated as zero.
				if(Math.Abs(number)>1.0E-10) {
					result=Module.Decode("",11);
				} else {
					return Module.Decode("",11);
				}
			} else {
				result=value;
			}
		} catch(Exception ex) {
			if(rethrowErrors && this.GetLastError()!=null) {
				throw this.GetLastError();
			}
			result=ex.Message;
		}
		return result;
	}

	public string CurrentOADate(string expression) {
		// The argument is ignored; the result is local now as whole days plus a fraction of a day.
		return System.DateTime.Now.ToOADate().ToString();
	}
}
