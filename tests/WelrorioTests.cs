/*
 * Drives the welrorio windows end to end. Each test writes Config.ini, opens MainForm, clicks menu
 * items found by field name through reflection, then checks the MDI children, their menus and
 * labels and the stub shell view's list. A dir line holds v or f, the folder, then top, left,
 * height, width and a view name, as the restore test checks. Each test gets a fresh temporary
 * folder holding a subfolder sous and a file fichier.txt, and Dispose removes it along with any
 * blanc language file. Parallel runs are off because the tests share the working folder,
 * Config.ini and MainForm's static fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GongSolutions.Shell;
using welrorio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job through MainForm as Program starts it: Fic/Config.ini in the working folder, the menus
// clicked by name.
public class WelrorioTests : IDisposable
{
	readonly string dossier = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	readonly string sous;
	MainForm main;

	public WelrorioTests()
	{
		// Config.ini and the language files are looked up under the working folder, so it is reset
		// to the build output before each test.
		Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
		sous = Directory.CreateDirectory(Path.Combine(dossier, "sous")).FullName;
		File.WriteAllText(Path.Combine(dossier, "fichier.txt"), "");
	}

	public void Dispose()
	{
		if (main != null)
		{
			main.Dispose();
		}
		Directory.Delete(dossier, true);
		File.Delete(MainForm.ficLangue + "blanc");
	}

	// Writes Config.ini unless no line is given, then opens the main window.
	void Start(params string[] lignes)
	{
		// Start() with no lines keeps the Config.ini left by the previous step, and this is how
		// the Quitter test reopens what it saved.
		if (lignes.Length > 0)
		{
			File.WriteAllLines(MainForm.ficConfig, lignes);
		}
		main = new MainForm();
		main.Show();
		// DoEvents handles the queued window messages before the test reads the forms.
		Application.DoEvents();
	}

	static ToolStripItem Item(Form form, string nom)
	{
		// Menu items are fields, not controls, so they are read by name through reflection,
		// private ones included.
		return (ToolStripItem)form.GetType().GetField(nom, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	static void Click(Form form, string nom)
	{
		Item(form, nom).PerformClick();
		Application.DoEvents();
	}

	Form1 Fenetre(string texte)
	{
		// Windows are told apart by their status label, which holds their folder. Every child must
		// be a Form1, and Single throws unless exactly one matches.
		return main.MdiChildren.Cast<Form1>().Single(f => f.repFixVar.Text == texte);
	}

	static string[] Contenu(Form1 frm)
	{
		// The stub's ListView is its only control; the names are sorted so the asserts do not
		// depend on listing order.
		return ((ListView)frm.shellView.Controls[0]).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray();
	}

	[Fact]
	public void StartRestoresEachSavedWindowThenTranslates()
	{
		string absent = Path.Combine(dossier, "absent");
		// A blank line in the language file is passed over.
		File.WriteAllLines(MainForm.ficLangue + "blanc", File.ReadAllLines(MainForm.ficLangue + "en").Concat(new[] { "" }));
		Start("left=10", "top=20", "width=700", "height=500", "lng=blanc", "filtreDir=False",
		      "dir=v=" + dossier + "=5=6=200=300=Details",
		      "dir=f=" + sous + "=30=40=210=310=List",
		      "dir=v=" + absent + "=50=60=220=320=Inconnu");
		Assert.Equal(new[] { 10, 20, 700, 500 }, new[] { main.Left, main.Top, main.Width, main.Height });
		Assert.Equal(3, main.MdiChildren.Length);
		Form1 variable = Fenetre(dossier);
		Assert.Equal(new[] { 5, 6, 200, 300 }, new[] { variable.Top, variable.Left, variable.Height, variable.Width });
		Assert.True(variable.mnuVariable.Checked && !variable.mnuFixe.Checked && !variable.mnuTemporaire.Checked);
		Assert.Equal(ShellViewStyle.Details, variable.shellView.View);
		Form1 fixe = Fenetre(sous);
		Assert.True(fixe.mnuFixe.Checked && !fixe.mnuVariable.Checked);
		Assert.Equal(ShellViewStyle.List, fixe.shellView.View);
		// A folder that no longer exists opens My Computer, the root here; an unknown view is left alone.
		Form1 perdu = Fenetre(absent);
		Assert.Equal(Path.GetPathRoot(dossier), perdu.shellView.CurrentFolder.FileSystemPath);
		Assert.Equal(ShellViewStyle.LargeIcon, perdu.shellView.View);
		// The blanc file is a copy of the English one, so English menu texts show that the blank
		// line did not stop the reading.
		Assert.Equal("&Commands", Item(main, "mnuCommandes").Text);
		Assert.Equal("&Close all", Item(main, "mnuToutfermer").Text);
		Assert.Equal("&Fixed", perdu.mnuFixe.Text);
	}

	[Fact]
	public void QuitterSavesKeptWindowsOnlyAndTheNextStartRestoresThem()
	{
		// A folder may hold '='; a window opened after Options and then kept is saved too.
		string egal = Directory.CreateDirectory(Path.Combine(dossier, "a=b")).FullName;
		string[] config = { "left=10", "top=20", "width=700", "height=500", "lng=fr", "filtreDir=True",
		                    "dir=f=" + egal + "=5=6=200=300=Details" };
		Start(config);
		Click(main, "mnuOptions");
		Click(main, "mnuNouvelle");
		Click(main, "mnuNouvelle");
		Form1 gardee = (Form1)main.MdiChildren.Last();
		gardee.shellView.Navigate(sous);
		// Clicking Temporaire clears it on this window, so it is kept. The other new window stays
		// temporary and is not saved.
		Click(gardee, "mnuTemporaire");
		// One restored window, Options and two new windows make four.
		Assert.Equal(4, main.MdiChildren.Length);
		Click(main, "mnuQuitter");
		string[] lignes = File.ReadAllLines(MainForm.ficConfig);
		// The seven config lines come back unchanged, the fixed window with '=' in its path
		// included. Exactly one dir line follows, for the kept window in Variable mode.
		Assert.Equal(config, lignes.Take(config.Length));
		Assert.StartsWith("dir=v=" + sous + "=", lignes.Skip(config.Length).Single());
		Start();
		// The reopened program holds the egal and sous windows only.
		Assert.Equal(2, main.MdiChildren.Length);
		Form1 frm = Fenetre(egal);
		Assert.Equal(new[] { 5, 6, 200, 300 }, new[] { frm.Top, frm.Left, frm.Height, frm.Width });
		Assert.True(frm.mnuFixe.Checked);
		Assert.Equal(ShellViewStyle.Details, frm.shellView.View);
		Assert.True(Fenetre(sous).mnuVariable.Checked);
	}

	[Fact]
	public void NouvelleOpensATemporaryWindowInTheCurrentLanguage()
	{
		Start("lng=en", "filtreDir=False");
		Click(main, "mnuNouvelle");
		Form1 frm = (Form1)main.MdiChildren.Single();
		// A new window starts both temporary and variable, its label showing the folder it opened
		// on.
		Assert.True(frm.mnuTemporaire.Checked && frm.mnuVariable.Checked);
		Assert.Equal(frm.shellView.CurrentFolder.FileSystemPath, frm.repFixVar.Text);
		Assert.Equal("&Temporary", frm.mnuTemporaire.Text);
		Click(frm, "mnuTemporaire");
		Assert.False(frm.mnuTemporaire.Checked);
	}

	[Fact]
	public void VariableFollowsBrowsingAndFixeKeepsItsFolder()
	{
		Start("lng=fr", "filtreDir=False", "dir=v=" + dossier + "=0=0=200=300=List");
		Form1 frm = Fenetre(dossier);
		frm.shellView.Navigate(sous);
		Assert.Equal(sous, frm.repFixVar.Text);
		// After Fixe, going back to dossier leaves the label at sous.
		Click(frm, "mnuFixe");
		frm.shellView.Navigate(dossier);
		Assert.Equal(sous, frm.repFixVar.Text);
		Assert.False(frm.mnuVariable.Checked);
		Click(frm, "mnuVariable");
		Assert.Equal(dossier, frm.repFixVar.Text);
		Assert.False(frm.mnuFixe.Checked);
	}

	[Fact]
	public void TheFolderFilterLeavesFoldersOut()
	{
		Start("lng=fr", "filtreDir=True", "dir=v=" + dossier + "=0=0=200=300=List");
		// With the filter on, sous is hidden and only the file remains.
		Assert.Equal(new[] { "fichier.txt" }, Contenu(Fenetre(dossier)));
	}

	[Fact]
	public void OptionsAppliesLanguageAndFilterToEveryWindowAndCloses()
	{
		Start("lng=fr", "filtreDir=False", "dir=v=" + dossier + "=0=0=200=300=List");
		Form1 frm = Fenetre(dossier);
		Assert.Equal(new[] { "fichier.txt", "sous" }, Contenu(frm));
		Click(main, "mnuOptions");
		Form2 options = main.MdiChildren.OfType<Form2>().Single();
		ComboBox langue = (ComboBox)options.Controls["cboLangue"];
		// The test expects en and fr to be the only language files beside ficLangue.
		Assert.Equal(new[] { "en", "fr" }, langue.Items.Cast<string>().OrderBy(l => l).ToArray());
		Assert.Equal("fr", langue.SelectedItem);
		langue.SelectedItem = "en";
		((CheckBox)options.Controls["chkFiltre"]).Checked = true;
		((Button)options.Controls["btnAppliquer"]).PerformClick();
		Application.DoEvents();
		Assert.Equal(new[] { "fichier.txt" }, Contenu(frm));
		Assert.Equal("&Fixed", frm.mnuFixe.Text);
		Assert.Equal("&Commands", Item(main, "mnuCommandes").Text);
		Assert.True(options.IsDisposed);
		Assert.Equal("en", MainForm.Lng);
		Assert.True(MainForm.filtreDir);
	}

	[Fact]
	public void ArrangerTilesTheWindowsAndToutFermerClosesThemAll()
	{
		Start("lng=fr", "filtreDir=False");
		Click(main, "mnuNouvelle");
		Click(main, "mnuNouvelle");
		// The windows are tiled side by side, so they share a top but not a left.
		Click(main, "mnuVertical");
		Form[] f = main.MdiChildren;
		Assert.Equal(f[0].Top, f[1].Top);
		Assert.NotEqual(f[0].Left, f[1].Left);
		Click(main, "mnuToutfermer");
		Assert.Empty(main.MdiChildren);
	}

	[Fact]
	public void AProposShowsTheProgramName()
	{
		Start("lng=fr", "filtreDir=False");
		string texte = null;
		// MessageBox blocks inside the click, so a timer firing in the box's own message loop
		// reads the text and closes it.
		Timer minuteur = new Timer { Interval = 300 };
		minuteur.Tick += (s, e) =>
		{
			// Mono's message box is a form of its own, its text kept in msgbox_text.
			Form boite = Application.OpenForms.Cast<Form>().Single(f => f != main);
			texte = (string)boite.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(boite);
			minuteur.Stop();
			boite.Close();
		};
		minuteur.Start();
		Click(main, "mnuApropos");
		Assert.Equal("° welrorio © Wellelin °", texte);
	}

	[Fact]
	public void ASecondCopyExitsAtOnce()
	{
		File.WriteAllLines(MainForm.ficConfig, new[] { "lng=fr" });
		// The built program is started twice through mono, and the first copy gets three seconds
		// to come up.
		ProcessStartInfo psi = new ProcessStartInfo("mono", "welrorio.exe") { UseShellExecute = false };
		Process premiere = Process.Start(psi);
		System.Threading.Thread.Sleep(3000);
		Process seconde = Process.Start(psi);
		// The second copy must end within ten seconds while the first still runs. Both are killed
		// before the assert, so neither outlives a failure.
		bool sortie = seconde.WaitForExit(10000);
		bool premiereOuverte = !premiere.HasExited;
		foreach (Process p in new[] { premiere, seconde })
		{
			if (!p.HasExited)
			{
				p.Kill();
			}
		}
		Assert.True(sortie && premiereOuverte);
	}
}
