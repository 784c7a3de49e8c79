using System;
using System.IO;
using System.Windows.Forms;
using IWshRuntimeLibrary;


namespace setup
{
    public partial class Form1 : Form
    {
        static string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes a .lnk named after the file on the desktop, e.g. C:\App\welrorio.exe gives welrorio.lnk,
        /// starting in C:\App.
        /// </summary>
        private void CreateShortCut(String exec)
        {
            String deskTopDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            WshShell WshShell = new WshShell();
            FileInfo info = new FileInfo(exec);
            IWshRuntimeLibrary.IWshShortcut MyShortcut;
            // Create the shortcut
            MyShortcut = (IWshRuntimeLibrary.IWshShortcut)WshShell.CreateShortcut(
              System.IO.Path.Combine(deskTopDir, System.IO.Path.GetFileNameWithoutExtension(exec) + ".lnk"));
            MyShortcut.TargetPath = exec;
            MyShortcut.WorkingDirectory = info.DirectoryName;
            MyShortcut.Save();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            FileInfo info = new FileInfo(Application.ExecutablePath);
            String dir = info.DirectoryName;
            // The help page and welrorio.exe are started by relative path, so the current directory is
            // set to this executable's folder first.
            Environment.CurrentDirectory = dir;

            if (this.chkAid.Checked)
            {
                System.Diagnostics.Process.Start("Doc/Aide.htm");
            }
            if (chkWelrorio.Checked)
            {
                System.Diagnostics.Process.Start("welrorio.exe");
            }
            if (this.chkRacc.Checked)
            {
                // Built from dir so the shortcut target is absolute.
                this.CreateShortCut(dir + "/welrorio.exe");
            }
            Application.Exit();
        }

    }
}
