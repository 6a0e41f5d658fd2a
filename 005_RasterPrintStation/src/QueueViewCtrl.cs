/*
 * Shows one queue tile and turns clicks and drops on it into events for the owner. The tile and
 * its four child controls share the same handlers, so a click or drop anywhere on the tile gives
 * the same result. A click raises SelectQueueEvent with the queue name. A drop raises MoveJobEvent
 * only when SupportMoveJob is on, the dragged string is another queue's index, and that index is
 * one of the four main queues. The owner performs the move and updates the name, job count,
 * selection and progress through the properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// One queue in the queue list of the main window: image, name and job number.
	/// A click selects the queue; jobs dragged from another queue's job list and dropped here move to this queue.
	/// </summary>
	public class QueueViewCtrl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox picQueue;
		private System.Windows.Forms.Label lblQueueName;
		private System.Windows.Forms.Label lblJobNumber;
		private System.Windows.Forms.ProgressBar prgOutput;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// queueIndex is compared with the dragged string and passed as the destination in
		/// MoveJobEvent, so it must match the AppQueueCtrlIndex name that the job lists drag.
		/// </summary>
		public QueueViewCtrl(string queueIndex)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_queueIndex = queueIndex;
			_queueName = "";
			_jobNumber = 0;

			// Mouse and drag events go to the child under the pointer, not to its parent, so every
			// child gets the same handlers.
			foreach (Control ctrl in new Control[] {this, picQueue, lblQueueName, lblJobNumber, prgOutput}) {
				ctrl.Click += new EventHandler(OnQueueClick);
				ctrl.DragEnter += new DragEventHandler(OnQueueDragOver);
				ctrl.DragOver += new DragEventHandler(OnQueueDragOver);
				ctrl.DragDrop += new DragEventHandler(OnQueueDragDrop);
			}
			// The label starts empty and the count starts at 0, so it shows "(0)".
			ReloadControlString();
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
			this.picQueue = new System.Windows.Forms.PictureBox();
			this.lblQueueName = new System.Windows.Forms.Label();
			this.lblJobNumber = new System.Windows.Forms.Label();
			this.prgOutput = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// picQueue
			// 
			this.picQueue.Location = new System.Drawing.Point(48, 6);
			this.picQueue.Name = "picQueue";
			this.picQueue.Size = new System.Drawing.Size(48, 40);
			this.picQueue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picQueue.TabStop = false;
			// 
			// lblQueueName
			// 
			this.lblQueueName.Location = new System.Drawing.Point(2, 50);
			this.lblQueueName.Name = "lblQueueName";
			this.lblQueueName.Size = new System.Drawing.Size(140, 18);
			this.lblQueueName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblJobNumber
			// 
			this.lblJobNumber.Location = new System.Drawing.Point(2, 68);
			this.lblJobNumber.Name = "lblJobNumber";
			this.lblJobNumber.Size = new System.Drawing.Size(140, 16);
			this.lblJobNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// prgOutput
			// 
			this.prgOutput.Location = new System.Drawing.Point(12, 88);
			this.prgOutput.Name = "prgOutput";
			this.prgOutput.Size = new System.Drawing.Size(120, 10);
			this.prgOutput.Visible = false;
			// 
			// QueueViewCtrl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.prgOutput,
																		  this.lblJobNumber,
																		  this.lblQueueName,
																		  this.picQueue});
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "QueueViewCtrl";
			this.Size = new System.Drawing.Size(144, 104);
			this.ResumeLayout(false);

		}
		#endregion

		public class MoveJobEventArgs : EventArgs 
		{
			public string SrcQueueIndex;
			public string DestQueueIndex;
			public string SelectedFileName;

			/// <summary>
			/// Used by OnQueueDragDrop, so in a drop SelectedFileName is "".
			/// </summary>
			public MoveJobEventArgs(string srcQueueIndex, string destQueueIndex) : this(srcQueueIndex, destQueueIndex, "")
			{
			}

			public MoveJobEventArgs(string srcQueueIndex, string destQueueIndex, string selectedFileName)
			{
				this.SrcQueueIndex = srcQueueIndex;
				this.DestQueueIndex = destQueueIndex;
				this.SelectedFileName = selectedFileName;
			}
		}

		public delegate void MoveJobEventHandler(object sender, MoveJobEventArgs e);
		public event MoveJobEventHandler MoveJobEvent;

		public class SelectQueueEventArgs : EventArgs 
		{
			public string QueueName;

			public SelectQueueEventArgs(string queueName)
			{
				this.QueueName = queueName;
			}
		}

		public delegate void SelectQueueEventHandler(object sender, SelectQueueEventArgs e);
		public event SelectQueueEventHandler SelectQueueEvent;

		public Image QueueImage
		{
			get {return picQueue.Image;}
			set {picQueue.Image = value;}
		}

		public string QueueName
		{
			get {return _queueName;}
			set {_queueName = value; ReloadControlString();}
		}

		public bool SupportMoveJob
		{
			get {return _bSupportMoveJob;}
			set
			{
				_bSupportMoveJob = value;
				// Drag events reach a control only when AllowDrop is true, so turning this off
				// turns off moves over the whole tile.
				foreach (Control ctrl in new Control[] {this, picQueue, lblQueueName, lblJobNumber, prgOutput})
					ctrl.AllowDrop = value;
			}
		}

		/// <summary>
		/// Number of jobs in the queue; -1 does not display it.
		/// </summary>
		public int JobNumber
		{
			get {return _jobNumber;}
			set {_jobNumber = value; ReloadControlString();}
		}

		public bool QueueSelected
		{
			get {return _bSelected;}
			set
			{
				_bSelected = value;
				// The tile takes the system highlight colors when selected, and the children
				// inherit them.
				this.BackColor = value ? SystemColors.Highlight : SystemColors.Control;
				this.ForeColor = value ? SystemColors.HighlightText : SystemColors.ControlText;
			}
		}

		public void ReloadControlString()
		{
			lblQueueName.Text = _queueName;
			// A count of 3 shows "(3)", and -1 shows nothing.
			lblJobNumber.Text = (_jobNumber < 0) ? "" : "(" + _jobNumber.ToString() + ")";
		}

		/// <summary>
		/// Progress of the job in output; a value out of 0 - 100 hides it.
		/// </summary>
		public void SetOutputProgress(int percent)
		{
			// For example, -1 or 101 hides the bar, and the bar keeps its last value while hidden.
			if ((percent < 0) || (percent > 100)) {
				prgOutput.Visible = false;
			}
			else {
				prgOutput.Value = percent;
				prgOutput.Visible = true;
			}
		}

		private void OnQueueClick(object sender, System.EventArgs e)
		{
			if (SelectQueueEvent != null)
				SelectQueueEvent(this, new SelectQueueEventArgs(_queueName));
		}

		// the job lists drag their own queue index (JobFileViewCtrl.lvwJobList_MouseMove)
		private string GetDragSourceQueue(DragEventArgs e)
		{
			// Returns the source queue index only for an accepted drag, and null otherwise; both
			// the drag-over and drop handlers use this result.
			if (!_bSupportMoveJob || !e.Data.GetDataPresent(typeof(string)))
				return null;
			string srcQueueIndex = e.Data.GetData(typeof(string)).ToString();
			// A drop on the queue the jobs came from is ignored.
			if (srcQueueIndex == _queueIndex)
				return null;
			// Only the Ready, Active, Held and Error queue indices, compared as enum names, are
			// accepted as sources.
			if (srcQueueIndex == RpsMainForm.AppQueueCtrlIndex.ReadyQueue.ToString() || 
				srcQueueIndex == RpsMainForm.AppQueueCtrlIndex.ActiveQueue.ToString() ||
				srcQueueIndex == RpsMainForm.AppQueueCtrlIndex.HeldQueue.ToString() ||
				srcQueueIndex == RpsMainForm.AppQueueCtrlIndex.ErrorQueue.ToString())
				return srcQueueIndex;
			return null;
		}

		private void OnQueueDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Used for both DragEnter and DragOver, so the cursor shows Move only where a drop
			// would raise MoveJobEvent.
			e.Effect = (GetDragSourceQueue(e) != null) ? DragDropEffects.Move : DragDropEffects.None;
		}

		private void OnQueueDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string srcQueueIndex = GetDragSourceQueue(e);
			// The source is checked again on the drop, and with no subscriber the drop does
			// nothing.
			if (srcQueueIndex == null || MoveJobEvent == null)
				return;
			MoveJobEvent(this, new MoveJobEventArgs(srcQueueIndex, _queueIndex));
		}

		/// <summary>
		/// Set through the constructor and properties; ReloadControlString shows _queueName and
		/// _jobNumber.
		/// </summary>
		private string _queueIndex;
		private string _queueName;
		private int _jobNumber;
		private bool _bSupportMoveJob;
		private bool _bSelected;
	}
}
