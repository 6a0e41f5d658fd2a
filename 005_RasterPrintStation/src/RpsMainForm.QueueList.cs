/*
 * Builds and runs the queue side of the main form: a column of queue tiles (QueueViewCtrl) in a
 * scrollable panel, and one content view per tile docked into pnlQueueContentView, of which only
 * the selected one is visible. Tiles go into _queueViewCtrls and views into _queueJobListCtrls in
 * the same order, and the code casts list positions to AppQueueCtrlIndex and back, so both lists
 * must stay aligned with the enum's values. Clicking a tile or a View menu item ends in
 * SetQueueCtrlSelected, which updates the tile highlight, view visibility, menu check marks and
 * _selectedQueueIndex together. The Edit and View menu popups then read _selectedQueueIndex and
 * the shown view's item counts to enable items. Move-job events are resolved to a source and
 * destination JobFileViewCtrl plus a target folder.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Security.Permissions;
using System.Threading;
using System.IO;

using Zalnoro.Remoting.Interfaces.Rps2;
using Zalnoro.Rps2.NorteRo;
using Zalnoro.NFPSP.SpoolerTransfer;

using Zalnoro.Utility.CslAppInstanceManager;

namespace Zalnoro.Rps2
{
	public partial class RpsMainForm : System.Windows.Forms.Form

	{

		/// <summary>
		/// Creates the seven tiles and seven content views, wires their events to this form and
		/// leaves Ready selected. It has to run before any handler below, because those handlers
		/// index _queueViewCtrls and _queueJobListCtrls by position and read _selectedQueueIndex,
		/// which is first set here.
		/// </summary>
		private void InitRpsQueueList()
		{
			Panel ctrlQueueListView = pnlQueueListWholeView;
			// Each tile is 144 by 104 pixels. The whole panel is 104 * 4 = 416 high, enough for
			// the four tiles left visible: Ready, Active, Held and Error.
			int viewW = 144;
			int viewH = 104;

			int ctrlIndex = 0;			// index of QueueListView

			ctrlQueueListView.Location = new System.Drawing.Point( 0, 0 );
			ctrlQueueListView.Size = new System.Drawing.Size( viewW, viewH * 4 );

			// These localized strings become each tile's QueueName, and SetQueueCtrlSelected finds
			// the clicked tile by comparing QueueName.
			ResourceManager rMan = new ResourceManager(
				"Zalnoro.Rps2.RpsMainFormString",
				typeof( RpsMainForm ).Assembly );

			// Ready Queue
			ctrlIndex = 0;
			// The constructor takes the enum member's name as the tile's identifier.
			// OnMoveJobToOtherQueue compares its event strings against the same names.
			QueueViewCtrl ctrlReadyQue = new QueueViewCtrl(
					AppQueueCtrlIndex.ReadyQueue.ToString() );
			ctrlReadyQue.Location = new System.Drawing.Point( 0, viewH * ctrlIndex );
			ctrlReadyQue.Name = "ctrlReadyQueue";
			// The image is picked by casting the enum to int, so imageListQueueList must hold its
			// images in enum order.
			ctrlReadyQue.QueueImage = imageListQueueList.Images[(int)AppQueueCtrlIndex.ReadyQueue];
			ctrlReadyQue.QueueName = rMan.GetString("RES_STR_READY_QUEUE");
			ctrlReadyQue.SupportMoveJob = true;
			ctrlReadyQue.Size = new System.Drawing.Size( viewW, viewH );
			ctrlReadyQue.TabIndex = ctrlIndex;
			ctrlReadyQue.MoveJobEvent +=
				new QueueViewCtrl.MoveJobEventHandler(this.OnMoveJobToOtherQueue);
			// Ready lands at list position 0. Later code casts that position straight to
			// AppQueueCtrlIndex.
			_queueViewCtrls.Add( ctrlReadyQue );

			// Current Queue
			ctrlIndex = 1;
			QueueViewCtrl ctrlCurrentQue = new QueueViewCtrl(
					AppQueueCtrlIndex.CurrentQueue.ToString() );
			ctrlCurrentQue.Location = new System.Drawing.Point( 0, viewH * ctrlIndex );
			ctrlCurrentQue.Name = "ctrlCurrentQueue";
			ctrlCurrentQue.QueueImage = imageListQueueList.Images[(int)AppQueueCtrlIndex.CurrentQueue];
			ctrlCurrentQue.QueueName = rMan.GetString("RES_STR_CURRENT_QUEUE");
			ctrlCurrentQue.SupportMoveJob = false;
			ctrlCurrentQue.Size = new System.Drawing.Size( viewW, viewH );
			ctrlCurrentQue.TabIndex = ctrlIndex;
			ctrlCurrentQue.JobNumber = -1;		// Do not display (no support job number)
			// Current is hidden but still added at position 1, so that later positions keep
			// matching the enum. Active is moved up to cover its row.
			ctrlCurrentQue.Visible = false;
			_queueViewCtrls.Add( ctrlCurrentQue );

			// Active Queue
			ctrlIndex = 2;				// updated by remove "Current Queue"
			QueueViewCtrl ctrlActiveQue = new QueueViewCtrl(
					AppQueueCtrlIndex.ActiveQueue.ToString() );
			// Active is built as entry 2 but drawn one row up, in row 1 (y = 104 * 1 = 104), the
			// slot left free by the hidden Current tile. It also takes TabIndex 1.
			ctrlIndex--;
			ctrlActiveQue.Location = new System.Drawing.Point( 0, viewH * ctrlIndex );
			ctrlActiveQue.Name = "ctrlActiveQueue";
			ctrlActiveQue.QueueImage = imageListQueueList.Images[(int)AppQueueCtrlIndex.ActiveQueue];
			ctrlActiveQue.QueueName = rMan.GetString("RES_STR_ACTIVE_QUEUE");
			ctrlActiveQue.SupportMoveJob = true;
			ctrlActiveQue.Size = new System.Drawing.Size( viewW, viewH );
			ctrlActiveQue.TabIndex = ctrlIndex;
			ctrlActiveQue.MoveJobEvent +=
				new QueueViewCtrl.MoveJobEventHandler(this.OnMoveJobToOtherQueue);
			_queueViewCtrls.Add( ctrlActiveQue );

			// Held Queue
			ctrlIndex = 3;					// updated by remove "Current Queue"
			QueueViewCtrl ctrlHeldQue = new QueueViewCtrl(
					AppQueueCtrlIndex.HeldQueue.ToString() );
			// Held drops from row 3 to row 2, giving y = 208.
			ctrlIndex--;
			ctrlHeldQue.Location = new System.Drawing.Point( 0, viewH * ctrlIndex );
			ctrlHeldQue.Name = "ctrlHeldQueue";
			ctrlHeldQue.QueueImage = imageListQueueList.Images[(int)AppQueueCtrlIndex.HeldQueue];
			ctrlHeldQue.QueueName = rMan.GetString("RES_STR_HELD_QUEUE");
			ctrlHeldQue.SupportMoveJob = true;
			ctrlHeldQue.Size = new System.Drawing.Size( viewW, viewH );
			ctrlHeldQue.TabIndex = ctrlIndex;
			ctrlHeldQue.MoveJobEvent +=
				new QueueViewCtrl.MoveJobEventHandler(this.OnMoveJobToOtherQueue);
			_queueViewCtrls.Add( ctrlHeldQue );

			// Error Queue
			ctrlIndex = 4;					// updated by remove "Current Queue"
			QueueViewCtrl ctrlErrorQue = new QueueViewCtrl(
					AppQueueCtrlIndex.ErrorQueue.ToString() );
			// Error drops from row 4 to row 3, giving y = 312. That is the last row that fits in
			// the 416-pixel panel.
			ctrlIndex--;
			ctrlErrorQue.Location = new System.Drawing.Point( 0, viewH * ctrlIndex );
			ctrlErrorQue.Name = "ctrlErrorQueue";
			ctrlErrorQue.QueueImage = imageListQueueList.Images[(int)AppQueueCtrlIndex.ErrorQueue];
			ctrlErrorQue.QueueName = rMan.GetString("RES_STR_ERROR_QUEUE");
			ctrlErrorQue.SupportMoveJob = true;
			ctrlErrorQue.Size = new System.Drawing.Size( viewW, viewH );
			ctrlErrorQue.TabIndex = ctrlIndex;
			ctrlErrorQue.MoveJobEvent +=
				new QueueViewCtrl.MoveJobEventHandler(this.OnMoveJobToOtherQueue);
			_queueViewCtrls.Add( ctrlErrorQue );

			// Input Queue
			ctrlIndex = 5;
			// Input and Status keep rows 5 and 6 (y = 520 and 624), below the panel's height. Both
			// are hidden, so only the View menu reaches them.
			QueueViewCtrl ctrlInputQue = new QueueViewCtrl(
					AppQueueCtrlIndex.InputQueue.ToString() );
			ctrlInputQue.Location = new System.Drawing.Point( 0, viewH * ctrlIndex );
			ctrlInputQue.Name = "ctrlInputQueue";
			ctrlInputQue.QueueImage = imageListQueueList.Images[(int)AppQueueCtrlIndex.InputQueue];
			ctrlInputQue.QueueName = rMan.GetString("RES_STR_INPUT_QUEUE");
			ctrlInputQue.SupportMoveJob = false;
			ctrlInputQue.Size = new System.Drawing.Size( viewW, viewH );
			ctrlInputQue.TabIndex = ctrlIndex;
			ctrlInputQue.Visible = false;
			_queueViewCtrls.Add( ctrlInputQue );

			// Status Monitor
			ctrlIndex = 6;
			QueueViewCtrl ctrlStatusQue = new QueueViewCtrl(
					AppQueueCtrlIndex.StatusMonitor.ToString() );
			ctrlStatusQue.Location = new System.Drawing.Point( 0, viewH * ctrlIndex );
			ctrlStatusQue.Name = "ctrlStatusQueue";
			ctrlStatusQue.QueueImage = imageListQueueList.Images[(int)AppQueueCtrlIndex.StatusMonitor];
			ctrlStatusQue.QueueName = rMan.GetString("RES_STR_STATUS_MONITOR");
			ctrlStatusQue.SupportMoveJob = false;
			ctrlStatusQue.Size = new System.Drawing.Size( viewW, viewH );
			ctrlStatusQue.TabIndex = ctrlIndex;
			ctrlStatusQue.JobNumber = -1;						// Do not display (no support job number)
			ctrlStatusQue.Visible = false;
			_queueViewCtrls.Add( ctrlStatusQue );

			// Every tile raises selection, hidden ones included, whereas only the four tiles with
			// SupportMoveJob set get a MoveJobEvent handler.
			for( int i = 0; i < _queueViewCtrls.Count; i++ )
			{
				((QueueViewCtrl)_queueViewCtrls[i]).SelectQueueEvent +=
					new QueueViewCtrl.SelectQueueEventHandler(this.OnSelectQueue);
			}

			ctrlQueueListView.Controls.AddRange(
				new System.Windows.Forms.Control[] {
					ctrlReadyQue,
					ctrlCurrentQue,
					ctrlActiveQue,
					ctrlHeldQue,
					ctrlErrorQue,
					ctrlStatusQue,
					ctrlInputQue
					} );
				
			// Queue List Job Files
			ctrlReadyQue.QueueSelected = true;
			// Ready is selected here by hand rather than through SetQueueCtrlSelected, because the
			// content views that method would show do not exist yet. Its view is shown further
			// down by SetQueueJobListSelected(0, true).
			menuViewReadyQueue.Checked = true;
			// With the panel at Top 0, this disables the up button and sets the down button from
			// the panel's current heights.
			UpdateQueueListControlBtn();

			// Layout stays suspended while the seven docked views are added. ResumeLayout at the
			// end of the method releases it.
			pnlQueueContentView.SuspendLayout();

			// Each of the four folder-backed queues gets a JobFileViewCtrl over its _appCfg
			// folder, and all four get the same nine handlers. They must be added at the same
			// positions as their tiles.
			JobFileViewCtrl jfvCtrl;

			// Ready Queue
			jfvCtrl = new JobFileViewCtrl(
							_appCfg.GetAppHeldReadyFolder(),
							AppQueueCtrlIndex.ReadyQueue.ToString(),
							_bColorExpress );
			// Fill docking stacks every view in the same area. Starting them hidden means only the
			// view passed to SetQueueJobListSelected is shown.
			jfvCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			jfvCtrl.Visible = false;
			jfvCtrl.MoveJobEvent +=
				new JobFileViewCtrl.MoveJobEventHandler(this.OnMoveJobToOtherQueue);
			jfvCtrl.ShowJobInfoEvent +=
				new JobFileViewCtrl.ShowJobInfoHandler(this.OnShowJobInfoDlg);
			jfvCtrl.ShowPreviewEvent +=
				new JobFileViewCtrl.ShowPreviewEventHandler(this.OnShowPreviewDlg);
			jfvCtrl.ClosePreviewEvent +=
				new JobFileViewCtrl.ClosePreviewEventHandler(this.OnClosePreviewDlg);
			jfvCtrl.JobNumberEvent +=
				new JobFileViewCtrl.JobNumberEventHandler(this.OnUpdateQueueListJobNumber);
			jfvCtrl.ReadJobErrorEvent +=
				new JobFileViewCtrl.ReadJobErrorEventHandler(this.OnReadJobError);
			jfvCtrl.StartPageSetupEvent +=
				new JobFileViewCtrl.StartPageSetupEventHandler(this.OnStartPageSetupFun);
			jfvCtrl.DoPageSetupEvent +=
				new JobFileViewCtrl.DoPageSetupEventHandler(this.OnDoPageSetupDlg);
			jfvCtrl.CheckFeatureEnableEvent +=
				new JobFileViewCtrl.CheckFeatureEnableEventHandler(this.OnCheckFeatureEnable);
			pnlQueueContentView.Controls.Add( jfvCtrl );
			_queueJobListCtrls.Add( jfvCtrl );

			// Current Queue
			CurOutputViewCtrl ctrlCurQue = new CurOutputViewCtrl(_appCfg);
			// The Current view takes only the configuration and subscribes to no events. It still
			// fills position 1 in _queueJobListCtrls.
			ctrlCurQue.Dock = System.Windows.Forms.DockStyle.Fill;
			ctrlCurQue.Visible = false;
			pnlQueueContentView.Controls.Add( ctrlCurQue );
			_queueJobListCtrls.Add( ctrlCurQue );

			// Active Queue
			jfvCtrl = new JobFileViewCtrl(
				_appCfg.GetAppHeldActiveFolder(),
				AppQueueCtrlIndex.ActiveQueue.ToString(),
				_bColorExpress );
			jfvCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			jfvCtrl.Visible = false;
			jfvCtrl.MoveJobEvent +=
				new JobFileViewCtrl.MoveJobEventHandler(this.OnMoveJobToOtherQueue);
			jfvCtrl.ShowJobInfoEvent +=
				new JobFileViewCtrl.ShowJobInfoHandler(this.OnShowJobInfoDlg);
			jfvCtrl.ShowPreviewEvent +=
				new JobFileViewCtrl.ShowPreviewEventHandler(this.OnShowPreviewDlg);
			jfvCtrl.ClosePreviewEvent +=
				new JobFileViewCtrl.ClosePreviewEventHandler(this.OnClosePreviewDlg);
			jfvCtrl.JobNumberEvent +=
				new JobFileViewCtrl.JobNumberEventHandler(this.OnUpdateQueueListJobNumber);
			jfvCtrl.ReadJobErrorEvent +=
				new JobFileViewCtrl.ReadJobErrorEventHandler(this.OnReadJobError);
			jfvCtrl.StartPageSetupEvent +=
				new JobFileViewCtrl.StartPageSetupEventHandler(this.OnStartPageSetupFun);
			jfvCtrl.DoPageSetupEvent +=
				new JobFileViewCtrl.DoPageSetupEventHandler(this.OnDoPageSetupDlg);
			jfvCtrl.CheckFeatureEnableEvent +=
				new JobFileViewCtrl.CheckFeatureEnableEventHandler(this.OnCheckFeatureEnable);
			pnlQueueContentView.Controls.Add( jfvCtrl );
			_queueJobListCtrls.Add( jfvCtrl );

			// Held Queue
			jfvCtrl = new JobFileViewCtrl(
							_appCfg.GetAppHeldHeldFolder(),
							AppQueueCtrlIndex.HeldQueue.ToString(),
							_bColorExpress );
			jfvCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			jfvCtrl.Visible = false;
			jfvCtrl.MoveJobEvent +=
				new JobFileViewCtrl.MoveJobEventHandler(this.OnMoveJobToOtherQueue);
			jfvCtrl.ShowJobInfoEvent +=
				new JobFileViewCtrl.ShowJobInfoHandler(this.OnShowJobInfoDlg);
			jfvCtrl.ShowPreviewEvent +=
				new JobFileViewCtrl.ShowPreviewEventHandler(this.OnShowPreviewDlg);
			jfvCtrl.ClosePreviewEvent +=
				new JobFileViewCtrl.ClosePreviewEventHandler(this.OnClosePreviewDlg);
			jfvCtrl.JobNumberEvent +=
				new JobFileViewCtrl.JobNumberEventHandler(this.OnUpdateQueueListJobNumber);
			jfvCtrl.ReadJobErrorEvent +=
				new JobFileViewCtrl.ReadJobErrorEventHandler(this.OnReadJobError);
			jfvCtrl.StartPageSetupEvent +=
				new JobFileViewCtrl.StartPageSetupEventHandler(this.OnStartPageSetupFun);
			jfvCtrl.DoPageSetupEvent +=
				new JobFileViewCtrl.DoPageSetupEventHandler(this.OnDoPageSetupDlg);
			jfvCtrl.CheckFeatureEnableEvent +=
				new JobFileViewCtrl.CheckFeatureEnableEventHandler(this.OnCheckFeatureEnable);
			pnlQueueContentView.Controls.Add( jfvCtrl );
			_queueJobListCtrls.Add( jfvCtrl );

			// Error Queue
			jfvCtrl = new JobFileViewCtrl(
						_appCfg.GetAppHeldErrorFolder(),
						AppQueueCtrlIndex.ErrorQueue.ToString(),
						_bColorExpress );
			jfvCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			jfvCtrl.Visible = false;
			jfvCtrl.MoveJobEvent +=
				new JobFileViewCtrl.MoveJobEventHandler(this.OnMoveJobToOtherQueue);
			jfvCtrl.ShowJobInfoEvent +=
				new JobFileViewCtrl.ShowJobInfoHandler(this.OnShowJobInfoDlg);
			jfvCtrl.ShowPreviewEvent +=
				new JobFileViewCtrl.ShowPreviewEventHandler(this.OnShowPreviewDlg);
			jfvCtrl.ClosePreviewEvent +=
				new JobFileViewCtrl.ClosePreviewEventHandler(this.OnClosePreviewDlg);
			jfvCtrl.JobNumberEvent +=
				new JobFileViewCtrl.JobNumberEventHandler(this.OnUpdateQueueListJobNumber);
			jfvCtrl.ReadJobErrorEvent +=
				new JobFileViewCtrl.ReadJobErrorEventHandler(this.OnReadJobError);
			jfvCtrl.StartPageSetupEvent +=
				new JobFileViewCtrl.StartPageSetupEventHandler(this.OnStartPageSetupFun);
			jfvCtrl.DoPageSetupEvent +=
				new JobFileViewCtrl.DoPageSetupEventHandler(this.OnDoPageSetupDlg);
			jfvCtrl.CheckFeatureEnableEvent +=
				new JobFileViewCtrl.CheckFeatureEnableEventHandler(this.OnCheckFeatureEnable);
			pnlQueueContentView.Controls.Add( jfvCtrl );
			_queueJobListCtrls.Add( jfvCtrl );

			// Input Queue
			InputFileViewCtrl inputFileViewCtrl =
				new InputFileViewCtrl( _inputQueueMgr,
				AppQueueCtrlIndex.InputQueue.ToString() );
			// The Input view reports only job numbers. It has no move, preview or page-setup
			// events.
			inputFileViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			inputFileViewCtrl.Visible = false;
			inputFileViewCtrl.JobNumberEvent +=
				new InputFileViewCtrl.JobNumberEventHandler(this.OnUpdateQueueListJobNumber);
			pnlQueueContentView.Controls.Add( inputFileViewCtrl );
			_queueJobListCtrls.Add( inputFileViewCtrl );

			// Status Monitor
			string logfileName = this._generalConfig.LogFileFolder + "\\LogFile.txt";
			// The Status Monitor view reads a fixed file name, LogFile.txt, inside the configured
			// log folder.
			StatusMonitorViewCtrl statFileViewCtrl = new StatusMonitorViewCtrl( logfileName );
			statFileViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			statFileViewCtrl.Visible = false;
			pnlQueueContentView.Controls.Add( statFileViewCtrl );
			_queueJobListCtrls.Add( statFileViewCtrl );
			

			// Show Ready Queue first
			SetQueueJobListSelected( 0, true );

			// Job counts are initialized only after all seven views exist, so every position is
			// filled.
			InitQueueListJobNumber();
			pnlQueueContentView.ResumeLayout();

		}

		/// <summary>
		/// Handles a tile click, forwarding the tile's display name so that tiles and menu items
		/// share one selection path.
		/// </summary>
		private void OnSelectQueue(
			object sender,
			QueueViewCtrl.SelectQueueEventArgs e )
		{
			SetQueueCtrlSelected( e.QueueName );
		}

		/// <summary>
		/// Walks every tile. It selects each one whose QueueName equals queueName and deselects any
		/// other that was selected, updating view and menu alongside. If two tiles shared a name,
		/// both would be selected and _selectedQueueIndex would end on the later one. A name
		/// matching no tile only deselects, and _selectedQueueIndex keeps its old value.
		/// </summary>
		private void SetQueueCtrlSelected( string queueName )
		{
			this.SuspendLayout();
			int i = 0;
			QueueViewCtrl queCtrl;

			for( i = 0; i < _queueViewCtrls.Count; i++ )
			{
				queCtrl = (QueueViewCtrl)_queueViewCtrls[i];
				if( queCtrl.QueueName == queueName )
				{
					queCtrl.QueueSelected = true;
					SetQueueJobListSelected( i, true );
					SetQueueMenuSelected( i, true );
				}
				else
				{
					// Only the previously selected tile is touched, so a switch hides one view and
					// shows one.
					if( queCtrl.QueueSelected )
					{
						queCtrl.QueueSelected = false;
						SetQueueJobListSelected( i, false );
						SetQueueMenuSelected( i, false );
					}
				}
			}
			this.ResumeLayout();
		}

		/// <summary>
		/// _selectedQueueIndex changes only on select. Hiding the old view never resets it, even
		/// when the hide comes later in the loop. For example, switching from Error (4) to Ready
		/// (0), the loop shows 0 first and then hides 4, and the index stays 0.
		/// </summary>
		private void SetQueueJobListSelected( int queIndex, bool selected )
		{
			if( selected )
			{
				_selectedQueueIndex = queIndex;
			}
			((Control)_queueJobListCtrls[queIndex]).Visible = selected;
		}

		/// <summary>
		/// Converts a list position to the queue type to find its View menu item. A position
		/// outside the enum hits default and changes nothing.
		/// </summary>
		private void SetQueueMenuSelected( int queIndex, bool selected )
		{
			AppQueueCtrlIndex queType = (AppQueueCtrlIndex)queIndex;
			switch( queType )
			{
				case AppQueueCtrlIndex.ReadyQueue:
					this.menuViewReadyQueue.Checked = selected ;
					break;
				case AppQueueCtrlIndex.CurrentQueue:
					this.menuViewCurrentQueue.Checked = selected ;
					break;
				case AppQueueCtrlIndex.ActiveQueue:
					this.menuViewActiveQueue.Checked = selected ;
					break;
				case AppQueueCtrlIndex.HeldQueue:
					this.menuViewHeldQueue.Checked = selected ;
					break;
				case AppQueueCtrlIndex.ErrorQueue:
					this.menuViewErrorQueue.Checked = selected ;
					break;
				case AppQueueCtrlIndex.StatusMonitor:
					this.menuViewStatusMonitor.Checked = selected ;
					break;
				case AppQueueCtrlIndex.InputQueue:
					this.menuViewInputQueue.Checked = selected ;
					break;
				default:
					break;
			}
		}

		private void RePositionQueueListPanel()
		{
		}

		/// <summary>
		/// Scrolls the tile panel by moving its Top: a positive value moves it down, a negative
		/// value moves it up. Every path ends by refreshing the arrow buttons.
		/// </summary>
		private void MoveQueueListPanelBy( int value )
		{
			if( value > 0 )
			{
				// The upward scroll clamps at the top. For example, Top -40 plus 48 gives 8, which
				// is at least 0, so Top is set to 0 instead of 8.
				if( (pnlQueueListWholeView.Top + value) >= 0)
				{
					pnlQueueListWholeView.Top = 0;

					UpdateQueueListControlBtn();
					return;
				}
			}
			else
			{
				// This computes the panel height left below the visible panel's Top. For example,
				// with that Top at 0, Height 416, Top -96 and a visible height of 320, the result
				// is 416 - 96 = 320, which is at most 320, so scrolling stops. The step is
				// otherwise applied whole, without clamping.
				if( ( pnlQueueListWholeView.Height -
					(pnlQueueListVisibleView.Top - pnlQueueListWholeView.Top ) ) <=
					pnlQueueListVisibleView.Height )
				{
					UpdateQueueListControlBtn();
					return;
				}
			}

			pnlQueueListWholeView.Top += value;

			UpdateQueueListControlBtn();
		}

		/// <summary>
		/// Up is enabled only while the panel is scrolled (Top &lt; 0). Down uses the same
		/// remaining-height formula as MoveQueueListPanelBy.
		/// </summary>
		private void UpdateQueueListControlBtn()
		{
			if( pnlQueueListWholeView.Top >= 0 )
			{
				btnMoveUp.Enabled = false;
			}
			else
			{
				btnMoveUp.Enabled = true;
			}
			// This test uses strict <, whereas MoveQueueListPanelBy stops on <=.
			if( ( pnlQueueListWholeView.Height -
				(pnlQueueListVisibleView.Top - pnlQueueListWholeView.Top ) ) <
				pnlQueueListVisibleView.Height )
			{
				btnMoveDown.Enabled = false;
			}
			else
			{
				btnMoveDown.Enabled = true;
			}
		}

		/// <summary>
		/// Wired to both the tiles and the four JobFileViewCtrl lists. The source and destination
		/// come in as enum-name strings and are mapped to list entries and folders.
		/// </summary>
		private void OnMoveJobToOtherQueue( object sender, QueueViewCtrl.MoveJobEventArgs e )
		{
			JobFileViewCtrl srcJobFileViewCtrl = null;
			// Only Ready, Active, Held and Error resolve to a JobFileViewCtrl. Any other name
			// leaves the source null, and nothing is moved.
			if(e.SrcQueueIndex == AppQueueCtrlIndex.ReadyQueue.ToString())
			{
				srcJobFileViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[
					(int)AppQueueCtrlIndex.ReadyQueue];
			}
			else if(e.SrcQueueIndex == AppQueueCtrlIndex.ActiveQueue.ToString())
			{
				srcJobFileViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[
					(int)AppQueueCtrlIndex.ActiveQueue];
			}
			else if(e.SrcQueueIndex == AppQueueCtrlIndex.HeldQueue.ToString())
			{
				srcJobFileViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[
					(int)AppQueueCtrlIndex.HeldQueue];
			}
			else if(e.SrcQueueIndex == AppQueueCtrlIndex.ErrorQueue.ToString())
			{
				srcJobFileViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[
					(int)AppQueueCtrlIndex.ErrorQueue];
			}

			JobFileViewCtrl destJobFileViewCtrl = null;
			string destFolder;
			if(e.DestQueueIndex == AppQueueCtrlIndex.ReadyQueue.ToString())
			{
				destJobFileViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[
					(int)AppQueueCtrlIndex.ReadyQueue];
				destFolder = _appCfg.GetAppHeldReadyFolder();
			}
			else if(e.DestQueueIndex == AppQueueCtrlIndex.ActiveQueue.ToString())
			{
				destJobFileViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[
					(int)AppQueueCtrlIndex.ActiveQueue];
				destFolder = _appCfg.GetAppHeldActiveFolder();
			}
			else if(e.DestQueueIndex == AppQueueCtrlIndex.HeldQueue.ToString())
			{
				destJobFileViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[
					(int)AppQueueCtrlIndex.HeldQueue];
				destFolder = _appCfg.GetAppHeldHeldFolder();
			}
			else if(e.DestQueueIndex == AppQueueCtrlIndex.ErrorQueue.ToString())
			{
				destJobFileViewCtrl = (JobFileViewCtrl)_queueJobListCtrls[
					(int)AppQueueCtrlIndex.ErrorQueue];
				destFolder = _appCfg.GetAppHeldErrorFolder();
			}
			else
			{
				// This value is never used when the destination is unresolved, because the null
				// check below skips the move.
				destFolder = "";
			}

			if((srcJobFileViewCtrl != null) && (destJobFileViewCtrl != null))
			{
				// File.Exists returns false for an empty path, so only an empty SelectedFileName
				// takes the overload without a file name. Any other name, present on disk or not,
				// takes the second call.
				if( e.SelectedFileName == "" &&
					!System.IO.File.Exists(e.SelectedFileName) )
				{
					srcJobFileViewCtrl.MoveJobToOtherQueue(
						destJobFileViewCtrl,
						destFolder );
				}
				else
				{
					srcJobFileViewCtrl.MoveJobToOtherQueue(
						destJobFileViewCtrl,
						destFolder,
						e.SelectedFileName );
				}
			}

		}

		private void btnMoveUp_Click(object sender, System.EventArgs e)
		{
			// Each arrow click moves the panel 48 pixels, about half a 104-pixel tile.
			MoveQueueListPanelBy( 48 );
			pnlQueueListWholeView.Focus();
		}

		private void btnMoveDown_Click(object sender, System.EventArgs e)
		{
			MoveQueueListPanelBy( -48 );
			pnlQueueListWholeView.Focus();
		}

		/// <summary>
		/// When the visible area is resized while the panel is scrolled, Top is shifted by the
		/// change in height. _oldQueuePancelH is updated only inside this branch.
		/// </summary>
		private void pnlQueueListVisibleView_Resize(object sender, System.EventArgs e)
		{
			int adj = 0;
			if( pnlQueueListWholeView.Top < 0 &&
				pnlQueueListWholeView.Height <= 0 )
			{
				// The first pass has no previous height. It only records the current height, and
				// later passes measure against it.
				if( _oldQueuePancelH > 0 )
				{
					adj = pnlQueueListVisibleView.Height - _oldQueuePancelH;
					// Top is clamped so it never goes above 0. For example, going from height 300
					// to 340 gives adj 40, and with Top -24 the sum 16 is positive, so adj becomes
					// 24 and Top ends at 0.
					if( (adj + pnlQueueListWholeView.Top) > 0 )
					{
						adj = - (pnlQueueListWholeView.Top);
					}
					pnlQueueListWholeView.Top += adj;
				}
				_oldQueuePancelH = pnlQueueListVisibleView.Height;
			}

			UpdateQueueListControlBtn();
		}

		private void btnOutputPortMenu_Click(object sender, System.EventArgs e)
		{
			SetupOutputPortMenu();
			// Left and Top are relative to the button's parent. The menu opens at the button's
			// bottom-left corner only if that parent is this form.
			this.contextOutputPort.Show(
				this,
				new Point(
					btnOutputPortMenu.Left,
					btnOutputPortMenu.Top + btnOutputPortMenu.Height ) );
			prgCurrentOutput.Focus();
		}

		private void btnDeviceOptionMenu_Click(object sender, System.EventArgs e)
		{
			this.contextPluginMenu.Show(
				this,
				new Point(
					btnDeviceOptionMenu.Left,
					btnDeviceOptionMenu.Top + btnDeviceOptionMenu.Height ) );
			prgCurrentOutput.Focus();
		}

		private void menuViewSelectQueue_Click(object sender, System.EventArgs e)
		{
			if( sender is MenuItem )
			{
				MenuItem m = (MenuItem)sender;
				// The switch keys on the item's position within its parent menu. Reordering or
				// inserting View menu items changes which queue each case opens.
				switch( m.Index )
				{
						// Ready Queue
					case 3:
						{
							QueueViewCtrl q = (QueueViewCtrl)_queueViewCtrls[(int)AppQueueCtrlIndex.ReadyQueue];
							// Selecting by the tile's QueueName runs the same path as a tile
							// click, which also updates the menu checks.
							SetQueueCtrlSelected( q.QueueName );
						}
						break;

						// Active Queue
					case 4:
						{
							QueueViewCtrl q = (QueueViewCtrl)_queueViewCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
							SetQueueCtrlSelected( q.QueueName );
						}
						break;

						// Held Queue
					case 5:
						{
							QueueViewCtrl q = (QueueViewCtrl)_queueViewCtrls[(int)AppQueueCtrlIndex.HeldQueue];
							SetQueueCtrlSelected( q.QueueName );
						}
						break;

						// Error Queue
					case 6:
						{
							QueueViewCtrl q = (QueueViewCtrl)_queueViewCtrls[(int)AppQueueCtrlIndex.ErrorQueue];
							SetQueueCtrlSelected( q.QueueName );
						}
						break;

						// Current Queue
					case 8:
						{
							QueueViewCtrl q = (QueueViewCtrl)_queueViewCtrls[(int)AppQueueCtrlIndex.CurrentQueue];
							SetQueueCtrlSelected( q.QueueName );
						}
						break;

						// Status Monitor
					case 11:
						{
							QueueViewCtrl q = (QueueViewCtrl)_queueViewCtrls[(int)AppQueueCtrlIndex.StatusMonitor];
							SetQueueCtrlSelected( q.QueueName );
						}
						break;

						// Input Queue
					case 9:
						{
							QueueViewCtrl q = (QueueViewCtrl)_queueViewCtrls[(int)AppQueueCtrlIndex.InputQueue];
							SetQueueCtrlSelected( q.QueueName );
						}
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Refreshes the Edit menu for the shown queue when it opens. Folder queues get count-based
		/// items, move targets and the page-setup check. Current and Status get everything
		/// disabled.
		/// </summary>
		private void menuEdit_Popup(object sender, System.EventArgs e)
		{
			switch( (AppQueueCtrlIndex)_selectedQueueIndex )
			{
				case AppQueueCtrlIndex.ReadyQueue:
				case AppQueueCtrlIndex.ActiveQueue:
				case AppQueueCtrlIndex.HeldQueue:
				case AppQueueCtrlIndex.ErrorQueue:
				{
					JobFileViewCtrl jfvCtrl = (JobFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
					EnableEditMenuItems(
						jfvCtrl.TotalItemsCount,
						jfvCtrl.SelectedItemsCount,
						true );
					EnableMoveToMenuItems();
					SetEditMenuPageSetupType( jfvCtrl );
				}
				break;

				case AppQueueCtrlIndex.CurrentQueue:
				case AppQueueCtrlIndex.StatusMonitor:
					EnableEditMenuItems( 0, 0, false );
					break;

				// For Input, only the count-based items are set. The Move To sub-items and
				// page-setup checks keep whatever state they had.
				case AppQueueCtrlIndex.InputQueue:
				{
					InputFileViewCtrl ifvCtrl = (InputFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
					EnableEditMenuItems(
						ifvCtrl.TotalItemsCount,
						ifvCtrl.SelectedItemsCount,
						true );
				}
				break;

				default:
					EnableEditMenuItems( 0, 0, false );
					break;
			}
		}

		private void EnableEditMenuItems( int total, int select, bool enable )
		{
			// Disabled or empty lists are handled first, so 0 of 0 never counts as all selected.
			// For example, with 5 items: 5 selected gives all, 0 gives none, and 2 gives some.
			if( !enable || total == 0 )
			{
				menuEditMoveTo.Enabled = false;
				menuEditSendTo.Enabled = false;
				menuEditDelete.Enabled = false;
				menuEditSelectAll.Enabled = false;
				menuEditSelectNone.Enabled = false;
				menuEditPageSetup.Enabled = false;
			}
			else if( total == select )
			{
				InitEditMenuStatusIfSelectAll();
			}
			else if( select == 0 )
			{
				InitEditMenuStatusIfSelectNone();
			}
			else
			{
				InitEditMenuStatusIfSelectSome();
			}

			// Force 'Disable' during print preview dialog is activated
			if( _bPreviewShown )
			{
				// With a preview open, these items are forced off after the choice above,
				// including the two View menu items. SelectAll and SelectNone stay as chosen.
				menuViewJobInfo.Enabled = false;
				menuViewJobPreview.Enabled = false;
				menuEditMoveTo.Enabled = false;
				menuEditSendTo.Enabled = false;
				menuEditDelete.Enabled = false;
				menuEditPageSetup.Enabled = false;
			}
		}

		/// <summary>
		/// The Step and Repeat and Tiling items are shown only when their flags are set. A selected
		/// job whose type belongs to a hidden item is shown as having no page setup.
		/// </summary>
		private void SetEditMenuPageSetupType( JobFileViewCtrl jCtrl )
		{
			int nPageSetupType = jCtrl.GetSelectedPageSetupType();

			menuEditStepAndRepeat.Visible = _bSar;
			menuEditTiling.Visible = _bTil;

			// For example, with _bSar false, a job of type SAR falls back to NONE, so No Page
			// Setup gets the check.
			if( !menuEditStepAndRepeat.Visible &&
				nPageSetupType == RpsPageSetupInfo.PAGE_SETUP_TYPE_SAR )
			{
				nPageSetupType = RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE;
			}

			if( !menuEditTiling.Visible &&
				nPageSetupType == RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING )
			{
				nPageSetupType = RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE;
			}

			SelectPageSetupType( nPageSetupType );
		}

		/// <summary>
		/// Any type other than cropping, SAR or tiling falls to No Page Setup.
		/// </summary>
		private void SelectPageSetupType( int index )
		{
			switch( index )
			{
				case RpsPageSetupInfo.PAGE_SETUP_TYPE_CROPPING:
					SelectPageSetupSubMenu( this.menuEditPageCropping );
					break ;
				case RpsPageSetupInfo.PAGE_SETUP_TYPE_SAR:
					SelectPageSetupSubMenu( this.menuEditStepAndRepeat );
					break;
				case RpsPageSetupInfo.PAGE_SETUP_TYPE_TILING :
					SelectPageSetupSubMenu( this.menuEditTiling );
					break;
				case RpsPageSetupInfo.PAGE_SETUP_TYPE_NONE:
				default:
					SelectPageSetupSubMenu( this.menuEditNoPageSetup );
					break ;
			}
		}

		/// <summary>
		/// Clearing all four items before checking one leaves exactly one page-setup item checked,
		/// provided mItem is one of them.
		/// </summary>
		private void SelectPageSetupSubMenu( MenuItem mItem )
		{
			this.menuEditNoPageSetup.Checked = false ;
			this.menuEditPageCropping.Checked = false ;
			this.menuEditStepAndRepeat.Checked = false ;
			this.menuEditTiling.Checked = false ;

			mItem.Checked = true ;
		}

		/// <summary>
		/// Enables all four move targets, then disables the one for the queue being shown. For
		/// example, in Held, Move To Held is off.
		/// </summary>
		private void EnableMoveToMenuItems()
		{
			menuEditMoveToReady.Enabled = true;
			menuEditMoveToActive.Enabled = true;
			menuEditMoveToHeld.Enabled = true;
			menuEditMoveToError.Enabled = true;

			switch( (AppQueueCtrlIndex)_selectedQueueIndex )
			{
				case AppQueueCtrlIndex.ReadyQueue:
					menuEditMoveToReady.Enabled = false;
					break;

				case AppQueueCtrlIndex.ActiveQueue:
					menuEditMoveToActive.Enabled = false;
					break;

				case AppQueueCtrlIndex.HeldQueue:
					menuEditMoveToHeld.Enabled = false;
					break;

				case AppQueueCtrlIndex.ErrorQueue:
					menuEditMoveToError.Enabled = false;
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// With everything selected, only Select All is disabled.
		/// </summary>
		private void InitEditMenuStatusIfSelectAll()
		{
			this.menuEditMoveTo.Enabled = true;
			this.menuEditSendTo.Enabled = true;
			this.menuEditDelete.Enabled = true;
			this.menuEditSelectAll.Enabled = false;
			this.menuEditSelectNone.Enabled = true;
			this.menuEditPageSetup.Enabled = true;
		}

		/// <summary>
		/// With nothing selected, only Select All stays enabled.
		/// </summary>
		private void InitEditMenuStatusIfSelectNone()
		{
			this.menuEditMoveTo.Enabled = false;
			this.menuEditSendTo.Enabled = false;
			this.menuEditDelete.Enabled = false;
			this.menuEditSelectAll.Enabled = true;
			this.menuEditSelectNone.Enabled = false;
			this.menuEditPageSetup.Enabled = false;
		}

		/// <summary>
		/// With some items selected, all six items are enabled.
		/// </summary>
		private void InitEditMenuStatusIfSelectSome()
		{
			this.menuEditMoveTo.Enabled = true;
			this.menuEditSendTo.Enabled = true;
			this.menuEditDelete.Enabled = true;
			this.menuEditSelectAll.Enabled = true;
			this.menuEditSelectNone.Enabled = true;
			this.menuEditPageSetup.Enabled = true;
		}

		/// <summary>
		/// Job Info and Preview are enabled only when a folder queue has at least one selected job.
		/// The other queues always disable them.
		/// </summary>
		private void menuView_Popup(object sender, System.EventArgs e)
		{
			switch( (AppQueueCtrlIndex)_selectedQueueIndex )
			{
				case AppQueueCtrlIndex.ReadyQueue:
				case AppQueueCtrlIndex.ActiveQueue:
				case AppQueueCtrlIndex.HeldQueue:
				case AppQueueCtrlIndex.ErrorQueue:
				{
					JobFileViewCtrl jfvCtrl = (JobFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
					if( jfvCtrl.SelectedItemsCount == 0 )
					{
						InitViewMenuStatusIfSelectNone();
					}
					else
					{
						InitViewMenuStatusIfSelectSome( jfvCtrl.SelectedItemsCount );
					}
				}
				break;

				case AppQueueCtrlIndex.CurrentQueue:
				case AppQueueCtrlIndex.InputQueue:
				case AppQueueCtrlIndex.StatusMonitor:
				default:
					InitViewMenuStatusIfSelectNone();
					break;
			}

			// Force 'Disable' during print preview dialog is activated
			if( _bPreviewShown )
			{
				// This repeats the preview override from EnableEditMenuItems, but leaves Page
				// Setup as it was.
				menuViewJobInfo.Enabled = false;
				menuViewJobPreview.Enabled = false;
				menuEditMoveTo.Enabled = false;
				menuEditSendTo.Enabled = false;
				menuEditDelete.Enabled = false;
			}
		}

		private void InitViewMenuStatusIfSelectNone()
		{
			menuViewJobInfo.Enabled = false;
			menuViewJobPreview.Enabled = false;
		}

		private void InitViewMenuStatusIfSelectSome( int count )
		{
			menuViewJobInfo.Enabled = true;
			menuViewJobPreview.Enabled = true;
		}

		/// <summary>
		/// Selects all items in the shown list. Layout is suspended only around the JobFileViewCtrl
		/// case. Current and Status do nothing.
		/// </summary>
		private void menuEditSelectAll_Click(object sender, System.EventArgs e)
		{
			switch( (AppQueueCtrlIndex)_selectedQueueIndex )
			{
				case AppQueueCtrlIndex.ReadyQueue:
				case AppQueueCtrlIndex.ActiveQueue:
				case AppQueueCtrlIndex.HeldQueue:
				case AppQueueCtrlIndex.ErrorQueue:
				{
					pnlQueueContentView.SuspendLayout();
					JobFileViewCtrl jfvCtrl = (JobFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
					jfvCtrl.DoSelectAllInJobList();
					pnlQueueContentView.ResumeLayout();
				}
				break;

				case AppQueueCtrlIndex.InputQueue:
				{
					InputFileViewCtrl ifvCtrl =
						(InputFileViewCtrl)_queueJobListCtrls[_selectedQueueIndex];
					ifvCtrl.DoSelectAllInJobList();
				}
				break;

				case AppQueueCtrlIndex.CurrentQueue:
				case AppQueueCtrlIndex.StatusMonitor:
				default:
					break;
			}
		}
	}
}
