using System;

internal partial class FormulaEvaluator : IDisposable
{
	/// <summary>
	/// Searches for the degree at which BinomialProbability2 first reaches target, starting from
	/// result = trials with current taken as 1. The step shrinks as step/2+1, so it never falls
	/// below 2; the checks at result-1 and result+1 cover the gap this leaves. A NaN neighbour
	/// gives int.MaxValue. A result at or beyond 0 or trials is returned as it is.
	/// </summary>
	private int SearchDegree(int trials, double probability, double target)
	{
		int result;
		int step;
		double current;
		double previous;

		result = trials;

		step = trials;

		current = 1;

		while (true)
		{
			// For trials = 10 the steps run 6, 4, 3, 2, 2, and so on.
			step = step / 2 + 1;

			if (current >= target)
			{
				previous = BinomialProbability2(trials, result - 1, probability);

				if (double.IsNaN(previous))
				{
					return int.MaxValue;
				}

				if (previous < target && previous > 0)
				{
					return result;
				}

				result -= step;
			}
			else
			{
				if (BinomialProbability2(trials, result + 1, probability) >= target)
				{
					result++;
					return result;
				}

				result += step;
			}

			current = BinomialProbability2(trials, result, probability);

			if (result >= trials || result <= 0)
			{
				return result;
			}
		}
	}

	/// <summary>
	/// Unhooks FillResult from CurrentNode, calls Clear on what ar() returns, and drops handlers.
	/// </summary>
	public void Dispose()
	{
		CurrentNode.RemoveCellChanged(new RecordEventHandler(FillResult));

		ar().Clear();

		handlers = null;
	}

	/// <summary>
	/// Unnormalised F density in x for the two degrees of freedom. For x = 1, numerator 4 and
	/// denominator 2 it gives 1 / 3³ = 1/27.
	/// </summary>
	private double Kernel(double x, int numeratorDegrees, int denominatorDegrees)
	{
		return System.Math.Pow(x, (numeratorDegrees - 2) / 2d) / System.Math.Pow(1 + numeratorDegrees * x / denominatorDegrees, (numeratorDegrees + denominatorDegrees) / 2d);
	}

	/// <summary>
	/// Composite Simpson integral of Kernel from 0 to upper, starting with 32 intervals. It then
	/// doubles the intervals up to 10 times and stops once the relative change falls below 1e-7.
	/// </summary>
	private double IntegrateKernel(double upper, int numeratorDegrees, int denominatorDegrees)
	{
		int intervals = 32;

		const double lower = 0;

		double width = (upper - lower) / intervals;

		double third = width / 3.0;

		double ends = Kernel(lower, numeratorDegrees, denominatorDegrees) + Kernel(upper, numeratorDegrees, denominatorDegrees);

		double odd = 0;

		for (int i = 1; i < intervals; i += 2)
		{
			odd += 4 * Kernel(lower + i * width, numeratorDegrees, denominatorDegrees);
		}

		double even = 0;

		for (int i = 2; i < intervals; i += 2)
		{
			even += 2 * Kernel(lower + i * width, numeratorDegrees, denominatorDegrees);
		}

		double result = third * (ends + even + odd);

		double previous = result;

		const double tolerance = 0.0000001;

		for (int iteration = 0; iteration < 10; iteration++)
		{
			intervals *= 2;

			// On doubling, the old odd points become even points. Their weight drops from 4 to 2,
			// so only the new midpoints need evaluating.
			even += odd / 2;

			odd = 0;

			width = (upper - lower) / intervals;

			for (int i = 0; i < intervals; i++)
			{
				if (i % 2 == 1)
				{
					odd += Kernel(lower + width * i, numeratorDegrees, denominatorDegrees);
				}
			}

			odd = 4 * odd;

			third = width / 3.0;

			result = third * (ends + even + odd);

			if (Math.Abs((result - previous) / previous) < tolerance)
			{
				return result;
			}

			previous = result;
		}

		return result;
	}

	/// <summary>
	/// Finds the first occurrence of token at or after start whose preceding character appears in
	/// Caption(). A match at index 0 or no match is returned at once. The result is -1 when no
	/// occurrence qualifies.
	/// </summary>
	private int IndexOfUnescaped(ref string text, string token, int start)
	{
		int index = text.IndexOf(token, start);

		if (index <= 0)
		{
			return index;
		}

		while (index > -1)
		{
			if (Caption().IndexOf(text[index - 1]) != -1)
			{
				return index;
			}

			index = text.IndexOf(token, index + 1);
		}

		return index;
	}

	private int FindEscapeBackward(string text)
	{
		if (text.IndexOf('\u0092') <= -1)
		{
			return -1;
		}

		int depth = 0;

		for (int i = text.Length - 1; i >= 0; i--)
		{
			if (text[i] == CloseBracket)
			{
				depth--;
			}
			else if (text[i] == gap)
			{
				depth++;
			}
			else if (text[i] == '\u0092' && depth == 0)
			{
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// Returns the rightmost 'q' for which the nearest gap-or-CloseBracket character to its right
	/// is gap, or -1 otherwise.
	/// </summary>
	private int LastIndexOfStart(string text)
	{
		bool open = false;

		for (int i = text.Length - 1; i > -1; i--)
		{
			char current = text[i];

			if (current == 'q' && open)
			{
				return i;
			}

			if (current == gap)
			{
				open = true;
			}
			else if (current == CloseBracket)
			{
				open = false;
			}
		}

		return -1;
	}

	/// <summary>
	/// Advances index to the first c() character at depth 0, where 'q' opens and CloseBracket
	/// closes. On false, index ends at text.Length.
	/// </summary>
	private bool MatchGroupAt(string text, ref int index)
	{
		int depth = 0;

		while (index < text.Length)
		{
			char current = text[index];

			if (current == 'q')
			{
				depth++;
			}
			else if (current == CloseBracket)
			{
				depth--;
			}
			else if (depth == 0 && current == c())
			{
				return true;
			}

			index++;
		}

		return false;
	}

	private int CountEscapes(string text)
	{
		if (text.IndexOf('\u0092') <= -1)
		{
			return -1;
		}

		int depth = 0;

		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == CloseBracket)
			{
				depth--;
			}
			else if (text[i] == gap)
			{
				depth++;
			}
			else if (text[i] == '\u0092' && depth == 0)
			{
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// Advances index to the CloseBracket that closes the current group, skipping nested 'q'
	/// groups. It returns false with index at text.Length if there is none.
	/// </summary>
	private bool MatchNestedGroup(string text, ref int index)
	{
		int depth = 0;

		while (index < text.Length)
		{
			char current = text[index];

			if (current == 'q')
			{
				depth++;
			}
			else if (depth == 0 && current == CloseBracket)
			{
				return true;
			}
			else if (current == CloseBracket)
			{
				depth--;
			}

			index++;
		}

		return false;
	}

	/// <summary>
	/// Finds x where the upper F tail, 1 - normalizer * IntegrateKernel(x), matches probability
	/// within a relative 1e-7. The tail falls as x grows, so a value above probability moves x
	/// right. Otherwise the step halves and x moves left, kept above 0.
	/// </summary>
	private double SolveScale(double probability, int numeratorDegrees, int denominatorDegrees)
	{
		double normalizer = Math.Exp(LogGamma((numeratorDegrees + denominatorDegrees) / 2d) - LogGamma(numeratorDegrees / 2d) - LogGamma(denominatorDegrees / 2d) + numeratorDegrees / 2d * Math.Log((double)numeratorDegrees / (double)denominatorDegrees));

		double x = normalizer;

		double step = x / 2d;

		double value;

		const double tolerance = 0.0000001;

		int iterations = 100;

		int retries = 3;

		// Up to three attempts, each halving the start x and allowing 100 steps. If all three use
		// up their steps, it returns -1.
		while (iterations == 100)
		{
			if (retries <= 0)
			{
				return -1;
			}

			retries--;

			x /= 2d;

			step = x / 2d;

			iterations = 0;

			while (iterations < 100)
			{
				value = 1 - normalizer * IntegrateKernel(x, numeratorDegrees, denominatorDegrees);

				if (Math.Abs((value - probability) / probability) < tolerance)
				{
					break;
				}

				if (value > probability)
				{
					x += step;
				}
				else
				{
					step /= 2d;

					if (x - step < 0)
					{
						step = x / 2d;
					}

					x -= step;
				}

				iterations++;
			}
		}

		return x;
	}

	private double GammaDensity(double shape, double scale, double x)
	{
		return Math.Pow(x / scale, shape - 1) * Math.Exp(-x / scale) / (scale * Math.Exp(LogGamma(shape)));
	}

	/// <summary>
	/// Simpson integral of GammaDensity from 0 to x, starting at 4 intervals, where x/12 equals
	/// width/3. It doubles the intervals up to 30 times until the relative change is below 1e-7.
	/// </summary>
	private double IntegrateGammaDensity(double shape, double scale, double x)
	{
		int intervals = 4;

		double width = x / intervals;

		double third = x / 12d;

		double ends = GammaDensity(shape, scale, x);

		double odd = 4 * (GammaDensity(shape, scale, width) + GammaDensity(shape, scale, 3 * width));

		double even = 2 * GammaDensity(shape, scale, 2 * width);

		double result = third * (ends + even + odd);

		double previous = result;

		const double tolerance = 0.0000001;

		for (int iteration = 0; iteration < 30; iteration++)
		{
			intervals *= 2;

			even += odd / 2;

			odd = 0;

			width = x / intervals;

			for (int i = 0; i < intervals; i++)
			{
				if (i % 2 == 1)
				{
					odd += GammaDensity(shape, scale, width * i);
				}
			}

			odd = 4 * odd;

			third /= 2d;

			result = third * (ends + even + odd);

			if (Math.Abs((result - previous) / previous) < tolerance)
			{
				return result;
			}

			previous = result;
		}

		return result;
	}

	/// <summary>
	/// Inverts the gamma integral to find x with IntegrateGammaDensity(x) equal to probability. It
	/// uses the same three-attempt search as SolveScale, with the direction reversed because the
	/// integral grows with x.
	/// </summary>
	private double AdaptiveIntegrate(double probability, double shape, double scale)
	{
		double x;

		if (shape > scale)
		{
			x = scale * Math.Abs(Math.Log(scale * probability));
		}
		else
		{
			x = shape * Math.Abs(Math.Log(shape * probability));
		}

		// Equal shape and scale override the logarithmic start guess with probability itself.
		if (shape == scale)
		{
			x = probability;
		}

		double step;

		double value;

		const double tolerance = 0.0000001;

		int iterations = 100;

		int retries = 3;

		while (iterations == 100)
		{
			if (retries <= 0)
			{
				return -1;
			}

			retries--;

			x /= 2d;

			step = x / 2d;

			iterations = 0;

			while (iterations < 100)
			{
				value = IntegrateGammaDensity(shape, scale, x);

				if (Math.Abs((value - probability) / probability) < tolerance)
				{
					break;
				}

				if (value < probability)
				{
					x += step;
				}
				else
				{
					step /= 2d;

					if (x - step < 0)
					{
						step = x / 2d;
					}

					x -= step;
				}

				iterations++;
			}
		}

		return x;
	}

	/// <summary>
	/// Stirling series for ln Γ. Below 7, x is raised by multiplying x(x+1)… up to 7, and ln of
	/// that product is subtracted. For 2.5 the product is 2.5·3.5·4.5·5.5·6.5 and the series is
	/// evaluated at 7.5.
	/// </summary>
	private double LogGamma(double value)
	{
		double x = value;

		double product = 0;

		if (x < 7)
		{
			product = x;
			x++;

			while (x < 7)
			{
				product *= x;
				x++;
			}

			product = -Math.Log(product);
		}

		double inverseSquare = 1 / (x * x);

		return product + (x - 0.5) * Math.Log(x) - x + stirlingCoefficients[0] + (((-stirlingCoefficients[1] * inverseSquare + stirlingCoefficients[2]) * inverseSquare - stirlingCoefficients[3]) * inverseSquare + stirlingCoefficients[4]) / x;
	}

	public int GetCount()
	{
		return Generation;
	}

	/// <summary>
	/// Expands text into references and compares the first and last entries, which must be
	/// non-empty, or indexing throws. If they share a row and CellKey's column lies in their column
	/// span, it formats that column with the row. If they share a column and CellKey's row lies in
	/// span, it formats that column with CellKey's row. Otherwise it returns an empty string.
	/// </summary>
	private string BuildReport(string text)
	{
		string result = "";

		string[] references = ExpandReferences(text);

		int last = references.Length - 1;

		int firstRow = ParseIndex(references[0]);

		if (firstRow == ParseIndex(references[last]))
		{
			int firstColumn = ColumnNumber(references[0]);

			int lastColumn = ColumnNumber(references[last]);

			int column = ColumnNumber(CellKey);

			if (column >= firstColumn && column <= lastColumn)
			{
				result = string.Format(Module.Decode("", 6), CellRange3.ToColumnName(column), firstRow);
			}
		}
		else
		{
			int column = ColumnNumber(references[0]);

			if (column == ColumnNumber(references[last]))
			{
				int lastRow = ParseIndex(references[last]);

				int row = ParseIndex(CellKey);

				if (row >= firstRow && row <= lastRow)
				{
					result = string.Format(Module.Decode("", 6), CellRange3.ToColumnName(column), row);
				}
			}
		}

		return result;
	}
}
