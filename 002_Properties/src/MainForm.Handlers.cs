/*
 * Routes three footer button clicks to exiting the application or to stepping the wizard page, and
 * holds the candidate lists used by the lookups in MainForm. FindShared searches beside the
 * running assembly first, then each given directory in turn.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Reflection;

partial class MainForm
{
	#region Constants
	/// <summary>
	/// Passed to FindShared as the directory candidates on entering page 2.
	/// </summary>
	static string[] ExcelPaths = { "Excel.Application", "Excel.Application.14", "Excel.Application.15", "Excel.Application.16", "ExcelBase.Application", "ExcelBase.Application.14", "ExcelBase.Application.15", "ExcelBase.Application.16" };
	/// <summary>
	/// This list and the two below are the fallback directory lists GetNanoName hands to the
	/// two-argument FetchPathFromRegistry.
	/// </summary>
	static string[] WordPaths = { "Word.Application", "Word.Application.14", "Word.Application.15", "Word.Application.16", "", "" };
	static string[] OfficePaths = { "Office14", "Office15", "Office16", "", "", "" };
	static string[] AddinPaths = { "", "", "", "", "", "" };
	#endregion

	#region Handlers
	private void btnApply_Click(object sender, EventArgs e)
	{
		Application.Exit();
	}

	/// <summary>
	/// Advances one page: Proceed increments pageIndex and calls UpdatePage.
	/// </summary>
	void btnQuit_Click(object sender, EventArgs e)
	{
		this.Proceed();
	}

	/// <summary>
	/// Steps back one page via Back, which is why UpdatePage disables this button on page 0.
	/// </summary>
	private void btnProceed_Click(object sender, EventArgs e)
	{
		this.Back();
	}
	#endregion

	#region Auxiliaries
	/// <summary>
	/// The first existing file wins, so a copy beside the assembly takes priority over every listed
	/// directory; if nothing exists the initial result is returned.
	/// </summary>
	string FindShared(string[] directories, string fileName)
	{
		string result = "";
		string location = Assembly.GetExecutingAssembly().Location;
		int index = location.LastIndexOf("");
		if (index > 0)
		{
			location = location.Substring(0, index) + "" + fileName;
			if (File.Exists(location))
			{
				return location;
			}
		}
		foreach (string directory in directories)
		{
			if (File.Exists(directory + "" + fileName))
			{
				return directory + "" + fileName;
			}
		}
		return result;
	}
	#endregion
}
