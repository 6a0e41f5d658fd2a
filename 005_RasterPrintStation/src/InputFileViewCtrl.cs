/*
 * Shows two lists: the input queues of the input queue manager at the top, and below them the
 * received files that are waiting for transfer. The constructor subscribes to the manager's
 * events. A new-job event adds a row tagged with the file's full path. A finish or error event
 * removes the row whose tag matches that path. Both handlers move onto the UI thread with
 * BeginInvoke before touching the list. After every change to the file list, JobNumberEvent
 * reports this control's queue index and its current row count. The queue list is rebuilt from the
 * manager whenever the control becomes visible.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// The Input Queue view: the input queues of the input queue manager and the received files waiting for transfer.
	/// </summary>
	public class InputFileViewCtrl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView lvwInputQueues;
		private System.Windows.Forms.ColumnHeader columnQueueName;
		private System.Windows.Forms.ColumnHeader columnInputType;
		private System.Windows.Forms.ColumnHeader columnInputFrom;
		private System.Windows.Forms.ColumnHeader columnTargetQueue;
		private System.Windows.Forms.ListView lvwInputFiles;
		private System.Windows.Forms.ColumnHeader columnJobName;
		private System.Windows.Forms.ColumnHeader columnFileName;
		private System.Windows.Forms.ColumnHeader columnFileQueue;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The manager's handlers use lvwInputFiles, which InitializeComponent creates, so the
		/// subscriptions have to come after it.
		/// </summary>
		public InputFileViewCtrl(RpsInputQueueMgr inputQueueMgr, string queueIndex)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_inputQueueMgr = inputQueueMgr;
			_queueIndex = queueIndex;

			_inputQueueMgr.NewInputJobEvent += new RpsInputQueueMgr.NewInputJobEventHandler(OnNewInputJob);
			// Finish and error events share one handler, because either way the file leaves the
			// waiting list.
			_inputQueueMgr.InputFinishEvent += new RpsInputQueueMgr.InputFinishEventHandler(OnInputJobDone);
			_inputQueueMgr.InputErrorEvent += new RpsInputQueueMgr.InputErrorEventHandler(OnInputJobDone);

			ReloadControlString();
			RefreshInputQueueList();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lvwInputQueues = new System.Windows.Forms.ListView();
			this.columnQueueName = new System.Windows.Forms.ColumnHeader();
			this.columnInputType = new System.Windows.Forms.ColumnHeader();
			this.columnInputFrom = new System.Windows.Forms.ColumnHeader();
			this.columnTargetQueue = new System.Windows.Forms.ColumnHeader();
			this.lvwInputFiles = new System.Windows.Forms.ListView();
			this.columnJobName = new System.Windows.Forms.ColumnHeader();
			this.columnFileName = new System.Windows.Forms.ColumnHeader();
			this.columnFileQueue = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvwInputQueues
			// 
			this.lvwInputQueues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnQueueName,
																							 this.columnInputType,
																							 this.columnInputFrom,
																							 this.columnTargetQueue});
			this.lvwInputQueues.Dock = System.Windows.Forms.DockStyle.Top;
			this.lvwInputQueues.FullRowSelect = true;
			this.lvwInputQueues.Name = "lvwInputQueues";
			this.lvwInputQueues.Size = new System.Drawing.Size(662, 120);
			this.lvwInputQueues.TabIndex = 0;
			this.lvwInputQueues.View = System.Windows.Forms.View.Details;
			this.columnQueueName.Width = 140;
			this.columnInputType.Width = 90;
			this.columnInputFrom.Width = 280;
			this.columnTargetQueue.Width = 100;
			// 
			// lvwInputFiles
			// 
			this.lvwInputFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnJobName,
																							this.columnFileName,
																							this.columnFileQueue});
			this.lvwInputFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwInputFiles.FullRowSelect = true;
			this.lvwInputFiles.HideSelection = false;
			this.lvwInputFiles.Name = "lvwInputFiles";
			this.lvwInputFiles.TabIndex = 1;
			this.lvwInputFiles.View = System.Windows.Forms.View.Details;
			this.columnJobName.Width = 200;
			this.columnFileName.Width = 300;
			this.columnFileQueue.Width = 140;
			// 
			// InputFileViewCtrl
			// 
			this.Controls.Add(this.lvwInputFiles);
			this.Controls.Add(this.lvwInputQueues);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "InputFileViewCtrl";
			this.Size = new System.Drawing.Size(662, 488);
			this.VisibleChanged += new System.EventHandler(this.InputFileViewCtrl_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion

		public delegate void JobNumberEventHandler(object sender, JobFileViewCtrl.JobNumberEventArgs e);
		public event JobNumberEventHandler JobNumberEvent;

		public string QueueIndex 
		{
			get {return _queueIndex;}
		}

		public int TotalItemsCount
		{
			get {return lvwInputFiles.Items.Count;}
		}

		public int SelectedItemsCount
		{
			get {return lvwInputFiles.SelectedItems.Count;}
		}

		/// <summary>
		/// Every path that changes the file list ends here, so subscribers always get the count the
		/// list has after the change.
		/// </summary>
		public void UpdateQueueListJobNumber()
		{
			if (JobNumberEvent == null)
				return;
			JobNumberEvent(this, new JobFileViewCtrl.JobNumberEventArgs(_queueIndex, lvwInputFiles.Items.Count));
		}

		public void DoSelectAllInJobList()
		{
			foreach (ListViewItem item in lvwInputFiles.Items)
				item.Selected = true;
		}

		public void DoSelectNoneInJobList()
		{
			foreach (ListViewItem item in lvwInputFiles.Items)
				item.Selected = false;
		}

		/// <summary>
		/// Delete the selected received files; the input queue manager skips a file that no longer exists.
		/// </summary>
		public void DoDeleteInJobList()
		{
			// Tag holds the full path set in OnNewInputJob. The file is deleted from disk only
			// when it still exists, and its row goes either way.
			foreach (ListViewItem item in lvwInputFiles.SelectedItems) {
				if (File.Exists((string)item.Tag))
					File.Delete((string)item.Tag);
				lvwInputFiles.Items.Remove(item);
			}
			UpdateQueueListJobNumber();
		}

		public void ReloadControlString()
		{
			columnQueueName.Text = "Input Queue";
			columnInputType.Text = "Input Type";
			columnInputFrom.Text = "Spool Folder / Port";
			columnTargetQueue.Text = "Target Queue";
			columnJobName.Text = "Job Name";
			columnFileName.Text = "File Name";
			columnFileQueue.Text = "Input Queue";
		}

		/// <summary>
		/// Rows follow the manager's enumeration order. The third column shows the port number for
		/// TcpIp queues and the spool folder for all others. Disabled queues are drawn in grey
		/// text.
		/// </summary>
		private void RefreshInputQueueList()
		{
			lvwInputQueues.Items.Clear();
			foreach (RpsInputQueue queue in _inputQueueMgr) {
				ListViewItem item = new ListViewItem(queue.QueueName);
				item.SubItems.Add(queue.InputType.ToString());
				if (queue.InputType == RpsInputQueue.InputTypeEnum.TcpIp)
					item.SubItems.Add(queue.PortNumber.ToString());
				else
					item.SubItems.Add(queue.SpoolFolder);
				item.SubItems.Add(queue.TargetQueue);
				item.ForeColor = queue.Enable ? SystemColors.WindowText : SystemColors.GrayText;
				lvwInputQueues.Items.Add(item);
			}
		}

		private void InputFileViewCtrl_VisibleChanged(object sender, System.EventArgs e)
		{
			// Rebuilding on show picks up queues that changed while the control was hidden.
			if (this.Visible)
				RefreshInputQueueList();
		}

		private void OnNewInputJob(object sender, RpsInputQueueMgr.NewInputJobEventArgs e)
		{
			// The manager may raise this on another thread. BeginInvoke posts the same call with
			// the same arguments to the UI thread, and the early return makes sure the list is
			// changed only there.
			if (this.InvokeRequired) {
				this.BeginInvoke(new RpsInputQueueMgr.NewInputJobEventHandler(OnNewInputJob), new object[] {sender, e});
				return;
			}
			ListViewItem item = new ListViewItem(e.JobName);
			// Only the file name is shown, so "C:\in\a.ras" appears as "a.ras". Tag keeps the full
			// path, which is the key OnInputJobDone matches and the file DoDeleteInJobList
			// deletes.
			item.SubItems.Add(Path.GetFileName(e.FileName));
			item.SubItems.Add(e.QueueName);
			item.Tag = e.FileName;
			lvwInputFiles.Items.Add(item);
			UpdateQueueListJobNumber();
		}

		// a received file is transferred to its queue (or failed): it leaves the input queue
		private void OnInputJobDone(object sender, RpsFileTransferMgr.TransferEventArgs e)
		{
			if (this.InvokeRequired) {
				this.BeginInvoke(new RpsInputQueueMgr.InputFinishEventHandler(OnInputJobDone), new object[] {sender, e});
				return;
			}
			// Only the first row with the same path is removed, and the break ends the loop right
			// after the collection changes. If no row matches, the count is still reported.
			foreach (ListViewItem item in lvwInputFiles.Items) {
				if ((string)item.Tag == e.InputFile) {
					lvwInputFiles.Items.Remove(item);
					break;
				}
			}
			UpdateQueueListJobNumber();
		}

		private RpsInputQueueMgr _inputQueueMgr;
		/// <summary>
		/// The index reported with each JobNumberEvent, so the receiver can tell which view the
		/// count belongs to.
		/// </summary>
		private string _queueIndex;
	}
}
