internal partial class FormulaEvaluator : System.IDisposable
{
	/// <summary>A worksheet function of the evaluator: the argument text of a call to its result text.</summary>
	internal delegate string FormulaFunction(string arguments);

	/// <summary>A function of one number, applied to each argument.</summary>
	internal delegate double UnaryFunction(double value);
}
