/*
 * The main window of the program: an MDI parent that holds Form1 child windows, each with a shell
 * view, plus a Form2 options window. On load it reads its own position and size, language,
 * folder-filter flag and one line per saved child window from the settings file, then rebuilds
 * those windows. After that it fills the shared static dictionary from a language file and
 * translates this form and its children. On quit it writes the same "key=value" lines back and
 * exits, so the writer and the reader must keep the same format.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using GongSolutions.Shell;
using System.Diagnostics;
using System.Collections.Generic;

namespace welrorio
{
	public class MainForm : Form
	{
		[DllImportAttribute("User32", EntryPoint = "MessageBeep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		public static extern bool MessageBeep(Int32 SoundType);
		
		/// <summary>
		/// Relative path, so it resolves against the process's current directory and not the
		/// executable's folder.
		/// </summary>
		public static string ficConfig="Fic/Config.ini";
		/// <summary>
		/// Prefix only: Langue appends Lng, so "fr" opens "Fic/Lng.fr".
		/// </summary>
		public static string ficLangue="Fic/Lng.";
		public static string Lng="fr";
		public static bool filtreDir=false;
		/// <summary>
		/// Shared by every form through traduit; keys are stored lower-cased and a lookup of a
		/// missing key throws, which callers catch.
		/// </summary>
		public static Dictionary<string, string> dict = new Dictionary<string, string>();
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem mnuOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuToutfermer;
		private System.Windows.Forms.ToolStripMenuItem mnuRearranger;
		private System.Windows.Forms.ToolStripMenuItem mnuHorizontal;
		private System.Windows.Forms.ToolStripMenuItem mnuVertical;
		private System.Windows.Forms.ToolStripMenuItem mnuCascade;
		private System.Windows.Forms.ToolStripMenuItem mnuArranger;
		private System.Windows.Forms.ToolStripMenuItem mnuAide;
		private System.Windows.Forms.ToolStripMenuItem mnuApropos;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
		private System.Windows.Forms.ToolStripMenuItem mnuNouvelle;
		private System.Windows.Forms.ToolStripMenuItem mnuFenetres;
		private System.Windows.Forms.ToolStripMenuItem mnuQuitter;
		private System.Windows.Forms.ToolStripMenuItem mnuCommandes;
		private System.Windows.Forms.MenuStrip menuStrip1;
		
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuCommandes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuitter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFenetres = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNouvelle = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuArranger = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCascade = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuVertical = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHorizontal = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRearranger = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToutfermer = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApropos = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAide = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnuCommandes,
									this.mnuFenetres,
									this.mnuHelp});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
			this.menuStrip1.Size = new System.Drawing.Size(702, 24);
			this.menuStrip1.TabIndex = 3;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// mnuCommandes
			// 
			this.mnuCommandes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnuOptions,
									this.mnuQuitter});
			this.mnuCommandes.Name = "mnuCommandes";
			this.mnuCommandes.Size = new System.Drawing.Size(84, 20);
			this.mnuCommandes.Text = "&Commandes";
			// 
			// mnuOptions
			// 
			this.mnuOptions.Image = ((System.Drawing.Image)(resources.GetObject("mnuOptions.Image")));
			this.mnuOptions.Name = "mnuOptions";
			this.mnuOptions.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.mnuOptions.Size = new System.Drawing.Size(164, 22);
			this.mnuOptions.Text = "&Options";
			this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
			// 
			// mnuQuitter
			// 
			this.mnuQuitter.Image = ((System.Drawing.Image)(resources.GetObject("mnuQuitter.Image")));
			this.mnuQuitter.Name = "mnuQuitter";
			this.mnuQuitter.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
			this.mnuQuitter.Size = new System.Drawing.Size(164, 22);
			this.mnuQuitter.Text = "&Quitter";
			this.mnuQuitter.Click += new System.EventHandler(this.QuitterToolStripMenuItemClick);
			// 
			// mnuFenetres
			// 
			this.mnuFenetres.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnuNouvelle,
									this.mnuArranger});
			this.mnuFenetres.Name = "mnuFenetres";
			this.mnuFenetres.Size = new System.Drawing.Size(68, 20);
			this.mnuFenetres.Text = "&Fenêtres";
			// 
			// mnuNouvelle
			// 
			this.mnuNouvelle.Image = ((System.Drawing.Image)(resources.GetObject("mnuNouvelle.Image")));
			this.mnuNouvelle.Name = "mnuNouvelle";
			this.mnuNouvelle.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.mnuNouvelle.Size = new System.Drawing.Size(169, 22);
			this.mnuNouvelle.Text = "&Nouvelle";
			this.mnuNouvelle.Click += new System.EventHandler(this.NouvelleToolStripMenuItemClick);
			// 
			// mnuArranger
			// 
			this.mnuArranger.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnuCascade,
									this.mnuVertical,
									this.mnuHorizontal,
									this.mnuRearranger,
									this.mnuToutfermer});
			this.mnuArranger.Name = "mnuArranger";
			this.mnuArranger.Size = new System.Drawing.Size(169, 22);
			this.mnuArranger.Text = "&Arranger";
			// 
			// mnuCascade
			// 
			this.mnuCascade.Name = "mnuCascade";
			this.mnuCascade.Size = new System.Drawing.Size(152, 22);
			this.mnuCascade.Text = "&Cascade";
			this.mnuCascade.Click += new System.EventHandler(this.CascadeToolStripMenuItemClick);
			// 
			// mnuVertical
			// 
			this.mnuVertical.Name = "mnuVertical";
			this.mnuVertical.Size = new System.Drawing.Size(152, 22);
			this.mnuVertical.Text = "&Vertical";
			this.mnuVertical.Click += new System.EventHandler(this.VerticalToolStripMenuItemClick);
			// 
			// mnuHorizontal
			// 
			this.mnuHorizontal.Name = "mnuHorizontal";
			this.mnuHorizontal.Size = new System.Drawing.Size(152, 22);
			this.mnuHorizontal.Text = "&Horizontal";
			this.mnuHorizontal.Click += new System.EventHandler(this.HorizontalToolStripMenuItemClick);
			// 
			// mnuRearranger
			// 
			this.mnuRearranger.Name = "mnuRearranger";
			this.mnuRearranger.Size = new System.Drawing.Size(152, 22);
			this.mnuRearranger.Text = "&Réarranger";
			this.mnuRearranger.Click += new System.EventHandler(this.RéarrangerToolStripMenuItemClick);
			// 
			// mnuToutfermer
			// 
			this.mnuToutfermer.Image = ((System.Drawing.Image)(resources.GetObject("mnuToutfermer.Image")));
			this.mnuToutfermer.Name = "mnuToutfermer";
			this.mnuToutfermer.Size = new System.Drawing.Size(152, 22);
			this.mnuToutfermer.Text = "&Tout fermer";
			this.mnuToutfermer.Click += new System.EventHandler(this.ToutFermerToolStripMenuItemClick);
			// 
			// mnuHelp
			// 
			this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnuApropos,
									this.mnuAide});
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.Size = new System.Drawing.Size(45, 20);
			this.mnuHelp.Text = "&Aide";
			// 
			// mnuApropos
			// 
			this.mnuApropos.Name = "mnuApropos";
			this.mnuApropos.Size = new System.Drawing.Size(167, 22);
			this.mnuApropos.Text = "à &Propos";
			this.mnuApropos.Click += new System.EventHandler(this.mnuApropos_Click);
			// 
			// mnuAide
			// 
			this.mnuAide.Image = ((System.Drawing.Image)(resources.GetObject("mnuAide.Image")));
			this.mnuAide.Name = "mnuAide";
			this.mnuAide.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.mnuAide.Size = new System.Drawing.Size(167, 22);
			this.mnuAide.Text = "&Explications";
			this.mnuAide.Click += new System.EventHandler(this.mnuAide_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Desktop;
			this.ClientSize = new System.Drawing.Size(702, 453);
			this.Controls.Add(this.menuStrip1);
			this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "° welrorio © Wellelin °";
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		public MainForm()
		{
			InitializeComponent();
			
		}
		/// <summary>
		/// Writes the window geometry, language and filter flag first, then one dir line per kept
		/// child window, and exits only after the writer is closed.
		/// </summary>
		void QuitterToolStripMenuItemClick(object sender, EventArgs e)
		{
			// The false argument overwrites the file, so any window not written in this pass is
			// gone at the next start.
			StreamWriter sw=new StreamWriter(ficConfig,false,Encoding.UTF8);
			sw.WriteLine("left="+Left);
			sw.WriteLine("top="+Top);
			sw.WriteLine("width="+Width);
			sw.WriteLine("height="+Height);
			sw.WriteLine("lng="+Lng);
			sw.WriteLine("filtreDir="+filtreDir.ToString());
			try
			{
				Form1 frm;
				foreach(Form frmEnf in this.MdiChildren)
				{
					frm=frmEnf as Form1;
					// Windows marked temporary, and the Options window, are left out of the settings
					// file, so they are not restored at the next start.
					if(frm!=null && !frm.mnuTemporaire.Checked)
					{
						String temp="";
						if(frm.mnuVariable.Checked)
						{
							temp="v";
						}
						else
						{
							temp="f";
						}
						// One line per kept window, fields in this order: dir, v or f, folder,
						// top, left, height, width, view style. MainFormLoad reads them back by
						// these positions, so both must change together. A folder may hold '=':
						// MainFormLoad takes it as all between the v/f field and the last five.
						sw.WriteLine("dir="+temp+"="+frm.repFixVar.Text+"="+frm.Top+"="+frm.Left+"="+frm.Height+"="+frm.Width+"="+frm.shellView.View.ToString());
					}
				}
			}
			catch
			{}
			// Closing flushes the buffered lines to disk; Application.Exit comes after it, so the
			// lines reach the file first.
			sw.Close();
			Application.Exit();
		}
		/// <summary>
		/// A window opened from the menu is passed through its own temporary-menu handler, while
		/// MainFormLoad sets mnuTemporaire.Checked to false on restored windows.
		/// </summary>
		void NouvelleToolStripMenuItemClick(object sender, EventArgs e)
		{
			Form1 frm=new Form1();
			frm.MdiParent=this;
			frm.Show();
			frm.mnuTemporaire_Click(null,null);
		}
		/// <summary>
		/// FileMode.Open throws if the settings file is missing. Lines whose key is not listed are
		/// passed over. Langue runs last, so restored child windows are already open when the
		/// translation is applied to them.
		/// </summary>
		void MainFormLoad(object sender, EventArgs e)
		{
			FileStream fs=new FileStream(ficConfig,FileMode.Open);
			StreamReader sr=new StreamReader(fs,Encoding.UTF8);
			String txt;
			while((txt=sr.ReadLine())!=null)
			{
				String[] tab=txt.Split('=');
				switch(tab[0])
				{
					case "top":
						this.Top= Int32.Parse(tab[1]);
						break;
					case "left":
						this.Left= Int32.Parse(tab[1]);
						break;
					case "width":
						this.Width= Int32.Parse(tab[1]);
						break;
					case "height":
						this.Height= Int32.Parse(tab[1]);
						break;
					case "lng":
						Lng=tab[1];
						break;
					case "filtreDir":
						// Any value other than exactly "False", including "false", turns the
						// filter on.
						filtreDir = (tab[1]!="False");
						break;
					case "dir":
						// The folder may hold '=': it is all between the v/f field and the last five.
						tab=new String[]{tab[0],tab[1],String.Join("=",tab,2,tab.Length-7),tab[tab.Length-5],tab[tab.Length-4],tab[tab.Length-3],tab[tab.Length-2],tab[tab.Length-1]};
						Form1 frm=new Form1();
						frm.MdiParent=this;
						frm.Show();
						frm.Top= Int32.Parse(tab[3]);
						frm.Left= Int32.Parse(tab[4]);
						frm.Height= Int32.Parse(tab[5]);
						frm.Width= Int32.Parse(tab[6]);
						frm.mnuTemporaire.Checked=false;
						try
						{
							// If the saved folder can't be opened, the window shows My Computer
							// instead.
							frm.shellView.Navigate(tab[2]);
						}
						catch
						{
							frm.shellView.Navigate(Environment.SpecialFolder.MyComputer);
						}
						// Only "v" and "f" call a mode handler; any other value leaves the
						// window's own default mode.
						switch(tab[1])
						{
							case "v":
								frm.mnuVariable_Click(null,null);
								break;
							case "f":
								frm.mnuFixe_Click(null,null);
								break;
						}
						// Set after the mode handler has run, so the box ends up holding the saved
						// text.
						frm.repFixVar.Text=tab[2];
						// The names match ShellViewStyle.ToString as written on quit; an unknown
						// name keeps the view's default style.
						switch (tab[7])
						{
							case "Details":
								frm.shellView.View=ShellViewStyle.Details;
								break;
							case "LargeIcon":
								frm.shellView.View=ShellViewStyle.LargeIcon;
								break;
							case "List":
								frm.shellView.View=ShellViewStyle.List;
								break;
							case "SmallIcon":
								frm.shellView.View=ShellViewStyle.SmallIcon;
								break;
							case "Thumbnail":
								frm.shellView.View=ShellViewStyle.Thumbnail;
								break;
							case "Thumbstrip":
								frm.shellView.View=ShellViewStyle.Thumbstrip;
								break;
							case "Tile":
								frm.shellView.View=ShellViewStyle.Tile;
								break;
						}
						break;
				}

			}
			sr.Close();
			fs.Close();
			Langue();
		}
		/// <summary>
		/// Example: the line "mnuquitter=Quit=x" stores "Quit" under "mnuquitter", because the text
		/// after a second '=' is dropped. Only the children open at the time of the call are
		/// translated.
		/// </summary>
		public void Langue()
		{
			FileStream fs=new FileStream(ficLangue+Lng,FileMode.Open);
			StreamReader sr=new StreamReader(fs,Encoding.UTF8);
			String txt;
			
			while((txt=sr.ReadLine())!=null)
			{
				string[] tab=txt.Split('=');
				
				// Keys are lower-cased to match the ToLower lookups in balayer and traduit; a
				// repeated key keeps its last value. A line without '=', such as a blank line, is
				// passed over.
				if(tab.Length>1)
				{
					dict[tab[0].ToLower()]=tab[1];
				}
			}
			sr.Close();
			fs.Close();
			
			traduit(this);
			foreach(Form frm in this.MdiChildren)
			{
				traduit(frm);
			}
		}
		/// <summary>
		/// Recurses through the drop-down tree, then sets this item's own text. A failed lookup
		/// leaves the old text in place.
		/// </summary>
		private void balayer(ToolStripMenuItem tsmi)
		{
			if (tsmi.HasDropDownItems)
			{
				for(int i=0;i<tsmi.DropDown.Items.Count;i++)
				{
					try
					{
						// A menu item is translated by balayer, its sub-items too even when it has
						// no entry of its own; non-menu items such as separators only take their text.
						if(tsmi.DropDown.Items[i] is ToolStripMenuItem)
						{
							balayer((ToolStripMenuItem)tsmi.DropDown.Items[i]);
						}
						else
						{
							tsmi.DropDown.Items[i].Text=dict[tsmi.DropDown.Items[i].Name.ToLower()];
						}
					}
					catch
					{
						
					}
				}
			}
			try
			{
				tsmi.Text=dict[tsmi.Name.ToLower()];
			}
			catch
			{
				
			}
		}
		/// <summary>
		/// Chooses what to do by the last segment of the control's full type name, so a subclass
		/// with another name falls to the default case. Only the form's direct controls are
		/// visited, not controls nested in containers.
		/// </summary>
		public void traduit(Form frm)
		{
			foreach(Control ctrl in frm.Controls)
			{
				String[] tab=ctrl.GetType().ToString().Split('.');
				switch (tab[tab.Length-1])
				{
					   case "Button":
						   try
						   {
							   ctrl.Text=dict[ctrl.Name.ToLower()];
						   }
						   catch
						   {
						   }
						   break;
					   case "CheckBox":
						   try
						   {
							   ctrl.Text=dict[ctrl.Name.ToLower()];
						   }
						   catch
						   {
						   }
						   break;
					   case "ComboBox":
						   break;
					   case "DataGridView":
						   break;
						   
					   case "Label":
						   try
						   {
							   ctrl.Text=dict[ctrl.Name.ToLower()];
						   }
						   catch
						   {
						   }
						   break;
						   
					   case "ListView":
						   break;
					   case "MdiClient":
						   break;
						   
					   case "MenuStrip":
						   MenuStrip ms=(MenuStrip)ctrl;
						   foreach(ToolStripMenuItem it in ms.Items)
						   {
							   balayer(it);
						   }
						   break;
						   
					   case "ShellView":
						   break;
					   case "StatusStrip":
						   break;
						   
					   case "TextBox":
						   break;
						   
					   default:
						   // Any type not listed above is reported in a message box carrying the
						   // control's name, and its text is left unchanged.
						   MessageBox.Show(ctrl.Name,"non traité : "+tab[tab.Length-1]);
						   break;
				}
			}
		}
		void CascadeToolStripMenuItemClick(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.Cascade);
		}
		void VerticalToolStripMenuItemClick(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.TileVertical);
		}
		void HorizontalToolStripMenuItemClick(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.TileHorizontal);
		}
		void RéarrangerToolStripMenuItemClick(object sender, EventArgs e)
		{
			LayoutMdi(MdiLayout.ArrangeIcons);
		}
		void ToutFermerToolStripMenuItemClick(object sender, EventArgs e)
		{
			// MdiChildren returns an array, so closing forms inside the loop does not disturb it.
			foreach(Form frm in this.MdiChildren)
			{
				frm.Close();
			}
		}
		void mnuAide_Click(object sender, EventArgs e)
		{
			// Relative path, resolved like ficConfig, and opened with whatever program is
			// associated with .htm files.
			Process.Start ("Doc/Aide.htm");
		}
		void mnuApropos_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this.Text);
		}
		void mnuOptions_Click(object sender, EventArgs e)
		{
			
			// Each click opens another Options window; quit does not save it, because it is not a
			// Form1.
			Form2 frm=new Form2();
			frm.MdiParent=this;
			frm.Show();
			
		}
	}
}
