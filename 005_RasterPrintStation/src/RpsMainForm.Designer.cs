using Zalnoro.Rps2;

namespace Zalnoro.Rps2
{
	public partial class RpsMainForm:System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			this.components=new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(Zalnoro.Rps2.RpsMainForm));
			this.mainMenu1=new System.Windows.Forms.MainMenu(this.components);
			this.menuApplication=new System.Windows.Forms.MenuItem();
			this.menuApplicationStartInput=new System.Windows.Forms.MenuItem();
			this.menuApplicationStopInput=new System.Windows.Forms.MenuItem();
			this.menuItem1=new System.Windows.Forms.MenuItem();
			this.menuApplicationStartOutput=new System.Windows.Forms.MenuItem();
			this.menuApplicationStopOutput=new System.Windows.Forms.MenuItem();
			this.menuApplicationAbortOutput=new System.Windows.Forms.MenuItem();
			this.menuItem2=new System.Windows.Forms.MenuItem();
			this.menuApplicationExit=new System.Windows.Forms.MenuItem();
			this.menuEdit=new System.Windows.Forms.MenuItem();
			this.menuEditMoveTo=new System.Windows.Forms.MenuItem();
			this.menuEditMoveToReady=new System.Windows.Forms.MenuItem();
			this.menuEditMoveToActive=new System.Windows.Forms.MenuItem();
			this.menuEditMoveToHeld=new System.Windows.Forms.MenuItem();
			this.menuEditMoveToError=new System.Windows.Forms.MenuItem();
			this.menuItem13=new System.Windows.Forms.MenuItem();
			this.menuEditMoveToTop=new System.Windows.Forms.MenuItem();
			this.menuEditMoveToBottom=new System.Windows.Forms.MenuItem();
			this.menuEditSendTo=new System.Windows.Forms.MenuItem();
			this.menuItem12=new System.Windows.Forms.MenuItem();
			this.menuEditDelete=new System.Windows.Forms.MenuItem();
			this.menuEditSelectAll=new System.Windows.Forms.MenuItem();
			this.menuEditSelectNone=new System.Windows.Forms.MenuItem();
			this.menuItem7=new System.Windows.Forms.MenuItem();
			this.menuEditPageSetup=new System.Windows.Forms.MenuItem();
			this.menuEditNoPageSetup=new System.Windows.Forms.MenuItem();
			this.menuEditPageCropping=new System.Windows.Forms.MenuItem();
			this.menuEditStepAndRepeat=new System.Windows.Forms.MenuItem();
			this.menuEditTiling=new System.Windows.Forms.MenuItem();
			this.menuView=new System.Windows.Forms.MenuItem();
			this.menuViewJobInfo=new System.Windows.Forms.MenuItem();
			this.menuViewJobPreview=new System.Windows.Forms.MenuItem();
			this.menuItem10=new System.Windows.Forms.MenuItem();
			this.menuViewReadyQueue=new System.Windows.Forms.MenuItem();
			this.menuViewActiveQueue=new System.Windows.Forms.MenuItem();
			this.menuViewHeldQueue=new System.Windows.Forms.MenuItem();
			this.menuViewErrorQueue=new System.Windows.Forms.MenuItem();
			this.menuItem5=new System.Windows.Forms.MenuItem();
			this.menuViewCurrentQueue=new System.Windows.Forms.MenuItem();
			this.menuViewInputQueue=new System.Windows.Forms.MenuItem();
			this.menuItem6=new System.Windows.Forms.MenuItem();
			this.menuViewStatusMonitor=new System.Windows.Forms.MenuItem();
			this.menuSetup=new System.Windows.Forms.MenuItem();
			this.menuSetupOutputDevice=new System.Windows.Forms.MenuItem();
			this.menuItem3=new System.Windows.Forms.MenuItem();
			this.menuSetupInputQueue=new System.Windows.Forms.MenuItem();
			this.menuSetupFilenameRule=new System.Windows.Forms.MenuItem();
			this.menuSetupColorManager=new System.Windows.Forms.MenuItem();
			this.menuItem14=new System.Windows.Forms.MenuItem();
			this.menuSetupLanguage=new System.Windows.Forms.MenuItem();
			this.menuSetupLanguageDefault=new System.Windows.Forms.MenuItem();
			this.menuSetupLanguageEnglish=new System.Windows.Forms.MenuItem();
			this.menuSetupLanguageJapanese=new System.Windows.Forms.MenuItem();
			this.menuSetupLanguageSimpChin=new System.Windows.Forms.MenuItem();
			this.menuSetupLanguageTradChin=new System.Windows.Forms.MenuItem();
			this.menuHelp=new System.Windows.Forms.MenuItem();
			this.menuHelpZalnoroWeb=new System.Windows.Forms.MenuItem();
			this.menuItem4=new System.Windows.Forms.MenuItem();
			this.menuAboutRps=new System.Windows.Forms.MenuItem();
			this.statusBar1=new System.Windows.Forms.StatusBar();
			this.sbpnlAppMessage=new System.Windows.Forms.StatusBarPanel();
			this.sbpnlInputProgress=new System.Windows.Forms.StatusBarPanel();
			this.sbpnlDiskSpace=new System.Windows.Forms.StatusBarPanel();
			this.imageListToolBar=new System.Windows.Forms.ImageList(this.components);
			this.imageListQueueList=new System.Windows.Forms.ImageList(this.components);
			this.contextOutputPort=new System.Windows.Forms.ContextMenu();
			this.menuOutputPortLPT1=new System.Windows.Forms.MenuItem();
			this.menuOutputPortLPT2=new System.Windows.Forms.MenuItem();
			this.timerOutput=new System.Windows.Forms.Timer(this.components);
			this.contextPluginMenu=new System.Windows.Forms.ContextMenu();
			this.imageListProgressBar=new System.Windows.Forms.ImageList(this.components);
			this.timerCheckDiskSpace=new System.Windows.Forms.Timer(this.components);
			this.timerPageSetup=new System.Windows.Forms.Timer(this.components);
			this.toolBarMain=new System.Windows.Forms.ToolBar();
			this.tbbStartInput=new System.Windows.Forms.ToolBarButton();
			this.tbbStartOutput=new System.Windows.Forms.ToolBarButton();
			this.tbbApplicationLog=new System.Windows.Forms.ToolBarButton();
			this.tbbDeviceSetup=new System.Windows.Forms.ToolBarButton();
			this.txtCurJobName=new System.Windows.Forms.TextBox();
			this.pnlOutputProgress=new System.Windows.Forms.Panel();
			this.btnChangeView=new System.Windows.Forms.Button();
			this.prgCurrentOutputEx=new UtilityLibrary.WinControls.ProgressBarEx();
			this.prgCurrentOutput=new System.Windows.Forms.ProgressBar();
			this.btnDeviceOptionMenu=new System.Windows.Forms.Button();
			this.btnOutputPortMenu=new System.Windows.Forms.Button();
			this.btnAbortCurrentJob=new System.Windows.Forms.Button();
			this.pnlMainView=new System.Windows.Forms.Panel();
			this.pnlQueueContentView=new System.Windows.Forms.Panel();
			this.pnlQueueListControlView=new System.Windows.Forms.Panel();
			this.btnMoveDown=new System.Windows.Forms.Button();
			this.btnMoveUp=new System.Windows.Forms.Button();
			this.pnlQueueListVisibleView=new System.Windows.Forms.Panel();
			this.pnlQueueListWholeView=new System.Windows.Forms.Panel();
			this.picLogoForRps=new System.Windows.Forms.PictureBox();
			this.imageListDTPVer=new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.sbpnlAppMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpnlInputProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpnlDiskSpace)).BeginInit();
			this.pnlMainView.SuspendLayout();
			this.pnlQueueListControlView.SuspendLayout();
			this.pnlQueueListVisibleView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLogoForRps)).BeginInit();
			this.SuspendLayout();
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.menuApplication,
																				this.menuEdit,
																				this.menuView,
																				this.menuSetup,
																				this.menuHelp});

			this.menuApplication.Index=0;
			this.menuApplication.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuApplicationStartInput,
																					 this.menuApplicationStopInput,
																					 this.menuItem1,
																					 this.menuApplicationStartOutput,
																					 this.menuApplicationStopOutput,
																					 this.menuApplicationAbortOutput,
																					 this.menuItem2,
																					 this.menuApplicationExit});
			resources.ApplyResources(this.menuApplication,"menuApplication");
			this.menuApplication.Popup+=new System.EventHandler(this.menuApplication_Popup);
			this.menuApplicationStartInput.Index=0;
			resources.ApplyResources(this.menuApplicationStartInput,"menuApplicationStartInput");
			this.menuApplicationStartInput.Click+=new System.EventHandler(this.menuApplication_ChildClick);
			this.menuApplicationStopInput.Index=1;
			resources.ApplyResources(this.menuApplicationStopInput,"menuApplicationStopInput");
			this.menuApplicationStopInput.Click+=new System.EventHandler(this.menuApplication_ChildClick);
			this.menuItem1.Index=2;
			resources.ApplyResources(this.menuItem1,"menuItem1");
			this.menuApplicationStartOutput.Index=3;
			resources.ApplyResources(this.menuApplicationStartOutput,"menuApplicationStartOutput");
			this.menuApplicationStartOutput.Click+=new System.EventHandler(this.menuApplication_ChildClick);
			this.menuApplicationStopOutput.Index=4;
			resources.ApplyResources(this.menuApplicationStopOutput,"menuApplicationStopOutput");
			this.menuApplicationStopOutput.Click+=new System.EventHandler(this.menuApplication_ChildClick);
			this.menuApplicationAbortOutput.Index=5;
			resources.ApplyResources(this.menuApplicationAbortOutput,"menuApplicationAbortOutput");
			this.menuApplicationAbortOutput.Click+=new System.EventHandler(this.menuApplication_ChildClick);
			this.menuItem2.Index=6;
			resources.ApplyResources(this.menuItem2,"menuItem2");
			this.menuApplicationExit.Index=7;
			resources.ApplyResources(this.menuApplicationExit,"menuApplicationExit");
			this.menuApplicationExit.Click+=new System.EventHandler(this.menuApplication_ChildClick);
			this.menuEdit.Index=1;
			this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			  this.menuEditMoveTo,
																			  this.menuEditSendTo,
																			  this.menuItem12,
																			  this.menuEditDelete,
																			  this.menuEditSelectAll,
																			  this.menuEditSelectNone,
																			  this.menuItem7,
																			  this.menuEditPageSetup});
			resources.ApplyResources(this.menuEdit,"menuEdit");
			this.menuEdit.Popup+=new System.EventHandler(this.menuEdit_Popup);
			this.menuEditMoveTo.Index=0;
			this.menuEditMoveTo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menuEditMoveToReady,
																					this.menuEditMoveToActive,
																					this.menuEditMoveToHeld,
																					this.menuEditMoveToError,
																					this.menuItem13,
																					this.menuEditMoveToTop,
																					this.menuEditMoveToBottom});
			resources.ApplyResources(this.menuEditMoveTo,"menuEditMoveTo");
			this.menuEditMoveToReady.Index=0;
			resources.ApplyResources(this.menuEditMoveToReady,"menuEditMoveToReady");
			this.menuEditMoveToReady.Click+=new System.EventHandler(this.menuEditMoveToReady_Click);
			this.menuEditMoveToActive.Index=1;
			resources.ApplyResources(this.menuEditMoveToActive,"menuEditMoveToActive");
			this.menuEditMoveToActive.Click+=new System.EventHandler(this.menuEditMoveToActive_Click);
			this.menuEditMoveToHeld.Index=2;
			resources.ApplyResources(this.menuEditMoveToHeld,"menuEditMoveToHeld");
			this.menuEditMoveToHeld.Click+=new System.EventHandler(this.menuEditMoveToHeld_Click);
			this.menuEditMoveToError.Index=3;
			resources.ApplyResources(this.menuEditMoveToError,"menuEditMoveToError");
			this.menuEditMoveToError.Click+=new System.EventHandler(this.menuEditMoveToError_Click);
			this.menuItem13.Index=4;
			resources.ApplyResources(this.menuItem13,"menuItem13");
			this.menuEditMoveToTop.Index=5;
			resources.ApplyResources(this.menuEditMoveToTop,"menuEditMoveToTop");
			this.menuEditMoveToTop.Click+=new System.EventHandler(this.menuEditMoveToTop_Click);
			this.menuEditMoveToBottom.Index=6;
			resources.ApplyResources(this.menuEditMoveToBottom,"menuEditMoveToBottom");
			this.menuEditMoveToBottom.Click+=new System.EventHandler(this.menuEditMoveToBottom_Click);
			this.menuEditSendTo.Index=1;
			resources.ApplyResources(this.menuEditSendTo,"menuEditSendTo");
			this.menuEditSendTo.Click+=new System.EventHandler(this.menuEditSendTo_Click);
			this.menuItem12.Index=2;
			resources.ApplyResources(this.menuItem12,"menuItem12");
			this.menuEditDelete.Index=3;
			resources.ApplyResources(this.menuEditDelete,"menuEditDelete");
			this.menuEditDelete.Click+=new System.EventHandler(this.menuEditDelete_Click);
			this.menuEditSelectAll.Index=4;
			resources.ApplyResources(this.menuEditSelectAll,"menuEditSelectAll");
			this.menuEditSelectAll.Click+=new System.EventHandler(this.menuEditSelectAll_Click);
			this.menuEditSelectNone.Index=5;
			resources.ApplyResources(this.menuEditSelectNone,"menuEditSelectNone");
			this.menuEditSelectNone.Click+=new System.EventHandler(this.menuEditSelectNone_Click);
			this.menuItem7.Index=6;
			resources.ApplyResources(this.menuItem7,"menuItem7");
			this.menuEditPageSetup.Index=7;
			this.menuEditPageSetup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuEditNoPageSetup,
																					  this.menuEditPageCropping,
																					  this.menuEditStepAndRepeat,
																					  this.menuEditTiling});
			resources.ApplyResources(this.menuEditPageSetup,"menuEditPageSetup");
			this.menuEditNoPageSetup.Index=0;
			resources.ApplyResources(this.menuEditNoPageSetup,"menuEditNoPageSetup");
			this.menuEditNoPageSetup.Click+=new System.EventHandler(this.menuEditNoPageSetup_Click);
			this.menuEditPageCropping.Index=1;
			resources.ApplyResources(this.menuEditPageCropping,"menuEditPageCropping");
			this.menuEditPageCropping.Click+=new System.EventHandler(this.menuEditPageCropping_Click);
			this.menuEditStepAndRepeat.Index=2;
			resources.ApplyResources(this.menuEditStepAndRepeat,"menuEditStepAndRepeat");
			this.menuEditStepAndRepeat.Click+=new System.EventHandler(this.menuEditStepAndRepeat_Click);
			this.menuEditTiling.Index=3;
			resources.ApplyResources(this.menuEditTiling,"menuEditTiling");
			this.menuEditTiling.Click+=new System.EventHandler(this.menuEditTiling_Click);
			this.menuView.Index=2;
			this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			  this.menuViewJobInfo,
																			  this.menuViewJobPreview,
																			  this.menuItem10,
																			  this.menuViewReadyQueue,
																			  this.menuViewActiveQueue,
																			  this.menuViewHeldQueue,
																			  this.menuViewErrorQueue,
																			  this.menuItem5,
																			  this.menuViewCurrentQueue,
																			  this.menuViewInputQueue,
																			  this.menuItem6,
																			  this.menuViewStatusMonitor});
			resources.ApplyResources(this.menuView,"menuView");
			this.menuView.Popup+=new System.EventHandler(this.menuView_Popup);
			this.menuViewJobInfo.Index=0;
			resources.ApplyResources(this.menuViewJobInfo,"menuViewJobInfo");
			this.menuViewJobInfo.Click+=new System.EventHandler(this.menuViewJobInfo_Click);
			this.menuViewJobPreview.Index=1;
			resources.ApplyResources(this.menuViewJobPreview,"menuViewJobPreview");
			this.menuViewJobPreview.Click+=new System.EventHandler(this.menuViewJobPreview_Click);
			this.menuItem10.Index=2;
			resources.ApplyResources(this.menuItem10,"menuItem10");
			this.menuViewReadyQueue.Index=3;
			resources.ApplyResources(this.menuViewReadyQueue,"menuViewReadyQueue");
			this.menuViewReadyQueue.Click+=new System.EventHandler(this.menuViewSelectQueue_Click);
			this.menuViewActiveQueue.Index=4;
			resources.ApplyResources(this.menuViewActiveQueue,"menuViewActiveQueue");
			this.menuViewActiveQueue.Click+=new System.EventHandler(this.menuViewSelectQueue_Click);
			this.menuViewHeldQueue.Index=5;
			resources.ApplyResources(this.menuViewHeldQueue,"menuViewHeldQueue");
			this.menuViewHeldQueue.Click+=new System.EventHandler(this.menuViewSelectQueue_Click);
			this.menuViewErrorQueue.Index=6;
			resources.ApplyResources(this.menuViewErrorQueue,"menuViewErrorQueue");
			this.menuViewErrorQueue.Click+=new System.EventHandler(this.menuViewSelectQueue_Click);
			this.menuItem5.Index=7;
			resources.ApplyResources(this.menuItem5,"menuItem5");
			this.menuViewCurrentQueue.Index=8;
			resources.ApplyResources(this.menuViewCurrentQueue,"menuViewCurrentQueue");
			this.menuViewCurrentQueue.Click+=new System.EventHandler(this.menuViewSelectQueue_Click);
			this.menuViewInputQueue.Index=9;
			resources.ApplyResources(this.menuViewInputQueue,"menuViewInputQueue");
			this.menuViewInputQueue.Click+=new System.EventHandler(this.menuViewSelectQueue_Click);
			this.menuItem6.Index=10;
			resources.ApplyResources(this.menuItem6,"menuItem6");
			this.menuViewStatusMonitor.Index=11;
			resources.ApplyResources(this.menuViewStatusMonitor,"menuViewStatusMonitor");
			this.menuViewStatusMonitor.Click+=new System.EventHandler(this.menuViewSelectQueue_Click);
			this.menuSetup.Index=3;
			this.menuSetup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			   this.menuSetupOutputDevice,
																			   this.menuItem3,
																			   this.menuSetupInputQueue,
																			   this.menuSetupFilenameRule,
																			   this.menuSetupColorManager,
																			   this.menuItem14,
																			   this.menuSetupLanguage});
			resources.ApplyResources(this.menuSetup,"menuSetup");
			this.menuSetup.Popup+=new System.EventHandler(this.menuSetup_Popup);
			this.menuSetupOutputDevice.Index=0;
			resources.ApplyResources(this.menuSetupOutputDevice,"menuSetupOutputDevice");
			this.menuSetupOutputDevice.Click+=new System.EventHandler(this.menuSetupOutputDevice_Click);
			this.menuItem3.Index=1;
			resources.ApplyResources(this.menuItem3,"menuItem3");
			this.menuSetupInputQueue.Index=2;
			resources.ApplyResources(this.menuSetupInputQueue,"menuSetupInputQueue");
			this.menuSetupInputQueue.Click+=new System.EventHandler(this.menuSetupInputQueue_Click);
			this.menuSetupFilenameRule.Index=3;
			resources.ApplyResources(this.menuSetupFilenameRule,"menuSetupFilenameRule");
			this.menuSetupFilenameRule.Click+=new System.EventHandler(this.menuSetupFilenameRule_Click);
			this.menuSetupColorManager.Index=4;
			resources.ApplyResources(this.menuSetupColorManager,"menuSetupColorManager");
			this.menuSetupColorManager.Click+=new System.EventHandler(this.menuSetupColorManager_Click);
			this.menuItem14.Index=5;
			resources.ApplyResources(this.menuItem14,"menuItem14");
			this.menuSetupLanguage.Index=6;
			this.menuSetupLanguage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuSetupLanguageDefault,
																					  this.menuSetupLanguageEnglish,
																					  this.menuSetupLanguageJapanese,
																					  this.menuSetupLanguageSimpChin,
																					  this.menuSetupLanguageTradChin});
			resources.ApplyResources(this.menuSetupLanguage,"menuSetupLanguage");
			this.menuSetupLanguageDefault.Index=0;
			resources.ApplyResources(this.menuSetupLanguageDefault,"menuSetupLanguageDefault");
			this.menuSetupLanguageDefault.Click+=new System.EventHandler(this.menuSetupLanguageDefault_Click);
			this.menuSetupLanguageEnglish.Index=1;
			resources.ApplyResources(this.menuSetupLanguageEnglish,"menuSetupLanguageEnglish");
			this.menuSetupLanguageEnglish.Click+=new System.EventHandler(this.menuSetupLanguageEnglish_Click);
			this.menuSetupLanguageJapanese.Index=2;
			resources.ApplyResources(this.menuSetupLanguageJapanese,"menuSetupLanguageJapanese");
			this.menuSetupLanguageJapanese.Click+=new System.EventHandler(this.menuSetupLanguageJapanese_Click);
			this.menuSetupLanguageSimpChin.Index=3;
			resources.ApplyResources(this.menuSetupLanguageSimpChin,"menuSetupLanguageSimpChin");
			this.menuSetupLanguageSimpChin.Click+=new System.EventHandler(this.menuSetupLanguageSimpChin_Click);
			this.menuSetupLanguageTradChin.Index=4;
			resources.ApplyResources(this.menuSetupLanguageTradChin,"menuSetupLanguageTradChin");
			this.menuSetupLanguageTradChin.Click+=new System.EventHandler(this.menuSetupLanguageTradChin_Click);
			this.menuHelp.Index=4;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			  this.menuHelpZalnoroWeb,
																			  this.menuItem4,
																			  this.menuAboutRps});
			resources.ApplyResources(this.menuHelp,"menuHelp");
			this.menuHelpZalnoroWeb.Index=0;
			resources.ApplyResources(this.menuHelpZalnoroWeb,"menuHelpZalnoroWeb");
			this.menuHelpZalnoroWeb.Click+=new System.EventHandler(this.menuHelpZalnoroWeb_Click);
			this.menuItem4.Index=1;
			resources.ApplyResources(this.menuItem4,"menuItem4");
			this.menuAboutRps.Index=2;
			resources.ApplyResources(this.menuAboutRps,"menuAboutRps");
			this.menuAboutRps.Click+=new System.EventHandler(this.menuAboutRps_Click);
			resources.ApplyResources(this.statusBar1,"statusBar1");
			this.statusBar1.Name="statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																					   this.sbpnlAppMessage,
																					   this.sbpnlInputProgress,
																					   this.sbpnlDiskSpace});
			this.statusBar1.ShowPanels=true;
			this.statusBar1.DrawItem+=new System.Windows.Forms.StatusBarDrawItemEventHandler(this.statusBar1_DrawItem);
			resources.ApplyResources(this.sbpnlAppMessage,"sbpnlAppMessage");
			resources.ApplyResources(this.sbpnlInputProgress,"sbpnlInputProgress");
			resources.ApplyResources(this.sbpnlDiskSpace,"sbpnlDiskSpace");
			this.imageListToolBar.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor=System.Drawing.Color.Red;
			this.imageListToolBar.Images.SetKeyName(0,"");
			this.imageListToolBar.Images.SetKeyName(1,"");
			this.imageListToolBar.Images.SetKeyName(2,"");
			this.imageListToolBar.Images.SetKeyName(3,"");
			this.imageListToolBar.Images.SetKeyName(4,"");
			this.imageListToolBar.Images.SetKeyName(5,"");
			this.imageListToolBar.Images.SetKeyName(6,"");
			this.imageListToolBar.Images.SetKeyName(7,"");
			this.imageListToolBar.Images.SetKeyName(8,"");
			this.imageListToolBar.Images.SetKeyName(9,"");
			this.imageListToolBar.Images.SetKeyName(10,"");
			this.imageListToolBar.Images.SetKeyName(11,"");
			this.imageListQueueList.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListQueueList.ImageStream")));
			this.imageListQueueList.TransparentColor=System.Drawing.Color.Red;
			this.imageListQueueList.Images.SetKeyName(0,"");
			this.imageListQueueList.Images.SetKeyName(1,"");
			this.imageListQueueList.Images.SetKeyName(2,"");
			this.imageListQueueList.Images.SetKeyName(3,"");
			this.imageListQueueList.Images.SetKeyName(4,"");
			this.imageListQueueList.Images.SetKeyName(5,"");
			this.imageListQueueList.Images.SetKeyName(6,"");
			this.contextOutputPort.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuOutputPortLPT1,
																					   this.menuOutputPortLPT2});
			this.menuOutputPortLPT1.Checked=true;
			this.menuOutputPortLPT1.Index=0;
			resources.ApplyResources(this.menuOutputPortLPT1,"menuOutputPortLPT1");
			this.menuOutputPortLPT2.Index=1;
			resources.ApplyResources(this.menuOutputPortLPT2,"menuOutputPortLPT2");
			this.timerOutput.Interval=1500;
			this.timerOutput.Tick+=new System.EventHandler(this.timerOutput_Tick);
			this.imageListProgressBar.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListProgressBar.ImageStream")));
			this.imageListProgressBar.TransparentColor=System.Drawing.Color.Transparent;
			this.imageListProgressBar.Images.SetKeyName(0,"");
			this.imageListProgressBar.Images.SetKeyName(1,"");
			this.timerCheckDiskSpace.Enabled=true;
			this.timerCheckDiskSpace.Interval=5000;
			this.timerCheckDiskSpace.Tick+=new System.EventHandler(this.timerCheckDiskSpace_Tick);
			this.timerPageSetup.Interval=1500;
			this.timerPageSetup.Tick+=new System.EventHandler(this.timerPageSetup_Tick);
			resources.ApplyResources(this.toolBarMain,"toolBarMain");
			this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					this.tbbStartInput,
																					this.tbbStartOutput,
																					this.tbbApplicationLog,
																					this.tbbDeviceSetup});
			this.toolBarMain.ImageList=this.imageListToolBar;
			this.toolBarMain.Name="toolBarMain";
			this.toolBarMain.MouseLeave+=new System.EventHandler(this.toolBarMain_MouseLeave);
			this.toolBarMain.MouseMove+=new System.Windows.Forms.MouseEventHandler(this.toolBarMain_MouseMove);
			this.toolBarMain.ButtonClick+=new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			resources.ApplyResources(this.tbbStartInput,"tbbStartInput");
			resources.ApplyResources(this.tbbStartOutput,"tbbStartOutput");
			resources.ApplyResources(this.tbbApplicationLog,"tbbApplicationLog");
			resources.ApplyResources(this.tbbDeviceSetup,"tbbDeviceSetup");
			resources.ApplyResources(this.txtCurJobName,"txtCurJobName");
			this.txtCurJobName.BackColor=System.Drawing.SystemColors.Control;
			this.txtCurJobName.BorderStyle=System.Windows.Forms.BorderStyle.None;
			this.txtCurJobName.Name="txtCurJobName";
			this.txtCurJobName.ReadOnly=true;
			resources.ApplyResources(this.pnlOutputProgress,"pnlOutputProgress");
			this.pnlOutputProgress.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlOutputProgress.Name="pnlOutputProgress";
			resources.ApplyResources(this.btnChangeView,"btnChangeView");
			this.btnChangeView.BackColor=System.Drawing.SystemColors.ControlDark;
			this.btnChangeView.ForeColor=System.Drawing.SystemColors.ActiveCaptionText;
			this.btnChangeView.Name="btnChangeView";
			this.btnChangeView.TabStop=false;
			this.btnChangeView.UseVisualStyleBackColor=false;
			this.btnChangeView.MouseLeave+=new System.EventHandler(this.btnChangeView_MouseLeave);
			this.btnChangeView.Click+=new System.EventHandler(this.btnChangeView_Click);
			this.btnChangeView.MouseEnter+=new System.EventHandler(this.btnChangeView_MouseEnter);
			resources.ApplyResources(this.prgCurrentOutputEx,"prgCurrentOutputEx");
			this.prgCurrentOutputEx.BackgroundBitmap=((System.Drawing.Bitmap)(resources.GetObject("prgCurrentOutputEx.BackgroundBitmap")));
			this.prgCurrentOutputEx.BackgroundColor=System.Drawing.SystemColors.Control;
			this.prgCurrentOutputEx.Border3D=System.Windows.Forms.Border3DStyle.Flat;
			this.prgCurrentOutputEx.BorderColor=System.Drawing.SystemColors.ControlDarkDark;
			this.prgCurrentOutputEx.EnableBorder3D=true;
			this.prgCurrentOutputEx.ForegroundBitmap=((System.Drawing.Bitmap)(resources.GetObject("prgCurrentOutputEx.ForegroundBitmap")));
			this.prgCurrentOutputEx.ForegroundColor=System.Drawing.SystemColors.Highlight;
			this.prgCurrentOutputEx.GradientEndColor=System.Drawing.Color.Empty;
			this.prgCurrentOutputEx.GradientMiddleColor=System.Drawing.Color.Empty;
			this.prgCurrentOutputEx.GradientStartColor=System.Drawing.Color.Empty;
			this.prgCurrentOutputEx.Maximum=100;
			this.prgCurrentOutputEx.Minimum=0;
			this.prgCurrentOutputEx.Name="prgCurrentOutputEx";
			this.prgCurrentOutputEx.ProgressTextColor=System.Drawing.Color.Empty;
			this.prgCurrentOutputEx.ProgressTextHiglightColor=System.Drawing.Color.Empty;
			this.prgCurrentOutputEx.ShowProgressText=false;
			this.prgCurrentOutputEx.Smooth=true;
			this.prgCurrentOutputEx.Step=1;
			this.prgCurrentOutputEx.TabStop=false;
			this.prgCurrentOutputEx.Value=0;
			resources.ApplyResources(this.prgCurrentOutput,"prgCurrentOutput");
			this.prgCurrentOutput.Name="prgCurrentOutput";
			resources.ApplyResources(this.btnDeviceOptionMenu,"btnDeviceOptionMenu");
			this.btnDeviceOptionMenu.BackColor=System.Drawing.SystemColors.ControlDark;
			this.btnDeviceOptionMenu.ForeColor=System.Drawing.SystemColors.ActiveCaptionText;
			this.btnDeviceOptionMenu.Name="btnDeviceOptionMenu";
			this.btnDeviceOptionMenu.TabStop=false;
			this.btnDeviceOptionMenu.UseVisualStyleBackColor=false;
			this.btnDeviceOptionMenu.MouseLeave+=new System.EventHandler(this.btnDeviceOptionMenu_MouseLeave);
			this.btnDeviceOptionMenu.Click+=new System.EventHandler(this.btnDeviceOptionMenu_Click);
			this.btnDeviceOptionMenu.MouseEnter+=new System.EventHandler(this.btnDeviceOptionMenu_MouseEnter);
			resources.ApplyResources(this.btnOutputPortMenu,"btnOutputPortMenu");
			this.btnOutputPortMenu.BackColor=System.Drawing.SystemColors.ControlDark;
			this.btnOutputPortMenu.ForeColor=System.Drawing.SystemColors.ActiveCaptionText;
			this.btnOutputPortMenu.Name="btnOutputPortMenu";
			this.btnOutputPortMenu.TabStop=false;
			this.btnOutputPortMenu.UseVisualStyleBackColor=false;
			this.btnOutputPortMenu.MouseLeave+=new System.EventHandler(this.btnOutputPortMenu_MouseLeave);
			this.btnOutputPortMenu.Click+=new System.EventHandler(this.btnOutputPortMenu_Click);
			this.btnOutputPortMenu.MouseEnter+=new System.EventHandler(this.btnOutputPortMenu_MouseEnter);
			resources.ApplyResources(this.btnAbortCurrentJob,"btnAbortCurrentJob");
			this.btnAbortCurrentJob.BackColor=System.Drawing.SystemColors.ControlDark;
			this.btnAbortCurrentJob.ForeColor=System.Drawing.SystemColors.ActiveCaptionText;
			this.btnAbortCurrentJob.Name="btnAbortCurrentJob";
			this.btnAbortCurrentJob.TabStop=false;
			this.btnAbortCurrentJob.UseVisualStyleBackColor=false;
			this.btnAbortCurrentJob.MouseLeave+=new System.EventHandler(this.btnAbortCurrentJob_MouseLeave);
			this.btnAbortCurrentJob.Click+=new System.EventHandler(this.btnAbortCurrentJob_Click);
			this.btnAbortCurrentJob.MouseEnter+=new System.EventHandler(this.btnAbortCurrentJob_MouseEnter);
			this.pnlMainView.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlMainView.Controls.Add(this.pnlQueueContentView);
			this.pnlMainView.Controls.Add(this.pnlQueueListControlView);
			resources.ApplyResources(this.pnlMainView,"pnlMainView");
			this.pnlMainView.Name="pnlMainView";
			resources.ApplyResources(this.pnlQueueContentView,"pnlQueueContentView");
			this.pnlQueueContentView.Name="pnlQueueContentView";
			this.pnlQueueListControlView.Controls.Add(this.btnMoveDown);
			this.pnlQueueListControlView.Controls.Add(this.btnMoveUp);
			this.pnlQueueListControlView.Controls.Add(this.pnlQueueListVisibleView);
			resources.ApplyResources(this.pnlQueueListControlView,"pnlQueueListControlView");
			this.pnlQueueListControlView.Name="pnlQueueListControlView";
			resources.ApplyResources(this.btnMoveDown,"btnMoveDown");
			this.btnMoveDown.Name="btnMoveDown";
			this.btnMoveDown.TabStop=false;
			this.btnMoveDown.Click+=new System.EventHandler(this.btnMoveDown_Click);
			resources.ApplyResources(this.btnMoveUp,"btnMoveUp");
			this.btnMoveUp.Name="btnMoveUp";
			this.btnMoveUp.TabStop=false;
			this.btnMoveUp.Click+=new System.EventHandler(this.btnMoveUp_Click);
			resources.ApplyResources(this.pnlQueueListVisibleView,"pnlQueueListVisibleView");
			this.pnlQueueListVisibleView.Controls.Add(this.pnlQueueListWholeView);
			this.pnlQueueListVisibleView.Name="pnlQueueListVisibleView";
			this.pnlQueueListVisibleView.Resize+=new System.EventHandler(this.pnlQueueListVisibleView_Resize);
			resources.ApplyResources(this.pnlQueueListWholeView,"pnlQueueListWholeView");
			this.pnlQueueListWholeView.Name="pnlQueueListWholeView";
			resources.ApplyResources(this.picLogoForRps,"picLogoForRps");
			this.picLogoForRps.Name="picLogoForRps";
			this.picLogoForRps.TabStop=false;
			this.imageListDTPVer.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDTPVer.ImageStream")));
			this.imageListDTPVer.TransparentColor=System.Drawing.Color.White;
			this.imageListDTPVer.Images.SetKeyName(0,"");
			resources.ApplyResources(this,"$this");
			this.Controls.Add(this.btnAbortCurrentJob);
			this.Controls.Add(this.txtCurJobName);
			this.Controls.Add(this.pnlOutputProgress);
			this.Controls.Add(this.btnChangeView);
			this.Controls.Add(this.prgCurrentOutputEx);
			this.Controls.Add(this.prgCurrentOutput);
			this.Controls.Add(this.btnDeviceOptionMenu);
			this.Controls.Add(this.btnOutputPortMenu);
			this.Controls.Add(this.pnlMainView);
			this.Controls.Add(this.picLogoForRps);
			this.Controls.Add(this.toolBarMain);
			this.Controls.Add(this.statusBar1);
			this.Menu=this.mainMenu1;
			this.Name="RpsMainForm";
			this.Load+=new System.EventHandler(this.RpsMainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.sbpnlAppMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpnlInputProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpnlDiskSpace)).EndInit();
			this.pnlMainView.ResumeLayout(false);
			this.pnlQueueListControlView.ResumeLayout(false);
			this.pnlQueueListVisibleView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picLogoForRps)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
