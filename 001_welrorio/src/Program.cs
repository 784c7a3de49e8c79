using System;
using System.Diagnostics;
using System.IO;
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
					// A process that has exited since the list was taken (setup, which starts this
					// program and then exits) has no name any more and is passed over.
					try
					{
						if (current.ProcessName == p.ProcessName || Programme(p) == current.ProcessName)
						{
							Application.Exit();
							return;
						}
					}
					catch
					{
					}
				}
			}
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
		
		/// <summary>
		/// Under Mono another copy is named after the runtime (mono-sgen): its command line, the
		/// runtime, its options and then the program, tells which program it runs.
		/// </summary>
		private static string Programme(Process p)
		{
			if (p.ProcessName.StartsWith("mono"))
			{
				string[] args = File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0');
				for (int i = 1; i < args.Length; i++)
				{
					if (!args[i].StartsWith("-"))
					{
						return Path.GetFileNameWithoutExtension(args[i]);
					}
				}
			}
			return "";
		}
		
		
	}
}
