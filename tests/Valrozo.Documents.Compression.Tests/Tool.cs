using System;
using System.Diagnostics;
using System.IO;

namespace Valrozo.Documents.Compression.Tests
{
	/// <summary>
	/// Runs the Debian tools that check the archives, in a scratch folder of its own.
	/// </summary>
	internal sealed class Tool : IDisposable
	{
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "vz006-" + Guid.NewGuid().ToString("N"));

		public Tool() { Directory.CreateDirectory(Dir); }

		public string this[string name] { get { return Path.Combine(Dir, name); } }

		/// <summary>Runs a shell command in the folder; returns its exit code and output.</summary>
		public int Run(string command, out string output)
		{
			var info = new ProcessStartInfo("/bin/bash", "-c \"" + command.Replace("\"", "\\\"") + "\"")
			{
				WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
			};
			using (var process = Process.Start(info))
			{
				output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
				process.WaitForExit();
				return process.ExitCode;
			}
		}

		public string Ok(string command)
		{
			string output;
			int code = Run(command, out output);
			if (code != 0)
				throw new Exception(command + " exited " + code + ": " + output);
			return output;
		}

		public void Dispose() { try { Directory.Delete(Dir, true); } catch { } }
	}
}
