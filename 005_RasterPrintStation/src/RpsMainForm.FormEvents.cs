/*
 * Handles the main form's menu, toolbar and control events. Edit, page-setup and tiling commands
 * check `_selectedQueueIndex` and pass the action to that queue's `JobFileViewCtrl` in
 * `_queueJobListCtrls`. Other handlers toggle job preview and the compact window mode, show job
 * counts in the queue headers, switch the UI language and clean up after a failed tiling or
 * cropping output. `_queueJobListCtrls` and `_queueViewCtrls` are read at the same index, so a
 * list control and its header view share a position. A language switch sets the thread's UI
 * culture first and only then reloads every string, so resource lookups return the newly chosen
 * language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Globalization;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// RPS (Raster Print Station)'s main form.
	/// </summary>
	public partial class RpsMainForm : System.Windows.Forms.Form
	{
#region Menu related functions		
		#region 'Edit' menuitem handlers

		/// <summary>
		/// Moves the selected jobs of the selected queue to the error queue. Only the Ready,
		/// Active, Held and Error queues hold a `JobFileViewCtrl`, so any other selection falls to
		/// default and the cast is never tried.
		/// </summary>
		private void menuEditMoveToError_Click(object sender, System.EventArgs e)
		{
			switch( _selectedQueueIndex )
			{
				case (int)AppQueueCtrlIndex.ReadyQueue:
				case (int)AppQueueCtrlIndex.ActiveQueue:
				case (int)AppQueueCtrlIndex.HeldQueue:
				case (int)AppQueueCtrlIndex.ErrorQueue:
					{
						// Layout is suspended around the move so the content panel lays out once,
						// after the job list has changed.
						pnlQueueContentView.SuspendLayout();
						JobFileViewCtrl ctrl = (JobFileViewCtrl) _queueJobListCtrls[_selectedQueueIndex];
						// The target queue is passed as the enum member's name, e.g. "ErrorQueue".
						// Queue identity elsewhere in this form is also a string, matched against
						// `QueueIndex`.
						ctrl.CallMoveJobEvent( AppQueueCtrlIndex.ErrorQueue.ToString() );
						pnlQueueContentView.ResumeLayout();
						break;
					}
				default:
					break;
			}
		}

		/// <summary>
		/// Same guard as the move-to-error handler. It asks the selected job list to move its
		/// selected job to the top.
		/// </summary>
		private void menuEditMoveToTop_Click(object sender, System.EventArgs e)
		{
			switch( _selectedQueueIndex )
			{
				case (int)AppQueueCtrlIndex.ReadyQueue:
				case (int)AppQueueCtrlIndex.ActiveQueue:
				case (int)AppQueueCtrlIndex.HeldQueue:
				case (int)AppQueueCtrlIndex.ErrorQueue:
					{
						pnlQueueContentView.SuspendLayout();
						JobFileViewCtrl ctrl = (JobFileViewCtrl) _queueJobListCtrls[_selectedQueueIndex];
						ctrl.DoMoveJobToTopOfQueue();
						pnlQueueContentView.ResumeLayout();
						break;
					}
				default:
					break;
			}
		}

		/// <summary>
		/// Same guard as the move-to-top handler. It moves the selected job to the bottom of the
		/// selected queue instead.
		/// </summary>
		private void menuEditMoveToBottom_Click(object sender, System.EventArgs e)
		{
			switch( _selectedQueueIndex )
			{
				case (int)AppQueueCtrlIndex.ReadyQueue:
				case (int)AppQueueCtrlIndex.ActiveQueue:
				case (int)AppQueueCtrlIndex.HeldQueue:
				case (int)AppQueueCtrlIndex.ErrorQueue:
					{
						pnlQueueContentView.SuspendLayout();
						JobFileViewCtrl ctrl = (JobFileViewCtrl) _queueJobListCtrls[_selectedQueueIndex];
						ctrl.DoMoveJobToBottomOfQueue();
						pnlQueueContentView.ResumeLayout();
						break;
					}
				default:
					break;
			}
		}

		/// <summary>
		/// Order matters here. The saved language is applied before anything else so strings load
		/// localized. `InitOutputDriver` must run before `ResetDeviceSetting`, which reads
		/// `_outputDriver.DeviceMediaLayout`. The remote object is published last, once device
		/// settings are in place.
		/// </summary>
		private void RpsMainForm_Load(object sender, System.EventArgs e)
		{
			string lang = GetXMLLanguageSetting();
			SetUILangMenu( lang );
			InitOutputDriver();
			_inputQueueMgr.ResetDeviceSetting( _appCfg, _outputDevConfig, _outputDriver.DeviceMediaLayout ) ;

			// Generate and publish remote infterface object for station transfer.
			CreateRemoteObject();
		}

		/// <summary>
		/// Hands the selected job of a job queue to its control's send-to-other-station routine.
		/// Non-job queues are ignored.
		/// </summary>
		private void menuEditSendTo_Click(object sender, System.EventArgs e)
		{
			switch( _selectedQueueIndex )
			{
				case (int)AppQueueCtrlIndex.ReadyQueue:
				case (int)AppQueueCtrlIndex.ActiveQueue:
				case (int)AppQueueCtrlIndex.HeldQueue:
				case (int)AppQueueCtrlIndex.ErrorQueue:
					{
						pnlQueueContentView.SuspendLayout();
						JobFileViewCtrl ctrl = (JobFileViewCtrl) _queueJobListCtrls[_selectedQueueIndex];
						ctrl.DoSendJobToOtherStation();
						pnlQueueContentView.ResumeLayout();
						break;
					}
				default:
					break;
			}
		}

		#endregion

		#region 'View' menuitem handlers

		/// <summary>
		/// Handler for menu 'View' - 'Job Preview' - 'Show'.
		/// </summary>
		/// <remarks>
		/// Call private method 'SetShowPreviewDlg()'.
		/// </remarks>
		private void OnShowPreviewDlg( object sender, System.EventArgs e )
		{
			SetShowPreviewDlg( true );
		}

		/// <summary>
		/// Handler for menu 'View' - 'Job Preview' - 'Hide'.
		/// </summary>
		/// <remarks>
		/// Call private method 'SetShowPreviewDlg()'.
		/// </remarks>
		private void OnClosePreviewDlg( object sender, System.EventArgs e )
		{
			SetShowPreviewDlg( false );
		}

		/// <summary>
		/// Set 'ShowPreviewDlg' attribute of all JobFileViewCtrls.
		/// </summary>
		/// <param name="flag">
		/// A value of true or false, indicate Show/Hide preview dialog.
		/// </param>
		private void SetShowPreviewDlg( bool flag )
		{
			// The chosen state is also kept on the form in `_bPreviewShown`.
			_bPreviewShown = flag;

			JobFileViewCtrl ctrl=  null;
			// Walks every list control by index, treating the index as an `AppQueueCtrlIndex`.
			// Only the four job queues receive the flag. Current, input and status-monitor
			// controls are skipped.
			for( int i=0; i<_queueJobListCtrls.Count; i++ )
			{
				switch( (AppQueueCtrlIndex)i )
				{
					case AppQueueCtrlIndex.ReadyQueue:
					case AppQueueCtrlIndex.ErrorQueue:
					case AppQueueCtrlIndex.ActiveQueue:
					case AppQueueCtrlIndex.HeldQueue:
						{
							ctrl = (JobFileViewCtrl) _queueJobListCtrls[i];
							ctrl.SetShowPreviewDlg( flag );
							break;
						}
					default:
						break;
				}
			}

		}


		/// <summary>
		/// Change application display from full to simple mode, or vice versa.
		/// </summary>
		/// <param name="sender">
		/// Sender of this event handler.
		/// </param>
		/// <param name="e">
		/// Event argument for handling 'Click' event.
		/// </param>
		/// <remarks>
		/// Toggle the app view between full display and simple display.
		/// </remarks>
		private void btnChangeView_Click(object sender, System.EventArgs e)
		{
			// `_appDisplayView` 0 means full view and 1 means compact view; each click flips
			// between them.
			this.SuspendLayout();

			// 28 * 4 + 4 = 116 pixels. This is the smallest compact height, also used as the
			// fallback below.
			int miniHeight = 28 * 4 + 4;	// Four row height of command display panel(pnlOutputProgress), and its borders (each borders is 2 pixels).
			if( _appDisplayView == 0 )
			{
				// The window state and height are saved so the return to full view restores them.
				// A maximized window is set to Normal first so the new height applies to the
				// window on screen.
				this._oldDisplayState = this.WindowState;
				if( this.WindowState == FormWindowState.Maximized )
					this.WindowState = FormWindowState.Normal;

				this._oldDisplayHeight = this.Height;
				this.btnChangeView.Text = ">>";
				this._appDisplayView = 1;
				this.FormBorderStyle = FormBorderStyle.FixedDialog;
				this.MaximizeBox = false;

				// The compact height is what is left after removing the status bar and main view
				// panel. For example, 600 - 22 - 440 = 138; any result under 116 is replaced by
				// 116.
				miniHeight = this.Height - this.statusBar1.Height - this.pnlMainView.Height;
				if( miniHeight < 116 ) 
				{
					miniHeight = 28 * 4 + 4;
				}
				// The minimum size is lowered to the compact height before shrinking, so the new
				// Height is not clamped back up. FixedDialog and no maximize box keep the compact
				// window at that size.
				this.MinimumSize = new Size(760, miniHeight);
				this.Height = miniHeight;

			}
			else
			{
				this.btnChangeView.Text = "<<";
				this._appDisplayView = 0;
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.MaximizeBox = true;

				// Restores the full-view minimum of 760x520, then the saved height. The saved
				// window state is applied last, so a window that was maximized is maximized again.
				this.MinimumSize = new Size(760, 520);
				this.Height = this._oldDisplayHeight;
				this.WindowState = this._oldDisplayState;
			}

			this.prgCurrentOutput.Focus();
			this.ResumeLayout();
		}

		#endregion

		#region Job number assignment in job name list

		/// <summary>
		/// Passes a job-count event from a job list control to the header update, using the queue
		/// name and number it carries.
		/// </summary>
		private void OnUpdateQueueListJobNumber(object sender, JobFileViewCtrl.JobNumberEventArgs e)
		{
			this.UpdateQueueListJobNumber(e.QueueName, e.JobNumber);
		}

		/// <summary>
		/// Invalid input job file event handling method.
		/// </summary>
		/// <param name="sender">
		/// The object who send the event.
		/// </param>
		/// <param name="e">
		/// Event arguments, includes queue name and invalid raster file paths.
		/// </param>
		private void OnReadJobError(object sender, JobFileViewCtrl.ReadJobErrorEventArgs e)
		{
			// Logs the queue name and file path of a raster file the job list could not read.
			string strLog = "Invalid raster file in " + e.QueueName + " : " + e.FilePath;
			WriteApplicationLog( 2, strLog );
		}

		/// <summary>
		/// Invalid input file event handling method of input queue.
		/// </summary>
		/// <param name="sender">
		/// The object who send the event.
		/// </param>
		/// <param name="e">
		/// Event arguments, invalid raster file path.
		/// </param>
		private void OnReadInputFileError(object sender, RpsInputQueue.ReadFileErrorEventArgs e)
		{
			// Same logging as the job-list error, for files found invalid by the input queue.
			string strLog = "Invalid raster file in input queue : " + e.FilePath;
			WriteApplicationLog( 2, strLog );
		}

		/// <summary>
		/// Initialize job number counter of all queue list.
		/// </summary>
		private void InitQueueListJobNumber()
		{
			// Asks each job queue and the input queue to refresh its job count. Current queue and
			// status monitor have no count and are skipped.
			for( int i=0; i<this._queueJobListCtrls.Count; i++ )
			{
				switch( (AppQueueCtrlIndex)i )
				{
					case AppQueueCtrlIndex.ReadyQueue:
					case AppQueueCtrlIndex.ActiveQueue:
					case AppQueueCtrlIndex.HeldQueue:
					case AppQueueCtrlIndex.ErrorQueue:
					{
						JobFileViewCtrl ctrl = (JobFileViewCtrl) this._queueJobListCtrls[i];
						ctrl.UpdateQueueListJobNumber();
						break;
					}
					case AppQueueCtrlIndex.InputQueue:
					{
						InputFileViewCtrl ctrl = (InputFileViewCtrl) this._queueJobListCtrls[i];
						ctrl.UpdateQueueListJobNumber();
						break;
					}
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Update the job number of specific queue list.
		/// </summary>
		/// <param name="queueName">
		/// The name of queue wants to update job number.
		/// </param>
		/// <param name="num">
		/// Job number.
		/// </param>
		/// <remarks>
		/// Update queue job number in queue status bar(display queue job number).
		/// </remarks>
		private void UpdateQueueListJobNumber(string queueName, int num)
		{
			// Finds the list control whose `QueueIndex` string equals `queueName`. It sets the
			// number on the header view at the same index. Every matching control is updated, and
			// a name with no match changes nothing.
			for( int i=0; i<_queueJobListCtrls.Count; i++ )
			{
				switch( (AppQueueCtrlIndex)i )
				{
					// The status monitor holds no jobs, so its entry is passed over.
					case AppQueueCtrlIndex.StatusMonitor:
						continue;
						
					case AppQueueCtrlIndex.ReadyQueue:
					case AppQueueCtrlIndex.ActiveQueue:
					case AppQueueCtrlIndex.HeldQueue:
					case AppQueueCtrlIndex.ErrorQueue:
					{
						JobFileViewCtrl ctrl = (JobFileViewCtrl) _queueJobListCtrls[i];
						// Inside the switch, `continue` moves to the next loop index, skipping
						// controls of other queues.
						if( ctrl.QueueIndex != queueName )
							continue;

						QueueViewCtrl view = (QueueViewCtrl) this._queueViewCtrls[i];
						view.JobNumber = num;
						break;
					}
					// The input queue is matched the same way, through its `InputFileViewCtrl`.
					case AppQueueCtrlIndex.InputQueue:
					{
						InputFileViewCtrl ctrl = (InputFileViewCtrl) this._queueJobListCtrls[i];
						if( ctrl.QueueIndex == queueName )
						{
							QueueViewCtrl view = (QueueViewCtrl) this._queueViewCtrls[i];
							view.JobNumber = num;
						}

						break;
					}
					default:
						break;
				}
			}
		}

		#endregion

		#region Mouse movement of toolbar

		/// <summary>
		/// These enter and leave handlers show a hand cursor over the view-toggle and menu buttons
		/// and an arrow elsewhere.
		/// </summary>
		private void btnChangeView_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void btnChangeView_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Arrow;
		}

		private void btnOutputPortMenu_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void btnOutputPortMenu_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Arrow;
		}

		private void btnDeviceOptionMenu_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void btnDeviceOptionMenu_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Arrow;
		}

		private void toolBarMain_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// The pointer counts as over a toolbar button when it is left of the right edge of the
		/// last visible one. That is Device Setup when shown, otherwise Application Log. For
		/// example, if that edge is at x=120, x=100 gets a hand and x=150 an arrow.
		/// </summary>
		private void toolBarMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( this.tbbDeviceSetup.Visible == false )
			{
				if( e.X < this.tbbApplicationLog.Rectangle.Right )
				{
					this.Cursor = Cursors.Hand;
				}
				else
				{
					this.Cursor = Cursors.Arrow;
				}
			}
			else
			{
				if( e.X < this.tbbDeviceSetup.Rectangle.Right )
				{
					this.Cursor = Cursors.Hand;
				}
				else
				{
					this.Cursor = Cursors.Arrow;
				}
			}
		}

		#endregion
		
#endregion

		#region Switch application UI language

		/// <summary>
		/// An empty code selects the default UI culture. In every language handler, the menu and
		/// culture change only if saving the setting returns true.
		/// </summary>
		private void menuSetupLanguageDefault_Click(object sender, System.EventArgs e)
		{
			if( SetXMLLanguageSetting( "" ) )
			{
				SetUILangMenu( "" );
			}
		}

		private void menuSetupLanguageEnglish_Click(object sender, System.EventArgs e)
		{
			if( SetXMLLanguageSetting( "en" ) )
			{
				SetUILangMenu( "en" );
			}
		}

		private void menuSetupLanguageJapanese_Click(object sender, System.EventArgs e)
		{
			if( SetXMLLanguageSetting( "ja" ) )
			{
				SetUILangMenu( "ja" );
			}
		}

		private void menuSetupLanguageSimpChin_Click(object sender, System.EventArgs e)
		{
			if( SetXMLLanguageSetting( "zh-CHS" ) )
			{
				SetUILangMenu( "zh-CHS" );
			}
		}

		private void menuSetupLanguageTradChin_Click(object sender, System.EventArgs e)
		{
			if( SetXMLLanguageSetting( "zh-CHT" ) )
			{
				SetUILangMenu( "zh-CHT" );
			}
		}

		/// <summary>
		/// Unchecks all language items and checks the one for `lang`. A non-empty code other than
		/// the four listed checks Default, yet is still applied as the culture below.
		/// </summary>
		private void SetUILangMenu( string lang )
		{
			menuSetupLanguageDefault.Checked = false;
			menuSetupLanguageEnglish.Checked = false;
			menuSetupLanguageJapanese.Checked = false;
			menuSetupLanguageSimpChin.Checked = false;
			menuSetupLanguageTradChin.Checked = false;

			switch( lang )
			{
				case "en":
					menuSetupLanguageEnglish.Checked = true;
					break;
				case "ja":
					menuSetupLanguageJapanese.Checked = true;
					break;
				case "zh-CHS":
					menuSetupLanguageSimpChin.Checked = true;
					break;
				case "zh-CHT":
					menuSetupLanguageTradChin.Checked = true;
					break;
				default:
					menuSetupLanguageDefault.Checked = true;
					break;
			}

			// The thread's UI culture is set before `ReloadControlString`. Resource lookups
			// without an explicit culture use `CurrentUICulture`, so this order gives the new
			// language.
			if( lang != string.Empty )
			{
				// If specific language was selected.
				m_CurrentUICulture = new CultureInfo( lang );
				// Switch current UI language
				System.Threading.Thread.CurrentThread.CurrentUICulture = m_CurrentUICulture;
			}
			else
			{
				// An empty code restores `DefaultUICulture` rather than building a `CultureInfo`.
				System.Threading.Thread.CurrentThread.CurrentUICulture = DefaultUICulture;
			}

			ReloadControlString();
		}

		/// <summary>
		/// Form-level strings are reloaded first, then the strings inside the queue controls and
		/// their headers.
		/// </summary>
		private void ReloadControlString()
		{
			// Change InitializeComponent method's strings.
			this.ChangeStringOfInitializeComponent();

			// Change other controls's strings.
			this.ChangeStringOfRpsQueueCtrl();
		}

		/// <summary>
		/// Re-reads each designer text from the form's resources under the current UI culture. The
		/// title comes from a second string table plus the station name. It adds the device name,
		/// or a fixed invalid-setup note when the driver is not ready. The input and output toolbar
		/// tooltips follow `_bInputStarted` and `_bOutputStarted`, so they describe the action the
		/// next click will take.
		/// </summary>
		private void ChangeStringOfInitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RpsMainForm));
			this.menuApplication.Text = resources.GetString("menuApplication.Text");
			this.menuApplicationStartInput.Text = resources.GetString("menuApplicationStartInput.Text");
			this.menuApplicationStopInput.Text = resources.GetString("menuApplicationStopInput.Text");
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuApplicationStartOutput.Text = resources.GetString("menuApplicationStartOutput.Text");
			this.menuApplicationStopOutput.Text = resources.GetString("menuApplicationStopOutput.Text");
			this.menuApplicationAbortOutput.Text = resources.GetString("menuApplicationAbortOutput.Text");
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuApplicationExit.Text = resources.GetString("menuApplicationExit.Text");
			this.menuEdit.Text = resources.GetString("menuEdit.Text");
			this.menuEditMoveTo.Text = resources.GetString("menuEditMoveTo.Text");
			this.menuEditMoveToReady.Text = resources.GetString("menuEditMoveToReady.Text");
			this.menuEditMoveToActive.Text = resources.GetString("menuEditMoveToActive.Text");
			this.menuEditMoveToHeld.Text = resources.GetString("menuEditMoveToHeld.Text");
			this.menuEditMoveToError.Text = resources.GetString("menuEditMoveToError.Text");
			this.menuItem13.Text = resources.GetString("menuItem13.Text");
			this.menuEditMoveToTop.Text = resources.GetString("menuEditMoveToTop.Text");
			this.menuEditMoveToBottom.Text = resources.GetString("menuEditMoveToBottom.Text");
			this.menuEditSendTo.Text = resources.GetString("menuEditSendTo.Text");
			this.menuItem12.Text = resources.GetString("menuItem12.Text");
			this.menuEditDelete.Text = resources.GetString("menuEditDelete.Text");
			this.menuEditSelectAll.Text = resources.GetString("menuEditSelectAll.Text");
			this.menuEditSelectNone.Text = resources.GetString("menuEditSelectNone.Text");
			this.menuView.Text = resources.GetString("menuView.Text");
			this.menuViewJobInfo.Text = resources.GetString("menuViewJobInfo.Text");
			this.menuViewJobPreview.Text = resources.GetString("menuViewJobPreview.Text");
			this.menuItem10.Text = resources.GetString("menuItem10.Text");
			this.menuViewReadyQueue.Text = resources.GetString("menuViewReadyQueue.Text");
			this.menuViewActiveQueue.Text = resources.GetString("menuViewActiveQueue.Text");
			this.menuViewHeldQueue.Text = resources.GetString("menuViewHeldQueue.Text");
			this.menuViewErrorQueue.Text = resources.GetString("menuViewErrorQueue.Text");
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuViewCurrentQueue.Text = resources.GetString("menuViewCurrentQueue.Text");
			this.menuViewInputQueue.Text = resources.GetString("menuViewInputQueue.Text");
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuViewStatusMonitor.Text = resources.GetString("menuViewStatusMonitor.Text");
			this.menuSetup.Text = resources.GetString("menuSetup.Text");
			this.menuSetupOutputDevice.Text = resources.GetString("menuSetupOutputDevice.Text");
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuSetupInputQueue.Text = resources.GetString("menuSetupInputQueue.Text");
			this.menuSetupFilenameRule.Text = resources.GetString("menuSetupFilenameRule.Text");
			this.menuSetupColorManager.Text = resources.GetString("menuSetupColorManager.Text");
			this.menuItem14.Text = resources.GetString("menuItem14.Text");
			this.menuSetupLanguage.Text = resources.GetString("menuSetupLanguage.Text");
			this.menuSetupLanguageDefault.Text = resources.GetString("menuSetupLanguageDefault.Text");
			this.menuSetupLanguageEnglish.Text = resources.GetString("menuSetupLanguageEnglish.Text");
			this.menuSetupLanguageJapanese.Text = resources.GetString("menuSetupLanguageJapanese.Text");
			this.menuSetupLanguageSimpChin.Text = resources.GetString("menuSetupLanguageSimpChin.Text");
			this.menuSetupLanguageTradChin.Text = resources.GetString("menuSetupLanguageTradChin.Text");
			this.menuHelp.Text = resources.GetString("menuHelp.Text");
			this.menuHelpZalnoroWeb.Text = resources.GetString("menuHelpZalnoroWeb.Text");
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuAboutRps.Text = resources.GetString("menuAboutRps.Text");
			this.pnlMainView.Text = resources.GetString("pnlMainView.Text");
			this.pnlQueueContentView.Text = resources.GetString("pnlQueueContentView.Text");
			this.pnlQueueListControlView.Text = resources.GetString("pnlQueueListControlView.Text");
			this.btnMoveDown.Text = resources.GetString("btnMoveDown.Text");
			this.btnMoveUp.Text = resources.GetString("btnMoveUp.Text");
			this.pnlQueueListVisibleView.Text = resources.GetString("pnlQueueListVisibleView.Text");
			this.pnlQueueListWholeView.Text = resources.GetString("pnlQueueListWholeView.Text");
			this.tbbStartInput.Text = resources.GetString("tbbStartInput.Text");
			this.tbbStartOutput.Text = resources.GetString("tbbStartOutput.Text");
			this.tbbApplicationLog.Text = resources.GetString("tbbApplicationLog.Text");
			this.tbbDeviceSetup.Text = resources.GetString("tbbDeviceSetup.Text");
			this.btnDeviceOptionMenu.Text = resources.GetString("btnDeviceOptionMenu.Text");
			this.btnOutputPortMenu.Text = resources.GetString("btnOutputPortMenu.Text");
			this.btnAbortCurrentJob.Text = resources.GetString("btnAbortCurrentJob.Text");
			this.btnChangeView.Text = resources.GetString("btnChangeView.Text");
			this.pnlOutputProgress.Text = resources.GetString("pnlOutputProgress.Text");
			
			this.menuEditPageSetup.Text = resources.GetString("menuEditPageSetup.Text");
			this.menuEditPageCropping.Text = resources.GetString("menuEditPageCropping.Text");
			this.menuEditStepAndRepeat.Text = resources.GetString("menuEditStepAndRepeat.Text");
			this.menuEditTiling.Text = resources.GetString("menuEditTiling.Text");

			this.sbpnlAppMessage.ToolTipText = resources.GetString("sbpnlAppMessage.ToolTipText");
			this.sbpnlInputProgress.ToolTipText = resources.GetString("sbpnlInputProgress.ToolTipText");
			this.sbpnlDiskSpace.ToolTipText = resources.GetString("sbpnlDiskSpace.ToolTipText");

			#region Assign main form and tool bar buttons

			System.Resources.ResourceManager resMgr = new System.Resources.ResourceManager( "Zalnoro.Rps2.RpsMainFormString", typeof( RpsMainForm ).Assembly );
			if( _outputDriver.IsDriverReady() )
			{
				this.Text = resMgr.GetString("RES_STR_APP_TITLE") + " - " + _generalConfig.StationName + " [" + _outputDevConfig.DeviceName + "]";
			} 
			else 
			{
				this.Text = resMgr.GetString("RES_STR_APP_TITLE") + " - " + _generalConfig.StationName + " [Invalid Device Setup]";
			}

			// Tool bar buttons

			// Start/stop button of input queue
			if( _bInputStarted )
			{
				tbbStartInput.ToolTipText = resMgr.GetString("RES_STR_STOP_INPUT");
			}
			else 
			{
				tbbStartInput.ToolTipText = resMgr.GetString("RES_STR_START_INPUT");
			}

			// Enable/disable button of output processing
			if( _bOutputStarted )	// Output will be disabled.
			{
				tbbStartOutput.ToolTipText = resMgr.GetString("RES_STR_DISABLE_OUTPUT");
			}
			else 
			{
				tbbStartOutput.ToolTipText = resMgr.GetString("RES_STR_ENABLE_OUTPUT");
			}

			tbbApplicationLog.ToolTipText = resources.GetString("tbbApplicationLog.ToolTipText");
			tbbDeviceSetup.ToolTipText = resources.GetString("tbbDeviceSetup.ToolTipText");

			#endregion
		}

		/// <summary>
		/// Tells each list control, chosen by its type, to reload its strings. Then it renames and
		/// reloads every queue header view.
		/// </summary>
		private void ChangeStringOfRpsQueueCtrl()
		{
			// The index decides the cast: job queues, current queue, input queue and status
			// monitor each use their own control type.
			for( int i=0; i<_queueJobListCtrls.Count; i++ )
			{
				switch( (AppQueueCtrlIndex)i )
				{
					case AppQueueCtrlIndex.ReadyQueue:
					case AppQueueCtrlIndex.ActiveQueue:
					case AppQueueCtrlIndex.HeldQueue:
					case AppQueueCtrlIndex.ErrorQueue:
					{
						JobFileViewCtrl ctrl = (JobFileViewCtrl) _queueJobListCtrls[i];
						ctrl.ReloadControlString();
						break;
					}
					case AppQueueCtrlIndex.CurrentQueue:
					{
						CurOutputViewCtrl ctrl = (CurOutputViewCtrl) _queueJobListCtrls[i];
						ctrl.ReloadControlString();
						break;
					}
					case AppQueueCtrlIndex.InputQueue:
					{
						InputFileViewCtrl ctrl = (InputFileViewCtrl) _queueJobListCtrls[i];
						ctrl.ReloadControlString();
						break;
					}
					case AppQueueCtrlIndex.StatusMonitor:
					{
						StatusMonitorViewCtrl ctrl = (StatusMonitorViewCtrl) _queueJobListCtrls[i];
						ctrl.ReloadControlString();
						break;
					}
					default:
						break;
				}
			}

			// Change queue name string
			System.Resources.ResourceManager resMgr = new System.Resources.ResourceManager( "Zalnoro.Rps2.RpsMainFormString", typeof( RpsMainForm ).Assembly );
			// Header names are given by position: 0 Ready, 1 Current, 2 Active, 3 Held, 4 Error, 5
			// Input, 6 Status Monitor. A view at any later index keeps its name but still reloads
			// its own strings.
			for( int i=0; i<_queueViewCtrls.Count; i++ )
			{
				QueueViewCtrl ctrl = (QueueViewCtrl) _queueViewCtrls[i];
				switch( i )
				{
					case 0:
						ctrl.QueueName = resMgr.GetString( "RES_STR_READY_QUEUE" );
						break;
					case 1:
						ctrl.QueueName = resMgr.GetString( "RES_STR_CURRENT_QUEUE" );
						break;
					case 2:
						ctrl.QueueName = resMgr.GetString( "RES_STR_ACTIVE_QUEUE" );
						break;
					case 3:
						ctrl.QueueName = resMgr.GetString( "RES_STR_HELD_QUEUE" );
						break;
					case 4:
						ctrl.QueueName = resMgr.GetString( "RES_STR_ERROR_QUEUE" );
						break;
					case 5:
						ctrl.QueueName = resMgr.GetString( "RES_STR_INPUT_QUEUE" );
						break;
					case 6:
						ctrl.QueueName = resMgr.GetString( "RES_STR_STATUS_MONITOR" );
						break;
				}
				ctrl.ReloadControlString();
			}
		}

		#endregion

		#region Tiling and Step&Repeat functions

		#region Page Setup main menu handler & Setup one of the following functions

		/// <summary>
		/// Clears any page setup on the selected job, but only when a job queue is selected.
		/// </summary>
		private void menuEditNoPageSetup_Click(object sender, System.EventArgs e)
		{
			switch( _selectedQueueIndex )
			{
				case (int)AppQueueCtrlIndex.ReadyQueue:
				case (int)AppQueueCtrlIndex.ActiveQueue:
				case (int)AppQueueCtrlIndex.HeldQueue:
				case (int)AppQueueCtrlIndex.ErrorQueue:
				{
					JobFileViewCtrl ctrl = (JobFileViewCtrl) _queueJobListCtrls[_selectedQueueIndex];
					ctrl.DoSelectNoPageSetup();
					break;
				}
				// Current, input and status-monitor selections have no page setup and fall through
				// to do nothing.
				case (int)AppQueueCtrlIndex.CurrentQueue:
				case (int)AppQueueCtrlIndex.InputQueue:
				case (int)AppQueueCtrlIndex.StatusMonitor:
				default:
					break;
			}
		}

		/// <summary>
		/// Opens the selected job list's page setup dialog from the page-cropping menu item.
		/// </summary>
		private void menuEditPageCropping_Click(object sender, System.EventArgs e)
		{
			switch( _selectedQueueIndex )
			{
				case (int)AppQueueCtrlIndex.ReadyQueue:
				case (int)AppQueueCtrlIndex.ActiveQueue:
				case (int)AppQueueCtrlIndex.HeldQueue:
				case (int)AppQueueCtrlIndex.ErrorQueue:
				{
					JobFileViewCtrl ctrl = (JobFileViewCtrl) _queueJobListCtrls[_selectedQueueIndex];
					ctrl.DoShowPageSetupDlg();
					break;
				}
				case (int)AppQueueCtrlIndex.CurrentQueue:
				case (int)AppQueueCtrlIndex.InputQueue:
				case (int)AppQueueCtrlIndex.StatusMonitor:
				default:
					break;
			}
		}

		/// <summary>
		/// Opens the step-and-repeat setup dialog for the selected job queue. Other queues are
		/// ignored.
		/// </summary>
		private void menuEditStepAndRepeat_Click(object sender, System.EventArgs e)
		{
			switch( _selectedQueueIndex )
			{
				case (int)AppQueueCtrlIndex.ReadyQueue:
				case (int)AppQueueCtrlIndex.ActiveQueue:
				case (int)AppQueueCtrlIndex.HeldQueue:
				case (int)AppQueueCtrlIndex.ErrorQueue:
				{
					JobFileViewCtrl ctrl = (JobFileViewCtrl) _queueJobListCtrls[_selectedQueueIndex];
					ctrl.DoShowStepAndRepeatSetupDlg();
					break;
				}
				case (int)AppQueueCtrlIndex.CurrentQueue:
				case (int)AppQueueCtrlIndex.InputQueue:
				case (int)AppQueueCtrlIndex.StatusMonitor:
				default:
					break;
			}
		}

		/// <summary>
		/// Opens the tiling setup dialog for the selected job queue. Other queues are ignored.
		/// </summary>
		private void menuEditTiling_Click(object sender, System.EventArgs e)
		{
			switch( _selectedQueueIndex )
			{
				case (int)AppQueueCtrlIndex.ReadyQueue:
				case (int)AppQueueCtrlIndex.ActiveQueue:
				case (int)AppQueueCtrlIndex.HeldQueue:
				case (int)AppQueueCtrlIndex.ErrorQueue:
				{
					JobFileViewCtrl ctrl = (JobFileViewCtrl) _queueJobListCtrls[_selectedQueueIndex];
					ctrl.DoShowTilingSetupDlg();
					break;
				}
				case (int)AppQueueCtrlIndex.CurrentQueue:
				case (int)AppQueueCtrlIndex.InputQueue:
				case (int)AppQueueCtrlIndex.StatusMonitor:
				default:
					break;
			}
		}

		#endregion

		#region Handler of Page Setup menu functions

		/// <summary>
		/// Keeps one check mark among the four page-setup items: all are cleared, then `mItem` is
		/// checked.
		/// </summary>
		private void EnablePageSetupSubMenu( MenuItem mItem )
		{
			menuEditNoPageSetup.Checked		= false;
			menuEditPageCropping.Checked	= false;
			menuEditStepAndRepeat.Checked	= false;
			menuEditTiling.Checked			= false;

			mItem.Checked	= true;
		}

		/// <summary>
		/// Sets `_bJobInfoShown` to true while a page-setup function is in progress.
		/// `OnDoPageSetupDlg` clears it when the dialog reports back.
		/// </summary>
		private void OnStartPageSetupFun(object sender, System.EventArgs e)
		{
			_bJobInfoShown = true;
		}

		/// <summary>
		/// The menu check moves only when the dialog was confirmed. `MenuIndex` 0 to 3 selects
		/// none, cropping, step-and-repeat or tiling, and any other value leaves the checks as they
		/// are.
		/// </summary>
		private void OnDoPageSetupDlg(object sender, JobFileViewCtrl.DoPageSetupEventArgs e)
		{
			if( e.IsOK )
			{
				switch( e.MenuIndex )
				{
					case 0:
						EnablePageSetupSubMenu( menuEditNoPageSetup );
						break;
					case 1:
						EnablePageSetupSubMenu( menuEditPageCropping );
						break;
					case 2:
						EnablePageSetupSubMenu( menuEditStepAndRepeat );
						break;
					case 3:
						EnablePageSetupSubMenu( menuEditTiling );
						break;
				}
			}

			// Cleared whether the dialog was confirmed or not, ending the state set by
			// `OnStartPageSetupFun`.
			_bJobInfoShown = false;
		}

		#endregion

		#region Tiling process error handling

		/// <summary>
		/// Abort current tiling job file.
		/// </summary>
		/// <remarks>
		/// Delete all output raster files of current tiling job file.
		/// Change state of main toolbar buttons.
		/// </remarks>
		private void AbortTilingOutputJob()
		{
			// The output timer is stopped first so no output tick runs during the abort.
			// `AbortCurrentOutput` is called only if output was running, and the flag is cleared
			// before the call.
			this.Cursor = Cursors.WaitCursor;
			this.timerOutput.Enabled = false;

			if( this._bOutputStarted )
			{
				this._bOutputStarted = false;
				AbortCurrentOutput();
			}
			this.sbpnlAppMessage.Text = "Abort Current Output.";
			WriteApplicationLog( 2, "Tiling Error: Abort Current Output!" );

			this.Cursor = Cursors.Arrow;

			// Deletes each generated tile file that still exists, then drops the list. The tile
			// index and path are reset so the next tiling job starts from the first file.
			if( this._curTileFileList != null )
			{
				for( int i=0; i<this._curTileFileList.Length; i++ )
				{
					if( File.Exists( this._curTileFileList[i].FileName ) )
					{
						File.Delete( this._curTileFileList[i].FileName );
					}
				}
				this._curTileFileList = null;
			}

			this._curTileOutputRasFileIndex = 0;
			this._curTilOutputRasFilePath = "";

			// Updates the toolbar buttons to match the new stopped-output state.
			AssignMainToolbarToggle();
		}

		/// <summary>
		/// Abort current page-cropping job file.
		/// </summary>
		/// <remarks>
		/// Delete all output raster files of current page-cropping job file.
		/// Change state of main toolbar buttons.
		/// </remarks>
		private void AbortCroppingOutputJob()
		{
			// Mirrors the tiling abort: it stops the timer, aborts running output, deletes
			// existing crop output files and resets the crop index and path, then updates the
			// toolbar.
			this.Cursor = Cursors.WaitCursor;
			this.timerOutput.Enabled = false;

			if( this._bOutputStarted )
			{
				this._bOutputStarted = false;
				AbortCurrentOutput();
			}
			this.sbpnlAppMessage.Text = "Abort Current Output.";
			WriteApplicationLog( 2, "Cropping Error: Abort Current Output!" );

			this.Cursor = Cursors.Arrow;

			if( this._curCropFileList != null )
			{
				for( int i=0; i<this._curCropFileList.Length; i++ )
				{
					if( File.Exists( this._curCropFileList[i].FileName ) )
					{
						File.Delete( this._curCropFileList[i].FileName );
					}
				}
				this._curCropFileList = null;
			}

			this._curCropOutputRasFileIndex = 0;
			this._curCropOutputRasFilePath = "";

			AssignMainToolbarToggle();
		}

		#endregion

		#endregion

	}
}
