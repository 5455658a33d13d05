/*
 * Runs MainForm's message loop on a single-threaded apartment thread until that form closes.
 */
using System;
using System.Windows.Forms;

internal static class Startup
{
   [STAThread]
   private static void Main(string[] args)
   {
      Application.Run(new MainForm());
   }
}
