/*
 * Starts the print station application behind a licence gate and runs its main window from start
 * to close. Main first picks the UI culture from a language XML file. It then follows one of three
 * paths: no dongle (password with an instance cap), an RPS 1 dongle (numeric password), or the
 * remaining dongle/password case; each either runs the form or returns before creating it. Menu
 * and toolbar handlers send start, stop and abort requests through DoMenuApplicationFunction,
 * which sets the shared flags _bInputStarted, _bOutputStarted, _bJobInOutput and
 * _bPageSetupEnabled; those flags then gate the setup menus, the toolbar and closing. OnClosing
 * stops work, then saves queue, held-job and window settings before shutting down the driver, the
 * log file and the PGB DLL.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Resources;
using FileFormatConvertDLL;
using Zalnoro.Utility.GalriLin;
using Zalnoro.Remoting.Interfaces.Rps2;
using Zalnoro.Rps2.NorteRo;
using Zalnoro.NFPSP.SpoolerTransfer;

namespace Zalnoro.Rps2 {
    public partial class RpsMainForm : System.Windows.Forms.Form {

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
            // The launch culture is saved before any override, so DefaultUICulture keeps the
            // system value even when the language file picks another one.
            DefaultUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // An empty result means the file was missing or unreadable, or named an unsupported
            // language; the thread culture is then left unchanged.
            string strlang = GetXMLLanguageSetting();
            if (strlang != string.Empty)
            {
                m_CurrentUICulture = new System.Globalization.CultureInfo(strlang);
                System.Threading.Thread.CurrentThread.CurrentUICulture = m_CurrentUICulture;
            }
            else
                m_CurrentUICulture = DefaultUICulture;

            // GetString without a culture argument uses the thread's CurrentUICulture, so every
            // message below follows the language chosen above.
            ResourceManager resManager = new ResourceManager("Zalnoro.Rps2.RpsMainFormString", typeof(RpsMainForm).Assembly);

            // No dongle means ColorExpress mode, licensed by password alone. The instance cap
            // starts at 1 and rises to MAX_INSTANCE only after a password check passes. Every
            // failure path returns from Main before the form is built, which ends the process.
            if (Rps2DonSec.IsDongleExist() == false) // no RPS dongle
            {
                int maxInstance = 1;    // default is 1

                //-- CE password exist
                if (ColorExpressSecurityFun.CheckGetInfoFromPassword() == true)
                {
                    // A stored password that already passes the check skips the dialog entirely.
                    maxInstance = ColorExpressSecurityFun.MAX_INSTANCE;
                }
                else // get from file save, ask customer password
                {
                    ColorExpressPassInfo pwInfo = new ColorExpressPassInfo();

                    pwInfo.bStarting = true;
                    // PassStr starts empty so that pressing OK with nothing typed can be caught
                    // below.
                    pwInfo.PassStr = "";

                    ColorExpressSecurityDlg passDlg = new ColorExpressSecurityDlg(pwInfo);
                    if (passDlg.ShowDialog() == DialogResult.OK)
                    {
                        // OK with an empty password is treated the same as cancelling the dialog.
                        if (pwInfo.PassStr.Length == 0)
                        {
                            MessageBox.Show(resManager.GetString("RES_MSG_NO_VALID_DON_PASS") + "\n" + resManager.GetString("RES_MSG_RPS_CANNOT_OP"), 
                                Application.ProductName, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Error);
                            return;
                        }

                        // The entered password is stored before the recheck. If the recheck fails,
                        // Main returns without showing any message, unlike the empty-password and
                        // cancel cases.
                        ColorExpressSecurityFun.SetPasswordToXml(pwInfo.PassStr);

                        if (ColorExpressSecurityFun.CheckGetInfoFromPassword() == true)
                        {
                            maxInstance = ColorExpressSecurityFun.MAX_INSTANCE;
                        }
                        else
                            return;
                    }
                    else
                    {
                        MessageBox.Show(resManager.GetString("RES_MSG_NO_VALID_DON_PASS") + "\n" + resManager.GetString("RES_MSG_RPS_CANNOT_OP"), 
                            Application.ProductName, 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error);
                        return;
                    }
                }

                // A false result means starting this copy would exceed the cap worked out above,
                // for example a second copy when maxInstance is still 1.
                if (AppInstanceMgr.CheckCeInstance(maxInstance) == false)
                {
                    MessageBox.Show("The number of running copies is exceed the maximum value!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The static flag is set before the form is constructed, so the form starts in
                // ColorExpress mode; within Main only this branch sets it.
                _bColorExpress = true;
	            Application.Run(new RpsMainForm());
	            return;
            }

            	// RPS 1 dongle path: allow a single instance, show the demo notice if needed, then
            	// validate a numeric password against the dongle.
            	if (Rps2DonSec.IsRps1Dongle() == true) // RPS 1 Dongle exist
	            {
		            if (AppInstanceMgr.CheckRpsInstance() == false)
		            {
			            MessageBox.Show(resManager.GetString("RES_MSG_MORE_COPY_ERR"), 
				            Application.ProductName, 
				            MessageBoxButtons.OK, 
				            MessageBoxIcon.Error);
			            return;
		            }
            		
		            if (Rps2DonSec.IsDemoDongle() == true)
		            {
			            MessageBox.Show(resManager.GetString("RES_MSG_DEMO_STRING"), 
				            Application.ProductName, 
				            MessageBoxButtons.OK, 
				            MessageBoxIcon.Information);
		            }
            		
		            ColorExpressPassInfo pwInfo = new ColorExpressPassInfo();
		            pwInfo.bStarting = true;
		            pwInfo.PassStr = Rps1SecurityFun.GetPasswordFromXml();
            		
		            // Any parse failure (null, empty, non-numeric or out of int range) yields 0,
		            // which is then checked like any other value; for example "12a" becomes 0.
		            int nDecodedPassWord = 0;
		            try
		            {
			            nDecodedPassWord = int.Parse(pwInfo.PassStr);
		            }
		            catch
		            {
			            nDecodedPassWord = 0;
		            }
            		
		            // The stored password is tried first, and the dialog only appears when it
		            // fails.
		            bool bDecodedValue = Rps2DonSec.CheckRps1Password(nDecodedPassWord);
		            if (bDecodedValue == false)
		            {
			            pwInfo.PassStr = "";
                        // The using block disposes this dialog. The ColorExpress dialogs in the
                        // other branches are not wrapped this way.
                        using (ColorExpressSecurityDlg passDlg = new ColorExpressSecurityDlg(pwInfo))
                        {
                            if (passDlg.ShowDialog() == DialogResult.OK)
                            {
                                if (pwInfo.PassStr.Length == 0)
                                {
                                    MessageBox.Show(resManager.GetString("RES_MSG_NO_VALID_DON_PASS") + "\n" + resManager.GetString("RES_MSG_RPS_CANNOT_OP"), 
                                        Application.ProductName, 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Error);
                                    return;
                                }

                                // The entered text goes through the same parse-or-zero rule as the
                                // stored value above.
                                nDecodedPassWord = 0;
                                try
                                {
                                    nDecodedPassWord = int.Parse(pwInfo.PassStr);
                                }
                                catch
                                {
                                    nDecodedPassWord = 0;
                                }

                                bDecodedValue = Rps2DonSec.CheckRps1Password(nDecodedPassWord);
                                if (bDecodedValue == false)
                                {
                                    MessageBox.Show(resManager.GetString("RES_MSG_NO_VALID_DON_PASS") + "\n" + resManager.GetString("RES_MSG_RPS_CANNOT_OP"), 
                                        Application.ProductName, 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Error);
                                    return;
                                }

                                // The password is saved only after it passes, so the next start
                                // finds it valid and skips the dialog.
                                Rps1SecurityFun.SetPasswordToXml(pwInfo.PassStr);
                            }
                            else
                                return;
                        }
                    }
            		
		            // _bColorExpress is left untouched on this path.
		            Application.Run(new RpsMainForm());
		            return;
                    }

            // here means Rps2 dongle or CE enable request
            bool bCePassExist = ColorExpressSecurityFun.CheckGetInfoFromPassword();
            // This block runs when CheckRpsInstance reports another running copy, or when a
            // ColorExpress password already exists. If neither holds, Main goes straight to the
            // demo notice and runs the form.
            if ((AppInstanceMgr.CheckRpsInstance() == false) || (bCePassExist == true))
            {
                // for RPS and CE both, check dongle first
                if (Rps2DonSec.IsRps2DongleExist() && bCePassExist == false)
                {
                    // With the newer dongle present and no ColorExpress password, a second copy is
                    // refused outright.
                    MessageBox.Show (resManager.GetString("RES_MSG_MORE_COPY_ERR"), 
                        Application.ProductName, 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error);
                    return;
                }

                // check pw exist
                int maxInst = 1;
                // This repeats the password flow of the no-dongle branch, including the silent
                // return when the recheck of a newly entered password fails.
                if (ColorExpressSecurityFun.CheckGetInfoFromPassword() == true)
                {
                    maxInst = ColorExpressSecurityFun.MAX_INSTANCE;
                }
                else // get from file save, ask customer password
                {
                    ColorExpressPassInfo pwInfo2 = new ColorExpressPassInfo();

                    pwInfo2.bStarting = true;
                    pwInfo2.PassStr = "";

                    ColorExpressSecurityDlg passDlg2 = new ColorExpressSecurityDlg(pwInfo2);
                    if (passDlg2.ShowDialog() == DialogResult.OK)
                    {
                        if (pwInfo2.PassStr.Length == 0)
                        {
                            MessageBox.Show(resManager.GetString("RES_MSG_NO_VALID_DON_PASS") + "\n" + resManager.GetString("RES_MSG_RPS_CANNOT_OP"), 
                                Application.ProductName, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Error);
                            return;
                        }

                        ColorExpressSecurityFun.SetPasswordToXml(pwInfo2.PassStr);

                        if (ColorExpressSecurityFun.CheckGetInfoFromPassword() == true)
                        {
                            maxInst = ColorExpressSecurityFun.MAX_INSTANCE;
                        }
                        else
                            return;
                    }
                    else
                    {
                        MessageBox.Show(resManager.GetString("RES_MSG_NO_VALID_DON_PASS") + "\n" + resManager.GetString("RES_MSG_RPS_CANNOT_OP"), 
                            Application.ProductName, 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error);
                        return;
                    }
                }

                // The password must carry the same ID as the dongle's security number, which ties
                // a valid password to this particular dongle.
                if (ColorExpressSecurityFun.PwDonID != Rps2DonSec.GetSecurityNum())
                {
                    MessageBox.Show(resManager.GetString("RES_MSG_NO_VALID_DON_PASS") + "\n" + resManager.GetString("RES_MSG_RPS_CANNOT_OP"), 
                        Application.ProductName, 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error);
                    return;
                }

                // check instance
                if (AppInstanceMgr.CheckCeInstance(maxInst) == false)
                {
                    // Same cap test as the no-dongle path, using maxInst from the password just
                    // validated.
                    MessageBox.Show("The number of running copies is exceed the maximum value!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // The demo notice is shown on every route that reaches here, including when the block
            // above was skipped.
            if (Rps2DonSec.IsDemoDongle() == true)
            {
                MessageBox.Show(resManager.GetString("RES_MSG_DEMO_STRING"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // _bColorExpress is not set on this route, so the form does not start in ColorExpress
            // mode from here.
            Application.Run(new RpsMainForm());
		}

		/// <summary>
		/// Closing is confirmed while a job is being output, and then shuts work down in a fixed
		/// order before anything is saved.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs ce) {
			ResourceManager resManager = new ResourceManager("Zalnoro.Rps2.RpsMainFormString", typeof(RpsMainForm).Assembly);
			// Answering No cancels the close and leaves input, output and the driver exactly as
			// they were.
			if (_bJobInOutput == true) {
                DialogResult drBtn = MessageBox.Show(this, resManager.GetString("RES_MSG_ASK_CANCEL_OUTPUT"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (drBtn == DialogResult.No) {
                    ce.Cancel = true;
                    return;
                }
			}

			this.Cursor = Cursors.WaitCursor;

			//  Stop Input
			if (_bInputStarted == true) {
				// Input is stopped first so no new jobs arrive while output is aborted and
				// disabled below.
				DoMenuApplicationFunction(MainAppOperationIndex.StopInput);
			}

			//  Abort Output
			if (_bJobInOutput == true) {
				// AbortOutput clears _bOutputStarted whenever a job was in output, so the
				// StopOutput step that follows is then skipped.
				DoMenuApplicationFunction(MainAppOperationIndex.AbortOutput);
			}

			//  Stop Output
			if (_bOutputStarted == true) {
				DoMenuApplicationFunction(MainAppOperationIndex.StopOutput);
			}

			WriteApplicationLog(3, "Exit Application.");

			// Settings are saved only after all activity has stopped, so the saved state matches
			// the idle application.
			_inputQueueMgr.SaveInputQueueConfig();

			//  Save Held Job List
			JobFileViewCtrl jobListCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ReadyQueue];
			// Each of the four job queues saves its own held job list; the same call is repeated
			// for the ready, active, held and error lists.
			jobListCtrl.SaveHeldJobListInfo();

			jobListCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
			jobListCtrl.SaveHeldJobListInfo();

			jobListCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.HeldQueue];
			jobListCtrl.SaveHeldJobListInfo();

			jobListCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ErrorQueue];
			jobListCtrl.SaveHeldJobListInfo();

			//  Save Display Information
			if (WindowState == FormWindowState.Normal) {
				_appCfg.DisplayParam.MainLeft = Left;
				_appCfg.DisplayParam.MainTop = Top;
				_appCfg.DisplayParam.MainWidth = Width;
				// A height under 240 falls back to _oldDisplayHeight. Both branches subtract 19;
				// for example a height of 600 is saved as 581.
				if (Height < 240) {
					//Crash program if closing in minimize mode
					_appCfg.DisplayParam.MainHeight = (_oldDisplayHeight - 19);
				} else
					_appCfg.DisplayParam.MainHeight = (Height - 19);
			}

			// The window state is stored as its integer enum value, then the whole configuration
			// is written.
			_appCfg.DisplayParam.MainState = (int)WindowState;
			_appCfg.SaveApplicationConfig();

			// The driver is closed after the configuration is saved, so its settings are already
			// on disk.
			_outputDriver.CloseDriver();

			this.Cursor = Cursors.Arrow;

			// The status monitor control is taken from the same list by its index, and its log
			// file is closed after the final exit entry was written.
			StatusMonitorViewCtrl logCtrl = (StatusMonitorViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.StatusMonitor];
			logCtrl.CloseLogFile();

            // The PGB DLL is shut down last, just before base.OnClosing raises the Closing event.
            PGBFileInfo.Csl_ShutdownPGBDLL();
            base.OnClosing(ce);
		}

        /// <summary>
        /// Reads the language from Config\LangConfig.xml under the executable's folder. The
        /// document indexer only finds "language" as the root element, so a file with any other
        /// root, bad XML or no file at all throws, and the catch returns empty.
        /// </summary>
        static string GetXMLLanguageSetting()
        {
            XmlDocument objXml = new XmlDocument();
            XmlNode objXmlNode;
            string strRet, strLang;
            try
            {
                objXml.Load(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Config\\LangConfig.xml");
                objXmlNode = objXml;
                strLang = objXmlNode["language"].InnerText;

                // Only four culture names are accepted; any other value, for example "fr", returns
                // empty and keeps the system culture.
                switch (strLang)
                {
                    case "en":
                    case "ja":
                    case "zh-CHS":
                    case "zh-CHT":
                        strRet = strLang;
                        break;
                    default:
                        strRet = string.Empty;
                        break;
                }
            }
            catch
            {
                strRet = string.Empty;
            }
            return strRet;
        }
        /// <summary>
        /// Overwrites LangConfig.xml with an XML declaration and a single root language element,
        /// the same shape the reader above expects. It returns false on any exception, and lang is
        /// not checked here.
        /// </summary>
        static bool SetXMLLanguageSetting(string lang)
        {

            XmlDocument objXml = new XmlDocument();
            try
            {
                XmlNode newNode1, newNode2;

                newNode1 = objXml;

                newNode2 = objXml.CreateXmlDeclaration("1.0", "utf-8", null);
                newNode1.AppendChild(newNode2);

                newNode2 = objXml.CreateElement("language");
                newNode1.AppendChild(newNode2);

                newNode2.InnerText = lang;

                objXml.Save(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Config\\LangConfig.xml");
                return true;
            }
            catch
            {
                return false;
            }

        }

        #region Register your events here
        private void menuApplication_Popup(System.Object sender, System.EventArgs e)
	    {
            if(sender is MenuItem)
            {
			    DoPopupMenuApplication();
		    }
	    }

		private void menuSetup_Popup(System.Object sender, System.EventArgs e) {
			bool bEnable = false;

			// Setup is allowed only while everything is idle. The same condition controls
			// tbbDeviceSetup visibility and the early return in DoMenuSetupOutputDevice.
			bEnable = ((!_bInputStarted) && (!_bOutputStarted) && (!_bJobInOutput)  && (!_bPageSetupEnabled));

			menuSetupOutputDevice.Enabled = bEnable;
			menuSetupInputQueue.Enabled = bEnable;
			menuSetupFilenameRule.Enabled = bEnable;
			menuSetupColorManager.Enabled = bEnable;
		}

        private void DoPopupMenuApplication()
        {
            // Since && binds tighter than ||, this holds when not in ColorExpress mode, or in that
            // mode with _bCePassEnable set. Otherwise the item states are left as they were.
            if(   ((_bColorExpress == false)) || 
                  (_bColorExpress == true) && (_bCePassEnable == true)  
              )
            {
				menuApplicationStartInput.Enabled = !_bInputStarted;
                menuApplicationStopInput.Enabled = _bInputStarted;
                menuApplicationStartOutput.Enabled = !_bOutputStarted;
                menuApplicationStopOutput.Enabled = _bOutputStarted;
                // Abort stays available while a job is in output or a page setup is active, even
                // after output has been disabled.
                menuApplicationAbortOutput.Enabled = ( _bJobInOutput || _bPageSetupEnabled );
            }
        }

        private void menuApplication_ChildClick(System.Object sender, System.EventArgs e)
        {
            if(sender is MenuItem)  
            {
                MenuItem menuItem = (MenuItem)sender;

                MainAppOperationIndex optIndex;
                // The operation is chosen by the item's position in the menu, so reordering the
                // items changes which operation each one runs. Positions 2 and 6, and any other
                // position, do nothing.
                switch (menuItem.Index)
                {
                    case 0:
                        optIndex = MainAppOperationIndex.StartInput;
                        break;
                    case 1:
                        optIndex = MainAppOperationIndex.StopInput;
                        break;
                    case 3:
                        optIndex = MainAppOperationIndex.StartOutput;
                        break;
                    case 4:
                        optIndex = MainAppOperationIndex.StopOutput;
                        break;
                    case 5:
                        optIndex = MainAppOperationIndex.AbortOutput;
                        break;
                    case 7:
                        optIndex = MainAppOperationIndex.ExitApp;
                        break;
                    case 2:
                    case 6:
                    default:
                        return;
                }
                DoMenuApplicationFunction(optIndex);
            }
        }

        /// <summary>
        /// Runs one application operation and updates the flags that every other handler reads. It
        /// always ends by refreshing the toolbar to match those flags.
        /// </summary>
        public void DoMenuApplicationFunction(MainAppOperationIndex index)
        {                
            Cursor popupMsgCursor = Cursors.Arrow;

            switch (index)
            {
                case MainAppOperationIndex.StartInput:
                    this.Cursor = Cursors.WaitCursor;
                    // Input is started with the current mode and cassette width; the flag is set
                    // only after StartAllInput returns.
                    _inputQueueMgr.StartAllInput(this, _bColorExpress, _outputDevConfig.CassetteWidth);
                    _bInputStarted = true;
                    sbpnlAppMessage.Text = "Input started.";
                    // The sleep keeps the wait cursor and status text visible for one second on
                    // the UI thread.
                    Thread.Sleep(1000);
                    WriteApplicationLog(3, "Start Input.");
                    this.Cursor = Cursors.Arrow;
                    break;
                case MainAppOperationIndex.StopInput:
                    this.Cursor = Cursors.WaitCursor;
                    // StopAllInput is called even when input is not marked as started; the message
                    // and log entry only appear when it was.
                    _inputQueueMgr.StopAllInput();
                    if (_bInputStarted == true)
                    {
                        _bInputStarted = false;
                        sbpnlAppMessage.Text = "Input stopped.";
                        Thread.Sleep(1000);
                        WriteApplicationLog(3, "Stop Input.");
                    }
                    this.Cursor = Cursors.Arrow;
                    break;
                case MainAppOperationIndex.StartOutput:
                    this.Cursor = Cursors.WaitCursor;
                    // Enabling output only starts timerOutput; the actual output work is driven by
                    // its ticks.
                    timerOutput.Enabled = true;
                    _bOutputStarted = true;
                    sbpnlAppMessage.Text = "Enable Output.";
                    WriteApplicationLog(3, "Enable Output.");
                    this.Cursor = Cursors.Arrow;
                    break;
                case MainAppOperationIndex.StopOutput:
                    this.Cursor = Cursors.WaitCursor;
                    timerOutput.Enabled = false;
                    // There are three outcomes. An active page setup is aborted together with the
                    // output. Started output with a tile list is aborted. Started output without a
                    // list only clears the flag. When none of these applies, only the timer is
                    // stopped.
                    if (_bPageSetupEnabled == true)
                    {
                        _bPageSetupEnabled = false;
                        AbortCurrentPageSetup();
                        _bOutputStarted = false;
                        AbortCurrentOutput();
                        sbpnlAppMessage.Text = "Disable Output.";
                        WriteApplicationLog(3, "Disable Output.");
                    }
                    else if (_bOutputStarted == true)
                    {
                        if (_curTileFileList != null)
                        {
                            _bOutputStarted = false;
                            AbortCurrentOutput();
                            sbpnlAppMessage.Text = "Abort Current Output.";
                            WriteApplicationLog(3, "Abort Current Output.");
                        }
                        else
                        {
                            _bOutputStarted = false;
                            sbpnlAppMessage.Text = "Disable Output.";
                            WriteApplicationLog(3, "Disable Output.");
                        }
                    }
                    this.Cursor = Cursors.Arrow;
                    break;
                case MainAppOperationIndex.AbortOutput:
                    // The previous cursor is restored at the end instead of Arrow, because this
                    // case also runs inside OnClosing, which has set a wait cursor.
                    popupMsgCursor = this.Cursor;
                    this.Cursor = Cursors.WaitCursor;
                    timerOutput.Enabled = false;
                    if (_bPageSetupEnabled == true)
                    {
                        _bPageSetupEnabled = false;
                        AbortCurrentPageSetup();
                    }
                    // _curAbortOutput is set even when nothing is running, while
                    // AbortCurrentOutput only runs if output was started or a job was in output.
                    _curAbortOutput = true;
                    if (_bOutputStarted == true || _bJobInOutput == true)
                    {
                        _bOutputStarted = false;
                        AbortCurrentOutput();
                    }
                    sbpnlAppMessage.Text = "Abort Current Output.";
                    WriteApplicationLog(3, "Abort Current Output.");
                    this.Cursor = popupMsgCursor;
                    break;
                case MainAppOperationIndex.ExitApp:
                    // Close runs OnClosing, so exiting from the menu gets the same confirmation
                    // and shutdown sequence as closing the window.
                    Close();
                    break;
                default:
                    break;
            }
            AssignMainToolbarToggle ();

        }

        private void menuSetupOutputDevice_Click(object sender, System.EventArgs e)
        {
            DoMenuSetupOutputDevice();
        }

        private void menuSetupInputQueue_Click(object sender, System.EventArgs e)
        {
            DoMenuSetupInputQueue();
        }

		private void menuSetupFilenameRule_Click(object sender, System.EventArgs e) {
			DoMenuSetupFilenameRule();
		}

		private void menuSetupColorManager_Click(object sender, System.EventArgs e) {
			DoMenuSetupColorManager();
		}

		private void menuHelpZalnoroWeb_Click(object sender, System.EventArgs e) {
			try {
				// If the browser cannot be launched, an error box shows the localized text
				// followed by the exception message.
				Process.Start("IEXPLORE.EXE", "http://www.vendor.example/");
			} catch (Exception ex) {
				ResourceManager resManager = new ResourceManager("Zalnoro.Rps2.RpsMainFormString", typeof(RpsMainForm).Assembly);
				string errMsg = resManager.GetString("RES_MSG_CANNOT_CONNECT_CSL_WWW") + " - \n(" + ex.Message + ")";
                DialogResult drBtn = MessageBox.Show(this, errMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuAboutRps_Click(object sender, System.EventArgs e) {
			DoMenuHelpAboutRps();
		}

		private void DoMenuSetupOutputDevice() {
			// Returns silently while anything is running; the menu and toolbar normally hide this
			// action in that state.
			if ((_bInputStarted == true) || (_bOutputStarted == true) || (_bJobInOutput == true) || (_bPageSetupEnabled == true)) {
				return;
            }

			// Suppress the functions of Device Serial Number Monitor when the Device Setup Dialog is Opened.
			_bDoingRpsSetup = true;
			// The driver is closed and reset before the dialog opens, and it is re-initialised
			// after the dialog whether the user pressed OK or cancelled.
			_outputDriver.CloseDriver();
			_outputDriver.ResetCurOutputDriver();
			WriteApplicationLog(3, "Preferences Setup.");

            bool bNewSetting = false;
			using (OutputDeviceSetupDlg outputSetupDlg = new OutputDeviceSetupDlg(_appCfg, _bColorExpress))
            {
                if (outputSetupDlg.ShowDialog(this) == DialogResult.OK) {
				
                    // The device configuration is reloaded first, so _generalConfig holds the new
                    // held folder before it is compared below.
                    LoadOutputDeviceConfigData();

                //  Held Job List
                if (_generalConfig.HeldFolder != _appCfg.GetAppHeldFolder()) {
					// The new held root is applied, then each of the four job lists is pointed at
					// its own subfolder under it.
					_appCfg.SetNewHeldFolder(_generalConfig.HeldFolder);
					JobFileViewCtrl jobListCtrl = null;

					jobListCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ReadyQueue];
					jobListCtrl.ChangeHeldFolder(_appCfg.GetAppHeldReadyFolder());

					jobListCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
					jobListCtrl.ChangeHeldFolder(_appCfg.GetAppHeldActiveFolder());

					jobListCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.HeldQueue];
					jobListCtrl.ChangeHeldFolder(_appCfg.GetAppHeldHeldFolder());

					jobListCtrl = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ErrorQueue];
					jobListCtrl.ChangeHeldFolder(_appCfg.GetAppHeldErrorFolder());
				}

				//  Job List Display Mode
				JobFileViewCtrl jobListCtrl2 = null;

				jobListCtrl2 = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ReadyQueue];
				// Each list re-reads its display settings, because the dialog may have changed how
				// jobs are shown.
				jobListCtrl2.ResetJobListSetting();

				jobListCtrl2 = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ActiveQueue];
				jobListCtrl2.ResetJobListSetting();

				jobListCtrl2 = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.HeldQueue];
				jobListCtrl2.ResetJobListSetting();

				jobListCtrl2 = (JobFileViewCtrl)_queueJobListCtrls[(int)AppQueueCtrlIndex.ErrorQueue];
				jobListCtrl2.ResetJobListSetting();

				WriteApplicationLog(3, "Finish Setup.");

                    sbpnlAppMessage.Text = "Finish Setup";
                
                    // recall ResetDeviceSetting() to update input ctrl
                    if (_inputQueueMgr != null)
                        _inputQueueMgr.ResetDeviceSetting(_appCfg, _outputDevConfig, _outputDriver.DeviceMediaLayout);

					// The converter's thread suspend and priority values are copied back into the
					// application configuration.
					_appCfg.FFSuspend = FileFormatConvertDll.GetFileConvertThreadSuspend();
					_appCfg.FFPriority = FileFormatConvertDll.GetFileConvertThreadPriority();

                    bNewSetting = true;

				} else {
				WriteApplicationLog(3, "Cancel Setup.");
			}
            }

			// Initialize Device Driver Setting after Setup Dialog is Closed and Setting is Updated.
			_outputDriver.ResetCurOutputDriver();
			// Re-initialising the driver here also covers the cancel path, since the driver was
			// closed before the dialog.
			InitOutputDriver();
			CheckFeatureEnable();

            // to receive new ColorExpress feature enable status
            if (bNewSetting == true)
                if (_inputQueueMgr != null)
                    _inputQueueMgr.ResetDeviceSetting(_appCfg, _outputDevConfig, _outputDriver.DeviceMediaLayout);

            // Clearing the flag lets the serial-number monitor run again, now that the setup and
            // driver re-initialisation are done.
            _bDoingRpsSetup = false;
        }
        
        private void DoMenuSetupInputQueue() {
			// The media layout is read before the driver is closed, because the dialog needs it
			// while the driver is down.
			PrintDriverObj.DevicePageLayout devPageLayOut = _outputDriver.DeviceMediaLayout;

			// Suppress the functions of Device Serial Number Monitor when the Device Setup Dialog is Opened.
			_bDoingRpsSetup = true;

			//Check IS Configure Device Support (to Remove Insert Cut Mark Mechanism for Color Express)
			bool bIsSupportConfigDev = _outputDriver.CheckConfigDeviceSupport();
			// Configure-device support requires both checks to pass;
			// IsCurDeviceSupportConfigDevice returning 0 turns it off.
			if (_outputDriver.IsCurDeviceSupportConfigDevice() == 0) {
				bIsSupportConfigDev = false;
            }

			_outputDriver.CloseDriver();
			_outputDriver.ResetCurOutputDriver();
			WriteApplicationLog(3, "Input Queue Setup.");

			// The dialog edits the live _inputQueueMgr directly, and the log records whether it
			// ended with OK or was cancelled.
			using (InputQueueSetupMgrDlg inputSetupMgrDlg = new InputQueueSetupMgrDlg(_inputQueueMgr, _appCfg, _outputDevConfig, 
				devPageLayOut, _bColorExpress, bIsSupportConfigDev)) {
				if (inputSetupMgrDlg.ShowDialog(this) == DialogResult.OK) {
					WriteApplicationLog(3, "Finish Setup.");
				} else {
					WriteApplicationLog(3, "Cancel Setup.");
				}
			}
			// The driver is restarted here whichever way the dialog closed.
			_outputDriver.ResetCurOutputDriver();
			InitOutputDriver();
			_bDoingRpsSetup = false;
		}

		private void DoMenuSetupFilenameRule() {
			// Suppress the functions of Device Serial Number Monitor when the Device Setup Dialog is Opened.
			_bDoingRpsSetup = true;

			// Unlike device and input setup, the driver stays open here; only the monitor flag is
			// raised while the rules dialog is shown.
			using (FilenameRulesMgrForm filenameRulesMgrDlg = new FilenameRulesMgrForm(_appCfg.GetConfigRulesFolder())) {
				filenameRulesMgrDlg.ShowDialog(this);
			}
			_bDoingRpsSetup = false;
		}

		private void DoMenuSetupColorManager() {

			// Suppress the functions of Device Serial Number Monitor when the Device Setup Dialog is Opened.
			_bDoingRpsSetup = true;

			// The colour table editor works on the configured colour folder, with the same flag
			// handling as the rules dialog.
			using (EditCustomColorTableForm colorMgrDlg = new EditCustomColorTableForm(_appCfg.GetConfigColorFolder())) {
				colorMgrDlg.ShowDialog(this);
			}
			_bDoingRpsSetup = false;
		}

		private void DoMenuHelpAboutRps() {
            using (AboutRpsDlg aboutPanel = new AboutRpsDlg())
            {
                aboutPanel.ShowDialog(this);
            }
        }



        #endregion

		#region Rps2 GUI Code

        private void statusBar1_DrawItem(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent) 
        {
            // Only the input-progress panel is owner-drawn. The bar width is the panel width
            // scaled by the percentage using integer division; for example 200 px at 35 gives 70
            // px.
            if (sbdevent.Panel == sbpnlInputProgress)
            {
                int progVal = 0;
                progVal = _inputProgress;

                Rectangle rect = sbdevent.Bounds;
                rect.Width = (sbdevent.Bounds.Width * progVal) / 100;

                sbdevent.Graphics.FillRectangle(Brushes.DarkBlue, rect);
                sbdevent.Graphics.DrawString(progVal.ToString() + "%", sbdevent.Font, 
                    Brushes.White, sbdevent.Bounds);
            }
        }

		private void RefreshDisplayDiskSpace() {
            try {
				string holdFolder = _appCfg.GetAppHeldFolder();
				if (Directory.Exists(holdFolder)) {
					string root = Path.GetPathRoot(holdFolder);

                    // Free space is measured on the root of the drive that holds the held folder.
                    // If that folder is missing, the previous text stays.
                    double bytesFree = WinAPIFun.GetDiskFreeSpace(root);
						
					// Bytes are converted to megabytes, and the low-space check receives MB while
					// _bShowDiskSpaceMsg is still false.
					double diskSpace = bytesFree / 1024 /1024;
					if (_bShowDiskSpaceMsg == false)
						CheckEnoughDiskSpace(diskSpace);

					// Values above 1024 MB are shown in GB; for example 5,368,709,120 bytes gives
					// 5120 MB and is shown as "5.00 GB".
					if (diskSpace > 1024) {
						diskSpace /= 1024;
						sbpnlDiskSpace.Text = String.Format("{0:0.00} GB", diskSpace);
					} else {
						sbpnlDiskSpace.Text = String.Format("{0:0.00} MB", diskSpace);
					}
				}
			} catch {
				// Any failure blanks the panel rather than showing a stale value.
				sbpnlDiskSpace.Text = "";
			}
		}
		#endregion

		#region Toolbar Functions
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			// The start buttons act as toggles, picking start or stop from the current flag.
			if (e.Button == tbbStartInput) {
				if (_bInputStarted == false) {
					DoMenuApplicationFunction(MainAppOperationIndex.StartInput);
				} else {
					DoMenuApplicationFunction(MainAppOperationIndex.StopInput);
				}
			} else if (e.Button == tbbStartOutput) {
				if (_bOutputStarted == false) {
					DoMenuApplicationFunction(MainAppOperationIndex.StartOutput);
				} else {
					DoMenuApplicationFunction(MainAppOperationIndex.StopOutput);
				}
			} else if (e.Button == tbbApplicationLog) {
                // The view at position 6 of _queueViewCtrls is selected through its queue name.
                QueueViewCtrl logViewCtrl = (QueueViewCtrl)_queueViewCtrls[6];
                SetQueueCtrlSelected(logViewCtrl.QueueName);
            }
            else if (e.Button == tbbDeviceSetup)
            {
                DoMenuSetupOutputDevice();
			}
		}

		/// <summary>
		/// Rebuilds the toolbar from the shared flags; DoMenuApplicationFunction calls it after
		/// every operation.
		/// </summary>
		private void AssignMainToolbarToggle () {

			ResourceManager resManager = new ResourceManager("Zalnoro.Rps2.RpsMainFormString", typeof(RpsMainForm).Assembly);
			if (_bInputStarted == true) {
				// The input button switches between images 0 and 1 and the output button between 2
				// and 3, each with a matching localized tooltip.
				tbbStartInput.ImageIndex = 1;
				tbbStartInput.ToolTipText = resManager.GetString("RES_STR_STOP_INPUT");
			} else {
				tbbStartInput.ImageIndex = 0;
				tbbStartInput.ToolTipText = resManager.GetString("RES_STR_START_INPUT");
			}

			if (_bOutputStarted == true) {
				tbbStartOutput.ImageIndex = 3;
				tbbStartOutput.ToolTipText = resManager.GetString("RES_STR_DISABLE_OUTPUT");
			} else {
				tbbStartOutput.ImageIndex = 2;
				tbbStartOutput.ToolTipText = resManager.GetString("RES_STR_ENABLE_OUTPUT");
			}

			// Device setup is visible only when everything is idle, the same rule that
			// menuSetup_Popup uses.
			tbbDeviceSetup.Visible = ((!_bInputStarted) && (!_bOutputStarted) && (!_bJobInOutput) && (!_bPageSetupEnabled));

			toolBarMain.Invalidate();
			return;
		}
		#endregion

        #region Device Menu Functions
        /// <summary>
        /// The device option button is disabled while a job is in output or a page setup is active.
        /// </summary>
        private void EnableDeviceOptionMenu() { btnDeviceOptionMenu.Enabled = (!_bJobInOutput && !_bPageSetupEnabled); }
        #endregion
    }
}
