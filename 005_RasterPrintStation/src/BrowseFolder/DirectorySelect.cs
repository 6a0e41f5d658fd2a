/*
 * Shows a folder picker that starts at My Computer and only accepts file-system folders, using the
 * caption in Description. After ShowDialog, ReturnPath holds the chosen folder when the user
 * confirms, or an empty string otherwise.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace BrowseFolder
{
	/// <summary>
	/// Deriving from FolderNameEditor gives access to its nested FolderBrowser, FolderBrowserFolder
	/// and FolderBrowserStyles types.
	/// </summary>
	public class DirectorySelect : System.Windows.Forms.Design.FolderNameEditor
	{
		private FolderBrowser m_fb = new FolderBrowser();
		private string m_description = "Select Folder";
		private string m_returnPath = string.Empty;

		public DirectorySelect() 
			: base()
		{
		}

		public string Description
		{
			get
			{
				return m_description;
			}

			set
			{
				m_description = value;
			}
		}

		public string ReturnPath
		{
			get
			{
				return m_returnPath;
			}
		}

		private DialogResult RunDialog()
		{
			m_fb.Description = m_description;
			m_fb.StartLocation = FolderBrowserFolder.MyComputer;
			m_fb.Style = FolderBrowserStyles.RestrictToFilesystem; 

			return m_fb.ShowDialog();
		}

		public DialogResult ShowDialog()
		{
			DialogResult r = DialogResult.None;
			r = RunDialog();

			// Any result other than OK clears a path left over from an earlier call.
			if (r == DialogResult.OK)
			{
				m_returnPath = m_fb.DirectoryPath;
			}
			else
			{
				m_returnPath = string.Empty;
			}

			return r;
		}

	}
} 
