/*
 * Event data for one finished layout step: it holds a non-null result, and a handler may set
 * NextPage to choose the page where layout continues.
 */
using System;

internal class LayoutStep : StateEventArgs
{

	public LayoutStep(LayoutResult result)
	{
		if (result == null)
		{
			throw new ArgumentNullException("result");
		}
		this.result = result;
	}

	public HostContext NextPage
	{
		get
		{
			return this.nextPage;
		}
		set
		{
			this.nextPage = value;
		}
	}

	public LayoutResult Result
	{
		get
		{
			return this.result;
		}
	}

	private HostContext nextPage;

	private LayoutResult result;
}
