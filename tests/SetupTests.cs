/*
 * Clicks setup's OK with chkAid and chkWelrorio unchecked, then checks the welrorio shortcut left
 * on a temporary desktop. In the stub a shortcut is a text file, so its target (welrorio.exe
 * beside the running executable) and its working folder are read back as two lines.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class SetupTests
{
	[Fact]
	public void ValiderWritesTheShortcutOnTheDesktop()
	{
		// Mono reads HOME once per process; the desktop folder it names comes from XDG_DESKTOP_DIR.
		string bureau = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Desktop")).FullName;
		Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", bureau);
		setup.Form1 form = new setup.Form1();
		form.Show();
		((CheckBox)form.Controls["chkAid"]).Checked = false;
		((CheckBox)form.Controls["chkWelrorio"]).Checked = false;
		((Button)form.Controls["btnOk"]).PerformClick();
		string dir = Path.GetDirectoryName(Application.ExecutablePath);
		Assert.Equal(new[] { dir + "/welrorio.exe", dir }, File.ReadAllLines(Path.Combine(bureau, "welrorio.lnk")));
		Directory.Delete(Path.GetDirectoryName(bureau), true);
	}
}
