using System.Diagnostics;

// Runs a checking tool of the machine (python3 with Debian's olefile and xlrd, unzip) and returns its output.
internal static class Tool
{
	internal static string Run(string file, string arguments)
	{
		ProcessStartInfo info = new ProcessStartInfo(file, arguments);
		info.UseShellExecute = false;
		info.RedirectStandardOutput = true;
		info.RedirectStandardError = true;
		using (Process process = Process.Start(info))
		{
			string output = process.StandardOutput.ReadToEnd();
			string error = process.StandardError.ReadToEnd();
			process.WaitForExit();
			return output + error;
		}
	}

	internal static string Python(string script)
	{
		return Run("/usr/bin/python3", "-c \"" + script.Replace("\"", "\\\"") + "\"");
	}
}
