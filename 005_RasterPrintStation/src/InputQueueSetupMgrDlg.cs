/*
 * Edits the manager's input queue list in place. Add and Edit go through InputQueueSetupDlg, while
 * Delete and the two Move buttons change the manager at once. After each change, RefreshQueueList
 * rebuilds the rows from the manager and reselects one of them. OK saves the configuration and
 * then removes the folders of queues deleted in this session. Closing any other way reloads the
 * configuration and drops the edits.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Setup > Input Queue: the input queues of RpsInputQueueMgr; Add / Edit open InputQueueSetupDlg.
	/// On OK the queue list is saved (inquemgr.cfg), which the next Start Input reads; on Cancel it is read back.
	/// </summary>
	public class InputQueueSetupMgrDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lvwQueues;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.Button btnMoveDown;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private RpsInputQueueMgr _queueManager;
		private ApplicationConfig _appCfg;
		private PrintDriverObj.OutputDeviceConfig _devCfg;
		private PrintDriverObj.DevicePageLayout _dLayout;
		private bool _bColorExpress;
		private bool _bSupportConfigDevice;
		/// <summary>
		/// Holds the queues removed in this session until OK, when their folders are cleaned up. If
		/// the dialog is cancelled, nothing is deleted.
		/// </summary>
		private ArrayList _deletedQueues = new ArrayList();

		public InputQueueSetupMgrDlg(RpsInputQueueMgr queueManager, ApplicationConfig appCfg,
					PrintDriverObj.OutputDeviceConfig devCfg,
					PrintDriverObj.DevicePageLayout dLayout,
					bool bColorExpress,
					bool bSupportConfigDevice)
		{
			InitializeComponent();
			_queueManager = queueManager;
			_appCfg = appCfg;
			_devCfg = devCfg;
			_dLayout = dLayout;
			_bColorExpress = bColorExpress;
			_bSupportConfigDevice = bSupportConfigDevice;

			RefreshQueueList(0);
		}

		private void InitializeComponent()
		{
			this.lvwQueues = new System.Windows.Forms.ListView();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvwQueues
			// 
			this.lvwQueues.Location = new System.Drawing.Point(8, 8);
			this.lvwQueues.Name = "lvwQueues";
			this.lvwQueues.Size = new System.Drawing.Size(440, 200);
			this.lvwQueues.View = System.Windows.Forms.View.Details;
			this.lvwQueues.FullRowSelect = true;
			this.lvwQueues.HideSelection = false;
			this.lvwQueues.MultiSelect = false;
			this.lvwQueues.Columns.Add("Queue name", 100, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvwQueues.Columns.Add("Input", 150, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvwQueues.Columns.Add("File type", 60, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvwQueues.Columns.Add("Go to", 76, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvwQueues.Columns.Add("Enabled", 50, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvwQueues.DoubleClick += new System.EventHandler(this.btnEdit_Click);
			this.Controls.Add(this.lvwQueues);

			AddButton(this.btnAdd, "btnAdd", "Add...", 8, new System.EventHandler(this.btnAdd_Click));
			AddButton(this.btnEdit, "btnEdit", "Edit...", 36, new System.EventHandler(this.btnEdit_Click));
			AddButton(this.btnDelete, "btnDelete", "Delete", 64, new System.EventHandler(this.btnDelete_Click));
			AddButton(this.btnMoveUp, "btnMoveUp", "Move Up", 104, new System.EventHandler(this.btnMoveUp_Click));
			AddButton(this.btnMoveDown, "btnMoveDown", "Move Down", 132, new System.EventHandler(this.btnMoveDown_Click));
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(456, 188);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 20);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Controls.Add(this.btnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(456, 216);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 20);
			this.btnCancel.Text = "Cancel";
			this.Controls.Add(this.btnCancel);
			// 
			// InputQueueSetupMgrDlg
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(536, 244);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputQueueSetupMgrDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Input Queue Setup";
			this.ResumeLayout(false);
		}

		private void AddButton(Button btn, string name, string text, int y, System.EventHandler click)
		{
			btn.Location = new System.Drawing.Point(456, y);
			btn.Name = name;
			btn.Size = new System.Drawing.Size(72, 20);
			btn.Text = text;
			btn.Click += click;
			this.Controls.Add(btn);
		}

		/// <summary>
		/// Returns -1 when nothing is selected. MultiSelect is off, so only the first selected
		/// index matters.
		/// </summary>
		private int SelectedIndex
		{
			get
			{
				if (lvwQueues.SelectedIndices.Count == 0)
					return -1;
				return lvwQueues.SelectedIndices[0];
			}
		}

		/// <summary>
		/// An out-of-range index selects nothing. For example, after the only queue is deleted,
		/// Count - 1 is -1.
		/// </summary>
		private void RefreshQueueList(int select)
		{
			lvwQueues.Items.Clear();
			foreach (RpsInputQueue queue in _queueManager)
			{
				string input = queue.SpoolFolder;
				if (queue.InputType == RpsInputQueue.InputTypeEnum.TcpIp)
					input = "TCP/IP port " + queue.PortNumber.ToString();
				lvwQueues.Items.Add(new ListViewItem(new string[] { queue.QueueName, input, queue.FileType.ToString(),
					queue.TargetQueue, queue.Enable ? "Yes" : "No" }));
			}
			if (select >= 0 && select < lvwQueues.Items.Count)
				lvwQueues.Items[select].Selected = true;
		}

		// InputQueueSetupDlg changes the queue on OK
		private bool ShowQueueSetup(RpsInputQueue queue, bool bAddNew)
		{
			using (InputQueueSetupDlg queueSetupDlg = new InputQueueSetupDlg(queue, _queueManager, bAddNew, _appCfg,
					_devCfg, _dLayout, _bColorExpress, _bSupportConfigDevice))
			{
				return (queueSetupDlg.ShowDialog(this) == DialogResult.OK);
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The new queue joins the manager only if the setup dialog returns OK, and then it is
			// selected as the last row.
			RpsInputQueue queue = new RpsInputQueue();
			if (ShowQueueSetup(queue, true))
			{
				_queueManager.Add(queue);
				RefreshQueueList(_queueManager.Count - 1);
			}
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			int index = SelectedIndex;
			// Because of the short-circuit, no dialog opens when nothing is selected.
			if (index >= 0 && ShowQueueSetup(_queueManager[index], false))
				RefreshQueueList(index);
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			int index = SelectedIndex;
			if (index < 0)
				return;
			_deletedQueues.Add(_queueManager[index]);
			_queueManager.RemoveAt(index);
			// With three queues, deleting index 2 leaves two, and Min(2, 1) selects row 1.
			// Deleting the last remaining queue gives -1, so no row is selected.
			RefreshQueueList(Math.Min(index, _queueManager.Count - 1));
		}

		private void btnMoveUp_Click(object sender, System.EventArgs e)
		{
			int index = SelectedIndex;
			// The top row cannot move up, and the selection is set to index - 1.
			if (index > 0)
			{
				_queueManager.MoveBefore(index);
				RefreshQueueList(index - 1);
			}
		}

		private void btnMoveDown_Click(object sender, System.EventArgs e)
		{
			int index = SelectedIndex;
			// The bottom row cannot move down, and the selection is set to index + 1.
			if (index >= 0 && index < _queueManager.Count - 1)
			{
				_queueManager.MoveAfter(index);
				RefreshQueueList(index + 1);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The queue list is saved first, so IsQueueIDExisted below checks against the list as
			// saved.
			_queueManager.SaveInputQueueConfig();

			// the user defined settings and device config of the queues deleted
			foreach (RpsInputQueue queue in _deletedQueues)
			{
				// Skips queues with an empty ID, and queues whose ID still belongs to a queue in
				// the manager, because those folders are still in use.
				if (queue.QueueID == "" || _queueManager.IsQueueIDExisted(queue.QueueID))
					continue;
				// For each ID, both the user-defined settings folder and the config folder are
				// deleted with everything in them.
				string[] folders = { _appCfg.GetConfigInputUserFolder(), _appCfg.GetConfigInputConfigFolder() };
				foreach (string folder in folders)
					if (Directory.Exists(folder + "\\" + queue.QueueID))
						Directory.Delete(folder + "\\" + queue.QueueID, true);
			}
		}

		protected override void OnClosed(System.EventArgs e)
		{
			// Any result other than OK, including the close box, reloads the saved list into the
			// manager.
			if (this.DialogResult != DialogResult.OK)
				_queueManager.LoadInputQueueConfig();
			base.OnClosed(e);
		}
	}
}
