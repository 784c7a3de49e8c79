using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace welrorio
{
	/// <summary>
	/// Class with program entry point.
	/// </summary>
	internal sealed class Program
	{
		/// <summary>
		/// Program entry point.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			// Exits without opening a window if another process with the same name is running, so
			// only one copy runs at a time.
			Process current = Process.GetCurrentProcess();
			Process[] runningProcess = Process.GetProcesses();
			foreach (Process p in runningProcess)
			{
				if (current.Id != p.Id)
				{
					if (current.ProcessName == p.ProcessName)
					{
						Application.Exit();
						return;
					}
				}
			}
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
		
		
	}
}
