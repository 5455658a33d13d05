/// <summary>
/// Holds five nullable flags and three strings, where null means unset. Each field has a named
/// getter and setter plus a letter alias, and nothing checks or links the values.
/// </summary>
internal class CellSet
{
	private bool? firstFlag = null;

	private bool? secondFlag = null;

	private string firstText;

	private bool? thirdFlag = null;

	private string secondText;

	private string thirdText;

	private bool? fourthFlag = null;

	private bool? fifthFlag = null;

	public bool? GetFirstFlag()
	{
		return firstFlag;
	}

	public void SetFirstFlag(bool? A_0)
	{
		firstFlag = A_0;
	}

	public bool? GetSecondFlag()
	{
		return secondFlag;
	}

	public void SetSecondFlag(bool? A_0)
	{
		secondFlag = A_0;
	}

	public string GetFirstText()
	{
		return firstText;
	}

	public void SetFirstText(string A_0)
	{
		firstText = A_0;
	}

	public bool? GetThirdFlag()
	{
		return thirdFlag;
	}

	public void SetThirdFlag(bool? A_0)
	{
		thirdFlag = A_0;
	}

	public string GetSecondText()
	{
		return secondText;
	}

	public void SetSecondText(string A_0)
	{
		secondText = A_0;
	}

	public string GetThirdText()
	{
		return thirdText;
	}

	public void SetThirdText(string A_0)
	{
		thirdText = A_0;
	}

	public bool? GetFourthFlag()
	{
		return fourthFlag;
	}

	public void SetFourthFlag(bool? A_0)
	{
		fourthFlag = A_0;
	}

	public bool? GetFifthFlag()
	{
		return fifthFlag;
	}

	public void SetFifthFlag(bool? A_0)
	{
		fifthFlag = A_0;
	}

	// The copier's letters for the accessors above (the v:textpath attributes, in the schema's alphabetical order).
	public bool? a() { return this.firstFlag; }
	public bool? f() { return this.secondFlag; }
	public string e() { return this.firstText; }
	public bool? h() { return this.thirdFlag; }
	public string b() { return this.secondText; }
	public string g() { return this.thirdText; }
	public bool? c() { return this.fourthFlag; }
	public bool? d() { return this.fifthFlag; }
	/// <summary>
	/// Setter letters differ from getter letters for the same field: a() reads firstFlag but
	/// d(bool?) writes it, and a(bool?) writes secondFlag, which f() reads.
	/// </summary>
	public void d(bool? A_0) { this.firstFlag = A_0; }
	public void a(bool? A_0) { this.secondFlag = A_0; }
	public void b(string A_0) { this.firstText = A_0; }
	public void c(bool? A_0) { this.thirdFlag = A_0; }
	/// <summary>
	/// The letters a, b and c each have a bool? and a string setter that write different fields, so
	/// the argument type picks the field. For example, c(true) writes thirdFlag and c("x") writes
	/// secondText.
	/// </summary>
	public void c(string A_0) { this.secondText = A_0; }
	public void a(string A_0) { this.thirdText = A_0; }
	public void e(bool? A_0) { this.fourthFlag = A_0; }
	public void b(bool? A_0) { this.fifthFlag = A_0; }
}
