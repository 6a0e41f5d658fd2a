/*
 * Lets the user lay out repeated copies of a raster job on a sheet and writes the chosen layout
 * back into a shared page-setup object. The constructor reads the first file's pixel size and
 * resolution, builds a thumbnail from all the files, then loads the stored settings into private
 * micrometre fields and from there into the controls. Each control edit converts its value back
 * into those fields and repaints the preview. The repaint validates the layout, draws the tiles
 * and records the computed repeat counts and pitches. Closing with OK runs full validation with
 * message boxes and copies the fields, truncated to integers, into the page setup; a failed check
 * keeps the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zalnoro.RasterFileUtility;
using Zalnoro.Rps2.NorteRo;

namespace Zalnoro.Rps2
{
    /// <summary>
    /// RpsStepAndRepeatSetupDlg dialog
    /// </summary>
    public class RpsStepAndRepeatSetupDlg : System.Windows.Forms.Form
    {
        #region Constructor and destructor

        /// <summary>
        /// Constructor of the RpsStepAndRepeatSetupDlg
        /// </summary>
        public RpsStepAndRepeatSetupDlg(string[] rasterFilePath, RpsPageSetupInfo pageSetup)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The page setup object is kept by reference, so a successful OK writes straight into
            // the caller's instance. InitDialogItems and InitPageSetupInfo read it without a null
            // check, so it must be non-null here.
            _pageSetup = pageSetup;
            // Job size and resolution come only from the first path. An empty array fails at this
            // index before anything else runs.
            _jobInfo = new HeldJobInfo(new RasterFileInfo(rasterFilePath[0]));

            // The thumbnail is built from every path and is used only for drawing. If it is null,
            // the Paint handler draws nothing.
            _imgPreview = GCThumbnailUtility.GetThumbnailFromFiles(rasterFilePath);
            // This call must run before InitPageSetupInfo. Setting the numeric values there raises
            // ValueChanged handlers that call pageSetupDisplayCtrl.Refresh(), and that control is
            // created here.
            InitDialogItems();
            // Loads stored values into the fields and the controls. It runs after the unit combo
            // has been set to inch, so every displayed value is converted with the current unit.
            InitPageSetupInfo();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the finalizer path goes
            // straight to the base class.
            if (disposing)
            {
                // components holds the designer-created ImageList, so disposing it releases the
                // crop-mark images.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form disposes its child controls, including the preview control added to
            // the panel at run time.
            base.Dispose(disposing);
        }
        #endregion Constructor and destructor

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RpsStepAndRepeatSetupDlg));
            this.pnlPageSetupDisplay = new System.Windows.Forms.Panel();
            this.groupJobSize = new System.Windows.Forms.GroupBox();
            this.txtJobHeight = new System.Windows.Forms.TextBox();
            this.lblJobHeight = new System.Windows.Forms.Label();
            this.txtJobWidth = new System.Windows.Forms.TextBox();
            this.lblJobWidth = new System.Windows.Forms.Label();
            this.tabControlStepAndRepeat = new System.Windows.Forms.TabControl();
            this.tabPageStepAndRepeat = new System.Windows.Forms.TabPage();
            this.numVerticalOffset = new System.Windows.Forms.NumericUpDown();
            this.numHorizontalOffset = new System.Windows.Forms.NumericUpDown();
            this.lblVerticalOffset = new System.Windows.Forms.Label();
            this.lblHorizontalOffset = new System.Windows.Forms.Label();
            this.numSheetHeight = new System.Windows.Forms.NumericUpDown();
            this.lblSheetHeight = new System.Windows.Forms.Label();
            this.numSheetWidth = new System.Windows.Forms.NumericUpDown();
            this.lblSheetWidth = new System.Windows.Forms.Label();
            this.numVerticalGap = new System.Windows.Forms.NumericUpDown();
            this.numHorizontalGap = new System.Windows.Forms.NumericUpDown();
            this.numAutoHeight = new System.Windows.Forms.NumericUpDown();
            this.numAutoWidth = new System.Windows.Forms.NumericUpDown();
            this.numVerticalRepeat = new System.Windows.Forms.NumericUpDown();
            this.numHorizontalRepeat = new System.Windows.Forms.NumericUpDown();
            this.chkUseSheetSize = new System.Windows.Forms.CheckBox();
            this.lblVerticalGap = new System.Windows.Forms.Label();
            this.lblHorizontalGap = new System.Windows.Forms.Label();
            this.lblAutoHeight = new System.Windows.Forms.Label();
            this.lblAutoWidth = new System.Windows.Forms.Label();
            this.radioAutomaticSetup = new System.Windows.Forms.RadioButton();
            this.lblVerticalRepeat = new System.Windows.Forms.Label();
            this.lblHorizontalRepeat = new System.Windows.Forms.Label();
            this.radioManualSetup = new System.Windows.Forms.RadioButton();
            this.tabPageMarks = new System.Windows.Forms.TabPage();
            this.numMarkLineWidth = new System.Windows.Forms.NumericUpDown();
            this.numMarkLength = new System.Windows.Forms.NumericUpDown();
            this.chkEnableMarks = new System.Windows.Forms.CheckBox();
            this.lblMarkLineWidth = new System.Windows.Forms.Label();
            this.lblMarkLength = new System.Windows.Forms.Label();
            this.cboStepAndRepeatMarks = new System.Windows.Forms.ComboBox();
            this.lblSendFileTo = new System.Windows.Forms.Label();
            this.cboSendFileTo = new System.Windows.Forms.ComboBox();
            this.lblUnits = new System.Windows.Forms.Label();
            this.cboUnits = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.imageListCropMarks = new System.Windows.Forms.ImageList(this.components);
            this.btnReset = new System.Windows.Forms.Button();
            this.groupJobSize.SuspendLayout();
            this.tabControlStepAndRepeat.SuspendLayout();
            this.tabPageStepAndRepeat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVerticalOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSheetHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSheetWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerticalGap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalGap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerticalRepeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalRepeat)).BeginInit();
            this.tabPageMarks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkLength)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPageSetupDisplay
            // 
            this.pnlPageSetupDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPageSetupDisplay.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPageSetupDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPageSetupDisplay.Location = new System.Drawing.Point(8, 8);
            this.pnlPageSetupDisplay.Name = "pnlPageSetupDisplay";
            this.pnlPageSetupDisplay.Size = new System.Drawing.Size(440, 440);
            this.pnlPageSetupDisplay.TabIndex = 0;
            // 
            // groupJobSize
            // 
            this.groupJobSize.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.txtJobHeight,
                                                                                       this.lblJobHeight,
                                                                                       this.txtJobWidth,
                                                                                       this.lblJobWidth});
            this.groupJobSize.Location = new System.Drawing.Point(456, 8);
            this.groupJobSize.Name = "groupJobSize";
            this.groupJobSize.Size = new System.Drawing.Size(232, 80);
            this.groupJobSize.TabIndex = 1;
            this.groupJobSize.TabStop = false;
            this.groupJobSize.Text = "Job Size";
            // 
            // txtJobHeight
            // 
            this.txtJobHeight.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtJobHeight.Location = new System.Drawing.Point(120, 48);
            this.txtJobHeight.Name = "txtJobHeight";
            this.txtJobHeight.ReadOnly = true;
            this.txtJobHeight.TabIndex = 3;
            this.txtJobHeight.TabStop = false;
            this.txtJobHeight.Text = "";
            // 
            // lblJobHeight
            // 
            this.lblJobHeight.Location = new System.Drawing.Point(8, 48);
            this.lblJobHeight.Name = "lblJobHeight";
            this.lblJobHeight.TabIndex = 2;
            this.lblJobHeight.Text = "Job Height:";
            // 
            // txtJobWidth
            // 
            this.txtJobWidth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtJobWidth.Location = new System.Drawing.Point(120, 24);
            this.txtJobWidth.Name = "txtJobWidth";
            this.txtJobWidth.ReadOnly = true;
            this.txtJobWidth.TabIndex = 1;
            this.txtJobWidth.TabStop = false;
            this.txtJobWidth.Text = "";
            // 
            // lblJobWidth
            // 
            this.lblJobWidth.Location = new System.Drawing.Point(8, 24);
            this.lblJobWidth.Name = "lblJobWidth";
            this.lblJobWidth.TabIndex = 0;
            this.lblJobWidth.Text = "Job Width:";
            // 
            // tabControlStepAndRepeat
            // 
            this.tabControlStepAndRepeat.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                  this.tabPageStepAndRepeat,
                                                                                                  this.tabPageMarks});
            this.tabControlStepAndRepeat.Location = new System.Drawing.Point(456, 96);
            this.tabControlStepAndRepeat.Name = "tabControlStepAndRepeat";
            this.tabControlStepAndRepeat.SelectedIndex = 0;
            this.tabControlStepAndRepeat.Size = new System.Drawing.Size(232, 352);
            this.tabControlStepAndRepeat.TabIndex = 3;
            // 
            // tabPageStepAndRepeat
            // 
            this.tabPageStepAndRepeat.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                               this.numVerticalOffset,
                                                                                               this.numHorizontalOffset,
                                                                                               this.lblVerticalOffset,
                                                                                               this.lblHorizontalOffset,
                                                                                               this.numSheetHeight,
                                                                                               this.lblSheetHeight,
                                                                                               this.numSheetWidth,
                                                                                               this.lblSheetWidth,
                                                                                               this.numVerticalGap,
                                                                                               this.numHorizontalGap,
                                                                                               this.numAutoHeight,
                                                                                               this.numAutoWidth,
                                                                                               this.numVerticalRepeat,
                                                                                               this.numHorizontalRepeat,
                                                                                               this.chkUseSheetSize,
                                                                                               this.lblVerticalGap,
                                                                                               this.lblHorizontalGap,
                                                                                               this.lblAutoHeight,
                                                                                               this.lblAutoWidth,
                                                                                               this.radioAutomaticSetup,
                                                                                               this.lblVerticalRepeat,
                                                                                               this.lblHorizontalRepeat,
                                                                                               this.radioManualSetup});
            this.tabPageStepAndRepeat.Location = new System.Drawing.Point(4, 23);
            this.tabPageStepAndRepeat.Name = "tabPageStepAndRepeat";
            this.tabPageStepAndRepeat.Size = new System.Drawing.Size(224, 325);
            this.tabPageStepAndRepeat.TabIndex = 0;
            this.tabPageStepAndRepeat.Text = "Step And Repeat";
            // 
            // numVerticalOffset
            // 
            this.numVerticalOffset.DecimalPlaces = 2;
            this.numVerticalOffset.Increment = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 131072});
            this.numVerticalOffset.Location = new System.Drawing.Point(112, 80);
            this.numVerticalOffset.Maximum = new System.Decimal(new int[] {
                                                                              10000,
                                                                              0,
                                                                              0,
                                                                              0});
            this.numVerticalOffset.Name = "numVerticalOffset";
            this.numVerticalOffset.Size = new System.Drawing.Size(104, 20);
            this.numVerticalOffset.TabIndex = 7;
            this.numVerticalOffset.Validating += new System.ComponentModel.CancelEventHandler(this.numVerticalOffset_Validating);
            this.numVerticalOffset.ValueChanged += new System.EventHandler(this.numVerticalOffset_ValueChanged);

            // 
            // numHorizontalOffset
            // 
            this.numHorizontalOffset.DecimalPlaces = 2;
            this.numHorizontalOffset.Increment = new System.Decimal(new int[] {
																				   1,
																				   0,
																				   0,
																				   131072});
            this.numHorizontalOffset.Location = new System.Drawing.Point(112, 56);
            this.numHorizontalOffset.Maximum = new System.Decimal(new int[] {
                                                                                10000,
                                                                                0,
                                                                                0,
                                                                                0});
            this.numHorizontalOffset.Name = "numHorizontalOffset";
            this.numHorizontalOffset.Size = new System.Drawing.Size(104, 20);
            this.numHorizontalOffset.TabIndex = 5;
            this.numHorizontalOffset.Validating += new System.ComponentModel.CancelEventHandler(this.numHorizontalOffset_Validating);
            this.numHorizontalOffset.ValueChanged += new System.EventHandler(this.numHorizontalOffset_ValueChanged);
            // 
            // lblVerticalOffset
            // 
            this.lblVerticalOffset.Location = new System.Drawing.Point(8, 80);
            this.lblVerticalOffset.Name = "lblVerticalOffset";
            this.lblVerticalOffset.TabIndex = 6;
            this.lblVerticalOffset.Text = "Vertical Offset:";
            // 
            // lblHorizontalOffset
            // 
            this.lblHorizontalOffset.Location = new System.Drawing.Point(8, 56);
            this.lblHorizontalOffset.Name = "lblHorizontalOffset";
            this.lblHorizontalOffset.TabIndex = 4;
            this.lblHorizontalOffset.Text = "Horizontal Offset:";
            // 
            // numSheetHeight
            // 
            this.numSheetHeight.DecimalPlaces = 2;
            this.numSheetHeight.Increment = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 131072});
            this.numSheetHeight.Location = new System.Drawing.Point(112, 32);
            this.numSheetHeight.Maximum = new System.Decimal(new int[] {
                                                                           10000,
                                                                           0,
                                                                           0,
                                                                           0});
            this.numSheetHeight.Name = "numSheetHeight";
            this.numSheetHeight.Size = new System.Drawing.Size(104, 20);
            this.numSheetHeight.TabIndex = 3;
            this.numSheetHeight.Validating += new System.ComponentModel.CancelEventHandler(this.numSheetHeight_Validating);
            this.numSheetHeight.ValueChanged += new System.EventHandler(this.numSheetHeight_ValueChanged);
            // 
            // lblSheetHeight
            // 
            this.lblSheetHeight.Location = new System.Drawing.Point(8, 32);
            this.lblSheetHeight.Name = "lblSheetHeight";
            this.lblSheetHeight.TabIndex = 2;
            this.lblSheetHeight.Text = "Sheet Height:";
            // 
            // numSheetWidth
            // 
            this.numSheetWidth.DecimalPlaces = 2;
            this.numSheetWidth.Increment = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			131072});
            this.numSheetWidth.Location = new System.Drawing.Point(112, 8);
            this.numSheetWidth.Maximum = new System.Decimal(new int[] {
                                                                          10000,
                                                                          0,
                                                                          0,
                                                                          0});
            this.numSheetWidth.Name = "numSheetWidth";
            this.numSheetWidth.Size = new System.Drawing.Size(104, 20);
            this.numSheetWidth.TabIndex = 1;
            this.numSheetWidth.Validating += new System.ComponentModel.CancelEventHandler(this.numSheetWidth_Validating);
            this.numSheetWidth.ValueChanged += new System.EventHandler(this.numSheetWidth_ValueChanged);
            // 
            // lblSheetWidth
            // 
            this.lblSheetWidth.Location = new System.Drawing.Point(8, 8);
            this.lblSheetWidth.Name = "lblSheetWidth";
            this.lblSheetWidth.TabIndex = 0;
            this.lblSheetWidth.Text = "Sheet Width:";
            // 
            // numVerticalGap
            // 
            this.numVerticalGap.DecimalPlaces = 2;
            this.numVerticalGap.Increment = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 131072});
            this.numVerticalGap.Location = new System.Drawing.Point(120, 296);
            this.numVerticalGap.Maximum = new System.Decimal(new int[] {
                                                                           10000,
                                                                           0,
                                                                           0,
                                                                           0});
            this.numVerticalGap.Name = "numVerticalGap";
            this.numVerticalGap.Size = new System.Drawing.Size(96, 20);
            this.numVerticalGap.TabIndex = 22;
            this.numVerticalGap.Validating += new System.ComponentModel.CancelEventHandler(this.numVerticalGap_Validating);
            this.numVerticalGap.ValueChanged += new System.EventHandler(this.numVerticalGap_ValueChanged);
            // 
            // numHorizontalGap
            // 
            this.numHorizontalGap.DecimalPlaces = 2;
            this.numHorizontalGap.Increment = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   131072});
            this.numHorizontalGap.Location = new System.Drawing.Point(120, 272);
            this.numHorizontalGap.Maximum = new System.Decimal(new int[] {
                                                                             10000,
                                                                             0,
                                                                             0,
                                                                             0});
            this.numHorizontalGap.Name = "numHorizontalGap";
            this.numHorizontalGap.Size = new System.Drawing.Size(96, 20);
            this.numHorizontalGap.TabIndex = 20;
            this.numHorizontalGap.Validating += new System.ComponentModel.CancelEventHandler(this.numHorizontalGap_Validating);
            this.numHorizontalGap.ValueChanged += new System.EventHandler(this.numHorizontalGap_ValueChanged);
            // 
            // numAutoHeight
            // 
            this.numAutoHeight.DecimalPlaces = 2;
            this.numAutoHeight.Increment = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			131072});
            this.numAutoHeight.Location = new System.Drawing.Point(120, 248);
            this.numAutoHeight.Maximum = new System.Decimal(new int[] {
                                                                          10000,
                                                                          0,
                                                                          0,
                                                                          0});
            this.numAutoHeight.Name = "numAutoHeight";
            this.numAutoHeight.Size = new System.Drawing.Size(96, 20);
            this.numAutoHeight.TabIndex = 18;
            this.numAutoHeight.Validating += new System.ComponentModel.CancelEventHandler(this.numAutoHeight_Validating);
            this.numAutoHeight.ValueChanged += new System.EventHandler(this.numAutoHeight_ValueChanged);
            // 
            // numAutoWidth
            // 
            this.numAutoWidth.DecimalPlaces = 2;
            this.numAutoWidth.Increment = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   131072});
            this.numAutoWidth.Location = new System.Drawing.Point(120, 224);
            this.numAutoWidth.Maximum = new System.Decimal(new int[] {
                                                                         10000,
                                                                         0,
                                                                         0,
                                                                         0});
            this.numAutoWidth.Name = "numAutoWidth";
            this.numAutoWidth.Size = new System.Drawing.Size(96, 20);
            this.numAutoWidth.TabIndex = 16;
            this.numAutoWidth.Validating += new System.ComponentModel.CancelEventHandler(this.numAutoWidth_Validating);
            this.numAutoWidth.ValueChanged += new System.EventHandler(this.numAutoWidth_ValueChanged);
            // 
            // numVerticalRepeat
            // 
            this.numVerticalRepeat.Location = new System.Drawing.Point(120, 152);
            this.numVerticalRepeat.Maximum = new System.Decimal(new int[] {
                                                                              10000,
                                                                              0,
                                                                              0,
                                                                              0});
            this.numVerticalRepeat.Minimum = new System.Decimal(new int[] {
                                                                              1,
                                                                              0,
                                                                              0,
                                                                              0});
            this.numVerticalRepeat.Name = "numVerticalRepeat";
            this.numVerticalRepeat.Size = new System.Drawing.Size(96, 20);
            this.numVerticalRepeat.TabIndex = 12;
            this.numVerticalRepeat.Value = new System.Decimal(new int[] {
                                                                            1,
                                                                            0,
                                                                            0,
                                                                            0});
            this.numVerticalRepeat.Validating += new System.ComponentModel.CancelEventHandler(this.numVerticalRepeat_Validating);
            this.numVerticalRepeat.ValueChanged += new System.EventHandler(this.numVerticalRepeat_ValueChanged);
            // 
            // numHorizontalRepeat
            // 
            this.numHorizontalRepeat.Location = new System.Drawing.Point(120, 128);
            this.numHorizontalRepeat.Maximum = new System.Decimal(new int[] {
                                                                                10000,
                                                                                0,
                                                                                0,
                                                                                0});
            this.numHorizontalRepeat.Minimum = new System.Decimal(new int[] {
                                                                                1,
                                                                                0,
                                                                                0,
                                                                                0});
            this.numHorizontalRepeat.Name = "numHorizontalRepeat";
            this.numHorizontalRepeat.Size = new System.Drawing.Size(96, 20);
            this.numHorizontalRepeat.TabIndex = 10;
            this.numHorizontalRepeat.Value = new System.Decimal(new int[] {
                                                                              1,
                                                                              0,
                                                                              0,
                                                                              0});
            this.numHorizontalRepeat.Validating += new System.ComponentModel.CancelEventHandler(this.numHorizontalRepeat_Validating);
            this.numHorizontalRepeat.ValueChanged += new System.EventHandler(this.numHorizontalRepeat_ValueChanged);
            // 
            // chkUseSheetSize
            // 
            this.chkUseSheetSize.Location = new System.Drawing.Point(24, 200);
            this.chkUseSheetSize.Name = "chkUseSheetSize";
            this.chkUseSheetSize.Size = new System.Drawing.Size(192, 24);
            this.chkUseSheetSize.TabIndex = 14;
            this.chkUseSheetSize.Text = "Use Sheet Size";
            this.chkUseSheetSize.CheckedChanged += new System.EventHandler(this.chkUseSheetSize_CheckedChanged);
            // 
            // lblVerticalGap
            // 
            this.lblVerticalGap.Location = new System.Drawing.Point(8, 296);
            this.lblVerticalGap.Name = "lblVerticalGap";
            this.lblVerticalGap.TabIndex = 21;
            this.lblVerticalGap.Text = "Vertical Gap:";
            // 
            // lblHorizontalGap
            // 
            this.lblHorizontalGap.Location = new System.Drawing.Point(8, 272);
            this.lblHorizontalGap.Name = "lblHorizontalGap";
            this.lblHorizontalGap.TabIndex = 19;
            this.lblHorizontalGap.Text = "Horizontal Gap:";
            // 
            // lblAutoHeight
            // 
            this.lblAutoHeight.Location = new System.Drawing.Point(24, 248);
            this.lblAutoHeight.Name = "lblAutoHeight";
            this.lblAutoHeight.TabIndex = 17;
            this.lblAutoHeight.Text = "Height:";
            // 
            // lblAutoWidth
            // 
            this.lblAutoWidth.Location = new System.Drawing.Point(24, 224);
            this.lblAutoWidth.Name = "lblAutoWidth";
            this.lblAutoWidth.TabIndex = 15;
            this.lblAutoWidth.Text = "Width:";
            // 
            // radioAutomaticSetup
            // 
            this.radioAutomaticSetup.Location = new System.Drawing.Point(8, 176);
            this.radioAutomaticSetup.Name = "radioAutomaticSetup";
            this.radioAutomaticSetup.Size = new System.Drawing.Size(208, 24);
            this.radioAutomaticSetup.TabIndex = 13;
            this.radioAutomaticSetup.Text = "Automatic Setup";
            this.radioAutomaticSetup.CheckedChanged += new System.EventHandler(this.radioAutomaticSetup_CheckedChanged);
            // 
            // lblVerticalRepeat
            // 
            this.lblVerticalRepeat.Location = new System.Drawing.Point(24, 152);
            this.lblVerticalRepeat.Name = "lblVerticalRepeat";
            this.lblVerticalRepeat.TabIndex = 11;
            this.lblVerticalRepeat.Text = "Vertical Repeat:";
            // 
            // lblHorizontalRepeat
            // 
            this.lblHorizontalRepeat.Location = new System.Drawing.Point(24, 128);
            this.lblHorizontalRepeat.Name = "lblHorizontalRepeat";
            this.lblHorizontalRepeat.TabIndex = 9;
            this.lblHorizontalRepeat.Text = "Horizontal Repeat:";
            // 
            // radioManualSetup
            // 
            this.radioManualSetup.Location = new System.Drawing.Point(8, 104);
            this.radioManualSetup.Name = "radioManualSetup";
            this.radioManualSetup.Size = new System.Drawing.Size(208, 24);
            this.radioManualSetup.TabIndex = 8;
            this.radioManualSetup.Text = "Manual Setup";
            this.radioManualSetup.CheckedChanged += new System.EventHandler(this.radioManualSetup_CheckedChanged);
            // 
            // tabPageMarks
            // 
            this.tabPageMarks.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.numMarkLineWidth,
                                                                                       this.numMarkLength,
                                                                                       this.chkEnableMarks,
                                                                                       this.lblMarkLineWidth,
                                                                                       this.lblMarkLength,
                                                                                       this.cboStepAndRepeatMarks});
            this.tabPageMarks.Location = new System.Drawing.Point(4, 22);
            this.tabPageMarks.Name = "tabPageMarks";
            this.tabPageMarks.Size = new System.Drawing.Size(224, 326);
            this.tabPageMarks.TabIndex = 1;
            this.tabPageMarks.Text = "Marks";
            // 
            // numMarkLineWidth
            // 
            this.numMarkLineWidth.DecimalPlaces = 2;
            this.numMarkLineWidth.Increment = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   131072});
            this.numMarkLineWidth.Location = new System.Drawing.Point(120, 112);
            this.numMarkLineWidth.Name = "numMarkLineWidth";
            this.numMarkLineWidth.Size = new System.Drawing.Size(96, 20);
            this.numMarkLineWidth.TabIndex = 5;
            this.numMarkLineWidth.Validating += new System.ComponentModel.CancelEventHandler(this.numMarkLineWidth_Validating);
            this.numMarkLineWidth.ValueChanged += new System.EventHandler(this.numMarkLineWidth_ValueChanged);
            // 
            // numMarkLength
            // 
            this.numMarkLength.DecimalPlaces = 2;
            this.numMarkLength.Increment = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			131072});
            this.numMarkLength.Location = new System.Drawing.Point(120, 88);
            this.numMarkLength.Name = "numMarkLength";
            this.numMarkLength.Size = new System.Drawing.Size(96, 20);
            this.numMarkLength.TabIndex = 3;
            this.numMarkLength.Validating += new System.ComponentModel.CancelEventHandler(this.numMarkLength_Validating);
            this.numMarkLength.ValueChanged += new System.EventHandler(this.numMarkLength_ValueChanged);
            // 
            // chkEnableMarks
            // 
            this.chkEnableMarks.Location = new System.Drawing.Point(8, 8);
            this.chkEnableMarks.Name = "chkEnableMarks";
            this.chkEnableMarks.TabIndex = 0;
            this.chkEnableMarks.Text = "Marks";
            this.chkEnableMarks.CheckedChanged += new System.EventHandler(this.chkEnableMarks_CheckedChanged);
            // 
            // lblMarkLineWidth
            // 
            this.lblMarkLineWidth.Location = new System.Drawing.Point(8, 112);
            this.lblMarkLineWidth.Name = "lblMarkLineWidth";
            this.lblMarkLineWidth.TabIndex = 4;
            this.lblMarkLineWidth.Text = "Mark Line Width:";
            // 
            // lblMarkLength
            // 
            this.lblMarkLength.Location = new System.Drawing.Point(8, 88);
            this.lblMarkLength.Name = "lblMarkLength";
            this.lblMarkLength.TabIndex = 2;
            this.lblMarkLength.Text = "Mark Length:";
            // 
            // cboStepAndRepeatMarks
            // 
            this.cboStepAndRepeatMarks.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStepAndRepeatMarks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStepAndRepeatMarks.ItemHeight = 66;
            this.cboStepAndRepeatMarks.Location = new System.Drawing.Point(120, 8);
            this.cboStepAndRepeatMarks.Name = "cboStepAndRepeatMarks";
            this.cboStepAndRepeatMarks.Size = new System.Drawing.Size(96, 72);
            this.cboStepAndRepeatMarks.TabIndex = 1;
            this.cboStepAndRepeatMarks.SelectedIndexChanged += new System.EventHandler(this.cboStepAndRepeatMarks_SelectedIndexChanged);
            this.cboStepAndRepeatMarks.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cboStepAndRepeatMarks_MeasureItem);
            this.cboStepAndRepeatMarks.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboStepAndRepeatMarks_DrawItem);
            // 
            // lblSendFileTo
            // 
            this.lblSendFileTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSendFileTo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSendFileTo.Location = new System.Drawing.Point(8, 456);
            this.lblSendFileTo.Name = "lblSendFileTo";
            this.lblSendFileTo.Size = new System.Drawing.Size(152, 23);
            this.lblSendFileTo.TabIndex = 4;
            this.lblSendFileTo.Text = "After processing, send file to:";
            // 
            // cboSendFileTo
            // 
            this.cboSendFileTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboSendFileTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSendFileTo.ItemHeight = 14;
            this.cboSendFileTo.Location = new System.Drawing.Point(168, 456);
            this.cboSendFileTo.Name = "cboSendFileTo";
            this.cboSendFileTo.Size = new System.Drawing.Size(136, 22);
            this.cboSendFileTo.TabIndex = 5;
            this.cboSendFileTo.SelectedIndexChanged += new System.EventHandler(this.cboSendFileTo_SelectedIndexChanged);
            // 
            // lblUnits
            // 
            this.lblUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblUnits.Location = new System.Drawing.Point(320, 456);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(48, 23);
            this.lblUnits.TabIndex = 6;
            this.lblUnits.Text = "Units:";
            // 
            // cboUnits
            // 
            this.cboUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnits.ItemHeight = 14;
            this.cboUnits.Location = new System.Drawing.Point(376, 456);
            this.cboUnits.Name = "cboUnits";
            this.cboUnits.Size = new System.Drawing.Size(64, 22);
            this.cboUnits.TabIndex = 7;
            this.cboUnits.SelectedIndexChanged += new System.EventHandler(this.cboUnits_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(568, 456);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(632, 456);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            // 
            // imageListCropMarks
            // 
            this.imageListCropMarks.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListCropMarks.ImageSize = new System.Drawing.Size(64, 64);
            this.imageListCropMarks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCropMarks.ImageStream")));
            this.imageListCropMarks.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(456, 456);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(56, 20);
            this.btnReset.TabIndex = 10;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // RpsStepAndRepeatSetupDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(696, 485);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnReset,
                                                                          this.btnCancel,
                                                                          this.btnOK,
                                                                          this.cboUnits,
                                                                          this.lblUnits,
                                                                          this.cboSendFileTo,
                                                                          this.lblSendFileTo,
                                                                          this.tabControlStepAndRepeat,
                                                                          this.groupJobSize,
                                                                          this.pnlPageSetupDisplay});
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RpsStepAndRepeatSetupDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Step And Repeat Setup";
            this.groupJobSize.ResumeLayout(false);
            this.tabControlStepAndRepeat.ResumeLayout(false);
            this.tabPageStepAndRepeat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numVerticalOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSheetHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSheetWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerticalGap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalGap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerticalRepeat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHorizontalRepeat)).EndInit();
            this.tabPageMarks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMarkLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkLength)).EndInit();

            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Creates the preview control and fills the combo boxes. Several assignments here raise
        /// SelectedIndexChanged handlers, which write fields that InitPageSetupInfo later
        /// overwrites.
        /// </summary>
        void InitDialogItems()
        {
            // The preview control is created here rather than by the designer. It fills the
            // bordered panel, and its Paint event is where the layout is drawn.
            pageSetupDisplayCtrl = new RpsPageSetupCtrl();
            pageSetupDisplayCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            pageSetupDisplayCtrl.Name = "pageSetupDisplayCtrl1";
            pageSetupDisplayCtrl.Size = new System.Drawing.Size(406, 406);
            pageSetupDisplayCtrl.TabIndex = 0;
            pageSetupDisplayCtrl.TabStop = false;

            pageSetupDisplayCtrl.MouseUp += new MouseEventHandler(pageSetupDisplayCtrl_MouseUp);
            pageSetupDisplayCtrl.MouseMove += new MouseEventHandler(pageSetupDisplayCtrl_MouseMove);
            pageSetupDisplayCtrl.MouseDown += new MouseEventHandler(pageSetupDisplayCtrl_MouseDown);
            pageSetupDisplayCtrl.Paint += new PaintEventHandler(pageSetupDisplayCtrl_Paint);

            // Adding the control to the panel makes Dock.Fill size it to the panel's client area,
            // so the Size set above is replaced.
            pnlPageSetupDisplay.Controls.AddRange(new Control[] { pageSetupDisplayCtrl });

            // Only one crop-mark style is offered, so the only stored index that can be selected
            // is 0.
            cboStepAndRepeatMarks.Items.Add(imageListCropMarks.Images[0]);
            // A stored index outside the item range leaves the combo unselected.
            // SelectedIndexChanged then does not fire, and the stored value survives through
            // _intStepAndRepeatMark.
            if ((_pageSetup.SarStepAndRepeatMarks >= 0) &&
                (_pageSetup.SarStepAndRepeatMarks < cboStepAndRepeatMarks.Items.Count))
            {
                cboStepAndRepeatMarks.SelectedIndex = _pageSetup.SarStepAndRepeatMarks;
            }

            // Queue names are localized strings read from the dialog's resource table. Their order
            // gives the index that is translated to and from a queue name in InitPageSetupInfo and
            // SaveSettings.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(
                "Zalnoro.Rps2._PageSetup.RpsStepAndRepeatSetupDlgString",
                typeof(RpsStepAndRepeatSetupDlg).Assembly);
            cboSendFileTo.Items.Add(rm.GetString("RES_STR_READY_QUEUE"));
            cboSendFileTo.Items.Add(rm.GetString("RES_STR_ACTIVE_QUEUE"));
            cboSendFileTo.Items.Add(rm.GetString("RES_STR_HELD_QUEUE"));
            cboSendFileTo.Items.Add(rm.GetString("RES_STR_ERROR_QUEUE"));
            // Selecting the first queue fires cboSendFileTo_SelectedIndexChanged.
            // InitPageSetupInfo then replaces this default with the stored queue.
            cboSendFileTo.SelectedIndex = 0;

            // The list order matters: cboUnits_SelectedIndexChanged maps index 0 to mm and 1 to
            // inch.
            cboUnits.Items.Add("mm");
            cboUnits.Items.Add("inch");

            // The dialog always opens in inches. The integer value of UnitInch is used directly as
            // the combo index on the next line.
            _curUnit = DrvUserUnit.UnitInch;
            // This assignment raises cboUnits_SelectedIndexChanged, which runs
            // ChangeUserSelectUnit while the fields are still zero. That only puts zeros into
            // controls whose minimum is zero.
            cboUnits.SelectedIndex = (int)_curUnit;
        }

        /// <summary>
        /// Copies the stored settings into the fields, then fixes values that cannot be used.
        /// Sheets smaller than the job, an unknown layout type and zero sizes are replaced with
        /// defaults before the controls are filled.
        /// </summary>
        void InitPageSetupInfo()
        {
            // Converts pixels to micrometres, so 3000 pixels at 300 dpi is 10 inches, or 254000
            // µm. All the other sizes in the dialog use the same unit.
            _dblJobWidth = (double)_jobInfo.JobWidth / (double)_jobInfo.HorizontalResolution * 25.4 * 1000;
            _dblJobHeight = (double)_jobInfo.JobHeight / (double)_jobInfo.VerticalResolution * 25.4 * 1000;
            _dblSheetWidth = _pageSetup.SarSheetWidth;
            _dblSheetHeight = _pageSetup.SarSheetHeight;
            _dblHorizontalStartOffset = _pageSetup.SarStartHoriOffset;
            _dblVerticalStartOffset = _pageSetup.SarStartVertOffset;
            _dblHorizontalRepeat = _pageSetup.SarHorizontalRepeat;
            _dblVerticalRepeat = _pageSetup.SarVerticalRepeat;
            _dblAutoWidth = _pageSetup.SarAutoWidth;
            _dblAutoHeight = _pageSetup.SarAutoHeight;
            _dblHorizontalGap = _pageSetup.SarHorizontalGap;
            _dblVerticalGap = _pageSetup.SarVerticalGap;
            _intStepAndRepeatMark = _pageSetup.SarStepAndRepeatMarks;
            _dblMarkLength = _pageSetup.SarMarkLength;
            _dblMarkLineWidth = _pageSetup.SarMarkLineWidth;
            // A zero mark length is taken as unset and replaced with 12700 µm, which is 0.5 inch.
            if (_dblMarkLength == 0)
            {
                _dblMarkLength = 12700;
            }
            // A zero line width is replaced with 254 µm, which is 0.01 inch.
            if (_dblMarkLineWidth == 0)
            {
                _dblMarkLineWidth = 254;
            }

            _intStepAndRepeatType = _pageSetup.SarStepAndRepeatType;
            _blnUseSheetSize = _pageSetup.SarUseSheetSize;
            _blnEnableMarks = _pageSetup.SarEnableMarks;
            // The stored queue name is turned into a combo index. This is the reverse of
            // GetRpsQueueNameFromIndex in SaveSettings.
            _intSendFileTo = RpsPageSetupInfo.GetRpsQueueIndexFromName(_pageSetup.SarSendTo);
            _blnChangingUnit = false;

            // Only 0 (manual) and 1 (automatic) are understood; any other stored type falls back
            // to manual.
            if ((_intStepAndRepeatType < 0) ||
                (_intStepAndRepeatType > 1))
            {
                _intStepAndRepeatType = 0;
            }

            // A stored sheet narrower than the job, beyond the 2 µm tolerance, cannot hold even
            // one copy. The width is reset to the job width with one copy at zero offset, so the
            // first validation passes.
            if (_dblSheetWidth < (_dblJobWidth - _intMinCheck))
            {
                _dblSheetWidth = _dblJobWidth;
                _dblHorizontalStartOffset = 0;
                _dblHorizontalRepeat = 1;
            }

            // The same reset is applied vertically: the sheet height becomes the job height, with
            // no offset and one row.
            if (_dblSheetHeight < (_dblJobHeight - _intMinCheck))
            {
                _dblSheetHeight = _dblJobHeight;
                _dblVerticalStartOffset = 0;
                _dblVerticalRepeat = 1;
            }

            // A zero automatic-area size means unset, and it defaults to the job size, which is
            // the smallest value that passes validation.
            if (_dblAutoWidth == 0)
            {
                _dblAutoWidth = _dblJobWidth;
            }
            if (_dblAutoHeight == 0)
            {
                _dblAutoHeight = _dblJobHeight;
            }

            // The job size is shown as text with two decimals, because it is read-only and derived
            // from the file.
            txtJobWidth.Text = string.Format("{0:0.00}", GetValueWithCurrentUnit(_dblJobWidth));
            txtJobHeight.Text = string.Format("{0:0.00}", GetValueWithCurrentUnit(_dblJobHeight));
            // Each Value assignment raises the matching ValueChanged handler. That handler
            // converts the shown value back into the field and refreshes the preview.
            // NumericUpDown throws if a converted value is above its Maximum of 10000.
            numSheetWidth.Value = (decimal)GetValueWithCurrentUnit(_dblSheetWidth);
            numSheetHeight.Value = (decimal)GetValueWithCurrentUnit(_dblSheetHeight);
            numHorizontalOffset.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalStartOffset);
            numVerticalOffset.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalStartOffset);
            // Repeat counts have no unit and go to the controls unchanged. The controls' minimum
            // of 1 rejects a stored repeat of 0.
            numHorizontalRepeat.Value = (decimal)_dblHorizontalRepeat;
            numVerticalRepeat.Value = (decimal)_dblVerticalRepeat;
            numAutoWidth.Value = (decimal)GetValueWithCurrentUnit(_dblAutoWidth);
            numAutoHeight.Value = (decimal)GetValueWithCurrentUnit(_dblAutoHeight);
            numHorizontalGap.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalGap);
            numVerticalGap.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalGap);
            numMarkLength.Value = (decimal)GetValueWithCurrentUnit(_dblMarkLength);
            numMarkLineWidth.Value = (decimal)GetValueWithCurrentUnit(_dblMarkLineWidth);

            // Checking a radio button raises its CheckedChanged handler, which calls
            // ChangeStepAndRepeatType. That enables one group and disables the other; the explicit
            // Enable call here only covers one side.
            if (_intStepAndRepeatType == 1)
            {
                radioAutomaticSetup.Checked = true;
                radioManualSetup.Checked = false;
                EnableAutoStepAndRepeat(true);
            }
            else
            {
                radioAutomaticSetup.Checked = false;
                radioManualSetup.Checked = true;
                EnableManualStepAndRepeat(true);
            }

            // The checkbox handler runs only if the value differs from the current unchecked
            // state. The marks call below is made directly so the mark controls are set either
            // way.
            chkUseSheetSize.Checked = _blnUseSheetSize;
            chkEnableMarks.Checked = _blnEnableMarks;
            EnableStepAndRepeatMarks(_blnEnableMarks);

            // A stored queue index beyond the list selects the first queue instead.
            if (_intSendFileTo < cboSendFileTo.Items.Count)
            {
                cboSendFileTo.SelectedIndex = _intSendFileTo;
            }
            else
            {
                if (cboSendFileTo.Items.Count > 0)
                {
                    cboSendFileTo.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// We save the setting here.
        /// Set e.Cancel to prevent form closing.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // btnOK sets DialogResult to OK, so only an OK close saves. Cancel and the window
            // close button discard the edits, because nothing was written to _pageSetup before
            // this point.
            if ((!e.Cancel) && (DialogResult == DialogResult.OK))
            {
                // A failed save cancels the close, so the user stays in the dialog with the focus
                // already moved to the bad field.
                e.Cancel = !SaveSettings();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Save the dialog's setting to the page setup info. Return false if there is error.
        /// </summary>
        bool SaveSettings()
        {
            // With no page setup there is nothing to write into, and closing is allowed.
            if (_pageSetup == null)
            {
                return true;
            }

            // Validate and assign each value
            // If there's an error, return "false" immediately
            if (!ValidateAllUserInput(true))
            {
                return false;
            }

            //
            // Fill the data using internal value
            //
            _pageSetup.SarSheetWidth = (int)_dblSheetWidth;
            // The fields are doubles in micrometres and are truncated to whole micrometres here,
            // so 254000.9 is stored as 254000.
            _pageSetup.SarSheetHeight = (int)_dblSheetHeight;
            _pageSetup.SarStartHoriOffset = (int)_dblHorizontalStartOffset;
            _pageSetup.SarStartVertOffset = (int)_dblVerticalStartOffset;
            _pageSetup.SarHorizontalRepeat = (int)_dblHorizontalRepeat;
            _pageSetup.SarVerticalRepeat = (int)_dblVerticalRepeat;
            _pageSetup.SarAutoWidth = (int)_dblAutoWidth;
            _pageSetup.SarAutoHeight = (int)_dblAutoHeight;
            _pageSetup.SarHorizontalGap = (int)_dblHorizontalGap;
            _pageSetup.SarVerticalGap = (int)_dblVerticalGap;
            _pageSetup.SarMarkLength = (int)_dblMarkLength;
            _pageSetup.SarMarkLineWidth = (int)_dblMarkLineWidth;

            // The type, flags, mark style and queue are stored as they were set by their control
            // handlers.
            _pageSetup.SarStepAndRepeatType = _intStepAndRepeatType;
            _pageSetup.SarUseSheetSize = _blnUseSheetSize;
            _pageSetup.SarEnableMarks = _blnEnableMarks;
            _pageSetup.SarStepAndRepeatMarks = _intStepAndRepeatMark;
            // The index is turned back into a queue name, the reverse of the lookup in
            // InitPageSetupInfo.
            _pageSetup.SarSendTo = RpsPageSetupInfo.GetRpsQueueNameFromIndex(_intSendFileTo);

            // These four values are not recomputed here. They come from the last
            // DrawStepAndRepeatPreview run, which zeroes them whenever that run found the layout
            // invalid.
            _pageSetup.SarCalHoriRepeat = _intCalHoriRepeat;
            _pageSetup.SarCalVertRepeat = _intCalVertRepeat;
            _pageSetup.SarCalHoriOffset = _intCalHoriOffset;
            _pageSetup.SarCalVertOffset = _intCalVertOffset;

            return true;
        }

        #region Event Handler for pageSetupDisplayCtrl
        private void pageSetupDisplayCtrl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void pageSetupDisplayCtrl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void pageSetupDisplayCtrl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// All drawing is delegated to DrawStepAndRepeatPreview, which also refreshes the computed
        /// repeat values saved on OK. With no thumbnail, nothing is drawn and those values keep
        /// their previous state.
        /// </summary>
        private void pageSetupDisplayCtrl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (_imgPreview != null)
            {
                DrawStepAndRepeatPreview(g);
            }
        }
        #endregion Event Handler for pageSetupDisplayCtrl

        #region Event Handler for Step And Repeat Tab of dialog
        /// <summary>
        /// The handler only acts for the button that became checked. Unchecking the other radio
        /// button also raises CheckedChanged, and that call does nothing.
        /// </summary>
        private void radioManualSetup_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioManualSetup.Checked)
            {
                _intStepAndRepeatType = 0;
                ChangeStepAndRepeatType(_intStepAndRepeatType);
                RefreshPageSetupDisplayCtrl();
            }
        }

        private void radioAutomaticSetup_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioAutomaticSetup.Checked)
            {
                // Type 1 is automatic: repeat counts are computed from the area and gaps during
                // each repaint, rather than taken from the repeat controls.
                _intStepAndRepeatType = 1;
                ChangeStepAndRepeatType(_intStepAndRepeatType);
                RefreshPageSetupDisplayCtrl();
            }
        }
        #endregion

        #region Automatic Setup
        private void chkUseSheetSize_CheckedChanged(object sender, System.EventArgs e)
        {
            // With the box checked, the automatic layout fills the sheet size, and the separate
            // width and height inputs are disabled.
            _blnUseSheetSize = chkUseSheetSize.Checked;
            EnableAutoUseSheetSize(_blnUseSheetSize);
            RefreshPageSetupDisplayCtrl();
        }
        #endregion

        #region Event Handler for Send File To and Units of dialog
        private void cboSendFileTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Stores the raw list position; SaveSettings turns it into a queue name.
            _intSendFileTo = cboSendFileTo.SelectedIndex;
        }

        private void cboUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // An index of -1 or anything other than 0 falls through to inch through the default
            // label.
            switch (cboUnits.SelectedIndex)
            {
                case 0:
                    _curUnit = DrvUserUnit.UnitMM;
                    // ChangeUserSelectUnit rewrites every numeric control in the new unit, and the
                    // preview repaint is suppressed while it does so.
                    ChangeUserSelectUnit(_curUnit);
                    break;
                default:
                case 1:
                    _curUnit = DrvUserUnit.UnitInch;
                    ChangeUserSelectUnit(_curUnit);
                    break;
            }
            // One repaint after the conversion, because the repaints during the conversion
            // returned early.
            RefreshPageSetupDisplayCtrl();
        }
        #endregion

        #region Event Handler for Marks Tab of dialog
        private void chkEnableMarks_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the enabled state changes here. The mark values are checked in
            // ValidateAllUserInput only while this flag is true.
            _blnEnableMarks = chkEnableMarks.Checked;
            EnableStepAndRepeatMarks(_blnEnableMarks);
        }

        private void cboStepAndRepeatMarks_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _intStepAndRepeatMark = cboStepAndRepeatMarks.SelectedIndex;
        }
        #endregion

        #region Event Handler for Step And Repeat Tab of dialog
        /// <summary>
        /// Returns true when the key should be rejected: anything other than a digit, a control key
        /// such as backspace, or '.'. For example, 'a' gives true and '5' gives false.
        /// </summary>
        bool CheckKeyPressNumber(System.Windows.Forms.KeyPressEventArgs e)
        {
            char KeyChar = e.KeyChar;

            if (!((Char.IsDigit(KeyChar)) ||
                (Char.IsControl(KeyChar)) ||
                (KeyChar == '.')))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same as CheckKeyPressNumber but without '.', so only whole numbers can be typed.
        /// </summary>
        bool CheckKeyPressInteger(System.Windows.Forms.KeyPressEventArgs e)
        {
            char KeyChar = e.KeyChar;

            if (!((Char.IsDigit(KeyChar)) ||
                (Char.IsControl(KeyChar))))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unknown types are handled as manual through the default label, matching the clamp in
        /// InitPageSetupInfo.
        /// </summary>
        void ChangeStepAndRepeatType(int sarType)
        {
            switch (sarType)
            {
                default:
                case 0: // manual setup
                    EnableManualStepAndRepeat(true);
                    EnableAutoStepAndRepeat(false);
                    break;
                case 1: // automatic setup
                    EnableManualStepAndRepeat(false);
                    EnableAutoStepAndRepeat(true);
                    break;
            }
        }

        /// <summary>
        /// Enabling the manual group also disables the automatic width and height inputs through
        /// EnableAutoUseSheetSize(true). Disabling it leaves them for EnableAutoStepAndRepeat to
        /// set.
        /// </summary>
        void EnableManualStepAndRepeat(bool flag)
        {
            lblHorizontalRepeat.Enabled = flag;
            numHorizontalRepeat.Enabled = flag;
            lblVerticalRepeat.Enabled = flag;
            numVerticalRepeat.Enabled = flag;
            if (flag)
            {
                EnableAutoUseSheetSize(true);
            }
        }

        /// <summary>
        /// When automatic mode is on, the width and height inputs follow the Use Sheet Size box.
        /// When it is off, they are disabled by passing true.
        /// </summary>
        void EnableAutoStepAndRepeat(bool flag)
        {
            chkUseSheetSize.Enabled = flag;
            if (flag)
            {
                EnableAutoUseSheetSize(chkUseSheetSize.Checked);
            }
            else
            {
                EnableAutoUseSheetSize(true);
            }
        }

        /// <summary>
        /// The flag means "use sheet size", so true disables the width and height inputs and false
        /// enables them.
        /// </summary>
        void EnableAutoUseSheetSize(bool flag)
        {
            lblAutoWidth.Enabled = !flag;
            numAutoWidth.Enabled = !flag;
            lblAutoHeight.Enabled = !flag;
            numAutoHeight.Enabled = !flag;
        }
        #endregion

        #region Event Handler for Marks Tab of dialog
        void EnableStepAndRepeatMarks(bool flag)
        {
            cboStepAndRepeatMarks.Enabled = flag;
            lblMarkLength.Enabled = flag;
            numMarkLength.Enabled = flag;
            lblMarkLineWidth.Enabled = flag;
            numMarkLineWidth.Enabled = flag;
        }
        #endregion

        /// <summary>
        /// Parses with double.Parse in the current culture. On failure it shows the label text
        /// followed by a localized message and returns false.
        /// </summary>
        bool IsValidNumberValue(System.Windows.Forms.TextBox txtBox, System.Windows.Forms.Label lblText)
        {
            string strText = txtBox.Text;

            try
            {
                double tmp = System.Double.Parse(strText);
                return true;
            }
            catch
            {
                // Not a valid number, so alert the user.
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(
                    "Zalnoro.Rps2._PageSetup.RpsStepAndRepeatSetupDlgString",
                    typeof(RpsStepAndRepeatSetupDlg).Assembly);
                MessageBox.Show(this, lblText.Text + " " + rm.GetString("RES_MSG_INVALID_NUMBER"),
                    Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Converts typed text in the current unit to micrometres and rewrites the box with two
        /// decimals. In inches, "1" becomes 25400 and is shown again as "1.00". A text that cannot
        /// be parsed also returns 0, the same as a real zero.
        /// </summary>
        double ValidateUserInputNumber(System.Windows.Forms.TextBox txtBox)
        {
            string strText = txtBox.Text;

            try
            {
                double dblValue = double.Parse(strText);
                double internalValue = GetInternalValueFromUserInput(dblValue, _curUnit);
                txtBox.Text = GetInputStringInUnit(internalValue, _curUnit);

                return internalValue;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Turns micrometres into a two-decimal string in the given unit. For example, 12700 gives
        /// "12.70" in mm and "0.50" in inches.
        /// </summary>
        string GetInputStringInUnit(double dblValue, DrvUserUnit unit)
        {
            double convertValue = 0;
            if (unit == DrvUserUnit.UnitMM)
            {
                convertValue = dblValue / 1000;
            }
            else
            {
                convertValue = dblValue / 25.4 / 1000;
            }

            return string.Format("{0:0.00}", convertValue);
        }

        /// <summary>
        /// Turns a value in the given unit into micrometres: ×1000 for mm, ×25400 for inches.
        /// </summary>
        double GetInternalValueFromUserInput(double dblValue, DrvUserUnit unit)
        {
            double convertValue = 0;
            if (unit == DrvUserUnit.UnitMM)
            {
                convertValue = dblValue * 1000;
            }
            else
            {
                convertValue = dblValue * 25.4 * 1000;
            }

            return convertValue;
        }

        #region Event Handler for Step And Repeat Tab of dialog
        private void numSheetWidth_ValueChanged(object sender, System.EventArgs e)
        {
            // Controls show the current unit, while the field keeps micrometres. The field is
            // updated before the repaint reads it.
            _dblSheetWidth = GetInternalValueFromUserInput((double)numSheetWidth.Value);
            RefreshPageSetupDisplayCtrl();
        }

        private void numSheetHeight_ValueChanged(object sender, System.EventArgs e)
        {
            _dblSheetHeight = GetInternalValueFromUserInput((double)numSheetHeight.Value);
            RefreshPageSetupDisplayCtrl();
        }

        private void numHorizontalRepeat_ValueChanged(object sender, System.EventArgs e)
        {
            // Repeat counts are stored without unit conversion.
            _dblHorizontalRepeat = (double)numHorizontalRepeat.Value;
            RefreshPageSetupDisplayCtrl();
        }

        private void numVerticalRepeat_ValueChanged(object sender, System.EventArgs e)
        {
            _dblVerticalRepeat = (double)numVerticalRepeat.Value;
            RefreshPageSetupDisplayCtrl();
        }
        #endregion

        #region Automatic Setup
        private void numAutoWidth_ValueChanged(object sender, System.EventArgs e)
        {
            _dblAutoWidth = GetInternalValueFromUserInput((double)numAutoWidth.Value);
            RefreshPageSetupDisplayCtrl();
        }

        private void numAutoHeight_ValueChanged(object sender, System.EventArgs e)
        {
            _dblAutoHeight = GetInternalValueFromUserInput((double)numAutoHeight.Value);
            RefreshPageSetupDisplayCtrl();
        }

        private void numHorizontalGap_ValueChanged(object sender, System.EventArgs e)
        {
            _dblHorizontalGap = GetInternalValueFromUserInput((double)numHorizontalGap.Value);
            RefreshPageSetupDisplayCtrl();
        }

        private void numVerticalGap_ValueChanged(object sender, System.EventArgs e)
        {
            _dblVerticalGap = GetInternalValueFromUserInput((double)numVerticalGap.Value);
            RefreshPageSetupDisplayCtrl();
        }
        #endregion

        #region Event Handler for Mark Tab of dialog
        private void numMarkLength_ValueChanged(object sender, System.EventArgs e)
        {
            // Mark values do not affect the preview, so there is no repaint.
            _dblMarkLength = GetInternalValueFromUserInput((double)numMarkLength.Value);
        }

        private void numMarkLineWidth_ValueChanged(object sender, System.EventArgs e)
        {
            _dblMarkLineWidth = GetInternalValueFromUserInput((double)numMarkLineWidth.Value);
        }
        #endregion

        #region Event Handler for Validating of dialog
        private void numSheetWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reading Value makes NumericUpDown parse any typed but uncommitted text first. The
            // self-assignment therefore commits the edit, and ValueChanged updates the field
            // before focus leaves.
            numSheetWidth.Value = numSheetWidth.Value;
        }

        private void numSheetHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numSheetHeight.Value = numSheetHeight.Value;
        }

        private void numHorizontalRepeat_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numHorizontalRepeat.Value = numHorizontalRepeat.Value;
        }

        private void numVerticalRepeat_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numVerticalRepeat.Value = numVerticalRepeat.Value;
        }


        private void numAutoWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numAutoWidth.Value = numAutoWidth.Value;
        }

        private void numAutoHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numAutoHeight.Value = numAutoHeight.Value;
        }

        private void numHorizontalGap_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numHorizontalGap.Value = numHorizontalGap.Value;
        }

        private void numVerticalGap_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numVerticalGap.Value = numVerticalGap.Value;
        }

        private void numMarkLength_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numMarkLength.Value = numMarkLength.Value;
        }

        private void numMarkLineWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numMarkLineWidth.Value = numMarkLineWidth.Value;
        }
        #endregion

        /// <summary>
        /// Converts micrometres into the unit currently selected, for display. In inches, 254000
        /// becomes 10.
        /// </summary>
        double GetValueWithCurrentUnit(double val)
        {
            double convertValue = 0;
            if (_curUnit == DrvUserUnit.UnitMM)
            {
                convertValue = val / 1000;
            }
            else
            {
                convertValue = val / 25.4 / 1000;
            }

            return convertValue;
        }

        /// <summary>
        /// Uses the current unit instead of a parameter, so it must be called after _curUnit has
        /// been set. ChangeUserSelectUnit sets it first for this reason.
        /// </summary>
        double GetInternalValueFromUserInput(double val)
        {
            double convertValue = 0;
            if (_curUnit == DrvUserUnit.UnitMM)
            {
                convertValue = val * 1000;
            }
            else
            {
                convertValue = val * 25.4 * 1000;
            }

            return convertValue;
        }

        /// <summary>
        /// Checks the fields, in micrometres, in a fixed order and stops at the first failure,
        /// using a 2 µm tolerance. bFocus false, as used by the preview, skips the message boxes
        /// and focus changes so a repaint never opens a dialog.
        /// </summary>
        bool ValidateAllUserInput(bool bFocus)
        {
            double dblStepAndRepeatWidth = 0;
            double dblStepAndRepeatHeight = 0;
            double dblActualHorizontalOffset = 0;
            double dblActualVerticalOffset = 0;

            dblActualHorizontalOffset = _dblHorizontalStartOffset;
            dblActualVerticalOffset = _dblVerticalStartOffset;

            // The sheet may be up to 2 µm smaller than the job, which absorbs rounding from
            // converting two-decimal inch values.
            if (_dblSheetWidth < (_dblJobWidth - _intMinCheck))
            {
                if (bFocus) MessageBox.Show(this, "The Sheet Width cannot be smaller than the Job Width!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (bFocus)
                {
                    numSheetWidth.Focus();
                }
                return false;
            }

            if (_dblSheetHeight < (_dblJobHeight - _intMinCheck))
            {
                if (bFocus) MessageBox.Show(this, "The Sheet Height cannot be smaller than the Job Height!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (bFocus)
                {
                    numSheetHeight.Focus();
                }
                return false;
            }

            // Manual mode: the used width is offset + repeat × job + (repeat − 1) × gap. Offset
            // 5000, 3 copies of 50000 and gap 2000 give 159000, which must not exceed the sheet
            // width plus 2.
            if (_intStepAndRepeatType == 0)
            {
                dblStepAndRepeatWidth = dblActualHorizontalOffset + (_dblHorizontalRepeat * _dblJobWidth +
                    (_dblHorizontalRepeat - 1) * _dblHorizontalGap);
                if (dblStepAndRepeatWidth > (_dblSheetWidth + _intMinCheck))
                {
                    if (bFocus) MessageBox.Show(this, "The Horizontal Repeat exceeds the Sheet Width!",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (bFocus)
                    {
                        // Switches to the step-and-repeat tab so the control that is about to be
                        // focused can be seen.
                        tabControlStepAndRepeat.SelectedIndex = TAB_INDEX_SAR;
                        numHorizontalRepeat.Focus();
                    }
                    return false;
                }

                dblStepAndRepeatHeight = dblActualVerticalOffset + (_dblVerticalRepeat * _dblJobHeight +
                    (_dblVerticalRepeat - 1) * _dblVerticalGap);
                if (dblStepAndRepeatHeight > (_dblSheetHeight + _intMinCheck))
                {
                    if (bFocus) MessageBox.Show(this, "The Vertical Repeat exceeds the Sheet Height!",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (bFocus)
                    {
                        tabControlStepAndRepeat.SelectedIndex = TAB_INDEX_SAR;
                        numVerticalRepeat.Focus();
                    }
                    return false;
                }
            }
            else if (_intStepAndRepeatType == 1)
            {
                // Automatic mode with Use Sheet Size checked needs no extra checks, because the
                // sheet checks above already cover it. Otherwise the separate area must hold one
                // copy, with and without the start offset.
                if (!chkUseSheetSize.Checked)
                {
                    if (_dblAutoWidth < (_dblJobWidth - _intMinCheck))
                    {
                        if (bFocus) MessageBox.Show(this, "The Automatic Setup Width cannot be smaller than the Job Width!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (bFocus)
                        {
                            tabControlStepAndRepeat.SelectedIndex = TAB_INDEX_SAR;
                            numAutoWidth.Focus();
                        }
                        return false;
                    }

                    if (_dblAutoHeight < (_dblJobHeight - _intMinCheck))
                    {
                        if (bFocus) MessageBox.Show(this, "The Automatic Setup Height cannot be smaller than the Job Height!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (bFocus)
                        {
                            tabControlStepAndRepeat.SelectedIndex = TAB_INDEX_SAR;
                            numAutoHeight.Focus();
                        }
                        return false;
                    }

                    // This check is stricter than the one for the job width alone whenever the
                    // offset is positive. Both are kept, so a zero offset still reports the
                    // simpler message.
                    if (_dblAutoWidth < (dblActualHorizontalOffset + _dblJobWidth - _intMinCheck))
                    {
                        if (bFocus) MessageBox.Show(this, "The Automatic Setup Width cannot be smaller than the sum of Job Width and Horizontal Offset!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (bFocus)
                        {
                            tabControlStepAndRepeat.SelectedIndex = TAB_INDEX_SAR;
                            numAutoWidth.Focus();
                        }
                        return false;
                    }

                    if (_dblAutoHeight < (dblActualVerticalOffset + _dblJobHeight - _intMinCheck))
                    {
                        if (bFocus) MessageBox.Show(this, "The Automatic Setup Height cannot be smaller than the sum of Job Height and Vertical Offset!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (bFocus)
                        {
                            tabControlStepAndRepeat.SelectedIndex = TAB_INDEX_SAR;
                            numAutoHeight.Focus();
                        }
                        return false;
                    }
                }
            }

            // Mark values are checked only when marks are enabled, so invalid mark values are
            // accepted while marks are off.
            if (_blnEnableMarks)
            {
                if (_dblMarkLength == 0)
                {
                    if (bFocus) MessageBox.Show(this, "Mark Length cannot be zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (bFocus)
                    {
                        tabControlStepAndRepeat.SelectedIndex = TAB_INDEX_MARK;
                        numMarkLength.Focus();
                    }
                    return false;
                }
                else if (_dblMarkLength > 100000)
                {
                    if (bFocus) MessageBox.Show(this, "Mark Length value cannot exceed 100 mm!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (bFocus)
                    {
                        tabControlStepAndRepeat.SelectedIndex = TAB_INDEX_MARK;
                        numMarkLength.Focus();
                    }
                    return false;
                }

                if (_dblMarkLineWidth == 0)
                {
                    if (bFocus) MessageBox.Show(this, "Mark Line Width cannot be zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (bFocus)
                    {
                        tabControlStepAndRepeat.SelectedIndex = TAB_INDEX_MARK;
                        numMarkLineWidth.Focus();
                    }
                    return false;
                }
                else if (_dblMarkLineWidth > 5000)
                {
                    if (bFocus) MessageBox.Show(this, "Mark Line Width value cannot exceed 5 mm!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (bFocus)
                    {
                        tabControlStepAndRepeat.SelectedIndex = TAB_INDEX_MARK;
                        numMarkLineWidth.Focus();
                    }
                    return false;
                }
            }

            return true;
        }

        private void cboStepAndRepeatMarks_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Draw events can come with index -1 when nothing is selected; those, and indexes with
            // no image, are skipped.
            if (e.Index < 0 || e.Index >= imageListCropMarks.Images.Count)
            {
                return;
            }

            DrawComboBox(e, e.Index);
        }

        /// <summary>
        /// Sizes every item to the first crop-mark image, which the designer sets to 64×64.
        /// </summary>
        private void cboStepAndRepeatMarks_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
            // Each item has the height and width of the crop mark images
            e.ItemWidth = imageListCropMarks.Images[0].Width;
            e.ItemHeight = imageListCropMarks.Images[0].Height;
        }

        private void DrawComboBox(System.Windows.Forms.DrawItemEventArgs e, int imageIndex)
        {
            // A disabled combo is painted with a dark gray background, with the image drawn on
            // top, instead of the system colours.
            if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
            {
                e.Graphics.FillRectangle(Brushes.DarkGray, e.Bounds);
                imageListCropMarks.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, imageIndex);
                return;
            }

            // The selected item is painted on white instead of the highlight colour, so the mark
            // image keeps its own colours.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
            }
            else
            {
                e.DrawBackground();
            }

            imageListCropMarks.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, imageIndex);
        }

        void RefreshPageSetupDisplayCtrl()
        {
            // Refresh paints the control synchronously, so the recorded repeat values are updated
            // before this call returns.
            pageSetupDisplayCtrl.Refresh();
        }

        #region Private method for draw preview
        /// <summary>
        /// Scales the sheet and tiles so the larger sheet side spans 80% of the control's smaller
        /// side, then centres the sheet. It also records the repeat counts and pitch in micrometres
        /// for SaveSettings. For a 400×400 control, a 100×50 thumbnail, a 50000×25000 µm job and a
        /// 200000×100000 µm sheet, the sheet is drawn 320×160 at (40,120) with 80×40 tiles.
        /// </summary>
        private void DrawStepAndRepeatPreview(System.Drawing.Graphics g)
        {
            float fltCtrlSize = 0;
            float fltPreviewSize = 0;
            float fltSheetCtrlWidth = 0;
            float fltSheetCtrlHeight = 0;
            float fltSheetCtrlMaxSize = 0;
            double dblScaleRatio = 0;

            double dblSheetWidth = 0;
            double dblSheetHeight = 0;
            double dblHorizontalRepeat = 0;
            double dblVerticalRepeat = 0;

            float fltJobCtrlWidth = 0;
            float fltJobCtrlHeight = 0;
            float fltHorizontalOffsetCtrl = 0;
            float fltVerticalOffsetCtrl = 0;
            float fltHorizontalGapCtrl = 0;
            float fltVerticalGapCtrl = 0;

            float fltCtrlStartX1 = 0;
            float fltCtrlStartY1 = 0;

            float fltJobStartX = 0;
            float fltJobStartY = 0;
            int x;
            int y;

            Pen outlinePen;

            // Skips drawing while ChangeUserSelectUnit rewrites every control, so the preview is
            // not repainted once per control.
            if (_blnChangingUnit)
            {
                return;
            }

            // An invalid layout is shown as a red cross over the control. The recorded values are
            // zeroed, so saving at that point would store zero repeats.
            if (ValidateAllUserInput(false) == false)
            {
                Pen pen = new Pen(Color.Red, 5);
                g.DrawLine(pen, new Point(0, 0), new Point(pageSetupDisplayCtrl.Width, pageSetupDisplayCtrl.Height));
                g.DrawLine(pen, new Point(pageSetupDisplayCtrl.Width, 0), new Point(0, pageSetupDisplayCtrl.Height));
                pen.Dispose();

                _intCalHoriRepeat = 0;
                _intCalVertRepeat = 0;
                _intCalHoriOffset = 0;
                _intCalVertOffset = 0;

                return;
            }

            if (pageSetupDisplayCtrl.Width <= pageSetupDisplayCtrl.Height)
            {
                fltCtrlSize = (float)pageSetupDisplayCtrl.Width;
            }
            else
            {
                fltCtrlSize = (float)pageSetupDisplayCtrl.Height;
            }

            // The preview area is truncated to whole pixels: a 406-pixel side gives 324.
            fltPreviewSize = (int)(fltCtrlSize * _pvSheetSizeRatio);

            // Micrometre sizes are first turned into thumbnail pixels using the thumbnail's pixels
            // per micrometre of job. The job then has exactly the thumbnail's size in these units.
            fltSheetCtrlWidth = (float)(_imgPreview.Width / _dblJobWidth * _dblSheetWidth);
            fltSheetCtrlHeight = (float)(_imgPreview.Height / _dblJobHeight * _dblSheetHeight);
            fltHorizontalOffsetCtrl = (float)(_imgPreview.Width / _dblJobWidth * _dblHorizontalStartOffset);
            fltVerticalOffsetCtrl = (float)(_imgPreview.Height / _dblJobHeight * _dblVerticalStartOffset);
            fltHorizontalGapCtrl = (float)(_imgPreview.Width / _dblJobWidth * _dblHorizontalGap);
            fltVerticalGapCtrl = (float)(_imgPreview.Height / _dblJobHeight * _dblVerticalGap);

            // Automatic mode counts how many copies fit, either in the sheet or in the separate
            // automatic area. Manual mode takes the counts from the repeat fields.
            if (_intStepAndRepeatType == 1)
            {
                if (_blnUseSheetSize)
                {
                    dblSheetWidth = _dblSheetWidth;
                    dblSheetHeight = _dblSheetHeight;
                }
                else
                {
                    dblSheetWidth = _dblAutoWidth;
                    dblSheetHeight = _dblAutoHeight;
                }

                // Calculate the repeat for horizontal
                dblHorizontalRepeat = 0;
                // Counts start positions from the offset in steps of job plus gap, truncated to
                // whole micrometres, while the copy still fits. With sheet 200000, offset 0, job
                // 50000 and gap 10000, copies start at 0, 60000 and 120000; the one at 180000
                // would end at 230000, so the count is 3.
                for (x = (int)_dblHorizontalStartOffset;
                    x < dblSheetWidth; x += (int)(_dblJobWidth + _dblHorizontalGap))
                {
                    if (x + _dblJobWidth - _intMinCheck <= dblSheetWidth)
                    {
                        dblHorizontalRepeat++;
                    }
                }

                // Calculate the repeat for vertical
                dblVerticalRepeat = 0;
                for (y = (int)_dblVerticalStartOffset;
                    y < dblSheetHeight; y += (int)(_dblJobHeight + _dblVerticalGap))
                {
                    if (y + _dblJobHeight - _intMinCheck <= dblSheetHeight)
                    {
                        dblVerticalRepeat++;
                    }
                }
            }
            else
            {
                dblHorizontalRepeat = _dblHorizontalRepeat;
                dblVerticalRepeat = _dblVerticalRepeat;
            }

            // The larger sheet side sets the scale, so the whole sheet fits in the preview square.
            if (fltSheetCtrlWidth >= fltSheetCtrlHeight)
            {
                fltSheetCtrlMaxSize = fltSheetCtrlWidth;
            }
            else
            {
                fltSheetCtrlMaxSize = fltSheetCtrlHeight;
            }

            dblScaleRatio = (double)fltPreviewSize / (double)fltSheetCtrlMaxSize;

            // Despite their names, these are the scaled sheet size and the scaled start offset of
            // the first copy.
            fltJobCtrlWidth = (float)(fltSheetCtrlWidth * dblScaleRatio);
            fltJobCtrlHeight = (float)(fltSheetCtrlHeight * dblScaleRatio);
            fltJobStartX = (float)(fltHorizontalOffsetCtrl * dblScaleRatio);
            fltJobStartY = (float)(fltVerticalOffsetCtrl * dblScaleRatio);

            // Centres the sheet rectangle in the control; each tile position is measured from this
            // corner.
            fltCtrlStartX1 = (pageSetupDisplayCtrl.Width - fltJobCtrlWidth) / 2;
            fltCtrlStartY1 = (pageSetupDisplayCtrl.Height - fltJobCtrlHeight) / 2;

            //
            // draw the border of the sheet
            //
            Pen pen1 = new Pen(Color.Blue);
            pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // The rectangle is pushed one pixel outward so the dashed border does not cover the
            // edge of the tiles.
            g.DrawRectangle(pen1,
                fltCtrlStartX1 - 1,
                fltCtrlStartY1 - 1,
                fltJobCtrlWidth + 1,
                fltJobCtrlHeight + 1);

            pen1.Dispose();

            // Draw the preview job
            float fltJobWidth;
            float fltJobHeight;
            float fltHorizontalGap;
            float fltVerticalGap;
            float fltJobStartX1;
            float fltJobStartY1;

            // The tile size comes from the thumbnail, scaled and truncated to whole pixels, so
            // tiles can fall slightly short of exact scale.
            fltJobWidth = (int)(_imgPreview.Width * dblScaleRatio);
            fltJobHeight = (int)(_imgPreview.Height * dblScaleRatio);
            fltHorizontalGap = (float)(fltHorizontalGapCtrl * dblScaleRatio);
            fltVerticalGap = (float)(fltVerticalGapCtrl * dblScaleRatio);

            outlinePen = new Pen(Color.Red);
            outlinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            for (y = 0; y < (int)dblVerticalRepeat; ++y)
            {
                for (x = 0; x < (int)dblHorizontalRepeat; ++x)
                {
                    // A tile's corner is the sheet corner, plus the offset, plus the column or row
                    // index times (tile + gap).
                    fltJobStartX1 = fltCtrlStartX1 + fltJobStartX + x * (fltJobWidth + fltHorizontalGap);
                    fltJobStartY1 = fltCtrlStartY1 + fltJobStartY + y * (fltJobHeight + fltVerticalGap);

                    g.DrawImage(_imgPreview, fltJobStartX1, fltJobStartY1, fltJobWidth, fltJobHeight);

                    g.DrawRectangle(outlinePen,
                        fltJobStartX1 - 1,
                        fltJobStartY1 - 1,
                        fltJobWidth + 1,
                        fltJobHeight + 1);

                }
            }
            outlinePen.Dispose();

            // Kept for SaveSettings: the repeat counts as drawn, and the pitch between copy starts
            // in micrometres, so a 50000 job with a 2000 gap gives 52000.
            _intCalHoriRepeat = (int)dblHorizontalRepeat;
            _intCalVertRepeat = (int)dblVerticalRepeat;
            _intCalHoriOffset = (int)(_dblJobWidth + _dblHorizontalGap);
            _intCalVertOffset = (int)(_dblJobHeight + _dblVerticalGap);
        }
        #endregion

        #region Unit
        /// <summary>
        /// _curUnit is set before any control is updated. Each Value assignment raises
        /// ValueChanged, which converts the new display back with the new unit, so every field
        /// returns to about the same micrometre value.
        /// </summary>
        void ChangeUserSelectUnit(DrvUserUnit unit)
        {
            _curUnit = unit;
            // The flag makes every repaint triggered during this rewrite return at once; the
            // caller repaints afterwards.
            _blnChangingUnit = true;
            txtJobWidth.Text = string.Format("{0:0.00}", GetValueWithCurrentUnit(_dblJobWidth));
            txtJobHeight.Text = string.Format("{0:0.00}", GetValueWithCurrentUnit(_dblJobHeight));
            numSheetWidth.Value = (decimal)GetValueWithCurrentUnit(_dblSheetWidth);
            numSheetHeight.Value = (decimal)GetValueWithCurrentUnit(_dblSheetHeight);

            numAutoWidth.Value = (decimal)GetValueWithCurrentUnit(_dblAutoWidth);
            numAutoHeight.Value = (decimal)GetValueWithCurrentUnit(_dblAutoHeight);
            numHorizontalGap.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalGap);
            numVerticalGap.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalGap);

            numMarkLength.Value = (decimal)GetValueWithCurrentUnit(_dblMarkLength);
            numMarkLineWidth.Value = (decimal)GetValueWithCurrentUnit(_dblMarkLineWidth);
            numHorizontalOffset.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalStartOffset);
            numVerticalOffset.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalStartOffset);

            // The repeat controls are not touched here because they have no unit.
            _blnChangingUnit = false;
        }
        #endregion

        private void numHorizontalOffset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numHorizontalOffset.Value = numHorizontalOffset.Value;
        }

        private void numHorizontalOffset_ValueChanged(object sender, System.EventArgs e)
        {
            // The start offset moves the first copy in both modes and enters both validation
            // branches.
            _dblHorizontalStartOffset = GetInternalValueFromUserInput((double)numHorizontalOffset.Value);
            RefreshPageSetupDisplayCtrl();
        }

        private void numVerticalOffset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            numVerticalOffset.Value = numVerticalOffset.Value;
        }

        private void numVerticalOffset_ValueChanged(object sender, System.EventArgs e)
        {
            _dblVerticalStartOffset = GetInternalValueFromUserInput((double)numVerticalOffset.Value);
            RefreshPageSetupDisplayCtrl();
        }

        /// <summary>
        /// Restores a single copy with no offset on a sheet the size of the job, in manual mode,
        /// and restores the default mark sizes. Each assignment goes through the normal change
        /// handlers, so the fields and the preview follow. The unit, queue, Use Sheet Size and mark
        /// style keep their current values.
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            // step&repeat
            numSheetWidth.Value = (decimal)GetValueWithCurrentUnit(_dblJobWidth);
            numSheetHeight.Value = (decimal)GetValueWithCurrentUnit(_dblJobHeight);
            numHorizontalOffset.Value = new decimal(0);
            numVerticalOffset.Value = new decimal(0);

            // Checking manual fires its handler, which switches the enabled groups and sets the
            // type to 0.
            radioManualSetup.Checked = true;
            numHorizontalRepeat.Value = new decimal(1);
            numVerticalRepeat.Value = new decimal(1);

            // auto setup
            numAutoWidth.Value = (decimal)GetValueWithCurrentUnit(_dblJobWidth);
            numAutoHeight.Value = (decimal)GetValueWithCurrentUnit(_dblJobHeight);
            numHorizontalGap.Value = new decimal(0);
            numVerticalGap.Value = new decimal(0);

            // mark
            chkEnableMarks.Checked = false;
            // These are the same defaults, 12700 µm and 254 µm, that InitPageSetupInfo uses for
            // zero values, shown in the current unit.
            numMarkLength.Value = (decimal)GetValueWithCurrentUnit(12700);
            numMarkLineWidth.Value = (decimal)GetValueWithCurrentUnit(254);
        }

        #region instance variable

        System.Windows.Forms.Panel pnlPageSetupDisplay;

        /// <summary>
        /// Created in InitDialogItems, and used by every handler that refreshes the preview.
        /// </summary>
        RpsPageSetupCtrl pageSetupDisplayCtrl;

        /// <summary>
        /// Supplies the job's pixel size and resolutions; read only in InitPageSetupInfo.
        /// </summary>
        HeldJobInfo _jobInfo;
        RpsPageSetupInfo _pageSetup;
        /// <summary>
        /// Thumbnail of the job files; its pixel size sets the scale of the whole preview.
        /// </summary>
        Image _imgPreview;
        /// <summary>
        /// The share of the control's smaller side taken by the sheet's larger side.
        /// </summary>
        double _pvSheetSizeRatio = 0.8;

        /// <summary>
        /// Sizes, offsets and gaps in micrometres; the repeat counts are plain numbers held as
        /// doubles.
        /// </summary>
        double _dblJobWidth;
        double _dblJobHeight;
        double _dblSheetWidth;
        double _dblSheetHeight;
        double _dblHorizontalStartOffset;
        double _dblVerticalStartOffset;
        double _dblHorizontalRepeat;
        double _dblVerticalRepeat;
        double _dblAutoWidth;
        double _dblAutoHeight;
        double _dblHorizontalGap;
        double _dblVerticalGap;
        double _dblMarkLength;
        double _dblMarkLineWidth;
        /// <summary>
        /// 0 means manual, 1 means automatic.
        /// </summary>
        int _intStepAndRepeatType;
        bool _blnUseSheetSize;
        bool _blnEnableMarks;
        int _intStepAndRepeatMark;
        int _intSendFileTo;
        /// <summary>
        /// Computed by the last preview paint and copied into the page setup on OK.
        /// </summary>
        int _intCalHoriRepeat;
        int _intCalVertRepeat;
        int _intCalHoriOffset;
        int _intCalVertOffset;

        /// <summary>
        /// Tolerance in micrometres used in every size comparison and in the fit test when copies
        /// are counted.
        /// </summary>
        int _intMinCheck = 2;	// We quantized the value into 0.002

        /// <summary>
        /// The 1000 factor written out in the conversion methods.
        /// </summary>
        const int INTERNAL_UNIT = 1000;   // internally, we use micrometers.

        // Dlg tab page index
        const int TAB_INDEX_SAR = 0;
        const int TAB_INDEX_MARK = 1;

        // Dlg unit index
        const int INDEX_UNIT_MM = 0;
        const int INDEX_UNIT_INCH = 1;

        /// <summary>
        /// The unit shown in the controls; every conversion between display values and micrometres
        /// uses it.
        /// </summary>
        DrvUserUnit _curUnit;
        /// <summary>
        /// True only inside ChangeUserSelectUnit; while set, preview painting returns early.
        /// </summary>
        bool _blnChangingUnit;
        #endregion

        #region Designer Generated Control List
        private System.Windows.Forms.GroupBox groupJobSize;
        private System.Windows.Forms.TextBox txtJobHeight;
        private System.Windows.Forms.Label lblJobHeight;
        private System.Windows.Forms.TextBox txtJobWidth;
        private System.Windows.Forms.Label lblJobWidth;
        private System.Windows.Forms.TabControl tabControlStepAndRepeat;
        private System.Windows.Forms.TabPage tabPageStepAndRepeat;
        private System.Windows.Forms.TabPage tabPageMarks;
        private System.Windows.Forms.RadioButton radioManualSetup;
        private System.Windows.Forms.RadioButton radioAutomaticSetup;
        private System.Windows.Forms.Label lblVerticalRepeat;
        private System.Windows.Forms.Label lblHorizontalRepeat;
        private System.Windows.Forms.CheckBox chkUseSheetSize;
        private System.Windows.Forms.Label lblAutoHeight;
        private System.Windows.Forms.Label lblAutoWidth;
        private System.Windows.Forms.Label lblVerticalGap;
        private System.Windows.Forms.Label lblHorizontalGap;
        private System.Windows.Forms.ComboBox cboStepAndRepeatMarks;
        private System.Windows.Forms.Label lblMarkLength;
        private System.Windows.Forms.Label lblSendFileTo;
        private System.Windows.Forms.ComboBox cboSendFileTo;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.ComboBox cboUnits;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMarkLineWidth;
        private System.Windows.Forms.CheckBox chkEnableMarks;
        private System.Windows.Forms.NumericUpDown numVerticalRepeat;
        private System.Windows.Forms.NumericUpDown numAutoWidth;
        private System.Windows.Forms.NumericUpDown numAutoHeight;
        private System.Windows.Forms.NumericUpDown numHorizontalGap;
        private System.Windows.Forms.NumericUpDown numVerticalGap;
        private System.Windows.Forms.NumericUpDown numMarkLength;
        private System.Windows.Forms.NumericUpDown numMarkLineWidth;

        private System.Windows.Forms.NumericUpDown numHorizontalRepeat;
        private System.Windows.Forms.ImageList imageListCropMarks;
        private System.Windows.Forms.Label lblSheetWidth;
        private System.Windows.Forms.NumericUpDown numSheetWidth;
        private System.Windows.Forms.Label lblSheetHeight;
        private System.Windows.Forms.NumericUpDown numSheetHeight;
        private System.Windows.Forms.Label lblHorizontalOffset;
        private System.Windows.Forms.Label lblVerticalOffset;
        private System.Windows.Forms.NumericUpDown numHorizontalOffset;
        private System.Windows.Forms.NumericUpDown numVerticalOffset;
        private System.Windows.Forms.Button btnReset;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
