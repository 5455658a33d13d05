/// <summary>
/// Holds five tri-state flags and three texts. Each starts null, meaning unset, and setters store
/// any value unchecked, so readers must treat null as not specified.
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
}
