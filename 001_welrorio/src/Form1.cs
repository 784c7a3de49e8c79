/*
 * Shows one folder in the shell view and keeps in repFixVar the folder the window stands for. The
 * constructor selects Variable, so each Navigated event copies the new folder into the label. Fixe
 * freezes the label on the folder shown at that moment, and Variable brings it back in step at
 * once; the two are kept exclusive, while Temporaire only toggles itself. FilterItem reads
 * MainForm.filtreDir on every listing, so a changed filter shows only after RefreshContents.
 */
using System;
using System.Windows.Forms;
using GongSolutions.Shell;

namespace welrorio
{
	/// <summary>
	/// Folder window, an MDI child of MainForm: the shell view of one folder, the folder kept in
	/// the status bar, and the Temporaire, Fixe and Variable menu read by MainForm on Quit.
	/// </summary>
	public class Form1 : Form
	{
		public GongSolutions.Shell.ShellView shellView;
		public System.Windows.Forms.ToolStripStatusLabel repFixVar;
		public System.Windows.Forms.ToolStripMenuItem mnuTemporaire;
		public System.Windows.Forms.ToolStripMenuItem mnuFixe;
		public System.Windows.Forms.ToolStripMenuItem mnuVariable;
		private System.Windows.Forms.ToolStripMenuItem mnuDossier;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		
		void InitializeComponent()
		{
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuDossier = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTemporaire = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFixe = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuVariable = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.repFixVar = new System.Windows.Forms.ToolStripStatusLabel();
			this.shellView = new GongSolutions.Shell.ShellView();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnuDossier});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(400, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// mnuDossier
			// 
			this.mnuDossier.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnuTemporaire,
									this.mnuFixe,
									this.mnuVariable});
			this.mnuDossier.Name = "mnuDossier";
			this.mnuDossier.Size = new System.Drawing.Size(62, 20);
			this.mnuDossier.Text = "&Dossier";
			// 
			// mnuTemporaire
			// 
			this.mnuTemporaire.Name = "mnuTemporaire";
			this.mnuTemporaire.Size = new System.Drawing.Size(152, 22);
			this.mnuTemporaire.Text = "&Temporaire";
			this.mnuTemporaire.Click += new System.EventHandler(this.mnuTemporaire_Click);
			// 
			// mnuFixe
			// 
			this.mnuFixe.Name = "mnuFixe";
			this.mnuFixe.Size = new System.Drawing.Size(152, 22);
			this.mnuFixe.Text = "&Fixe";
			this.mnuFixe.Click += new System.EventHandler(this.mnuFixe_Click);
			// 
			// mnuVariable
			// 
			this.mnuVariable.Name = "mnuVariable";
			this.mnuVariable.Size = new System.Drawing.Size(152, 22);
			this.mnuVariable.Text = "&Variable";
			this.mnuVariable.Click += new System.EventHandler(this.mnuVariable_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.repFixVar});
			this.statusStrip1.Location = new System.Drawing.Point(0, 278);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(400, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// repFixVar
			// 
			this.repFixVar.Name = "repFixVar";
			this.repFixVar.Size = new System.Drawing.Size(0, 17);
			// 
			// shellView
			// 
			this.shellView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.shellView.Location = new System.Drawing.Point(0, 24);
			this.shellView.Name = "shellView";
			this.shellView.Size = new System.Drawing.Size(400, 254);
			this.shellView.TabIndex = 2;
			this.shellView.Navigated += new System.EventHandler(this.shellView_Navigated);
			this.shellView.FilterItem += new GongSolutions.Shell.FilterItemEventHandler(this.shellView_FilterItem);
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(400, 300);
			this.Controls.Add(this.shellView);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Name = "Form1";
			this.Text = "welrorio";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		public Form1()
		{
			InitializeComponent();
			// A new window follows browsing until Fixe is chosen.
			mnuVariable_Click(null,null);
		}
		/// <summary>
		/// MdiParent is still null while the constructor runs, so translation waits for Load, when
		/// the opener has made it a MainForm.
		/// </summary>
		void Form1_Load(object sender, EventArgs e)
		{
			((MainForm)MdiParent).traduit(this);
		}
		public void mnuTemporaire_Click(object sender, EventArgs e)
		{
			mnuTemporaire.Checked=!mnuTemporaire.Checked;
		}
		public void mnuFixe_Click(object sender, EventArgs e)
		{
			mnuFixe.Checked=true;
			mnuVariable.Checked=false;
			repFixVar.Text=shellView.CurrentFolder.FileSystemPath;
		}
		public void mnuVariable_Click(object sender, EventArgs e)
		{
			mnuVariable.Checked=true;
			mnuFixe.Checked=false;
			repFixVar.Text=shellView.CurrentFolder.FileSystemPath;
		}
		void shellView_Navigated(object sender, EventArgs e)
		{
			if(mnuVariable.Checked)
			{
				repFixVar.Text=shellView.CurrentFolder.FileSystemPath;
			}
		}
		void shellView_FilterItem(object sender, FilterItemEventArgs e)
		{
			// Folders are left out while the Options filter is on.
			if(MainForm.filtreDir && e.Item.IsFolder)
			{
				e.Include=false;
			}
		}
	}
}
