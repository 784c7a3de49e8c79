/*
 * Fills the language list from the files beside MainForm.ficLangue whose names start with its file
 * name, taking the text after the last dot as the code, so Fic/Lng.en gives en. It then preselects
 * MainForm.Lng and the filter flag. Appliquer stores both in MainForm's static fields,
 * retranslates through Langue, refreshes every folder window so the filter takes effect, then
 * closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace welrorio
{
	/// <summary>
	/// Options window, an MDI child of MainForm: the language, among those that have a Fic/Lng
	/// file, and the filter that leaves folders out of the folder windows.
	/// </summary>
	public class Form2 : Form
	{
		private System.Windows.Forms.Label lblLangue;
		private System.Windows.Forms.ComboBox cboLangue;
		private System.Windows.Forms.CheckBox chkFiltre;
		private System.Windows.Forms.Button btnAppliquer;
		
		void InitializeComponent()
		{
			this.lblLangue = new System.Windows.Forms.Label();
			this.cboLangue = new System.Windows.Forms.ComboBox();
			this.chkFiltre = new System.Windows.Forms.CheckBox();
			this.btnAppliquer = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLangue
			// 
			this.lblLangue.Location = new System.Drawing.Point(12, 15);
			this.lblLangue.Name = "lblLangue";
			this.lblLangue.Size = new System.Drawing.Size(90, 20);
			this.lblLangue.TabIndex = 0;
			this.lblLangue.Text = "Langue";
			// 
			// cboLangue
			// 
			this.cboLangue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLangue.Location = new System.Drawing.Point(110, 12);
			this.cboLangue.Name = "cboLangue";
			this.cboLangue.Size = new System.Drawing.Size(80, 21);
			this.cboLangue.TabIndex = 1;
			// 
			// chkFiltre
			// 
			this.chkFiltre.Location = new System.Drawing.Point(12, 45);
			this.chkFiltre.Name = "chkFiltre";
			this.chkFiltre.Size = new System.Drawing.Size(220, 24);
			this.chkFiltre.TabIndex = 2;
			this.chkFiltre.Text = "Cacher les dossiers";
			// 
			// btnAppliquer
			// 
			this.btnAppliquer.Location = new System.Drawing.Point(130, 80);
			this.btnAppliquer.Name = "btnAppliquer";
			this.btnAppliquer.Size = new System.Drawing.Size(100, 28);
			this.btnAppliquer.TabIndex = 3;
			this.btnAppliquer.Text = "&Appliquer";
			this.btnAppliquer.Click += new System.EventHandler(this.btnAppliquer_Click);
			// 
			// Form2
			// 
			this.ClientSize = new System.Drawing.Size(244, 120);
			this.Controls.Add(this.lblLangue);
			this.Controls.Add(this.cboLangue);
			this.Controls.Add(this.chkFiltre);
			this.Controls.Add(this.btnAppliquer);
			this.Name = "Form2";
			this.Text = "Options";
			this.Load += new System.EventHandler(this.Form2_Load);
			this.ResumeLayout(false);

		}
		public Form2()
		{
			InitializeComponent();
			// One language per Fic/Lng.<code> file.
			foreach(string fic in Directory.GetFiles(Path.GetDirectoryName(MainForm.ficLangue),Path.GetFileName(MainForm.ficLangue)+"*"))
			{
				cboLangue.Items.Add(fic.Substring(fic.LastIndexOf('.')+1));
			}
			// A code with no file is not in the list, and that leaves nothing selected.
			cboLangue.SelectedItem=MainForm.Lng;
			chkFiltre.Checked=MainForm.filtreDir;
		}
		void Form2_Load(object sender, EventArgs e)
		{
			((MainForm)MdiParent).traduit(this);
		}
		void btnAppliquer_Click(object sender, EventArgs e)
		{
			MainForm.Lng=(string)cboLangue.SelectedItem;
			MainForm.filtreDir=chkFiltre.Checked;
			((MainForm)MdiParent).Langue();
			foreach(Form frm in MdiParent.MdiChildren)
			{
				if(frm is Form1)
				{
					((Form1)frm).shellView.RefreshContents();
				}
			}
			Close();
		}
	}
}
