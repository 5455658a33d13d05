/*
 * Runs a four-page wizard in which pageIndex chooses the visible content control and the left-bar
 * image, and entering each page stores the choice made on the page before. Entering page 2 looks
 * up paths in the registry and in candidate directories and pre-fills the link page. Entering page
 * 3 reads those paths back, runs a backup and then a restore through XmlMarkerPatcher, and
 * collects the patcher's callback messages in the result list. The number of errors decides the
 * final message. The help picture changes its image on mouse events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;

public partial class MainForm: Form
{
	#region Private Fields
	/// <summary>
	/// Current page. Only Proceed and Back change it, by one step each, and both then call
	/// UpdatePage.
	/// </summary>
	internal int pageIndex = 0;
	/// <summary>
	/// Counts InstallError calls during one page-3 run. It is reset just before the backup step.
	/// </summary>
	int _errorNumerber = 0;
	/// <summary>
	/// The pages in wizard order. Index i must match case i in UpdatePage.
	/// </summary>
	UserControl[] controls = new UserControl[4];
	/// <summary>
	/// Mode read from appPage on entering page 1. GetNanoName uses it on page 2.
	/// </summary>
	Status _targetApp = Status.One;
	Phase _targetMso = Phase.One;
	string _AddonNanoFile = "";
	string _AddonNanoPath = "";
	string _AddonOfficePath = "";

	/// <summary>
	/// Left-bar backgrounds, chosen by page number modulo 4.
	/// </summary>
	Image[] imageSetupPath = new Image[] 
	{
		global::Valrozo.Barcodes.ConfigTool.Properties.Resources.GridPattern, 
		global::Valrozo.Barcodes.ConfigTool.Properties.Resources.LogoSmall,
		global::Valrozo.Barcodes.ConfigTool.Properties.Resources.SettingsIcon, 
		global::Valrozo.Barcodes.ConfigTool.Properties.Resources.LogoMedium
	};
	#endregion
	#region Constructors
	public MainForm()
	{
		// The array must be filled after InitializeComponent because the page controls are created
		// there.
		InitializeComponent();
		controls[0] = this.appPage;
		controls[1] = this.msoPage;
		controls[2] = this.linkPage;
		controls[3] = this.work;
	}
	#endregion

	private void ptbHelp_Click(object sender, EventArgs e)
	{
		this.ptbHelp.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.CloseIcon;
		Process.Start("help.htm");
		this.ptbHelp.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.HeaderGraphic;
	}

	private void ptbHelp_MouseLeave(object sender, EventArgs e)
	{
		this.ptbHelp.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.HeaderGraphic;
	}

	private void ptbHelp_DragEnter(object sender, DragEventArgs e)
	{
		this.ptbHelp.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.CloseIcon;
	}

	private void ptbHelp_MouseClick(object sender, MouseEventArgs e)
	{
		this.ptbHelp.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.CloseIcon;
	}


	/// <summary>
	/// Also wired to MouseHover, so hovering shows this image again after a click has changed it.
	/// </summary>
	private void ptbHelp_MouseEnter(object sender, EventArgs e)
	{
		this.ptbHelp.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.ArrowIcon;
	}


	private void GenerateClick(object sender, EventArgs e)
	{
		Application.Exit();
	}

	private void Proceed()
	{
		this.pageIndex++;
		this.UpdatePage(this.pageIndex);
	}

	
	private void Back()
	{
		this.pageIndex--;
		this.UpdatePage(this.pageIndex);
	}

	/// <summary>
	/// Shows only controls[n] and hides the other three, then resets the buttons to a baseline that
	/// each case adjusts. Example: n = 2 shows linkPage with imageSetupPath[2].
	/// </summary>
	void UpdatePage(int n)
	{
		this.panLeftBar.BackgroundImage = imageSetupPath[(n)%4];
		for (int i = 0; i < 4; i++)
		{
			if (i == n)
			{
				controls[i].Visible = true;
			}
			else
			{
				controls[i].Visible = false;
			}
		}
		this.btnQuit.Enabled = true;
		this.btnProceed.Enabled = true;
		this.btnApply.Enabled = false;
		switch (n)
		{
			// Page 0 has no earlier page, so the button that calls Back is disabled.
			case 0:
				this.btnProceed.Enabled = false;
				break;
			case 1:
				this._targetApp = this.appPage.SelectedMode;
				break;
			// Captures the mode from page 1 and derives defaults for the link page.
			case 2:
				this._targetMso = this.msoPage.GetSelectedMode();
				if (this._targetMso == Phase.One)
				{
					_AddonNanoFile = this.FindShared(ExcelPaths, "");
				}
				else
				{
					_AddonNanoFile = this.FindShared(ExcelPaths, "");
				}
				_AddonNanoPath = this.GetNanoName(this._targetApp);
				_AddonOfficePath = this.GetExportPath(this._targetMso);
				// Fields are pre-filled only when the directory exists; otherwise the link page
				// keeps its current contents.
				if (_AddonNanoPath.Length > 0 && Directory.Exists(_AddonNanoPath))
				{
					this.linkPage.SetAddonPathLabel(_AddonNanoPath + "");
					this.linkPage.SetAddonPathText(_AddonNanoPath + "");
					this.linkPage.SetAddonPath(_AddonNanoPath);
				}
				if (File.Exists(_AddonNanoFile))
				{
					this.linkPage.SetAddonFile(_AddonNanoFile);
				}
				if (_AddonOfficePath.Length > 0 && Directory.Exists(_AddonOfficePath))
				{
					this.linkPage.SetOfficePathLabel(_AddonOfficePath + "");
					this.linkPage.SetOfficePathText(_AddonOfficePath + "");
					this.linkPage.SetOfficePath(_AddonOfficePath);
				}
				break;
			// On the last page, forward is disabled and Apply is enabled. Paths are read back from
			// linkPage, so edits made by the user override the looked-up values.
			case 3:
				this.btnQuit.Enabled = false;
				this.btnApply.Enabled = true;
				_AddonNanoPath = this.linkPage.GetAddonPath();
				_AddonOfficePath = this.linkPage.GetOfficePath();
				_AddonNanoFile = this.linkPage.GetAddonFile();
				// Clearing the list first means it shows only this run's messages.
				this.work.Clear();
				if (_AddonNanoPath.Length > 0 && !_AddonNanoPath.EndsWith(""))
				{
					_AddonNanoPath += "";
				}
				if (_AddonOfficePath.Length > 0 && !_AddonOfficePath.EndsWith(""))
				{
					_AddonOfficePath += "";
				}
				Console.Out.WriteLine("");
				// The four callbacks send patcher output to the result list as errors (counted),
				// info, processing and success entries.
				XmlMarkerPatcher patcher = new XmlMarkerPatcher(_AddonNanoFile, _AddonNanoPath, _AddonOfficePath, new ValueCallback(InstallError), new MessageHandler(showMessage), new NotifyCallback(InstallNotify), new TextCallback(appendLog));
				this._errorNumerber = 0;
				// Each step has its own try block, so a failing backup still lets the restore run.
				// Exceptions are counted through InstallError.
				try
				{
					patcher.RunBackup();
				}
				catch (Exception ex)
				{
					InstallError(string.Format("", ex.Message));
				}
				Console.Out.WriteLine("");
				try
				{
					patcher.RunRestore();
				}
				catch (Exception ex)
				{
					InstallError(string.Format("", ex.Message));
				}
				// Any error produces a warning entry and an exclamation box; otherwise a success
				// entry and an information box.
				if (this._errorNumerber > 0)
				{
					string warning = "" + this._errorNumerber + "";
					showWarning(warning);
					MessageBox.Show(warning, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					string success = "";
					appendLog(success);
					MessageBox.Show(success, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				break;
		}
	}
	
	private void InstallNotify(string msg)
	{
		this.work.AddProcessing(msg);
	}
	
	/// <summary>
	/// The only callback that adds to _errorNumerber, which drives the summary after the patcher
	/// run.
	/// </summary>
	private void InstallError(string msg)
	{
		this._errorNumerber++;
		this.work.AddError(msg);
	}
	
	private void appendLog(string msg)
	{
		this.work.AddSuccess(msg);
	}
	
	private void showMessage(string msg)
	{
		this.work.AddInfo(msg);
	}

	private void showWarning(string msg)
	{
		this.work.AddWarning(msg);
	}

	/// <summary>
	/// Maps each Status to a registry key and a fallback directory list. Any other value gives "".
	/// </summary>
	private string GetNanoName(Status app)
	{
		switch (app)
		{
			case Status.One:
				return this.FetchPathFromRegistry("", OfficePaths);
			case Status.Two:
				return this.FetchPathFromRegistry("", WordPaths);
			case Status.Three:
				return this.FetchPathFromRegistry("", AddinPaths);
			default:
				return "";
		}
	}
	private string GetExportPath(Phase mso)
	{
		switch (mso)
		{
			case Phase.One:
				return this.FetchPathFromRegistry("");
			case Phase.Two:
				return this.FetchPathFromRegistry("");
			case Phase.Three:
				return this.FetchPathFromRegistry("");
			default:
				return "";
		}
	}

	//used by GetExportPath
	private string FetchPathFromRegistry(string name)
	{
		// Under HKLM, each value of the base key names a subkey. That subkey and then one of its
		// children are opened, and the path stored there is returned for the first child whose
		// product value starts with name. Missing keys and null values are skipped.
		string baseKeyName = "";
		RegistryKey root = Registry.LocalMachine.OpenSubKey(baseKeyName + "", false);
		if (root == null)
		{
			return "";
		}
		string[] valueNames = root.GetValueNames();
		for (int i = 0; i < valueNames.Length; i++)
		{
			object value = root.GetValue(valueNames[i]);
			if (value == null)
			{
				continue;
			}
			RegistryKey key = Registry.LocalMachine.OpenSubKey(baseKeyName + value.ToString(), false);
			if (key == null)
			{
				continue;
			}
			key = key.OpenSubKey("", false);
			if (key == null)
			{
				continue;
			}
			object path = key.GetValue("");
			if (path != null)
			{
				string product = key.GetValue("") as string;
				// IndexOf returning 0 is a prefix test.
				if (product != null && product.IndexOf(name) == 0)
				{
					return path.ToString();
				}
			}
			key.Close();
		}
		root.Close();
		return "";
	}

	/// <summary>
	/// Uses the value stored in the key when it exists. Otherwise the first entry of subKeyNames
	/// that exists as a directory is used.
	/// </summary>
	private string FetchPathFromRegistry(string baseKeyName, string[] subKeyNames)
	{
		string result = "";
		RegistryKey key = Registry.LocalMachine.OpenSubKey(baseKeyName, false);
		if (key != null)
		{
			object obj = key.GetValue("");
			if (obj != null)
			{
				result = obj.ToString();
			}
		}
		if (result.Length == 0)
		{
			foreach (string path in subKeyNames)
			{
				if (Directory.Exists(path))
				{
					result = path;
					break;
				}
			}
		}
		return result;
	}

	private void ptbHelp_MouseUp(object sender, MouseEventArgs e)
	{
		this.ptbHelp.Image = global::Valrozo.Barcodes.ConfigTool.Properties.Resources.HeaderGraphic;
	}
}
