/*
 * Works on _editList, a copy of the caller's ArrayList whose entries match the list view rows
 * index for index. Add, Edit and double-click go through EditStation, Delete removes the selected
 * entry, and each change rebuilds the view. OnClosing copies the result back into the same caller
 * list object and writes it only when the form closes with OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// The station list of Send To: add, edit and delete stations through FileTransferNameEditDlg.
	/// On OK the caller's list takes the changes and is saved to Config\stnalst.cfg.
	/// </summary>
	public class FileTransferNameListDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lvwStationList;
		private System.Windows.Forms.ColumnHeader columnStationName;
		private System.Windows.Forms.ColumnHeader columnTarget;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private ArrayList _nameList;
		private ArrayList _editList;

		public FileTransferNameListDlg(ArrayList nameList)
		{
			InitializeComponent();

			_nameList = nameList;
			// This is a shallow copy, so the entries are shared. EditStation replaces entries
			// rather than changing them, so Cancel leaves the caller's entries as they were.
			_editList = new ArrayList(nameList);
			RefreshStationList();
		}

		private void InitializeComponent()
		{
			this.lvwStationList = new System.Windows.Forms.ListView();
			this.columnStationName = new System.Windows.Forms.ColumnHeader();
			this.columnTarget = new System.Windows.Forms.ColumnHeader();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lvwStationList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnStationName, this.columnTarget });
			this.lvwStationList.FullRowSelect = true;
			this.lvwStationList.HideSelection = false;
			this.lvwStationList.MultiSelect = false;
			this.lvwStationList.Location = new System.Drawing.Point(8, 8);
			this.lvwStationList.Size = new System.Drawing.Size(264, 176);
			this.lvwStationList.View = System.Windows.Forms.View.Details;
			this.lvwStationList.DoubleClick += new System.EventHandler(this.btnEdit_Click);
			this.columnStationName.Text = "Station Name";
			this.columnStationName.Width = 100;
			this.columnTarget.Text = "Address / Folder";
			this.columnTarget.Width = 160;
			this.btnAdd.Location = new System.Drawing.Point(280, 8);
			this.btnAdd.Size = new System.Drawing.Size(72, 24);
			this.btnAdd.Text = "Add...";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnEdit.Location = new System.Drawing.Point(280, 40);
			this.btnEdit.Size = new System.Drawing.Size(72, 24);
			this.btnEdit.Text = "Edit...";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			this.btnDelete.Location = new System.Drawing.Point(280, 72);
			this.btnDelete.Size = new System.Drawing.Size(72, 24);
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(280, 128);
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(280, 160);
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 192);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lvwStationList, this.btnAdd, this.btnEdit, this.btnDelete, this.btnOK, this.btnCancel});
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Station Names";
			this.ResumeLayout(false);
		}

		private void RefreshStationList()
		{
			lvwStationList.Items.Clear();
			foreach (FileTransferNameInfo nameInfo in _editList)
			{
				ListViewItem item = new ListViewItem(nameInfo.StationName);
				// Folder stations show their folder; the others show "address:port".
				if (nameInfo.TransferType == FileTransferNameEditDlg.TRANSFER_TYPE_FOLDER)
					item.SubItems.Add(nameInfo.OutputFolder);
				else
					item.SubItems.Add(nameInfo.IpAddress + ":" + nameInfo.PortNumber);
				lvwStationList.Items.Add(item);
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			EditStation(-1);
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			// Also serves as the list view's double-click handler; nothing happens without a
			// selection.
			if (lvwStationList.SelectedIndices.Count > 0)
				EditStation(lvwStationList.SelectedIndices[0]);
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (lvwStationList.SelectedIndices.Count > 0)
			{
				_editList.RemoveAt(lvwStationList.SelectedIndices[0]);
				// Rebuilding keeps row and list indices aligned after the removal.
				RefreshStationList();
			}
		}

		//-- index -1: a new station
		private void EditStation(int index)
		{
			FileTransferNameInfo nameInfo = (index < 0) ? new FileTransferNameInfo() : (FileTransferNameInfo)_editList[index];
			using (FileTransferNameEditDlg dlg = new FileTransferNameEditDlg(_editList, index >= 0))
			{
				dlg.StationName = nameInfo.StationName;
				dlg.IpAddress = nameInfo.IpAddress;
				dlg.PortNumber = nameInfo.PortNumber;
				dlg.OutputFolder = nameInfo.OutputFolder;
				dlg.TransferType = nameInfo.TransferType;
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				// A new object instead of changing nameInfo, which may also sit in the caller's
				// list.
				nameInfo = new FileTransferNameInfo();
				nameInfo.StationName = dlg.StationName;
				nameInfo.IpAddress = dlg.IpAddress;
				nameInfo.PortNumber = dlg.PortNumber;
				nameInfo.TransferType = dlg.TransferType;
				nameInfo.OutputFolder = dlg.OutputFolder;
			}
			if (index < 0)
				_editList.Add(nameInfo);
			else
				_editList[index] = nameInfo;
			RefreshStationList();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (!e.Cancel && this.DialogResult == DialogResult.OK)
			{
				// Cleared and refilled rather than replaced, so the caller's reference sees the
				// new list.
				_nameList.Clear();
				_nameList.AddRange(_editList);
				// The path is built from the executable's folder, not the working directory.
				Rps2XmlFunction.SaveXmlFileTransferNameList(Path.GetDirectoryName(Application.ExecutablePath) + "\\Config\\stnalst.cfg", _nameList);
			}
			base.OnClosing(e);
		}
	}
}
