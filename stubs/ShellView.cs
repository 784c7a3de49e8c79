// Stand-in for GongSolutions.Shell, the Windows shell view library, which cannot run under Mono.
// It lists the current folder's folders and files in a ListView and keeps only the members that
// welrorio calls: double-click on a folder opens it, Backspace goes to the parent.
using System;
using System.IO;
using System.Windows.Forms;

namespace GongSolutions.Shell
{
	public enum ShellViewStyle { LargeIcon = 1, SmallIcon, List, Details, Thumbnail, Tile, Thumbstrip }

	public class ShellItem
	{
		public ShellItem(string fileSystemPath, bool isFolder)
		{
			FileSystemPath = fileSystemPath;
			IsFolder = isFolder;
		}
		public string FileSystemPath { get; private set; }
		public bool IsFolder { get; private set; }
	}

	public class FilterItemEventArgs : EventArgs
	{
		public FilterItemEventArgs(ShellItem item)
		{
			Item = item;
			Include = true;
		}
		public ShellItem Item { get; private set; }
		public bool Include { get; set; }
	}

	public delegate void FilterItemEventHandler(object sender, FilterItemEventArgs e);

	public class ShellView : Control
	{
		private ListView liste = new ListView();
		private ShellViewStyle view = ShellViewStyle.LargeIcon;

		public event EventHandler Navigated;
		public event FilterItemEventHandler FilterItem;

		public ShellView()
		{
			liste.Dock = DockStyle.Fill;
			// Items show only their names, with no icons or other columns, unlike the Windows
			// shell view.
			liste.Columns.Add("Nom", 300);
			liste.DoubleClick += new EventHandler(liste_DoubleClick);
			liste.KeyDown += new KeyEventHandler(liste_KeyDown);
			Controls.Add(liste);
			string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			Navigate(Directory.Exists(desktop) ? desktop : Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
		}

		public ShellItem CurrentFolder { get; private set; }

		public ShellViewStyle View
		{
			get { return view; }
			set
			{
				view = value;
				switch (value)
				{
					case ShellViewStyle.SmallIcon:
						liste.View = System.Windows.Forms.View.SmallIcon;
						break;
					case ShellViewStyle.List:
						liste.View = System.Windows.Forms.View.List;
						break;
					case ShellViewStyle.Details:
						liste.View = System.Windows.Forms.View.Details;
						break;
					case ShellViewStyle.Tile:
						liste.View = System.Windows.Forms.View.Tile;
						break;
					// Thumbnail and Thumbstrip end up here and show as large icons in this stub,
					// while the Windows shell view has thumbnail modes for them.
					default:
						liste.View = System.Windows.Forms.View.LargeIcon;
						break;
				}
			}
		}

		public void Navigate(string path)
		{
			if (!Directory.Exists(path))
			{
				throw new DirectoryNotFoundException(path);
			}
			CurrentFolder = new ShellItem(Path.GetFullPath(path), true);
			RefreshContents();
			if (Navigated != null)
			{
				Navigated(this, EventArgs.Empty);
			}
		}

		// MyComputer has no folder here: it opens the root of the file system.
		public void Navigate(Environment.SpecialFolder folder)
		{
			string path = Environment.GetFolderPath(folder);
			Navigate(path == "" ? Path.GetPathRoot(Environment.CurrentDirectory) : path);
		}

		public void RefreshContents()
		{
			liste.Items.Clear();
			foreach (string dir in Directory.GetDirectories(CurrentFolder.FileSystemPath))
			{
				Ajouter(new ShellItem(dir, true));
			}
			foreach (string file in Directory.GetFiles(CurrentFolder.FileSystemPath))
			{
				Ajouter(new ShellItem(file, false));
			}
		}

		private void Ajouter(ShellItem item)
		{
			FilterItemEventArgs e = new FilterItemEventArgs(item);
			if (FilterItem != null)
			{
				FilterItem(this, e);
			}
			if (e.Include)
			{
				ListViewItem lvi = liste.Items.Add(Path.GetFileName(item.FileSystemPath));
				lvi.Tag = item;
			}
		}

		private void liste_DoubleClick(object sender, EventArgs e)
		{
			if (liste.SelectedItems.Count > 0 && ((ShellItem)liste.SelectedItems[0].Tag).IsFolder)
			{
				Navigate(((ShellItem)liste.SelectedItems[0].Tag).FileSystemPath);
			}
		}

		private void liste_KeyDown(object sender, KeyEventArgs e)
		{
			DirectoryInfo parent = Directory.GetParent(CurrentFolder.FileSystemPath);
			if (e.KeyCode == Keys.Back && parent != null)
			{
				Navigate(parent.FullName);
			}
		}
	}
}
