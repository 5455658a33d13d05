/*
 * Fills the evaluator's handler table with named formula functions and supplies helper predicates
 * that test reference-like text, dates and numbers. RegisterHandlers replaces the handlers
 * Hashtable and passes each name from Module.Decode to TryAddToken, paired with a FormulaFunction
 * delegate bound to this instance. The predicates read shared members such as Tolerance,
 * MinimumDate, Delimiter and the delimiter string. IsValidQualifiedName runs ReplaceTokens and
 * ExtractToken before it scans, so its answer depends on what those two methods return.
 */
using System;
using System.Web;
using System.Reflection;
using System.Collections;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Runtime;
using System.Windows.Forms;

internal partial class FormulaEvaluator : IDisposable
{

  /// <summary>
  /// Builds the name-to-function table the evaluator dispatches through. Being virtual, a derived
  /// evaluator can register a different or extended set.
  /// </summary>
  public virtual void RegisterHandlers()
  {
    // The same key is passed to every Decode call in this method, while MatchesBangPattern decodes
    // with key 0.
    int nameKey=5;
    // The table is created before any add, so a second call starts from an empty table rather than
    // adding to entries from an earlier call.
    this.handlers=new Hashtable();
    // Each delegate is created from an instance method of this object, so a registered handler
    // works on this evaluator's own state when it is invoked.
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SumParsedValues));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Average));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.MaxValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.MinValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.EvaluatePi));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.GetSign));
    // ComputePower is registered under two consecutive entries, so one method can back more than
    // one name; which entry survives if two names coincide is decided by TryAddToken.
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputePower));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputePower));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.LogicalAnd));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.EvaluateLogicalOr));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.LookupValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.NormalizeInput));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.GetUndefinedValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.GetDecimalSeparator));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ResolveReference));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.EvaluateReference));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Truncate));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.StripAffix));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.GetBodyLength));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Slice));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CompoundGrowth));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CopyText));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Modulo));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FormatRoundedNumber));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.WeightedSum));
    // Average is registered a second time here, as a separate entry from the one near the top.
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Average));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.TruncateNumber));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FormatRangeSummary));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ResolveRange));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FindValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.EvaluateInterval));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FindSubstringPosition));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ParseIntOrDefault));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.GetItemAt));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FormatCurrency));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FormatWithDigits));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ToLowerCase));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ToUpperText));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.TrimQuotes));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FormatDate));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.UnwrapDelimited));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.NormalizeReference));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ReplaceSubstrings));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CodeToChar));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.HasLeadingToken));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.IsNumeric));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.NormalizeBoolean));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.IsPrefixOne));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.IsPrefixMatch));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.IsEmpty));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.IsNonNumeric));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Negate));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Acos));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Asin));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Atan));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeCosine));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ApplySine));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeHyperbolicCosine));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ApplySinh));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.HyperbolicTangent2));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.RoundValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.RoundToStep));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ModuloInterval));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.LogBase));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Log10Value));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ApplyExponential));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeSquareRootResult));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Abs));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Tangent));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeDecliningRate));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeAccumulatedDepreciation));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.PresentValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CalculateBondValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.EstimateIntegral));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.DecayedValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.EvaluateExpression));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeGrowthRate));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputePeriods));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeNetPresentValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeRate));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeLoanPayment));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SolvePeriodicPayment));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SolveYield));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeRatio));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.RankCorrelation));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.AggregateRange));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.NextRandomValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Acosh));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Asinh));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Atanh));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Atan2));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeRoundedPair));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.RadiansToDegrees));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SignedProductSeries));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FactorialProduct));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeLog));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeSignAdjusted));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ToRadians));
    // RoundValue is also registered a second time, as a separate entry from the earlier one.
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.RoundValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.RoundHalfToZero));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.RoundByMode));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ParseRangeExpression));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SumOfSquares));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SumOfSquaredDifferences));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SumOfSquaredSums));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SumOfSquaredDeviations));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FormatShortDate));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CountDaysSince));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ExtractDay));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CalculateDayCount));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ExtractHour));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ParseMinute));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ExtractSecond));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ParseMonth));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CurrentOADate));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ToDayFraction));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ParseTimeOfDay));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.TodayAsSerial));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.WeekdayOf));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ExtractYear));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.AverageDeviation));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.AverageIgnoringText));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.GeometricFactor));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.PaymentAmount));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Yield));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.GeometricMean));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.HarmonicMean));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.HypergeometricProbability));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeIntercept));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.BinomialDistribution));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeComplement));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeBinaryMetric));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeChiSquare));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CalculateScore));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CalculateRatio));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CalculateFromSuffixed));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FormatValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeScaledRatio));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeCorrelation));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CountItems));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CountLetters));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CountEntries));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ResolveName));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Covariance));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputePeriods2));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeVariance));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ExponentialDistribution));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.BetaCdfComplement));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.IncompleteBetaValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FisherZTransform));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.HyperbolicTangent));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.LinearRegressionPredict));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Kurtosis));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Percentile));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.LogTransformed));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ExponentialOfSum));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.MaxMatching));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Median));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ResolveMinimum));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeMode));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CalculateFromThree));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.EvaluateCorrelation));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.EvaluatePercentile));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.EvaluatePercentRank));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.EvaluateSequenceProduct));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.PoissonProbability));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SumWeightedSeries));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.FormatQuarterValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.CountInRange));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SquareValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.SampleSkewness));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.RegressionSlope));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeQuantile));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeRangeRatio));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputePopulationValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeSampleValue));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeStandardDeviation));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeStandardDeviationN));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComputeRegressionStandardError));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.Percentile2));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.AverageOfCells));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.AverageOfValues));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.PopulationVarianceOfCells));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.PopulationVarianceOfValues));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.WeibullDistribution));
    this.TryAddToken(Module.Decode("",nameKey),new FormulaEvaluator.FormulaFunction(this.ComplementaryNormalCdf));
  }

  /// <summary>
  /// Checks that text has the shape letters-then-digits, optionally as two such parts joined by one
  /// colon. Traced: "A1:B2" and "AB12" give true; "1A" fails because a digit comes before any
  /// letter; "A1B" fails because a letter follows a digit; "A1:" fails because the flags are reset
  /// by the colon and never set again.
  /// </summary>
  private bool IsValidQualifiedName(string text)
  {
    bool hasLetters;
    bool hasDigits;
    // ReplaceTokens takes text by ref, so every later step works on the rewritten string, not on
    // the caller's original.
    this.ReplaceTokens(ref text);
    string token=this.ExtractToken(text);
    // Only a non-empty token is removed; string.Replace drops every occurrence of it, not only the
    // first.
    if(!string.IsNullOrEmpty(token))
    {
      text=text.Replace(token,"");
    }
    hasLetters=false;
    hasDigits=false;
    // With no colon both indexes are -1 and with one colon they coincide, so only two or more
    // colons reach this early false.
    if(text.IndexOf(':')!=text.LastIndexOf(':'))
    {
      return false;
    }
    // Characters that are neither letters, digits nor a colon are skipped without affecting either
    // flag.
    foreach(char current in text.ToCharArray())
    {
      // A letter is allowed only while no digit has been seen in the current segment, which keeps
      // letters strictly in front of digits.
      if(char.IsLetter(current))
      {
        if(hasDigits)
        {
          return false;
        }
        hasLetters=true;
      }
      // A digit is allowed only after at least one letter, so a segment cannot start with a digit.
      if(char.IsDigit(current))
      {
        if(!hasLetters)
        {
          return false;
        }
        hasDigits=true;
      }
      // The colon starts a new segment, so the order rule is checked afresh on each side.
      if(object.Equals(current,':'))
      {
        hasLetters=false;
        hasDigits=false;
      }
    }
    // Only the final segment must contain both letters and digits; "AB:C3" is accepted because the
    // first segment needs letters and digits only in the right order.
    return (hasLetters&&hasDigits);
  }

  /// <summary>
  /// Parses the value's string form and accepts the result only if it is not earlier than
  /// MinimumDate.
  /// </summary>
  private bool TryParseDate(object value, out DateTime date)
  {
    // The value must not be null, because ToString is called on it directly. The one-argument
    // TryParse uses the current culture's date formats. A date that parses but lies before
    // MinimumDate still gives false, yet date keeps the parsed value.
    return (DateTime.TryParse(value.ToString(),out date)&&(date>=this.MinimumDate));
  }

  /// <summary>
  /// Compares two doubles by absolute difference against the shared Tolerance.
  /// </summary>
  private bool AreApproximatelyEqual(double first, double second)
  {
    // The test is strict, so a difference equal to Tolerance counts as unequal. With a Tolerance
    // of 0.001, 2.0 and 2.0005 are equal but 2.0 and 2.001 are not. A NaN on either side makes the
    // comparison false.
    return (Math.Abs((double)(first-second))<this.Tolerance);
  }

  /// <summary>
  /// Tests whether text is a cell-style range of two letters-then-digits parts around one colon,
  /// with optional qualifiers in front of each part. Traced with "A1:B2": the colon at 2 passes
  /// both bounds, the digit at 1 and letter at 0 are walked back to position -1, which marks the
  /// left part as unqualified-but-valid; the right part reads 'B' then '2' and ends exactly at
  /// Length, giving true.
  /// </summary>
  private bool MatchesBangPattern(string text)
  {
    int position;
    bool isQualified;
    char absoluteMarker;
    // Only the first colon matters; a second colon later ends up failing the letters-then-digits
    // scan on the right.
    int colonIndex=text.IndexOf(':');
    // The colon must leave at least two characters before it and at least two after it, since each
    // side needs a letter and a digit.
    if(colonIndex<=1)
    {
      return false;
    }
    if(colonIndex>=text.Length-2)
    {
      return false;
    }
    // The character just left of the colon must be a digit, because the left part has to end in
    // its row digits.
    position=colonIndex-1;
    if(!char.IsDigit(text[position]))
    {
      return false;
    }
    isQualified=false;
    position--;
    // The digit walk stops at index 0 rather than going negative, so text[position] is always a
    // valid index for the letter check that follows.
    while(position>0&&char.IsDigit(text[position]))
    {
      position--;
    }
    // If the digits are not preceded by a letter, isQualified stays false and the method returns
    // false.
    if(char.IsLetter(text[position]))
    {
      position--;
      while(position>=0&&char.IsLetter(text[position]))
      {
        position--;
      }
      // After the letters, one optional marker character is skipped; it is compared with the first
      // character of a decoded string.
      if(position>-1&&text[position]==Module.Decode("",0)[0])
      {
        position--;
      }
      // Running off the start means nothing precedes the left reference, which is accepted as is.
      if(position<0)
      {
        isQualified=true;
      }
      else if(text[position]=='!')
      {
        // hasRoom is taken before the decrement so the Delimiter branch only runs when at least
        // one character remains before the one it inspects.
        bool hasRoom=(position>1);
        position--;
        if(hasRoom&&text[position]==this.Delimiter)
        {
          isQualified=(text.Substring(0,position-1).LastIndexOf(this.Delimiter)==0);
        }
        else if(position>0&&char.IsDigit(text[position]))
        {
          isQualified=(text.Substring(0,position).LastIndexOf('!')==0);
        }
      }
    }
    if(!isQualified)
    {
      return false;
    }
    position=colonIndex+1;
    // A Delimiter right after the colon marks a prefix on the right part; the scan jumps past the
    // next '!' after it, but only steps forward while at least two characters remain.
    if(position<text.Length-6&&text[position]==this.Delimiter)
    {
      position=text.IndexOf('!',position+1);
      if(position<text.Length-2)
      {
        position++;
      }
    }
    absoluteMarker=Module.Decode("",0)[0];
    // The same optional marker is allowed before the right part's letters, but only if room for a
    // letter and a digit remains.
    if(position<text.Length-2&&text[position]==absoluteMarker)
    {
      position++;
    }
    if(!char.IsLetter(text[position]))
    {
      return false;
    }
    position++;
    // The letter walk stops one short of the end so the digit check below always has a character
    // to read.
    while(position<text.Length-1&&char.IsLetter(text[position]))
    {
      position++;
    }
    if(!char.IsDigit(text[position]))
    {
      return false;
    }
    position++;
    // Trailing digits are consumed to the end; any other trailing character leaves position short
    // of Length and gives false.
    while(position<text.Length&&char.IsDigit(text[position]))
    {
      position++;
    }
    return (position==text.Length);
  }

  /// <summary>
  /// Reports whether the value of c() occurs after the first occurrence of the delimiter string
  /// while the delimiter's first character has been seen an even number of times since then. Traced
  /// with the first delimiter at index 2: scanning starts at 3; a delimiter character at 5 flips
  /// the flag off and one at 8 flips it back, so a match at 6 is ignored and a match at 9 returns
  /// true.
  /// </summary>
  public bool HasBalancedSentinels(string text)
  {
    int index;
    bool balanced;
    // If the delimiter string is absent, IndexOf gives -1, index becomes 0, the loop never runs
    // and the result is false.
    index=text.IndexOf(this.delimiter)+1;
    balanced=true;
    while(index>0&&index<text.Length)
    {
      // The c() match is tested before the toggle, so a character matching both is judged with the
      // flag as it stood before this character.
      if(text[index]==this.c()&&balanced)
      {
        return true;
      }
      // Only the delimiter's first character toggles the flag, even though the starting point was
      // found with the whole delimiter string.
      if(text[index]==this.delimiter[0])
      {
        balanced=!balanced;
      }
      index++;
    }
    // Reaching the end without a balanced match gives false, including when the text ends right
    // after the first delimiter.
    return false;
  }
}
