/*
 * Backs up and patches a set of XML configuration files, reporting progress through optional
 * callbacks and collecting text in two in-memory logs. RunBackup and RunRestore each check a
 * target directory, copy the source file into a subdirectory of it, then patch two XML files found
 * there. Each patch method first saves a copy of the file, loads it, finds the last node matching
 * a path, removes any block left by an earlier run, appends a fixed block and saves. Problems are
 * reported through WriteError rather than thrown, so a failed step does not stop the steps after
 * it.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;

internal class XmlMarkerPatcher
{
	private string configFileName;
	private string javaFileName;
	private string bfsFileName;
	private string ccsFileName;
	private string csFileName;
	/// <summary>
	/// Every error text is appended here, whether or not an error callback is set, so errors are
	/// kept even when no callback was supplied.
	/// </summary>
	private StringBuilder errorLog;
	/// <summary>
	/// Receives every text passed to WriteLog. With the five-argument constructor, notify and
	/// status texts also end up here.
	/// </summary>
	private StringBuilder messageLog;
	private ValueCallback errorCallback;
	private MessageHandler messageHandler;
	private NotifyCallback notifyCallback;
	private TextCallback statusCallback;
	private string sourcePath;
	private string backupDirectory;
	private string restoreDirectory;
	/// <summary>
	/// StartMarker and EndMarker bracket the block this class inserts, and StripMarkers searches
	/// for both to cut out an earlier insertion.
	/// </summary>
	private static readonly string StartMarker = Module.DecodeString("\x000E\x0007\x0008\x000F\x0010\t\x0012", 16);
	private static readonly string EndMarker = Module.DecodeString("\x000E\x0007\x0008\x000E\n\r", 16);
	/// <summary>
	/// Each block is StartMarker, a fragment, EndMarker and a closing fragment. It is appended to
	/// InnerXml as markup, so it must form well-formed XML in the target node.
	/// </summary>
	private static readonly string JavaBlock = StartMarker + Module.DecodeString("\x000E\x0007\x0008\x000F\x0010\t\x0012\x000F\x0013\x0007\x0013\x0001\b\x000F\x0001\x0010\x0002\x0014\x0010", 16) + EndMarker + Module.DecodeString("\x000E\x0007\x0008\x000F\x0010\t\x0012\x000F\x0013\x0007\x0013\x0001\b\x000F\x0001\x0010\x0002\x0014\x0001\x000F", 16);
	private static readonly string BfsBlock = StartMarker + Module.DecodeString("\x000E\x0007\x0008\x000F\x0010\t\x0012\x000F\x0013\x0007\x0013\x0001\b\x000F\x0015\n\x0002\x0005\x0014\x0010", 16) + EndMarker + Module.DecodeString("\x000E\x0007\x0008\x000F\x0010\t\x0012\x000F\x0013\x0007\x0013\x0001\b\x000F\x0015\n\x0002\x0005\x0001\x000F", 16);
	private static readonly string CcsBlock = StartMarker + Module.DecodeString("\x000E\x0007\x0008\x000F\x0010\t\x0012\x000F\x0019\x0016\n\x0014\x0014\x0010", 16) + EndMarker + Module.DecodeString("\x000E\x0007\x0008\x000F\x0010\t\x0012\x000F\x0019\x0016\n\x0014\x0014\x0001\x000F", 16);
	private static readonly string CsBlock = StartMarker + Module.DecodeString("\x000E\x0007\x0008\x000F\x0010\t\x0012\x000F\x0019\x0016\n\x0014\x0014\x0010", 16) + EndMarker + Module.DecodeString("\x000E\x0007\x0008\x000F\x0010\t\x0012\x000F\x0019\x0016\n\x0014\x0014\x0001\x000F", 16);
	/// <summary>
	/// Records the error first and then forwards it, so the log holds the text even if the callback
	/// throws.
	/// </summary>
	private void WriteError(string text)
	{
		this.errorLog.Append(text);
		if (!(this.errorCallback == null))
		{
			this.errorCallback(text);
		}
	}
	private void WriteLog(string text)
	{
		this.messageLog.Append(text);
		if (!(this.messageHandler == null))
		{
			this.messageHandler(text);
		}
	}
	/// <summary>
	/// Notify and status callbacks have no backing log of their own and do nothing when null. The
	/// seven-argument constructor can leave them null.
	/// </summary>
	private void RaiseNotify(string text)
	{
		if (!(this.notifyCallback == null))
		{
			this.notifyCallback(text);
		}
	}
	private void RaiseStatus(string text)
	{
		if (!(this.statusCallback == null))
		{
			this.statusCallback(text);
		}
	}
	/// <summary>
	/// Chains with null error and message callbacks. Errors and messages then go only to the
	/// in-memory logs, while notify and status still route to WriteLog.
	/// </summary>
	internal XmlMarkerPatcher(string sourcePath, string backupDirectory, string restoreDirectory) : this(sourcePath, backupDirectory, restoreDirectory, null, null)
	{
	}
	/// <summary>
	/// Notify and status are wired to WriteLog, so with this overload all progress text lands in
	/// messageLog and goes through messageHandler if one is given.
	/// </summary>
	internal XmlMarkerPatcher(string sourcePath, string backupDirectory, string restoreDirectory, ValueCallback errorCallback, MessageHandler messageHandler)
	{
		this.configFileName = Module.DecodeString("\x0007\x0012\x0008\x000E\x0002\x0010", 4);
		this.javaFileName = Module.DecodeString("\x0005\x0009\x0003\x001A\x0013\x0010\a\x0016\x0015\x0013\x0001\b", 4);
		this.bfsFileName = Module.DecodeString("\x0005\x0009\x0003\x001A\x0013\x0010\a\x0016\x0015\x0013\x0001\b\x0010\x0014\x0012\x0016\x001D\x0004\x0011\x0012\x0001\x0011\x0012\r\x001D\x0013\x0010\t\x0001", 4);
		this.ccsFileName = Module.DecodeString("\x000E\x0011\a\t\x000F\n\t\x0003\x001A\x0013\x0010\a\x0016\x0014\x0012\x0016\x001D\x0004\x0011\x0012\x0001\x000E\x0004\x0005\x0005\x001D\x0013\x0010\t\x0001", 4);
		this.csFileName = Module.DecodeString("\x000E\x0011\a\t\x000F\n\t\x0003\x001A\x0013\x0010\a\x0016\x0014\x0012\x0016\x001D\x0004\x0011\x0012\x0002\x0010\x0001\x0002\x0015\x0011\x0017", 4);
		this.errorLog = new StringBuilder();
		this.messageLog = new StringBuilder();
		// These empty defaults are replaced by the arguments right away, so a null argument leaves
		// the field null. RunBackup and RunRestore check for that null.
		this.sourcePath = "";
		this.backupDirectory = "";
		this.restoreDirectory = "";
		this.sourcePath = sourcePath;
		this.backupDirectory = backupDirectory;
		this.restoreDirectory = restoreDirectory;
		this.errorCallback = errorCallback;
		this.messageHandler = messageHandler;
		this.notifyCallback = new NotifyCallback(this.WriteLog);
		this.statusCallback = new TextCallback(this.WriteLog);
	}
	/// <summary>
	/// Unlike the five-argument overload, notify and status are taken as given, so passing null
	/// turns those messages off instead of logging them.
	/// </summary>
	internal XmlMarkerPatcher(string sourcePath, string backupDirectory, string restoreDirectory, ValueCallback errorCallback, MessageHandler messageHandler, NotifyCallback notifyCallback, TextCallback statusCallback)
	{
		this.configFileName = Module.DecodeString("\x0007\x0012\x0008\x000E\x0002\x0010", 17);
		this.javaFileName = Module.DecodeString("\x0005\x0009\x0003\x001A\x0013\x0010\a\x0016\x0015\x0013\x0001\b", 17);
		this.bfsFileName = Module.DecodeString("\x0005\x0009\x0003\x001A\x0013\x0010\a\x0016\x0015\x0013\x0001\b\x0010\x0014\x0012\x0016\x001D\x0004\x0011\x0012\x0001\x0011\x0012\r\x001D\x0013\x0010\t\x0001", 17);
		this.ccsFileName = Module.DecodeString("\x000E\x0011\a\t\x000F\n\t\x0003\x001A\x0013\x0010\a\x0016\x0014\x0012\x0016\x001D\x0004\x0011\x0012\x0001\x000E\x0004\x0005\x0005\x001D\x0013\x0010\t\x0001", 17);
		this.csFileName = Module.DecodeString("\x000E\x0011\a\t\x000F\n\t\x0003\x001A\x0013\x0010\a\x0016\x0014\x0012\x0016\x001D\x0004\x0011\x0012\x0002\x0010\x0001\x0002\x0015\x0011\x0017", 17);
		this.errorLog = new StringBuilder();
		this.messageLog = new StringBuilder();
		this.sourcePath = "";
		this.backupDirectory = "";
		this.restoreDirectory = "";
		this.sourcePath = sourcePath;
		this.backupDirectory = backupDirectory;
		this.restoreDirectory = restoreDirectory;
		this.errorCallback = errorCallback;
		this.messageHandler = messageHandler;
		this.notifyCallback = notifyCallback;
		this.statusCallback = statusCallback;
	}
	/// <summary>
	/// Needs backupDirectory to be non-null and non-empty, and the derived subdirectory to exist.
	/// Otherwise it logs one error and returns before touching any file.
	/// </summary>
	internal void RunBackup()
	{
		if (this.backupDirectory != null)
		{
			if (this.backupDirectory.Length == 0)
			{
				this.WriteError(Module.DecodeString("\x0005\t\x0012\x0003\x0001\x0012\x0001\x0002\x0012\x0003\x0011\t\x0012\x0002\x0011\x0012\x0007\x0016\x0014\x0015\x0019\x0012\x000F\x0016\x0012\n\t\x0011\x0018\x000F\n\x000E\x001D\x0001\x0007\x0011\x0012\x0002\x0010\x0001\x0002\x0015\x0011\x0017\x0011\x0012\x0003\x000F\n\x0002\x0015\x0001\x0016\x0005\x0005\x0002\x000F\x0014\x0012\x0019\x000F\n\x001D\x0001\x0004\x000E\x0001\x0001", 4));
				return;
			}
			// Plain string concatenation with no separator added, so the resulting path depends on
			// backupDirectory and the decoded part already carrying the needed separators.
			string text = this.backupDirectory + Module.DecodeString("\x0005\x0009\x0003\x001A\x0013\x0010\a\x0016\x0015\x0013\x0001\b", 4);
			if (!Directory.Exists(text))
			{
				this.WriteError(Module.DecodeString("\x001D\x0004\x0005\x0003\x001C\x0012\x000E\x0011\x0019\x0007\x0012\b\x001C\x0001\r\x0002\x0013\x0004\x0017\x0003\x001C\x001D\x000E\x0007\x0011\b\x0002\x0012\x0002\x0007\x0011\x0004\x001C\x0005\x0012\x0011", 4));
				return;
			}
			string targetPath = text + this.configFileName;
			this.WriteLog(Module.DecodeString("\x0005\t\x0019\x0001\x0001\x0010\x0010\x0010\x0013\x0001\x0012\x0013\x000E\x0019\x0001\x0004\x001D\t\x001C\x0007\x0002\n\x0004\x0014\x0001\t\x001C\x0002\x0001\r\x000F\x000E\x0012\x0002\x0019\x000F\x0010\x0013\x0010\x001A\x0011\x0010\t", 4));
			this.RaiseNotify(Module.DecodeString("\x0005\t\x0019\x0001\x0001\x0010\x0010\x0010\x0013\x0001\x0012\x0013\x000E\x0019\x0001\x0004\x001D\t\x001C\x0010\x0015\x0002\x0011\x0001\x0002\x0012\x0003\x000E\x0005", 4));
			// CopyFile reports its own failures and never throws, so the patch steps below run
			// even when this copy failed.
			this.CopyFile(this.sourcePath, targetPath);
			this.RaiseNotify(Module.DecodeString("", 4) + this.javaFileName + Module.DecodeString("", 4));
			string javaFile = text + this.javaFileName;
			// Each file is patched in its own try block, so an exception from the first patch is
			// logged and the second file is still attempted.
			try
			{
				this.PatchJavaFile(javaFile, false);
				this.RaiseStatus(Module.DecodeString("\x0005\t\x0019\x0001\x0001\x0010\x0010\x0010\x0013\x0001\x0012\x0013\x000E\x0019\x0001\x0004\x001D\t\x001C", 4));
			}
			catch (Exception ex)
			{
				this.WriteError(ex.Message);
			}
			this.RaiseNotify(Module.DecodeString("", 4) + this.bfsFileName + Module.DecodeString("", 4));
			string bfsFile = text + this.bfsFileName;
			try
			{
				this.PatchBfsFile(bfsFile, false);
				this.RaiseStatus(Module.DecodeString("\x0005\t\x0019\x0001\x0001\x0010\x0010\x0010\x0013\x0001\x0012\x0013\x000E\x0019\x0001\x0004\x001D\t\x001C", 4));
			}
			catch (Exception ex)
			{
				this.WriteError(ex.Message);
			}
			return;
		}
		this.WriteError(Module.DecodeString("\x0005\t\x0012\x0003\x0001\x0012\x0001\x0002\x0012\x0003\x0011\t\x0012\x0002\x0011\x0012\x0007\x0016\x0014\x0015\x0019\x0012\x000F\x0016\x0012\n\t\x0011\x0018\x000F\n\x000E\x001D\x0001\x0007\x0011\x0012\x0002\x0010\x0001\x0002\x0015\x0011\x0017\x0011\x0012\x0003\x000F\n\x0002\x0015\x0001\x0016\x0005\x0005\x0002\x000F\x0014\x0012\x0019\x000F\n\x001D\x0001\x0004\x000E\x0001\x0001", 4));
	}
	/// <summary>
	/// Follows the same steps as RunBackup, but works on restoreDirectory and the ccs and cs files.
	/// The copy target for the source file is a longer path inside the checked subdirectory.
	/// </summary>
	internal void RunRestore()
	{
		if (this.restoreDirectory != null)
		{
			if (this.restoreDirectory.Length == 0)
			{
				this.WriteError(Module.DecodeString("\x0005\t\x0012\x0003\x0001\x0012\x0001\x0002\x0012\x0003\x0011\t\x0012\x0002\x0011\x0012\x0007\x0016\x0014\x0015\x0019\x0012\x000F\x0016\x0012\n\t\x0011\x0018\x000F\n\x000E\x001D\x0001\x0007\x0011\x0012\x0002\x0010\x0001\x0002\x0015\x0011\x0017\x0011\x0012\x0003\x000F\n\x0002\x0015\x0001\x0016\x0005\x0005\x0002\x000F\x0014\x0012\x0019\x000F\n\x001D\x0001\x0015\x000F\x0003", 7));
				return;
			}
			string text = this.restoreDirectory + Module.DecodeString("\x0005\x0009\x0003\x001A\x0013\x0010\a\x0016\x0015\x0013\x0001\b", 7);
			if (!Directory.Exists(text))
			{
				this.WriteError(Module.DecodeString("\x001D\x0004\x0005\x0003\x001C\x0012\x000E\x0011\x0019\x0007\x0012\b\x001C\x0001\r\x0002\x0013\x0004\x0017\x0003\x001C\x001D\x000E\x0007\x0011\b\x0002\x0012\x0002\x0007\x0011\x0004\x001C\x0005\x0012\x0011", 7));
				return;
			}
			// The destination is built by concatenation, like the directory above, so the
			// separators come from the pieces themselves.
			string targetPath = text + Module.DecodeString("\x0005\x0009\x0003\x001A\x0013\x0010\a\x0016\x0015\x0013\x0001\b\x000E\x0011\a\t\x000F\n\t\x0003\x001A\x0013\x0010\a\x0016\x0014\x0012\x0016\x001D\x0004\x0011\x0012\x0002\x0011\x0012\r\x001D\x0013\x0010\t\x0001", 7) + this.configFileName;
			this.WriteLog(Module.DecodeString("\x0005\t\x0019\x0001\x0001\x0010\x0010\x0010\x0013\x0001\x0012\x0013\x000E\x0019\x0001\x0004\x001D\t\x001C\x0007\x0002\n\x0004\x0014\x0001\t\x001C\x0002\x0001\a\x0001\x0002\x0011\x0016\x000F\x0013\t", 7));
			this.RaiseNotify(Module.DecodeString("\x0005\t\x0019\x0001\x0001\x0010\x0010\x0010\x0013\x0001\x0012\x0013\x000E\x0019\x0001\x0004\x001D\t\x001C\x0010\x0015\x0002\x0011\x0001\x0002\x0012\x0003\x000E\x0005", 7));
			this.CopyFile(this.sourcePath, targetPath);
			this.RaiseNotify(Module.DecodeString("", 7) + this.ccsFileName + Module.DecodeString("", 7));
			string ccsFile = text + this.ccsFileName;
			try
			{
				this.PatchCcsFile(ccsFile, false);
				this.RaiseStatus(Module.DecodeString("\x0005\t\x0019\x0001\x0001\x0010\x0010\x0010\x0013\x0001\x0012\x0013\x000E\x0019\x0001\x0004\x001D\t\x001C", 7));
			}
			catch (Exception ex)
			{
				this.WriteError(ex.Message);
			}
			this.RaiseNotify(Module.DecodeString("", 7) + this.csFileName + Module.DecodeString("", 7));
			string csFile = text + this.csFileName;
			try
			{
				this.PatchCsFile(csFile, false);
				this.RaiseStatus(Module.DecodeString("\x0005\t\x0019\x0001\x0001\x0010\x0010\x0010\x0013\x0001\x0012\x0013\x000E\x0019\x0001\x0004\x001D\t\x001C", 7));
			}
			catch (Exception ex)
			{
				this.WriteError(ex.Message);
			}
			return;
		}
		this.WriteError(Module.DecodeString("\x0005\t\x0012\x0003\x0001\x0012\x0001\x0002\x0012\x0003\x0011\t\x0012\x0002\x0011\x0012\x0007\x0016\x0014\x0015\x0019\x0012\x000F\x0016\x0012\n\t\x0011\x0018\x000F\n\x000E\x001D\x0001\x0007\x0011\x0012\x0002\x0010\x0001\x0002\x0015\x0011\x0017\x0011\x0012\x0003\x000F\n\x0002\x0015\x0001\x0016\x0005\x0005\x0002\x000F\x0014\x0012\x0019\x000F\n\x001D\x0001\x0015\x000F\x0003", 7));
	}
	/// <summary>
	/// Each Patch method makes a timestamped copy of the file before loading it, so the copy holds
	/// the content as it was before this run. The file is saved whether or not a node matched or
	/// skipAppend was set, so it is always rewritten through XmlDocument.
	/// </summary>
	private void PatchCcsFile(string path, bool skipAppend)
	{
		this.BackupWithTimestamp(path);
		XmlDocument xmlDocument = new XmlDocument();
		// With no resolver, loading does not fetch external DTDs or entities referenced by the
		// file.
		xmlDocument.XmlResolver = null;
		xmlDocument.Load(path);
		// A descendant search that can match at any depth. Only the last match in document order
		// is changed, and any earlier matches stay as they are.
		XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//ccs");
		if (xmlNodeList.Count > 0 && !skipAppend)
		{
			XmlNode node = xmlNodeList[xmlNodeList.Count - 1];
			// Earlier insertions are stripped before appending, so repeated runs leave one block
			// rather than stacking copies.
			this.ProcessNodeWithTiming(node);
			node.InnerXml += CcsBlock;
		}
		xmlDocument.Save(path);
	}
	private void PatchCsFile(string path, bool skipAppend)
	{
		this.BackupWithTimestamp(path);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.Load(path);
		XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//cs");
		if (xmlNodeList.Count > 0 && !skipAppend)
		{
			XmlNode node = xmlNodeList[xmlNodeList.Count - 1];
			this.ProcessNodeWithTiming(node);
			node.InnerXml += CsBlock;
		}
		xmlDocument.Save(path);
	}
	private void PatchBfsFile(string path, bool skipAppend)
	{
		this.BackupWithTimestamp(path);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.Load(path);
		XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//bfs");
		if (xmlNodeList.Count > 0 && !skipAppend)
		{
			XmlNode node = xmlNodeList[xmlNodeList.Count - 1];
			this.ProcessNodeWithTiming(node);
			node.InnerXml += BfsBlock;
		}
		xmlDocument.Save(path);
	}
	private void PatchJavaFile(string path, bool skipAppend)
	{
		this.BackupWithTimestamp(path);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.Load(path);
		// Unlike the other patch methods, this one uses an absolute path from the document root.
		// It only matches at that exact position.
		XmlNodeList xmlNodeList = xmlDocument.SelectNodes("/ibcconfig/barcodeproject/javafiles");
		if (xmlNodeList.Count > 0 && !skipAppend)
		{
			XmlNode node = xmlNodeList[xmlNodeList.Count - 1];
			this.ProcessNodeWithTiming(node);
			node.InnerXml += JavaBlock;
		}
		xmlDocument.Save(path);
	}
	/// <summary>
	/// Calls StripMarkers until it reports that nothing is left to remove, so several earlier
	/// blocks are cut out one per pass. It stops after roughly 5000 ms even if work remains, and
	/// the caller then appends the new block anyway.
	/// </summary>
	internal void ProcessNodeWithTiming(XmlNode node)
	{
		bool flag = false;
		DateTime now = DateTime.Now;
		while (!flag)
		{
			flag = this.StripMarkers(node);
			DateTime now2 = DateTime.Now;
			// Elapsed time is the absolute difference between the two TimeOfDay values in
			// milliseconds. For example, a start at 1000 ms and a check at 7200 ms gives 6200,
			// which exceeds the limit and ends the loop.
			double num = Math.Abs(now2.TimeOfDay.TotalMilliseconds - now.TimeOfDay.TotalMilliseconds);
			if (num > 5000.0)
			{
				return;
			}
		}
	}
	/// <summary>
	/// Returns false after a change, telling ProcessNodeWithTiming to call again, and returns true
	/// only when the child scan finds nothing to remove.
	/// </summary>
	internal bool StripMarkers(XmlNode node)
	{
		// Both searches look in the whole InnerXml string and find the first occurrence of each
		// marker. They are recomputed on every call because each cut rewrites the string.
		int num = node.InnerXml.IndexOf(StartMarker);
		int num2 = node.InnerXml.IndexOf(EndMarker);
		bool result;
		// A start marker at index 0 or a missing one (-1) skips the text cut. An end marker that
		// comes before the start does the same, and then the child scan runs instead.
		if (num > 0)
		{
			if (num2 > num)
			{
				// Keeps the text before the start marker and after the end marker. For example,
				// with the start at 10, the end at 40 and an end-marker length of 6, it keeps
				// characters 0 to 9 and everything from 46 on. Text after EndMarker, such as a
				// block's closing fragment, is kept.
				string value = node.InnerXml.Substring(0, num);
				string value2 = node.InnerXml.Substring(num2 + EndMarker.Length);
				string innerXml = value + value2;
				// Assigning InnerXml reparses the string, so the remaining text must still be
				// well-formed markup.
				node.InnerXml = innerXml;
				result = false;
				return result;
			}
		}
		result = this.RemoveMarkedChild(node);
		return result;
	}
	/// <summary>
	/// Returns true when no matching child was found in this subtree and false once one was
	/// removed. After a removal it stops descending but keeps scanning siblings at the current
	/// level.
	/// </summary>
	private bool RemoveMarkedChild(XmlNode node)
	{
		bool flag = true;
		foreach (XmlNode xmlNode in node.ChildNodes)
		{
			// Text, comment and other non-element nodes have no attribute collection and are
			// passed over.
			if (xmlNode.Attributes == null)
			{
				continue;
			}
			XmlAttribute xmlAttribute = xmlNode.Attributes[Module.DecodeString("", 7)];
			// A child matches only if the named attribute exists, its value contains one decoded
			// substring, and the child's OuterXml contains another decoded substring after
			// position 0.
			if (xmlAttribute != null && xmlAttribute.Value.IndexOf(Module.DecodeString("\x000F\x0013\x001A\x001E\x000E\x0011\x0010", 7)) >= 0 && xmlNode.OuterXml.IndexOf(Module.DecodeString("\x0011\x000E\x0007\x0012\x0011\x0001\x0016\x0002\r\x0016\x0005\x0012", 7)) > 0)
			{
				node.RemoveChild(xmlNode);
				flag = false;
			}
			// Recursion happens only while nothing has been removed, so at most one branch below
			// this level is edited per call. The outer loop then repeats the scan.
			if (xmlNode.ChildNodes.Count > 0 && flag)
			{
				flag = this.RemoveMarkedChild(xmlNode);
			}
		}
		return flag;
	}
	/// <summary>
	/// Errors are caught and logged, never thrown, so a failed copy does not stop the patch that
	/// follows. A null, empty or missing path is skipped silently.
	/// </summary>
	internal void BackupWithTimestamp(string path)
	{
		try
		{
			if (path != null && !path.Equals(string.Empty))
			{
				FileInfo fileInfo = new FileInfo(path);
				if (fileInfo.Exists)
				{
					string backupPath = string.Format(Module.DecodeString("\x0004\x0011\x0012\x001D\x001F\x0012\x0001\x001A\x0018\x0018\x001F\x0013\x0010\x0001\x001E\x0014\x0013\x001F\x0012\x0001\x001F\x0014\x0001\x0012\x001D\x0017\x0018\x0012\x0017\x001D\x000E\x001A\x0011\x0014\x0004\r\x0014\x0014\x0001\x0004\r\x001C\x0010\x0013\x001F\x0007\x001C\x001D\x0013\x001D\x0007\x001A\x0001\x0004\r\x0014\x001E\x001A\x001B\x001F\x001A\x001B", 13), path, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond);
					// The copy is written to path plus this decoded suffix, and that is the name
					// File.Copy uses below.
					backupPath = path + Module.DecodeString("\x0016\x001F\x0018\x0002\x0014\x0014\x001A\n\x001F\x0001\x0011\x0012\x000F\x0001\x0011\x001A\x0014\x0013\x001A\x0010\x001C\x0012\x0016\x0016\x0011\x0002\x000F\x000B", 13);
					// Overwrite is true, so an existing file with the same backup name is
					// replaced.
					File.Copy(path, backupPath, true);
				}
			}
		}
		catch (Exception ex)
		{
			this.WriteError(string.Format(Module.DecodeString("\x0004\x0011\x0012\x001D\x001F\x0012\x0007\x0012\x0016\x0004\x0013\x0018\x0003\x0007\x0012\b\x001C\x0001\x001F\x000F\x0010\x0011\x0012\x001D\x0007\x001A\x001D\x0010\x001D\x0001\x0002\x0012\x0003\x0003\x0001\x0011\x0012\x0002\x0010\x0010\x0014\x0013\x0010\x0005\x0012\x0010", 13), ex.Message));
		}
	}
	/// <summary>
	/// Reports a missing source as an error and not as an exception. A copy failure is also logged,
	/// so callers go on regardless of the result.
	/// </summary>
	private void CopyFile(string sourceFile, string targetFile)
	{
		if (File.Exists(sourceFile))
		{
			try
			{
				// An existing target file is replaced, so repeated runs overwrite the earlier
				// copy.
				File.Copy(sourceFile, targetFile, true);
				this.RaiseStatus(Module.DecodeString("\x0014\x0012\x001C\x0012\x0001\x0005\x0012\x0010\x000F\x001C\x000F\x0013\x001F\x0007\x001C\x001D\x0013\x001D\x0007\x001A\x0001", 18));
				return;
			}
			catch (Exception ex)
			{
				this.WriteError(string.Format(Module.DecodeString("\x0014\x0012\x001C\x0012\x0001\x0005\x0012\x0010\x000F\x001C\x000F\x0013\x0010\x0015\x0013\x0010\x0010\x0011\x0016\x0013\x0003\x0001\x0011\x0012\x0002\x0010\x0010\x0014\x0013\x0010\x0005\x0012\x0010", 18), ex.Message));
				return;
			}
		}
		this.WriteError(string.Format(Module.DecodeString("\x001F\x0014\x001D\x0012\x0007\x001F\x0012\x0010\x0014\x0019\x000F\x0014\x001C\x001B\x0007\x001D\x0012\x001D\x0018\x0001\x0013\x0012\x001F\x000E\x000B\x0007\x001D\x0012\x001D\x0018\x001D\x0001\x0002\x0012\x0003\x0003\x0011\x0014\x0004\x0011\x0016", 18), sourceFile));
	}
}
