using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Text;

using Zalnoro.RasterFileUtility;
using Zalnoro.Rps2;
using Zalnoro.Rps2.NorteRo;

namespace Zalnoro.Rps2 {
	/// <summary>
	/// Summary description for RpsPageSetupDlg.
	/// </summary>
	public class RpsPageSetupDlg : Form {
		#region _Constants_

		/// <summary>
		/// Every internal length is this many units per millimetre, so a control value in mm is
		/// multiplied by 1000 and a value in inches by 25.4 × 1000. For example, 0.5 inch becomes
		/// 12700.
		/// </summary>
		private const int INTERNAL_UNIT = 1000;	// microns
		/// <summary>
		/// MouseUp accepts a new crop drag only when the pointer moved more than this many pixels
		/// on both axes. A drag of 5 pixels or less in either direction is discarded.
		/// </summary>
		private const int MIN_MOUSE_MOVE = 5;	// 5 pixels

		// zero-base index value of tab pages
		private const int TAB_INDEX_PAGE_CROPPING = 0;
		/// <summary>
		/// ValidateAllUserInput uses these indices to bring the right tab to the front before it
		/// focuses the control that holds the invalid value.
		/// </summary>
		private const int TAB_INDEX_CROP_MARK = 1;

		// zero-base index value of unit combo box
		private const int INDEX_UNIT_MM = 0;
		/// <summary>
		/// These indices follow the order in which InitDialogItems adds "mm" and "inch".
		/// cboUnits_SelectedIndexChanged also compares SelectedIndex with (int)_curUnit, so the
		/// code relies on DrvUserUnit's mm and inch values matching these indices.
		/// </summary>
		private const int INDEX_UNIT_INCH = 1;

		#endregion

		#region _UserInterface_

		/// <summary>
		/// OK carries DialogResult.OK, which is what makes OnClosing run SaveSettings. Cancel
		/// closes without saving anything.
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblSendFileTo;
		private System.Windows.Forms.ComboBox cboSendFileTo;
		private System.Windows.Forms.Label lblUnits;
		private System.Windows.Forms.ComboBox cboUnits;
		private System.Windows.Forms.Panel pnlPageSetupDisplay;
		private System.Windows.Forms.ImageList imageListCropMarks;
		private System.Windows.Forms.Label lblJobWidth;
		/// <summary>
		/// The read-only job width and height boxes are rewritten from _dblJobWidth and
		/// _dblJobHeight whenever the unit changes.
		/// </summary>
		private System.Windows.Forms.TextBox txtJobWidth;
		private System.Windows.Forms.Label lblJobHeight;
		private System.Windows.Forms.TextBox txtJobHeight;
		private System.Windows.Forms.TabControl tabControlPageCropping;
		private System.Windows.Forms.TabPage tabPagePageCropping;
		private System.Windows.Forms.TabPage tabPageCropMarks;
		/// <summary>
		/// The four crop inputs hold values in the current display unit with two decimal places,
		/// from -10000 to 10000. Each ValueChanged handler converts the value to microns and moves
		/// the preview rectangle.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numCropTop;
		private System.Windows.Forms.NumericUpDown numCropBottom;
		private System.Windows.Forms.NumericUpDown numCropLeft;
		private System.Windows.Forms.NumericUpDown numCropRight;
		private System.Windows.Forms.Label lblCropTop;
		private System.Windows.Forms.Label lblCropBottom;
		private System.Windows.Forms.Label lblCropLeft;
		private System.Windows.Forms.Label lblCropRight;
		private System.Windows.Forms.CheckBox chkCropMarks;
		private System.Windows.Forms.ComboBox cboCropMarks;
		private System.Windows.Forms.Label lblBleedSettings;
		private System.Windows.Forms.Label lblBleedTop;
		private System.Windows.Forms.Label lblBleedBottom;
		private System.Windows.Forms.Label lblBleedLeft;
		private System.Windows.Forms.Label lblBleedRight;
		private System.Windows.Forms.Label lblMarkLength;
		private System.Windows.Forms.NumericUpDown numMarkLength;
		private System.Windows.Forms.Label lblMarkLineWidth;
		private System.Windows.Forms.NumericUpDown numMarkLineWidth;
		/// <summary>
		/// The bleed inputs have a minimum of 0 (the designer sets only a maximum). Their
		/// ValueChanged handlers store microns and do not repaint the preview.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numBleedTop;
		private System.Windows.Forms.NumericUpDown numBleedBottom;
		private System.Windows.Forms.NumericUpDown numBleedLeft;
		private System.Windows.Forms.NumericUpDown numBleedRight;
		private System.Windows.Forms.GroupBox groupJobSize;
		private System.Windows.Forms.GroupBox groupRotation;
		private System.Windows.Forms.Label lblRotation;
		private System.Windows.Forms.ComboBox cboRotation;
		private System.Windows.Forms.Label lblCropWidth;
		/// <summary>
		/// The crop width and height boxes show the job size minus the two opposite crops,
		/// refreshed by UpdateCropSizeInfo.
		/// </summary>
		private System.Windows.Forms.TextBox txtCropWidth;
		private System.Windows.Forms.Label lblCropHeight;
		private System.Windows.Forms.TextBox txtCropHeight;
		private System.Windows.Forms.Button btnReset;
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		#endregion

		#region _Fields_

		/// <summary>
		/// Created in InitDialogItems rather than by the designer, and docked to fill
		/// pnlPageSetupDisplay. All preview painting and crop mouse handling goes through this
		/// control's events.
		/// </summary>
		private RpsPageSetupCtrl pageSetupDisplayCtrl;
		/// <summary>
		/// Built from the first raster file only. It supplies the job's pixel size and its
		/// horizontal and vertical resolutions, which every micron-to-pixel conversion here uses.
		/// </summary>
		private HeldJobInfo _jobInfo = null;					// information of job to set up
		/// <summary>
		/// The caller's settings object. InitPageSetupInfo reads it without a null check, so the
		/// constructor needs a real instance. SaveSettings writes back to it only after OK and
		/// successful validation.
		/// </summary>
		private RpsPageSetupInfo _pageSetup = null;				// page setup info
		/// <summary>
		/// The thumbnail size in pixels sets the preview layout, the scale ratios and the
		/// pixel-to-micron conversions of the crop rectangle.
		/// </summary>
		private Image _imgPreview = null;						// preview image
		bool bMouseClick = false;

		/// <summary>
		/// When false, dragging on the preview draws a new rectangle. When true, dragging moves an
		/// edge or corner of _cropRect. Paint resets it from IsPageCroppingEnabled whenever no new
		/// rectangle is being drawn.
		/// </summary>
		bool _bEnableCropping = false;		// true if page cropping is enable
		/// <summary>
		/// True only from MouseDown to MouseUp while a new rectangle is being rubber-banded in
		/// "draw" mode.
		/// </summary>
		bool _bDoingCropping = false;		// true if doing page cropping
		/// <summary>
		/// The start, end and current points are client pixels of pageSetupDisplayCtrl, not image
		/// pixels. _originPoint must be subtracted to get a position on the thumbnail.
		/// </summary>
		Point _startPoint = new Point();	// start point of page cropping area
		Point _endPoint = new Point();		// end point of page cropping area
		Point _curPoint = new Point();		// current cursor position
		/// <summary>
		/// Crop rectangle in control client pixels, origin offset included. MouseUp and
		/// UpdateDisplayCropValue rebuild it.
		/// </summary>
		Rectangle _cropRect = new Rectangle();	// page cropping rectangle
		/// <summary>
		/// Top-left corner of the thumbnail after it is centred in the control. Paint and
		/// CalculatePreviewOriginPoint both recompute it, and the crop conversions subtract it.
		/// </summary>
		Point _originPoint = new Point();		// original point of preview image

		/// <summary>
		/// Job pixels per thumbnail pixel. For example, a job 4000 px wide with a 400 px thumbnail
		/// gives 10, so a 15-pixel offset on screen is 150 job pixels.
		/// </summary>
		double _scaleRatioX;				// zoom ratio x
		double _scaleRatioY;				// zoom ratio y

		/// <summary>
		/// Which edge or corner the current drag moves. A corner updates both of its adjacent crop
		/// lines in MouseDown, MouseMove, MouseUp and Paint.
		/// </summary>
		private enum MoveCursorIndex {
			None = 0,
			Top = 1,
			Right = 2,
			Bottom = 3,
			Left = 4,
			TopLeft,
			TopRight,
			BottomLeft,
			BottomRight,
		}
		
		// true if user is moving one of the line/corner rectangles.
		bool _bMoveCropping = false;
		/// <summary>
		/// Provisional edge positions in control pixels while an edge is dragged. Paint draws them
		/// as full-length guide lines, and they are copied into _cropRect only on MouseUp.
		/// </summary>
		int _cropLineTop;		// top coordinate value of crop line
		int _cropLineRight;		// right coordinate value of crop line
		int _cropLineBottom;	// bottom coordinate value of crop line		 
		int _cropLineLeft;		// left coordinate value of crop line

		// page setup information
		double _dblCropLeft;		// crop left value
		double _dblCropRight;		// crop right value
		double _dblCropTop;			// crop top value
		double _dblCropBottom;		// crop bottom value

		/// <summary>
		/// Bleed per side in microns. InitPageSetupInfo clamps negative stored values to 0.
		/// </summary>
		double _dblBleedLeft;		// bleed left value
		double _dblBleedRight;		// bleed right value
		double _dblBleedTop;		// bleed top value
		double _dblBleedBottom;		// bleed bottom value

		/// <summary>
		/// Job size in microns, derived from the pixel count and resolution in InitPageSetupInfo,
		/// and used as the upper bound for crop validation.
		/// </summary>
		double _dblJobWidth;		// job width
		double _dblJobHeight;		// job height

		/// <summary>
		/// Mirrors chkCropMarks. The mark-length and line-width checks in ValidateAllUserInput run
		/// only while this is true.
		/// </summary>
		bool _blnEnableMarks;		// true if using crop/registration marks
		int _intCropMark;			// selected crop mark
		double _dblMarkLength;		// length of crop/reg mark line
		double _dblMarkLineWidth;	// line width of crop/reg mark

		/// <summary>
		/// Rotation in degrees, limited by cboRotation_SelectedIndexChanged to 0, 90, 180 or 270.
		/// Any other value is drawn and converted as 0.
		/// </summary>
		int _intRotation;
		/// <summary>
		/// Position in cboSendFileTo. SaveSettings turns it back into a queue name with
		/// GetRpsQueueNameFromIndex.
		/// </summary>
		int _intSendFileTo;
		int _intBackupFileTo;

		private enum SelectUnit {
			MM = 0,
			Inch = 1,
		}

		string _units;
		/// <summary>
		/// Selects the conversion in GetValueWithCurrentUnit and GetInternalValueFromUserInput.
		/// InitDialogItems starts it as inch.
		/// </summary>
		DrvUserUnit _curUnit;			// current unit user selected

		/// <summary>
		/// Set true only while ChangeUserSelectUnit rewrites every numeric control in the new unit.
		/// </summary>
		bool _blnChangingUnit = false;	// true if changing unit

		/// <summary>
		/// Set by MouseDown's hit test. MouseMove, MouseUp and Paint read it.
		/// </summary>
		private MoveCursorIndex _curMoveCursor;	// line/corner currently moved by user

		#endregion

		#region _Constructor_Destructor_

		/// <summary>
		/// rasterFilePath must contain at least one element: job info comes from element 0 only,
		/// while the thumbnail is built from the whole array. InitDialogItems has to run before
		/// InitPageSetupInfo, because the latter sizes the preview with pageSetupDisplayCtrl and
		/// checks cboCropMarks and cboSendFileTo item counts.
		/// </summary>
		public RpsPageSetupDlg(String[] rasterFilePath, RpsPageSetupInfo pageSetup) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The reference is kept, not copied, so SaveSettings changes the caller's object
			// directly.
			_pageSetup = pageSetup;

			// it is possible that HeldJobInfo is null if RasterFileInfo() ctor fails.
			_jobInfo = new HeldJobInfo(new RasterFileInfo(rasterFilePath[0]));

			// instantiate image preview
			_imgPreview = GCThumbnailUtility.GetThumbnailFromFiles(rasterFilePath);
			// initialize dialog items
			InitDialogItems();
			// initialize page setup info
			InitPageSetupInfo();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Only managed components such as the image list are released here. _imgPreview is not
			// disposed in this method.
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region _Windows_Form_Designer_generated_code_
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RpsPageSetupDlg));
			this.pnlPageSetupDisplay = new System.Windows.Forms.Panel();
			this.lblSendFileTo = new System.Windows.Forms.Label();
			this.cboSendFileTo = new System.Windows.Forms.ComboBox();
			this.lblUnits = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cboUnits = new System.Windows.Forms.ComboBox();
			this.imageListCropMarks = new System.Windows.Forms.ImageList(this.components);
			this.groupJobSize = new System.Windows.Forms.GroupBox();
			this.txtJobHeight = new System.Windows.Forms.TextBox();
			this.lblJobHeight = new System.Windows.Forms.Label();
			this.txtJobWidth = new System.Windows.Forms.TextBox();
			this.lblJobWidth = new System.Windows.Forms.Label();
			this.tabControlPageCropping = new System.Windows.Forms.TabControl();
			this.tabPagePageCropping = new System.Windows.Forms.TabPage();
			this.txtCropHeight = new System.Windows.Forms.TextBox();
			this.lblCropHeight = new System.Windows.Forms.Label();
			this.txtCropWidth = new System.Windows.Forms.TextBox();
			this.lblCropWidth = new System.Windows.Forms.Label();
			this.numCropRight = new System.Windows.Forms.NumericUpDown();
			this.lblCropRight = new System.Windows.Forms.Label();
			this.numCropLeft = new System.Windows.Forms.NumericUpDown();
			this.lblCropLeft = new System.Windows.Forms.Label();
			this.numCropBottom = new System.Windows.Forms.NumericUpDown();
			this.lblCropBottom = new System.Windows.Forms.Label();
			this.numCropTop = new System.Windows.Forms.NumericUpDown();
			this.lblCropTop = new System.Windows.Forms.Label();
			this.tabPageCropMarks = new System.Windows.Forms.TabPage();
			this.numBleedRight = new System.Windows.Forms.NumericUpDown();
			this.numBleedLeft = new System.Windows.Forms.NumericUpDown();
			this.numBleedBottom = new System.Windows.Forms.NumericUpDown();
			this.numBleedTop = new System.Windows.Forms.NumericUpDown();
			this.numMarkLineWidth = new System.Windows.Forms.NumericUpDown();
			this.numMarkLength = new System.Windows.Forms.NumericUpDown();
			this.lblMarkLineWidth = new System.Windows.Forms.Label();
			this.lblMarkLength = new System.Windows.Forms.Label();
			this.lblBleedRight = new System.Windows.Forms.Label();
			this.lblBleedLeft = new System.Windows.Forms.Label();
			this.lblBleedBottom = new System.Windows.Forms.Label();
			this.lblBleedTop = new System.Windows.Forms.Label();
			this.lblBleedSettings = new System.Windows.Forms.Label();
			this.cboCropMarks = new System.Windows.Forms.ComboBox();
			this.chkCropMarks = new System.Windows.Forms.CheckBox();
			this.groupRotation = new System.Windows.Forms.GroupBox();
			this.cboRotation = new System.Windows.Forms.ComboBox();
			this.lblRotation = new System.Windows.Forms.Label();
			this.btnReset = new System.Windows.Forms.Button();
			this.groupJobSize.SuspendLayout();
			this.tabControlPageCropping.SuspendLayout();
			this.tabPagePageCropping.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCropRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCropLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCropBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCropTop)).BeginInit();
			this.tabPageCropMarks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBleedRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBleedLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBleedBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBleedTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarkLineWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarkLength)).BeginInit();
			this.groupRotation.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPageSetupDisplay
			// 
			this.pnlPageSetupDisplay.AccessibleDescription = ((string)(resources.GetObject("pnlPageSetupDisplay.AccessibleDescription")));
			this.pnlPageSetupDisplay.AccessibleName = ((string)(resources.GetObject("pnlPageSetupDisplay.AccessibleName")));
			this.pnlPageSetupDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlPageSetupDisplay.Anchor")));
			this.pnlPageSetupDisplay.AutoScroll = ((bool)(resources.GetObject("pnlPageSetupDisplay.AutoScroll")));
			this.pnlPageSetupDisplay.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlPageSetupDisplay.AutoScrollMargin")));
			this.pnlPageSetupDisplay.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlPageSetupDisplay.AutoScrollMinSize")));
			this.pnlPageSetupDisplay.BackColor = System.Drawing.SystemColors.Window;
			this.pnlPageSetupDisplay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlPageSetupDisplay.BackgroundImage")));
			this.pnlPageSetupDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPageSetupDisplay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlPageSetupDisplay.Dock")));
			this.pnlPageSetupDisplay.Enabled = ((bool)(resources.GetObject("pnlPageSetupDisplay.Enabled")));
			this.pnlPageSetupDisplay.Font = ((System.Drawing.Font)(resources.GetObject("pnlPageSetupDisplay.Font")));
			this.pnlPageSetupDisplay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlPageSetupDisplay.ImeMode")));
			this.pnlPageSetupDisplay.Location = ((System.Drawing.Point)(resources.GetObject("pnlPageSetupDisplay.Location")));
			this.pnlPageSetupDisplay.Name = "pnlPageSetupDisplay";
			this.pnlPageSetupDisplay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlPageSetupDisplay.RightToLeft")));
			this.pnlPageSetupDisplay.Size = ((System.Drawing.Size)(resources.GetObject("pnlPageSetupDisplay.Size")));
			this.pnlPageSetupDisplay.TabIndex = ((int)(resources.GetObject("pnlPageSetupDisplay.TabIndex")));
			this.pnlPageSetupDisplay.Text = resources.GetString("pnlPageSetupDisplay.Text");
			this.pnlPageSetupDisplay.Visible = ((bool)(resources.GetObject("pnlPageSetupDisplay.Visible")));
			// 
			// lblSendFileTo
			// 
			this.lblSendFileTo.AccessibleDescription = ((string)(resources.GetObject("lblSendFileTo.AccessibleDescription")));
			this.lblSendFileTo.AccessibleName = ((string)(resources.GetObject("lblSendFileTo.AccessibleName")));
			this.lblSendFileTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSendFileTo.Anchor")));
			this.lblSendFileTo.AutoSize = ((bool)(resources.GetObject("lblSendFileTo.AutoSize")));
			this.lblSendFileTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSendFileTo.Dock")));
			this.lblSendFileTo.Enabled = ((bool)(resources.GetObject("lblSendFileTo.Enabled")));
			this.lblSendFileTo.Font = ((System.Drawing.Font)(resources.GetObject("lblSendFileTo.Font")));
			this.lblSendFileTo.Image = ((System.Drawing.Image)(resources.GetObject("lblSendFileTo.Image")));
			this.lblSendFileTo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSendFileTo.ImageAlign")));
			this.lblSendFileTo.ImageIndex = ((int)(resources.GetObject("lblSendFileTo.ImageIndex")));
			this.lblSendFileTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSendFileTo.ImeMode")));
			this.lblSendFileTo.Location = ((System.Drawing.Point)(resources.GetObject("lblSendFileTo.Location")));
			this.lblSendFileTo.Name = "lblSendFileTo";
			this.lblSendFileTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSendFileTo.RightToLeft")));
			this.lblSendFileTo.Size = ((System.Drawing.Size)(resources.GetObject("lblSendFileTo.Size")));
			this.lblSendFileTo.TabIndex = ((int)(resources.GetObject("lblSendFileTo.TabIndex")));
			this.lblSendFileTo.Text = resources.GetString("lblSendFileTo.Text");
			this.lblSendFileTo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSendFileTo.TextAlign")));
			this.lblSendFileTo.Visible = ((bool)(resources.GetObject("lblSendFileTo.Visible")));
			// 
			// cboSendFileTo
			// 
			this.cboSendFileTo.AccessibleDescription = ((string)(resources.GetObject("cboSendFileTo.AccessibleDescription")));
			this.cboSendFileTo.AccessibleName = ((string)(resources.GetObject("cboSendFileTo.AccessibleName")));
			this.cboSendFileTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboSendFileTo.Anchor")));
			this.cboSendFileTo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboSendFileTo.BackgroundImage")));
			this.cboSendFileTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboSendFileTo.Dock")));
			this.cboSendFileTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSendFileTo.Enabled = ((bool)(resources.GetObject("cboSendFileTo.Enabled")));
			this.cboSendFileTo.Font = ((System.Drawing.Font)(resources.GetObject("cboSendFileTo.Font")));
			this.cboSendFileTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboSendFileTo.ImeMode")));
			this.cboSendFileTo.IntegralHeight = ((bool)(resources.GetObject("cboSendFileTo.IntegralHeight")));
			this.cboSendFileTo.ItemHeight = ((int)(resources.GetObject("cboSendFileTo.ItemHeight")));
			this.cboSendFileTo.Location = ((System.Drawing.Point)(resources.GetObject("cboSendFileTo.Location")));
			this.cboSendFileTo.MaxDropDownItems = ((int)(resources.GetObject("cboSendFileTo.MaxDropDownItems")));
			this.cboSendFileTo.MaxLength = ((int)(resources.GetObject("cboSendFileTo.MaxLength")));
			this.cboSendFileTo.Name = "cboSendFileTo";
			this.cboSendFileTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboSendFileTo.RightToLeft")));
			this.cboSendFileTo.Size = ((System.Drawing.Size)(resources.GetObject("cboSendFileTo.Size")));
			this.cboSendFileTo.TabIndex = ((int)(resources.GetObject("cboSendFileTo.TabIndex")));
			this.cboSendFileTo.Text = resources.GetString("cboSendFileTo.Text");
			this.cboSendFileTo.Visible = ((bool)(resources.GetObject("cboSendFileTo.Visible")));
			this.cboSendFileTo.SelectedIndexChanged += new System.EventHandler(this.cboSendFileTo_SelectedIndexChanged);
			// 
			// lblUnits
			// 
			this.lblUnits.AccessibleDescription = ((string)(resources.GetObject("lblUnits.AccessibleDescription")));
			this.lblUnits.AccessibleName = ((string)(resources.GetObject("lblUnits.AccessibleName")));
			this.lblUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUnits.Anchor")));
			this.lblUnits.AutoSize = ((bool)(resources.GetObject("lblUnits.AutoSize")));
			this.lblUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUnits.Dock")));
			this.lblUnits.Enabled = ((bool)(resources.GetObject("lblUnits.Enabled")));
			this.lblUnits.Font = ((System.Drawing.Font)(resources.GetObject("lblUnits.Font")));
			this.lblUnits.Image = ((System.Drawing.Image)(resources.GetObject("lblUnits.Image")));
			this.lblUnits.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUnits.ImageAlign")));
			this.lblUnits.ImageIndex = ((int)(resources.GetObject("lblUnits.ImageIndex")));
			this.lblUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUnits.ImeMode")));
			this.lblUnits.Location = ((System.Drawing.Point)(resources.GetObject("lblUnits.Location")));
			this.lblUnits.Name = "lblUnits";
			this.lblUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUnits.RightToLeft")));
			this.lblUnits.Size = ((System.Drawing.Size)(resources.GetObject("lblUnits.Size")));
			this.lblUnits.TabIndex = ((int)(resources.GetObject("lblUnits.TabIndex")));
			this.lblUnits.Text = resources.GetString("lblUnits.Text");
			this.lblUnits.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUnits.TextAlign")));
			this.lblUnits.Visible = ((bool)(resources.GetObject("lblUnits.Visible")));
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = ((string)(resources.GetObject("btnOK.AccessibleDescription")));
			this.btnOK.AccessibleName = ((string)(resources.GetObject("btnOK.AccessibleName")));
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK.Anchor")));
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOK.Dock")));
			this.btnOK.Enabled = ((bool)(resources.GetObject("btnOK.Enabled")));
			this.btnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOK.FlatStyle")));
			this.btnOK.Font = ((System.Drawing.Font)(resources.GetObject("btnOK.Font")));
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.ImageAlign")));
			this.btnOK.ImageIndex = ((int)(resources.GetObject("btnOK.ImageIndex")));
			this.btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOK.ImeMode")));
			this.btnOK.Location = ((System.Drawing.Point)(resources.GetObject("btnOK.Location")));
			this.btnOK.Name = "btnOK";
			this.btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOK.RightToLeft")));
			this.btnOK.Size = ((System.Drawing.Size)(resources.GetObject("btnOK.Size")));
			this.btnOK.TabIndex = ((int)(resources.GetObject("btnOK.TabIndex")));
			this.btnOK.Text = resources.GetString("btnOK.Text");
			this.btnOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.TextAlign")));
			this.btnOK.Visible = ((bool)(resources.GetObject("btnOK.Visible")));
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = ((string)(resources.GetObject("btnCancel.AccessibleDescription")));
			this.btnCancel.AccessibleName = ((string)(resources.GetObject("btnCancel.AccessibleName")));
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
			this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
			this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
			this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
			this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
			this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
			this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
			this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
			this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
			this.btnCancel.Text = resources.GetString("btnCancel.Text");
			this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
			this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
			// 
			// cboUnits
			// 
			this.cboUnits.AccessibleDescription = ((string)(resources.GetObject("cboUnits.AccessibleDescription")));
			this.cboUnits.AccessibleName = ((string)(resources.GetObject("cboUnits.AccessibleName")));
			this.cboUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboUnits.Anchor")));
			this.cboUnits.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboUnits.BackgroundImage")));
			this.cboUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboUnits.Dock")));
			this.cboUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUnits.Enabled = ((bool)(resources.GetObject("cboUnits.Enabled")));
			this.cboUnits.Font = ((System.Drawing.Font)(resources.GetObject("cboUnits.Font")));
			this.cboUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboUnits.ImeMode")));
			this.cboUnits.IntegralHeight = ((bool)(resources.GetObject("cboUnits.IntegralHeight")));
			this.cboUnits.ItemHeight = ((int)(resources.GetObject("cboUnits.ItemHeight")));
			this.cboUnits.Location = ((System.Drawing.Point)(resources.GetObject("cboUnits.Location")));
			this.cboUnits.MaxDropDownItems = ((int)(resources.GetObject("cboUnits.MaxDropDownItems")));
			this.cboUnits.MaxLength = ((int)(resources.GetObject("cboUnits.MaxLength")));
			this.cboUnits.Name = "cboUnits";
			this.cboUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboUnits.RightToLeft")));
			this.cboUnits.Size = ((System.Drawing.Size)(resources.GetObject("cboUnits.Size")));
			this.cboUnits.TabIndex = ((int)(resources.GetObject("cboUnits.TabIndex")));
			this.cboUnits.Text = resources.GetString("cboUnits.Text");
			this.cboUnits.Visible = ((bool)(resources.GetObject("cboUnits.Visible")));
			this.cboUnits.SelectedIndexChanged += new System.EventHandler(this.cboUnits_SelectedIndexChanged);
			// 
			// imageListCropMarks
			// 
			this.imageListCropMarks.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListCropMarks.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListCropMarks.ImageSize")));
			this.imageListCropMarks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCropMarks.ImageStream")));
			this.imageListCropMarks.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupJobSize
			// 
			this.groupJobSize.AccessibleDescription = ((string)(resources.GetObject("groupJobSize.AccessibleDescription")));
			this.groupJobSize.AccessibleName = ((string)(resources.GetObject("groupJobSize.AccessibleName")));
			this.groupJobSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupJobSize.Anchor")));
			this.groupJobSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupJobSize.BackgroundImage")));
			this.groupJobSize.Controls.AddRange(new System.Windows.Forms.Control[] {
																																							this.txtJobHeight,
																																							this.lblJobHeight,
																																							this.txtJobWidth,
																																							this.lblJobWidth});
			this.groupJobSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupJobSize.Dock")));
			this.groupJobSize.Enabled = ((bool)(resources.GetObject("groupJobSize.Enabled")));
			this.groupJobSize.Font = ((System.Drawing.Font)(resources.GetObject("groupJobSize.Font")));
			this.groupJobSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupJobSize.ImeMode")));
			this.groupJobSize.Location = ((System.Drawing.Point)(resources.GetObject("groupJobSize.Location")));
			this.groupJobSize.Name = "groupJobSize";
			this.groupJobSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupJobSize.RightToLeft")));
			this.groupJobSize.Size = ((System.Drawing.Size)(resources.GetObject("groupJobSize.Size")));
			this.groupJobSize.TabIndex = ((int)(resources.GetObject("groupJobSize.TabIndex")));
			this.groupJobSize.TabStop = false;
			this.groupJobSize.Text = resources.GetString("groupJobSize.Text");
			this.groupJobSize.Visible = ((bool)(resources.GetObject("groupJobSize.Visible")));
			// 
			// txtJobHeight
			// 
			this.txtJobHeight.AccessibleDescription = ((string)(resources.GetObject("txtJobHeight.AccessibleDescription")));
			this.txtJobHeight.AccessibleName = ((string)(resources.GetObject("txtJobHeight.AccessibleName")));
			this.txtJobHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtJobHeight.Anchor")));
			this.txtJobHeight.AutoSize = ((bool)(resources.GetObject("txtJobHeight.AutoSize")));
			this.txtJobHeight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtJobHeight.BackgroundImage")));
			this.txtJobHeight.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtJobHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtJobHeight.Dock")));
			this.txtJobHeight.Enabled = ((bool)(resources.GetObject("txtJobHeight.Enabled")));
			this.txtJobHeight.Font = ((System.Drawing.Font)(resources.GetObject("txtJobHeight.Font")));
			this.txtJobHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtJobHeight.ImeMode")));
			this.txtJobHeight.Location = ((System.Drawing.Point)(resources.GetObject("txtJobHeight.Location")));
			this.txtJobHeight.MaxLength = ((int)(resources.GetObject("txtJobHeight.MaxLength")));
			this.txtJobHeight.Multiline = ((bool)(resources.GetObject("txtJobHeight.Multiline")));
			this.txtJobHeight.Name = "txtJobHeight";
			this.txtJobHeight.PasswordChar = ((char)(resources.GetObject("txtJobHeight.PasswordChar")));
			this.txtJobHeight.ReadOnly = true;
			this.txtJobHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtJobHeight.RightToLeft")));
			this.txtJobHeight.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtJobHeight.ScrollBars")));
			this.txtJobHeight.Size = ((System.Drawing.Size)(resources.GetObject("txtJobHeight.Size")));
			this.txtJobHeight.TabIndex = ((int)(resources.GetObject("txtJobHeight.TabIndex")));
			this.txtJobHeight.TabStop = false;
			this.txtJobHeight.Text = resources.GetString("txtJobHeight.Text");
			this.txtJobHeight.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtJobHeight.TextAlign")));
			this.txtJobHeight.Visible = ((bool)(resources.GetObject("txtJobHeight.Visible")));
			this.txtJobHeight.WordWrap = ((bool)(resources.GetObject("txtJobHeight.WordWrap")));
			// 
			// lblJobHeight
			// 
			this.lblJobHeight.AccessibleDescription = ((string)(resources.GetObject("lblJobHeight.AccessibleDescription")));
			this.lblJobHeight.AccessibleName = ((string)(resources.GetObject("lblJobHeight.AccessibleName")));
			this.lblJobHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblJobHeight.Anchor")));
			this.lblJobHeight.AutoSize = ((bool)(resources.GetObject("lblJobHeight.AutoSize")));
			this.lblJobHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblJobHeight.Dock")));
			this.lblJobHeight.Enabled = ((bool)(resources.GetObject("lblJobHeight.Enabled")));
			this.lblJobHeight.Font = ((System.Drawing.Font)(resources.GetObject("lblJobHeight.Font")));
			this.lblJobHeight.Image = ((System.Drawing.Image)(resources.GetObject("lblJobHeight.Image")));
			this.lblJobHeight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobHeight.ImageAlign")));
			this.lblJobHeight.ImageIndex = ((int)(resources.GetObject("lblJobHeight.ImageIndex")));
			this.lblJobHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblJobHeight.ImeMode")));
			this.lblJobHeight.Location = ((System.Drawing.Point)(resources.GetObject("lblJobHeight.Location")));
			this.lblJobHeight.Name = "lblJobHeight";
			this.lblJobHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblJobHeight.RightToLeft")));
			this.lblJobHeight.Size = ((System.Drawing.Size)(resources.GetObject("lblJobHeight.Size")));
			this.lblJobHeight.TabIndex = ((int)(resources.GetObject("lblJobHeight.TabIndex")));
			this.lblJobHeight.Text = resources.GetString("lblJobHeight.Text");
			this.lblJobHeight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobHeight.TextAlign")));
			this.lblJobHeight.Visible = ((bool)(resources.GetObject("lblJobHeight.Visible")));
			// 
			// txtJobWidth
			// 
			this.txtJobWidth.AccessibleDescription = ((string)(resources.GetObject("txtJobWidth.AccessibleDescription")));
			this.txtJobWidth.AccessibleName = ((string)(resources.GetObject("txtJobWidth.AccessibleName")));
			this.txtJobWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtJobWidth.Anchor")));
			this.txtJobWidth.AutoSize = ((bool)(resources.GetObject("txtJobWidth.AutoSize")));
			this.txtJobWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtJobWidth.BackgroundImage")));
			this.txtJobWidth.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtJobWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtJobWidth.Dock")));
			this.txtJobWidth.Enabled = ((bool)(resources.GetObject("txtJobWidth.Enabled")));
			this.txtJobWidth.Font = ((System.Drawing.Font)(resources.GetObject("txtJobWidth.Font")));
			this.txtJobWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtJobWidth.ImeMode")));
			this.txtJobWidth.Location = ((System.Drawing.Point)(resources.GetObject("txtJobWidth.Location")));
			this.txtJobWidth.MaxLength = ((int)(resources.GetObject("txtJobWidth.MaxLength")));
			this.txtJobWidth.Multiline = ((bool)(resources.GetObject("txtJobWidth.Multiline")));
			this.txtJobWidth.Name = "txtJobWidth";
			this.txtJobWidth.PasswordChar = ((char)(resources.GetObject("txtJobWidth.PasswordChar")));
			this.txtJobWidth.ReadOnly = true;
			this.txtJobWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtJobWidth.RightToLeft")));
			this.txtJobWidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtJobWidth.ScrollBars")));
			this.txtJobWidth.Size = ((System.Drawing.Size)(resources.GetObject("txtJobWidth.Size")));
			this.txtJobWidth.TabIndex = ((int)(resources.GetObject("txtJobWidth.TabIndex")));
			this.txtJobWidth.TabStop = false;
			this.txtJobWidth.Text = resources.GetString("txtJobWidth.Text");
			this.txtJobWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtJobWidth.TextAlign")));
			this.txtJobWidth.Visible = ((bool)(resources.GetObject("txtJobWidth.Visible")));
			this.txtJobWidth.WordWrap = ((bool)(resources.GetObject("txtJobWidth.WordWrap")));
			// 
			// lblJobWidth
			// 
			this.lblJobWidth.AccessibleDescription = ((string)(resources.GetObject("lblJobWidth.AccessibleDescription")));
			this.lblJobWidth.AccessibleName = ((string)(resources.GetObject("lblJobWidth.AccessibleName")));
			this.lblJobWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblJobWidth.Anchor")));
			this.lblJobWidth.AutoSize = ((bool)(resources.GetObject("lblJobWidth.AutoSize")));
			this.lblJobWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblJobWidth.Dock")));
			this.lblJobWidth.Enabled = ((bool)(resources.GetObject("lblJobWidth.Enabled")));
			this.lblJobWidth.Font = ((System.Drawing.Font)(resources.GetObject("lblJobWidth.Font")));
			this.lblJobWidth.Image = ((System.Drawing.Image)(resources.GetObject("lblJobWidth.Image")));
			this.lblJobWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobWidth.ImageAlign")));
			this.lblJobWidth.ImageIndex = ((int)(resources.GetObject("lblJobWidth.ImageIndex")));
			this.lblJobWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblJobWidth.ImeMode")));
			this.lblJobWidth.Location = ((System.Drawing.Point)(resources.GetObject("lblJobWidth.Location")));
			this.lblJobWidth.Name = "lblJobWidth";
			this.lblJobWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblJobWidth.RightToLeft")));
			this.lblJobWidth.Size = ((System.Drawing.Size)(resources.GetObject("lblJobWidth.Size")));
			this.lblJobWidth.TabIndex = ((int)(resources.GetObject("lblJobWidth.TabIndex")));
			this.lblJobWidth.Text = resources.GetString("lblJobWidth.Text");
			this.lblJobWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblJobWidth.TextAlign")));
			this.lblJobWidth.Visible = ((bool)(resources.GetObject("lblJobWidth.Visible")));
			// 
			// tabControlPageCropping
			// 
			this.tabControlPageCropping.AccessibleDescription = ((string)(resources.GetObject("tabControlPageCropping.AccessibleDescription")));
			this.tabControlPageCropping.AccessibleName = ((string)(resources.GetObject("tabControlPageCropping.AccessibleName")));
			this.tabControlPageCropping.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControlPageCropping.Alignment")));
			this.tabControlPageCropping.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControlPageCropping.Anchor")));
			this.tabControlPageCropping.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControlPageCropping.Appearance")));
			this.tabControlPageCropping.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControlPageCropping.BackgroundImage")));
			this.tabControlPageCropping.Controls.AddRange(new System.Windows.Forms.Control[] {
																																													this.tabPagePageCropping,
																																													this.tabPageCropMarks});
			this.tabControlPageCropping.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControlPageCropping.Dock")));
			this.tabControlPageCropping.Enabled = ((bool)(resources.GetObject("tabControlPageCropping.Enabled")));
			this.tabControlPageCropping.Font = ((System.Drawing.Font)(resources.GetObject("tabControlPageCropping.Font")));
			this.tabControlPageCropping.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControlPageCropping.ImeMode")));
			this.tabControlPageCropping.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControlPageCropping.ItemSize")));
			this.tabControlPageCropping.Location = ((System.Drawing.Point)(resources.GetObject("tabControlPageCropping.Location")));
			this.tabControlPageCropping.Name = "tabControlPageCropping";
			this.tabControlPageCropping.Padding = ((System.Drawing.Point)(resources.GetObject("tabControlPageCropping.Padding")));
			this.tabControlPageCropping.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControlPageCropping.RightToLeft")));
			this.tabControlPageCropping.SelectedIndex = 0;
			this.tabControlPageCropping.ShowToolTips = ((bool)(resources.GetObject("tabControlPageCropping.ShowToolTips")));
			this.tabControlPageCropping.Size = ((System.Drawing.Size)(resources.GetObject("tabControlPageCropping.Size")));
			this.tabControlPageCropping.TabIndex = ((int)(resources.GetObject("tabControlPageCropping.TabIndex")));
			this.tabControlPageCropping.Text = resources.GetString("tabControlPageCropping.Text");
			this.tabControlPageCropping.Visible = ((bool)(resources.GetObject("tabControlPageCropping.Visible")));
			// 
			// tabPagePageCropping
			// 
			this.tabPagePageCropping.AccessibleDescription = ((string)(resources.GetObject("tabPagePageCropping.AccessibleDescription")));
			this.tabPagePageCropping.AccessibleName = ((string)(resources.GetObject("tabPagePageCropping.AccessibleName")));
			this.tabPagePageCropping.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPagePageCropping.Anchor")));
			this.tabPagePageCropping.AutoScroll = ((bool)(resources.GetObject("tabPagePageCropping.AutoScroll")));
			this.tabPagePageCropping.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPagePageCropping.AutoScrollMargin")));
			this.tabPagePageCropping.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPagePageCropping.AutoScrollMinSize")));
			this.tabPagePageCropping.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPagePageCropping.BackgroundImage")));
			this.tabPagePageCropping.Controls.AddRange(new System.Windows.Forms.Control[] {
																																											 this.txtCropHeight,
																																											 this.lblCropHeight,
																																											 this.txtCropWidth,
																																											 this.lblCropWidth,
																																											 this.numCropRight,
																																											 this.lblCropRight,
																																											 this.numCropLeft,
																																											 this.lblCropLeft,
																																											 this.numCropBottom,
																																											 this.lblCropBottom,
																																											 this.numCropTop,
																																											 this.lblCropTop});
			this.tabPagePageCropping.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPagePageCropping.Dock")));
			this.tabPagePageCropping.Enabled = ((bool)(resources.GetObject("tabPagePageCropping.Enabled")));
			this.tabPagePageCropping.Font = ((System.Drawing.Font)(resources.GetObject("tabPagePageCropping.Font")));
			this.tabPagePageCropping.ImageIndex = ((int)(resources.GetObject("tabPagePageCropping.ImageIndex")));
			this.tabPagePageCropping.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPagePageCropping.ImeMode")));
			this.tabPagePageCropping.Location = ((System.Drawing.Point)(resources.GetObject("tabPagePageCropping.Location")));
			this.tabPagePageCropping.Name = "tabPagePageCropping";
			this.tabPagePageCropping.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPagePageCropping.RightToLeft")));
			this.tabPagePageCropping.Size = ((System.Drawing.Size)(resources.GetObject("tabPagePageCropping.Size")));
			this.tabPagePageCropping.TabIndex = ((int)(resources.GetObject("tabPagePageCropping.TabIndex")));
			this.tabPagePageCropping.Text = resources.GetString("tabPagePageCropping.Text");
			this.tabPagePageCropping.ToolTipText = resources.GetString("tabPagePageCropping.ToolTipText");
			this.tabPagePageCropping.Visible = ((bool)(resources.GetObject("tabPagePageCropping.Visible")));
			// 
			// txtCropHeight
			// 
			this.txtCropHeight.AccessibleDescription = ((string)(resources.GetObject("txtCropHeight.AccessibleDescription")));
			this.txtCropHeight.AccessibleName = ((string)(resources.GetObject("txtCropHeight.AccessibleName")));
			this.txtCropHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCropHeight.Anchor")));
			this.txtCropHeight.AutoSize = ((bool)(resources.GetObject("txtCropHeight.AutoSize")));
			this.txtCropHeight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCropHeight.BackgroundImage")));
			this.txtCropHeight.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCropHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCropHeight.Dock")));
			this.txtCropHeight.Enabled = ((bool)(resources.GetObject("txtCropHeight.Enabled")));
			this.txtCropHeight.Font = ((System.Drawing.Font)(resources.GetObject("txtCropHeight.Font")));
			this.txtCropHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCropHeight.ImeMode")));
			this.txtCropHeight.Location = ((System.Drawing.Point)(resources.GetObject("txtCropHeight.Location")));
			this.txtCropHeight.MaxLength = ((int)(resources.GetObject("txtCropHeight.MaxLength")));
			this.txtCropHeight.Multiline = ((bool)(resources.GetObject("txtCropHeight.Multiline")));
			this.txtCropHeight.Name = "txtCropHeight";
			this.txtCropHeight.PasswordChar = ((char)(resources.GetObject("txtCropHeight.PasswordChar")));
			this.txtCropHeight.ReadOnly = true;
			this.txtCropHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCropHeight.RightToLeft")));
			this.txtCropHeight.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCropHeight.ScrollBars")));
			this.txtCropHeight.Size = ((System.Drawing.Size)(resources.GetObject("txtCropHeight.Size")));
			this.txtCropHeight.TabIndex = ((int)(resources.GetObject("txtCropHeight.TabIndex")));
			this.txtCropHeight.TabStop = false;
			this.txtCropHeight.Text = resources.GetString("txtCropHeight.Text");
			this.txtCropHeight.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCropHeight.TextAlign")));
			this.txtCropHeight.Visible = ((bool)(resources.GetObject("txtCropHeight.Visible")));
			this.txtCropHeight.WordWrap = ((bool)(resources.GetObject("txtCropHeight.WordWrap")));
			// 
			// lblCropHeight
			// 
			this.lblCropHeight.AccessibleDescription = ((string)(resources.GetObject("lblCropHeight.AccessibleDescription")));
			this.lblCropHeight.AccessibleName = ((string)(resources.GetObject("lblCropHeight.AccessibleName")));
			this.lblCropHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCropHeight.Anchor")));
			this.lblCropHeight.AutoSize = ((bool)(resources.GetObject("lblCropHeight.AutoSize")));
			this.lblCropHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCropHeight.Dock")));
			this.lblCropHeight.Enabled = ((bool)(resources.GetObject("lblCropHeight.Enabled")));
			this.lblCropHeight.Font = ((System.Drawing.Font)(resources.GetObject("lblCropHeight.Font")));
			this.lblCropHeight.Image = ((System.Drawing.Image)(resources.GetObject("lblCropHeight.Image")));
			this.lblCropHeight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropHeight.ImageAlign")));
			this.lblCropHeight.ImageIndex = ((int)(resources.GetObject("lblCropHeight.ImageIndex")));
			this.lblCropHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCropHeight.ImeMode")));
			this.lblCropHeight.Location = ((System.Drawing.Point)(resources.GetObject("lblCropHeight.Location")));
			this.lblCropHeight.Name = "lblCropHeight";
			this.lblCropHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCropHeight.RightToLeft")));
			this.lblCropHeight.Size = ((System.Drawing.Size)(resources.GetObject("lblCropHeight.Size")));
			this.lblCropHeight.TabIndex = ((int)(resources.GetObject("lblCropHeight.TabIndex")));
			this.lblCropHeight.Text = resources.GetString("lblCropHeight.Text");
			this.lblCropHeight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropHeight.TextAlign")));
			this.lblCropHeight.Visible = ((bool)(resources.GetObject("lblCropHeight.Visible")));
			// 
			// txtCropWidth
			// 
			this.txtCropWidth.AccessibleDescription = ((string)(resources.GetObject("txtCropWidth.AccessibleDescription")));
			this.txtCropWidth.AccessibleName = ((string)(resources.GetObject("txtCropWidth.AccessibleName")));
			this.txtCropWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCropWidth.Anchor")));
			this.txtCropWidth.AutoSize = ((bool)(resources.GetObject("txtCropWidth.AutoSize")));
			this.txtCropWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCropWidth.BackgroundImage")));
			this.txtCropWidth.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCropWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCropWidth.Dock")));
			this.txtCropWidth.Enabled = ((bool)(resources.GetObject("txtCropWidth.Enabled")));
			this.txtCropWidth.Font = ((System.Drawing.Font)(resources.GetObject("txtCropWidth.Font")));
			this.txtCropWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCropWidth.ImeMode")));
			this.txtCropWidth.Location = ((System.Drawing.Point)(resources.GetObject("txtCropWidth.Location")));
			this.txtCropWidth.MaxLength = ((int)(resources.GetObject("txtCropWidth.MaxLength")));
			this.txtCropWidth.Multiline = ((bool)(resources.GetObject("txtCropWidth.Multiline")));
			this.txtCropWidth.Name = "txtCropWidth";
			this.txtCropWidth.PasswordChar = ((char)(resources.GetObject("txtCropWidth.PasswordChar")));
			this.txtCropWidth.ReadOnly = true;
			this.txtCropWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCropWidth.RightToLeft")));
			this.txtCropWidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCropWidth.ScrollBars")));
			this.txtCropWidth.Size = ((System.Drawing.Size)(resources.GetObject("txtCropWidth.Size")));
			this.txtCropWidth.TabIndex = ((int)(resources.GetObject("txtCropWidth.TabIndex")));
			this.txtCropWidth.TabStop = false;
			this.txtCropWidth.Text = resources.GetString("txtCropWidth.Text");
			this.txtCropWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCropWidth.TextAlign")));
			this.txtCropWidth.Visible = ((bool)(resources.GetObject("txtCropWidth.Visible")));
			this.txtCropWidth.WordWrap = ((bool)(resources.GetObject("txtCropWidth.WordWrap")));
			// 
			// lblCropWidth
			// 
			this.lblCropWidth.AccessibleDescription = ((string)(resources.GetObject("lblCropWidth.AccessibleDescription")));
			this.lblCropWidth.AccessibleName = ((string)(resources.GetObject("lblCropWidth.AccessibleName")));
			this.lblCropWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCropWidth.Anchor")));
			this.lblCropWidth.AutoSize = ((bool)(resources.GetObject("lblCropWidth.AutoSize")));
			this.lblCropWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCropWidth.Dock")));
			this.lblCropWidth.Enabled = ((bool)(resources.GetObject("lblCropWidth.Enabled")));
			this.lblCropWidth.Font = ((System.Drawing.Font)(resources.GetObject("lblCropWidth.Font")));
			this.lblCropWidth.Image = ((System.Drawing.Image)(resources.GetObject("lblCropWidth.Image")));
			this.lblCropWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropWidth.ImageAlign")));
			this.lblCropWidth.ImageIndex = ((int)(resources.GetObject("lblCropWidth.ImageIndex")));
			this.lblCropWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCropWidth.ImeMode")));
			this.lblCropWidth.Location = ((System.Drawing.Point)(resources.GetObject("lblCropWidth.Location")));
			this.lblCropWidth.Name = "lblCropWidth";
			this.lblCropWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCropWidth.RightToLeft")));
			this.lblCropWidth.Size = ((System.Drawing.Size)(resources.GetObject("lblCropWidth.Size")));
			this.lblCropWidth.TabIndex = ((int)(resources.GetObject("lblCropWidth.TabIndex")));
			this.lblCropWidth.Text = resources.GetString("lblCropWidth.Text");
			this.lblCropWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropWidth.TextAlign")));
			this.lblCropWidth.Visible = ((bool)(resources.GetObject("lblCropWidth.Visible")));
			// 
			// numCropRight
			// 
			this.numCropRight.AccessibleDescription = ((string)(resources.GetObject("numCropRight.AccessibleDescription")));
			this.numCropRight.AccessibleName = ((string)(resources.GetObject("numCropRight.AccessibleName")));
			this.numCropRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numCropRight.Anchor")));
			this.numCropRight.DecimalPlaces = 2;
			this.numCropRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numCropRight.Dock")));
			this.numCropRight.Enabled = ((bool)(resources.GetObject("numCropRight.Enabled")));
			this.numCropRight.Font = ((System.Drawing.Font)(resources.GetObject("numCropRight.Font")));
			this.numCropRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numCropRight.ImeMode")));
			this.numCropRight.Increment = new System.Decimal(new int[] {
																																	 1,
																																	 0,
																																	 0,
																																	 131072});
			this.numCropRight.Location = ((System.Drawing.Point)(resources.GetObject("numCropRight.Location")));
			this.numCropRight.Maximum = new System.Decimal(new int[] {
																																 10000,
																																 0,
																																 0,
																																 0});
			this.numCropRight.Minimum = new System.Decimal(new int[] {
																																 10000,
																																 0,
																																 0,
																																 -2147483648});
			this.numCropRight.Name = "numCropRight";
			this.numCropRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numCropRight.RightToLeft")));
			this.numCropRight.Size = ((System.Drawing.Size)(resources.GetObject("numCropRight.Size")));
			this.numCropRight.TabIndex = ((int)(resources.GetObject("numCropRight.TabIndex")));
			this.numCropRight.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numCropRight.TextAlign")));
			this.numCropRight.ThousandsSeparator = ((bool)(resources.GetObject("numCropRight.ThousandsSeparator")));
			this.numCropRight.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numCropRight.UpDownAlign")));
			this.numCropRight.Visible = ((bool)(resources.GetObject("numCropRight.Visible")));
			this.numCropRight.Validating += new System.ComponentModel.CancelEventHandler(this.numCropRight_Validating);
			this.numCropRight.ValueChanged += new System.EventHandler(this.numCropRight_ValueChanged);
			// 
			// lblCropRight
			// 
			this.lblCropRight.AccessibleDescription = ((string)(resources.GetObject("lblCropRight.AccessibleDescription")));
			this.lblCropRight.AccessibleName = ((string)(resources.GetObject("lblCropRight.AccessibleName")));
			this.lblCropRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCropRight.Anchor")));
			this.lblCropRight.AutoSize = ((bool)(resources.GetObject("lblCropRight.AutoSize")));
			this.lblCropRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCropRight.Dock")));
			this.lblCropRight.Enabled = ((bool)(resources.GetObject("lblCropRight.Enabled")));
			this.lblCropRight.Font = ((System.Drawing.Font)(resources.GetObject("lblCropRight.Font")));
			this.lblCropRight.Image = ((System.Drawing.Image)(resources.GetObject("lblCropRight.Image")));
			this.lblCropRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropRight.ImageAlign")));
			this.lblCropRight.ImageIndex = ((int)(resources.GetObject("lblCropRight.ImageIndex")));
			this.lblCropRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCropRight.ImeMode")));
			this.lblCropRight.Location = ((System.Drawing.Point)(resources.GetObject("lblCropRight.Location")));
			this.lblCropRight.Name = "lblCropRight";
			this.lblCropRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCropRight.RightToLeft")));
			this.lblCropRight.Size = ((System.Drawing.Size)(resources.GetObject("lblCropRight.Size")));
			this.lblCropRight.TabIndex = ((int)(resources.GetObject("lblCropRight.TabIndex")));
			this.lblCropRight.Text = resources.GetString("lblCropRight.Text");
			this.lblCropRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropRight.TextAlign")));
			this.lblCropRight.Visible = ((bool)(resources.GetObject("lblCropRight.Visible")));
			// 
			// numCropLeft
			// 
			this.numCropLeft.AccessibleDescription = ((string)(resources.GetObject("numCropLeft.AccessibleDescription")));
			this.numCropLeft.AccessibleName = ((string)(resources.GetObject("numCropLeft.AccessibleName")));
			this.numCropLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numCropLeft.Anchor")));
			this.numCropLeft.DecimalPlaces = 2;
			this.numCropLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numCropLeft.Dock")));
			this.numCropLeft.Enabled = ((bool)(resources.GetObject("numCropLeft.Enabled")));
			this.numCropLeft.Font = ((System.Drawing.Font)(resources.GetObject("numCropLeft.Font")));
			this.numCropLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numCropLeft.ImeMode")));
			this.numCropLeft.Increment = new System.Decimal(new int[] {
																																 1,
																																 0,
																																 0,
																																 131072});
			this.numCropLeft.Location = ((System.Drawing.Point)(resources.GetObject("numCropLeft.Location")));
			this.numCropLeft.Maximum = new System.Decimal(new int[] {
																																10000,
																																0,
																																0,
																																0});
			this.numCropLeft.Minimum = new System.Decimal(new int[] {
																																10000,
																																0,
																																0,
																																-2147483648});
			this.numCropLeft.Name = "numCropLeft";
			this.numCropLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numCropLeft.RightToLeft")));
			this.numCropLeft.Size = ((System.Drawing.Size)(resources.GetObject("numCropLeft.Size")));
			this.numCropLeft.TabIndex = ((int)(resources.GetObject("numCropLeft.TabIndex")));
			this.numCropLeft.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numCropLeft.TextAlign")));
			this.numCropLeft.ThousandsSeparator = ((bool)(resources.GetObject("numCropLeft.ThousandsSeparator")));
			this.numCropLeft.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numCropLeft.UpDownAlign")));
			this.numCropLeft.Visible = ((bool)(resources.GetObject("numCropLeft.Visible")));
			this.numCropLeft.Validating += new System.ComponentModel.CancelEventHandler(this.numCropLeft_Validating);
			this.numCropLeft.ValueChanged += new System.EventHandler(this.numCropLeft_ValueChanged);
			// 
			// lblCropLeft
			// 
			this.lblCropLeft.AccessibleDescription = ((string)(resources.GetObject("lblCropLeft.AccessibleDescription")));
			this.lblCropLeft.AccessibleName = ((string)(resources.GetObject("lblCropLeft.AccessibleName")));
			this.lblCropLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCropLeft.Anchor")));
			this.lblCropLeft.AutoSize = ((bool)(resources.GetObject("lblCropLeft.AutoSize")));
			this.lblCropLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCropLeft.Dock")));
			this.lblCropLeft.Enabled = ((bool)(resources.GetObject("lblCropLeft.Enabled")));
			this.lblCropLeft.Font = ((System.Drawing.Font)(resources.GetObject("lblCropLeft.Font")));
			this.lblCropLeft.Image = ((System.Drawing.Image)(resources.GetObject("lblCropLeft.Image")));
			this.lblCropLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropLeft.ImageAlign")));
			this.lblCropLeft.ImageIndex = ((int)(resources.GetObject("lblCropLeft.ImageIndex")));
			this.lblCropLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCropLeft.ImeMode")));
			this.lblCropLeft.Location = ((System.Drawing.Point)(resources.GetObject("lblCropLeft.Location")));
			this.lblCropLeft.Name = "lblCropLeft";
			this.lblCropLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCropLeft.RightToLeft")));
			this.lblCropLeft.Size = ((System.Drawing.Size)(resources.GetObject("lblCropLeft.Size")));
			this.lblCropLeft.TabIndex = ((int)(resources.GetObject("lblCropLeft.TabIndex")));
			this.lblCropLeft.Text = resources.GetString("lblCropLeft.Text");
			this.lblCropLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropLeft.TextAlign")));
			this.lblCropLeft.Visible = ((bool)(resources.GetObject("lblCropLeft.Visible")));
			// 
			// numCropBottom
			// 
			this.numCropBottom.AccessibleDescription = ((string)(resources.GetObject("numCropBottom.AccessibleDescription")));
			this.numCropBottom.AccessibleName = ((string)(resources.GetObject("numCropBottom.AccessibleName")));
			this.numCropBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numCropBottom.Anchor")));
			this.numCropBottom.DecimalPlaces = 2;
			this.numCropBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numCropBottom.Dock")));
			this.numCropBottom.Enabled = ((bool)(resources.GetObject("numCropBottom.Enabled")));
			this.numCropBottom.Font = ((System.Drawing.Font)(resources.GetObject("numCropBottom.Font")));
			this.numCropBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numCropBottom.ImeMode")));
			this.numCropBottom.Increment = new System.Decimal(new int[] {
																																		1,
																																		0,
																																		0,
																																		131072});
			this.numCropBottom.Location = ((System.Drawing.Point)(resources.GetObject("numCropBottom.Location")));
			this.numCropBottom.Maximum = new System.Decimal(new int[] {
																																	 10000,
																																	 0,
																																	 0,
																																	 0});
			this.numCropBottom.Minimum = new System.Decimal(new int[] {
																																	 10000,
																																	 0,
																																	 0,
																																	 -2147483648});
			this.numCropBottom.Name = "numCropBottom";
			this.numCropBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numCropBottom.RightToLeft")));
			this.numCropBottom.Size = ((System.Drawing.Size)(resources.GetObject("numCropBottom.Size")));
			this.numCropBottom.TabIndex = ((int)(resources.GetObject("numCropBottom.TabIndex")));
			this.numCropBottom.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numCropBottom.TextAlign")));
			this.numCropBottom.ThousandsSeparator = ((bool)(resources.GetObject("numCropBottom.ThousandsSeparator")));
			this.numCropBottom.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numCropBottom.UpDownAlign")));
			this.numCropBottom.Visible = ((bool)(resources.GetObject("numCropBottom.Visible")));
			this.numCropBottom.Validating += new System.ComponentModel.CancelEventHandler(this.numCropBottom_Validating);
			this.numCropBottom.ValueChanged += new System.EventHandler(this.numCropBottom_ValueChanged);
			// 
			// lblCropBottom
			// 
			this.lblCropBottom.AccessibleDescription = ((string)(resources.GetObject("lblCropBottom.AccessibleDescription")));
			this.lblCropBottom.AccessibleName = ((string)(resources.GetObject("lblCropBottom.AccessibleName")));
			this.lblCropBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCropBottom.Anchor")));
			this.lblCropBottom.AutoSize = ((bool)(resources.GetObject("lblCropBottom.AutoSize")));
			this.lblCropBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCropBottom.Dock")));
			this.lblCropBottom.Enabled = ((bool)(resources.GetObject("lblCropBottom.Enabled")));
			this.lblCropBottom.Font = ((System.Drawing.Font)(resources.GetObject("lblCropBottom.Font")));
			this.lblCropBottom.Image = ((System.Drawing.Image)(resources.GetObject("lblCropBottom.Image")));
			this.lblCropBottom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropBottom.ImageAlign")));
			this.lblCropBottom.ImageIndex = ((int)(resources.GetObject("lblCropBottom.ImageIndex")));
			this.lblCropBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCropBottom.ImeMode")));
			this.lblCropBottom.Location = ((System.Drawing.Point)(resources.GetObject("lblCropBottom.Location")));
			this.lblCropBottom.Name = "lblCropBottom";
			this.lblCropBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCropBottom.RightToLeft")));
			this.lblCropBottom.Size = ((System.Drawing.Size)(resources.GetObject("lblCropBottom.Size")));
			this.lblCropBottom.TabIndex = ((int)(resources.GetObject("lblCropBottom.TabIndex")));
			this.lblCropBottom.Text = resources.GetString("lblCropBottom.Text");
			this.lblCropBottom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropBottom.TextAlign")));
			this.lblCropBottom.Visible = ((bool)(resources.GetObject("lblCropBottom.Visible")));
			// 
			// numCropTop
			// 
			this.numCropTop.AccessibleDescription = ((string)(resources.GetObject("numCropTop.AccessibleDescription")));
			this.numCropTop.AccessibleName = ((string)(resources.GetObject("numCropTop.AccessibleName")));
			this.numCropTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numCropTop.Anchor")));
			this.numCropTop.DecimalPlaces = 2;
			this.numCropTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numCropTop.Dock")));
			this.numCropTop.Enabled = ((bool)(resources.GetObject("numCropTop.Enabled")));
			this.numCropTop.Font = ((System.Drawing.Font)(resources.GetObject("numCropTop.Font")));
			this.numCropTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numCropTop.ImeMode")));
			this.numCropTop.Increment = new System.Decimal(new int[] {
																																	1,
																																	0,
																																	0,
																																	131072});
			this.numCropTop.Location = ((System.Drawing.Point)(resources.GetObject("numCropTop.Location")));
			this.numCropTop.Maximum = new System.Decimal(new int[] {
																																10000,
																																0,
																																0,
																																0});
			this.numCropTop.Minimum = new System.Decimal(new int[] {
																																10000,
																																0,
																																0,
																																-2147483648});
			this.numCropTop.Name = "numCropTop";
			this.numCropTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numCropTop.RightToLeft")));
			this.numCropTop.Size = ((System.Drawing.Size)(resources.GetObject("numCropTop.Size")));
			this.numCropTop.TabIndex = ((int)(resources.GetObject("numCropTop.TabIndex")));
			this.numCropTop.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numCropTop.TextAlign")));
			this.numCropTop.ThousandsSeparator = ((bool)(resources.GetObject("numCropTop.ThousandsSeparator")));
			this.numCropTop.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numCropTop.UpDownAlign")));
			this.numCropTop.Visible = ((bool)(resources.GetObject("numCropTop.Visible")));
			this.numCropTop.Validating += new System.ComponentModel.CancelEventHandler(this.numCropTop_Validating);
			this.numCropTop.ValueChanged += new System.EventHandler(this.numCropTop_ValueChanged);
			// 
			// lblCropTop
			// 
			this.lblCropTop.AccessibleDescription = ((string)(resources.GetObject("lblCropTop.AccessibleDescription")));
			this.lblCropTop.AccessibleName = ((string)(resources.GetObject("lblCropTop.AccessibleName")));
			this.lblCropTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCropTop.Anchor")));
			this.lblCropTop.AutoSize = ((bool)(resources.GetObject("lblCropTop.AutoSize")));
			this.lblCropTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCropTop.Dock")));
			this.lblCropTop.Enabled = ((bool)(resources.GetObject("lblCropTop.Enabled")));
			this.lblCropTop.Font = ((System.Drawing.Font)(resources.GetObject("lblCropTop.Font")));
			this.lblCropTop.Image = ((System.Drawing.Image)(resources.GetObject("lblCropTop.Image")));
			this.lblCropTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropTop.ImageAlign")));
			this.lblCropTop.ImageIndex = ((int)(resources.GetObject("lblCropTop.ImageIndex")));
			this.lblCropTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCropTop.ImeMode")));
			this.lblCropTop.Location = ((System.Drawing.Point)(resources.GetObject("lblCropTop.Location")));
			this.lblCropTop.Name = "lblCropTop";
			this.lblCropTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCropTop.RightToLeft")));
			this.lblCropTop.Size = ((System.Drawing.Size)(resources.GetObject("lblCropTop.Size")));
			this.lblCropTop.TabIndex = ((int)(resources.GetObject("lblCropTop.TabIndex")));
			this.lblCropTop.Text = resources.GetString("lblCropTop.Text");
			this.lblCropTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCropTop.TextAlign")));
			this.lblCropTop.Visible = ((bool)(resources.GetObject("lblCropTop.Visible")));
			// 
			// tabPageCropMarks
			// 
			this.tabPageCropMarks.AccessibleDescription = ((string)(resources.GetObject("tabPageCropMarks.AccessibleDescription")));
			this.tabPageCropMarks.AccessibleName = ((string)(resources.GetObject("tabPageCropMarks.AccessibleName")));
			this.tabPageCropMarks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageCropMarks.Anchor")));
			this.tabPageCropMarks.AutoScroll = ((bool)(resources.GetObject("tabPageCropMarks.AutoScroll")));
			this.tabPageCropMarks.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageCropMarks.AutoScrollMargin")));
			this.tabPageCropMarks.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageCropMarks.AutoScrollMinSize")));
			this.tabPageCropMarks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageCropMarks.BackgroundImage")));
			this.tabPageCropMarks.Controls.AddRange(new System.Windows.Forms.Control[] {
																																										this.numBleedRight,
																																										this.numBleedLeft,
																																										this.numBleedBottom,
																																										this.numBleedTop,
																																										this.numMarkLineWidth,
																																										this.numMarkLength,
																																										this.lblMarkLineWidth,
																																										this.lblMarkLength,
																																										this.lblBleedRight,
																																										this.lblBleedLeft,
																																										this.lblBleedBottom,
																																										this.lblBleedTop,
																																										this.lblBleedSettings,
																																										this.cboCropMarks,
																																										this.chkCropMarks});
			this.tabPageCropMarks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageCropMarks.Dock")));
			this.tabPageCropMarks.Enabled = ((bool)(resources.GetObject("tabPageCropMarks.Enabled")));
			this.tabPageCropMarks.Font = ((System.Drawing.Font)(resources.GetObject("tabPageCropMarks.Font")));
			this.tabPageCropMarks.ImageIndex = ((int)(resources.GetObject("tabPageCropMarks.ImageIndex")));
			this.tabPageCropMarks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageCropMarks.ImeMode")));
			this.tabPageCropMarks.Location = ((System.Drawing.Point)(resources.GetObject("tabPageCropMarks.Location")));
			this.tabPageCropMarks.Name = "tabPageCropMarks";
			this.tabPageCropMarks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageCropMarks.RightToLeft")));
			this.tabPageCropMarks.Size = ((System.Drawing.Size)(resources.GetObject("tabPageCropMarks.Size")));
			this.tabPageCropMarks.TabIndex = ((int)(resources.GetObject("tabPageCropMarks.TabIndex")));
			this.tabPageCropMarks.Text = resources.GetString("tabPageCropMarks.Text");
			this.tabPageCropMarks.ToolTipText = resources.GetString("tabPageCropMarks.ToolTipText");
			this.tabPageCropMarks.Visible = ((bool)(resources.GetObject("tabPageCropMarks.Visible")));
			// 
			// numBleedRight
			// 
			this.numBleedRight.AccessibleDescription = ((string)(resources.GetObject("numBleedRight.AccessibleDescription")));
			this.numBleedRight.AccessibleName = ((string)(resources.GetObject("numBleedRight.AccessibleName")));
			this.numBleedRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numBleedRight.Anchor")));
			this.numBleedRight.DecimalPlaces = 2;
			this.numBleedRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numBleedRight.Dock")));
			this.numBleedRight.Enabled = ((bool)(resources.GetObject("numBleedRight.Enabled")));
			this.numBleedRight.Font = ((System.Drawing.Font)(resources.GetObject("numBleedRight.Font")));
			this.numBleedRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numBleedRight.ImeMode")));
			this.numBleedRight.Increment = new System.Decimal(new int[] {
																																	 1,
																																	 0,
																																	 0,
																																	 131072});
			this.numBleedRight.Location = ((System.Drawing.Point)(resources.GetObject("numBleedRight.Location")));
			this.numBleedRight.Maximum = new System.Decimal(new int[] {
																																	10000,
																																	0,
																																	0,
																																	0});
			this.numBleedRight.Name = "numBleedRight";
			this.numBleedRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numBleedRight.RightToLeft")));
			this.numBleedRight.Size = ((System.Drawing.Size)(resources.GetObject("numBleedRight.Size")));
			this.numBleedRight.TabIndex = ((int)(resources.GetObject("numBleedRight.TabIndex")));
			this.numBleedRight.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numBleedRight.TextAlign")));
			this.numBleedRight.ThousandsSeparator = ((bool)(resources.GetObject("numBleedRight.ThousandsSeparator")));
			this.numBleedRight.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numBleedRight.UpDownAlign")));
			this.numBleedRight.Visible = ((bool)(resources.GetObject("numBleedRight.Visible")));
			this.numBleedRight.Validating += new System.ComponentModel.CancelEventHandler(this.numBleedRight_Validating);
			this.numBleedRight.ValueChanged += new System.EventHandler(this.numBleedRight_ValueChanged);
			// 
			// numBleedLeft
			// 
			this.numBleedLeft.AccessibleDescription = ((string)(resources.GetObject("numBleedLeft.AccessibleDescription")));
			this.numBleedLeft.AccessibleName = ((string)(resources.GetObject("numBleedLeft.AccessibleName")));
			this.numBleedLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numBleedLeft.Anchor")));
			this.numBleedLeft.DecimalPlaces = 2;
			this.numBleedLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numBleedLeft.Dock")));
			this.numBleedLeft.Enabled = ((bool)(resources.GetObject("numBleedLeft.Enabled")));
			this.numBleedLeft.Font = ((System.Drawing.Font)(resources.GetObject("numBleedLeft.Font")));
			this.numBleedLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numBleedLeft.ImeMode")));
			this.numBleedLeft.Increment = new System.Decimal(new int[] {
																																 1,
																																 0,
																																 0,
																																 131072});
			this.numBleedLeft.Location = ((System.Drawing.Point)(resources.GetObject("numBleedLeft.Location")));
			this.numBleedLeft.Maximum = new System.Decimal(new int[] {
																																10000,
																																0,
																																0,
																																0});
			this.numBleedLeft.Name = "numBleedLeft";
			this.numBleedLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numBleedLeft.RightToLeft")));
			this.numBleedLeft.Size = ((System.Drawing.Size)(resources.GetObject("numBleedLeft.Size")));
			this.numBleedLeft.TabIndex = ((int)(resources.GetObject("numBleedLeft.TabIndex")));
			this.numBleedLeft.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numBleedLeft.TextAlign")));
			this.numBleedLeft.ThousandsSeparator = ((bool)(resources.GetObject("numBleedLeft.ThousandsSeparator")));
			this.numBleedLeft.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numBleedLeft.UpDownAlign")));
			this.numBleedLeft.Visible = ((bool)(resources.GetObject("numBleedLeft.Visible")));
			this.numBleedLeft.Validating += new System.ComponentModel.CancelEventHandler(this.numBleedLeft_Validating);
			this.numBleedLeft.ValueChanged += new System.EventHandler(this.numBleedLeft_ValueChanged);
			// 
			// numBleedBottom
			// 
			this.numBleedBottom.AccessibleDescription = ((string)(resources.GetObject("numBleedBottom.AccessibleDescription")));
			this.numBleedBottom.AccessibleName = ((string)(resources.GetObject("numBleedBottom.AccessibleName")));
			this.numBleedBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numBleedBottom.Anchor")));
			this.numBleedBottom.DecimalPlaces = 2;
			this.numBleedBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numBleedBottom.Dock")));
			this.numBleedBottom.Enabled = ((bool)(resources.GetObject("numBleedBottom.Enabled")));
			this.numBleedBottom.Font = ((System.Drawing.Font)(resources.GetObject("numBleedBottom.Font")));
			this.numBleedBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numBleedBottom.ImeMode")));
			this.numBleedBottom.Increment = new System.Decimal(new int[] {
																																		1,
																																		0,
																																		0,
																																		131072});
			this.numBleedBottom.Location = ((System.Drawing.Point)(resources.GetObject("numBleedBottom.Location")));
			this.numBleedBottom.Maximum = new System.Decimal(new int[] {
																																	 10000,
																																	 0,
																																	 0,
																																	 0});
			this.numBleedBottom.Name = "numBleedBottom";
			this.numBleedBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numBleedBottom.RightToLeft")));
			this.numBleedBottom.Size = ((System.Drawing.Size)(resources.GetObject("numBleedBottom.Size")));
			this.numBleedBottom.TabIndex = ((int)(resources.GetObject("numBleedBottom.TabIndex")));
			this.numBleedBottom.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numBleedBottom.TextAlign")));
			this.numBleedBottom.ThousandsSeparator = ((bool)(resources.GetObject("numBleedBottom.ThousandsSeparator")));
			this.numBleedBottom.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numBleedBottom.UpDownAlign")));
			this.numBleedBottom.Visible = ((bool)(resources.GetObject("numBleedBottom.Visible")));
			this.numBleedBottom.Validating += new System.ComponentModel.CancelEventHandler(this.numBleedBottom_Validating);
			this.numBleedBottom.ValueChanged += new System.EventHandler(this.numBleedBottom_ValueChanged);
			// 
			// numBleedTop
			// 
			this.numBleedTop.AccessibleDescription = ((string)(resources.GetObject("numBleedTop.AccessibleDescription")));
			this.numBleedTop.AccessibleName = ((string)(resources.GetObject("numBleedTop.AccessibleName")));
			this.numBleedTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numBleedTop.Anchor")));
			this.numBleedTop.DecimalPlaces = 2;
			this.numBleedTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numBleedTop.Dock")));
			this.numBleedTop.Enabled = ((bool)(resources.GetObject("numBleedTop.Enabled")));
			this.numBleedTop.Font = ((System.Drawing.Font)(resources.GetObject("numBleedTop.Font")));
			this.numBleedTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numBleedTop.ImeMode")));
			this.numBleedTop.Increment = new System.Decimal(new int[] {
																																	1,
																																	0,
																																	0,
																																	131072});
			this.numBleedTop.Location = ((System.Drawing.Point)(resources.GetObject("numBleedTop.Location")));
			this.numBleedTop.Maximum = new System.Decimal(new int[] {
																																 10000,
																																 0,
																																 0,
																																 0});
			this.numBleedTop.Name = "numBleedTop";
			this.numBleedTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numBleedTop.RightToLeft")));
			this.numBleedTop.Size = ((System.Drawing.Size)(resources.GetObject("numBleedTop.Size")));
			this.numBleedTop.TabIndex = ((int)(resources.GetObject("numBleedTop.TabIndex")));
			this.numBleedTop.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numBleedTop.TextAlign")));
			this.numBleedTop.ThousandsSeparator = ((bool)(resources.GetObject("numBleedTop.ThousandsSeparator")));
			this.numBleedTop.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numBleedTop.UpDownAlign")));
			this.numBleedTop.Visible = ((bool)(resources.GetObject("numBleedTop.Visible")));
			this.numBleedTop.Validating += new System.ComponentModel.CancelEventHandler(this.numBleedTop_Validating);
			this.numBleedTop.ValueChanged += new System.EventHandler(this.numBleedTop_ValueChanged);
			// 
			// numMarkLineWidth
			// 
			this.numMarkLineWidth.AccessibleDescription = ((string)(resources.GetObject("numMarkLineWidth.AccessibleDescription")));
			this.numMarkLineWidth.AccessibleName = ((string)(resources.GetObject("numMarkLineWidth.AccessibleName")));
			this.numMarkLineWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numMarkLineWidth.Anchor")));
			this.numMarkLineWidth.DecimalPlaces = 2;
			this.numMarkLineWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numMarkLineWidth.Dock")));
			this.numMarkLineWidth.Enabled = ((bool)(resources.GetObject("numMarkLineWidth.Enabled")));
			this.numMarkLineWidth.Font = ((System.Drawing.Font)(resources.GetObject("numMarkLineWidth.Font")));
			this.numMarkLineWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numMarkLineWidth.ImeMode")));
			this.numMarkLineWidth.Increment = new System.Decimal(new int[] {
																																			 1,
																																			 0,
																																			 0,
																																			 131072});
			this.numMarkLineWidth.Location = ((System.Drawing.Point)(resources.GetObject("numMarkLineWidth.Location")));
			this.numMarkLineWidth.Maximum = new System.Decimal(new int[] {
																																		 10000,
																																		 0,
																																		 0,
																																		 0});
			this.numMarkLineWidth.Name = "numMarkLineWidth";
			this.numMarkLineWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numMarkLineWidth.RightToLeft")));
			this.numMarkLineWidth.Size = ((System.Drawing.Size)(resources.GetObject("numMarkLineWidth.Size")));
			this.numMarkLineWidth.TabIndex = ((int)(resources.GetObject("numMarkLineWidth.TabIndex")));
			this.numMarkLineWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numMarkLineWidth.TextAlign")));
			this.numMarkLineWidth.ThousandsSeparator = ((bool)(resources.GetObject("numMarkLineWidth.ThousandsSeparator")));
			this.numMarkLineWidth.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numMarkLineWidth.UpDownAlign")));
			this.numMarkLineWidth.Visible = ((bool)(resources.GetObject("numMarkLineWidth.Visible")));
			this.numMarkLineWidth.Validating += new System.ComponentModel.CancelEventHandler(this.numMarkLineWidth_Validating);
			this.numMarkLineWidth.ValueChanged += new System.EventHandler(this.numMarkLineWidth_ValueChanged);
			// 
			// numMarkLength
			// 
			this.numMarkLength.AccessibleDescription = ((string)(resources.GetObject("numMarkLength.AccessibleDescription")));
			this.numMarkLength.AccessibleName = ((string)(resources.GetObject("numMarkLength.AccessibleName")));
			this.numMarkLength.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numMarkLength.Anchor")));
			this.numMarkLength.DecimalPlaces = 2;
			this.numMarkLength.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numMarkLength.Dock")));
			this.numMarkLength.Enabled = ((bool)(resources.GetObject("numMarkLength.Enabled")));
			this.numMarkLength.Font = ((System.Drawing.Font)(resources.GetObject("numMarkLength.Font")));
			this.numMarkLength.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numMarkLength.ImeMode")));
			this.numMarkLength.Increment = new System.Decimal(new int[] {
																																		1,
																																		0,
																																		0,
																																		131072});
			this.numMarkLength.Location = ((System.Drawing.Point)(resources.GetObject("numMarkLength.Location")));
			this.numMarkLength.Maximum = new System.Decimal(new int[] {
																																	10000,
																																	0,
																																	0,
																																	0});
			this.numMarkLength.Name = "numMarkLength";
			this.numMarkLength.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numMarkLength.RightToLeft")));
			this.numMarkLength.Size = ((System.Drawing.Size)(resources.GetObject("numMarkLength.Size")));
			this.numMarkLength.TabIndex = ((int)(resources.GetObject("numMarkLength.TabIndex")));
			this.numMarkLength.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numMarkLength.TextAlign")));
			this.numMarkLength.ThousandsSeparator = ((bool)(resources.GetObject("numMarkLength.ThousandsSeparator")));
			this.numMarkLength.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numMarkLength.UpDownAlign")));
			this.numMarkLength.Visible = ((bool)(resources.GetObject("numMarkLength.Visible")));
			this.numMarkLength.Validating += new System.ComponentModel.CancelEventHandler(this.numMarkLength_Validating);
			this.numMarkLength.ValueChanged += new System.EventHandler(this.numMarkLength_ValueChanged);
			// 
			// lblMarkLineWidth
			// 
			this.lblMarkLineWidth.AccessibleDescription = ((string)(resources.GetObject("lblMarkLineWidth.AccessibleDescription")));
			this.lblMarkLineWidth.AccessibleName = ((string)(resources.GetObject("lblMarkLineWidth.AccessibleName")));
			this.lblMarkLineWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMarkLineWidth.Anchor")));
			this.lblMarkLineWidth.AutoSize = ((bool)(resources.GetObject("lblMarkLineWidth.AutoSize")));
			this.lblMarkLineWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMarkLineWidth.Dock")));
			this.lblMarkLineWidth.Enabled = ((bool)(resources.GetObject("lblMarkLineWidth.Enabled")));
			this.lblMarkLineWidth.Font = ((System.Drawing.Font)(resources.GetObject("lblMarkLineWidth.Font")));
			this.lblMarkLineWidth.Image = ((System.Drawing.Image)(resources.GetObject("lblMarkLineWidth.Image")));
			this.lblMarkLineWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMarkLineWidth.ImageAlign")));
			this.lblMarkLineWidth.ImageIndex = ((int)(resources.GetObject("lblMarkLineWidth.ImageIndex")));
			this.lblMarkLineWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMarkLineWidth.ImeMode")));
			this.lblMarkLineWidth.Location = ((System.Drawing.Point)(resources.GetObject("lblMarkLineWidth.Location")));
			this.lblMarkLineWidth.Name = "lblMarkLineWidth";
			this.lblMarkLineWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMarkLineWidth.RightToLeft")));
			this.lblMarkLineWidth.Size = ((System.Drawing.Size)(resources.GetObject("lblMarkLineWidth.Size")));
			this.lblMarkLineWidth.TabIndex = ((int)(resources.GetObject("lblMarkLineWidth.TabIndex")));
			this.lblMarkLineWidth.Text = resources.GetString("lblMarkLineWidth.Text");
			this.lblMarkLineWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMarkLineWidth.TextAlign")));
			this.lblMarkLineWidth.Visible = ((bool)(resources.GetObject("lblMarkLineWidth.Visible")));
			// 
			// lblMarkLength
			// 
			this.lblMarkLength.AccessibleDescription = ((string)(resources.GetObject("lblMarkLength.AccessibleDescription")));
			this.lblMarkLength.AccessibleName = ((string)(resources.GetObject("lblMarkLength.AccessibleName")));
			this.lblMarkLength.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMarkLength.Anchor")));
			this.lblMarkLength.AutoSize = ((bool)(resources.GetObject("lblMarkLength.AutoSize")));
			this.lblMarkLength.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMarkLength.Dock")));
			this.lblMarkLength.Enabled = ((bool)(resources.GetObject("lblMarkLength.Enabled")));
			this.lblMarkLength.Font = ((System.Drawing.Font)(resources.GetObject("lblMarkLength.Font")));
			this.lblMarkLength.Image = ((System.Drawing.Image)(resources.GetObject("lblMarkLength.Image")));
			this.lblMarkLength.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMarkLength.ImageAlign")));
			this.lblMarkLength.ImageIndex = ((int)(resources.GetObject("lblMarkLength.ImageIndex")));
			this.lblMarkLength.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMarkLength.ImeMode")));
			this.lblMarkLength.Location = ((System.Drawing.Point)(resources.GetObject("lblMarkLength.Location")));
			this.lblMarkLength.Name = "lblMarkLength";
			this.lblMarkLength.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMarkLength.RightToLeft")));
			this.lblMarkLength.Size = ((System.Drawing.Size)(resources.GetObject("lblMarkLength.Size")));
			this.lblMarkLength.TabIndex = ((int)(resources.GetObject("lblMarkLength.TabIndex")));
			this.lblMarkLength.Text = resources.GetString("lblMarkLength.Text");
			this.lblMarkLength.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMarkLength.TextAlign")));
			this.lblMarkLength.Visible = ((bool)(resources.GetObject("lblMarkLength.Visible")));
			// 
			// lblBleedRight
			// 
			this.lblBleedRight.AccessibleDescription = ((string)(resources.GetObject("lblBleedRight.AccessibleDescription")));
			this.lblBleedRight.AccessibleName = ((string)(resources.GetObject("lblBleedRight.AccessibleName")));
			this.lblBleedRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBleedRight.Anchor")));
			this.lblBleedRight.AutoSize = ((bool)(resources.GetObject("lblBleedRight.AutoSize")));
			this.lblBleedRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBleedRight.Dock")));
			this.lblBleedRight.Enabled = ((bool)(resources.GetObject("lblBleedRight.Enabled")));
			this.lblBleedRight.Font = ((System.Drawing.Font)(resources.GetObject("lblBleedRight.Font")));
			this.lblBleedRight.Image = ((System.Drawing.Image)(resources.GetObject("lblBleedRight.Image")));
			this.lblBleedRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBleedRight.ImageAlign")));
			this.lblBleedRight.ImageIndex = ((int)(resources.GetObject("lblBleedRight.ImageIndex")));
			this.lblBleedRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBleedRight.ImeMode")));
			this.lblBleedRight.Location = ((System.Drawing.Point)(resources.GetObject("lblBleedRight.Location")));
			this.lblBleedRight.Name = "lblBleedRight";
			this.lblBleedRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBleedRight.RightToLeft")));
			this.lblBleedRight.Size = ((System.Drawing.Size)(resources.GetObject("lblBleedRight.Size")));
			this.lblBleedRight.TabIndex = ((int)(resources.GetObject("lblBleedRight.TabIndex")));
			this.lblBleedRight.Text = resources.GetString("lblBleedRight.Text");
			this.lblBleedRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBleedRight.TextAlign")));
			this.lblBleedRight.Visible = ((bool)(resources.GetObject("lblBleedRight.Visible")));
			// 
			// lblBleedLeft
			// 
			this.lblBleedLeft.AccessibleDescription = ((string)(resources.GetObject("lblBleedLeft.AccessibleDescription")));
			this.lblBleedLeft.AccessibleName = ((string)(resources.GetObject("lblBleedLeft.AccessibleName")));
			this.lblBleedLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBleedLeft.Anchor")));
			this.lblBleedLeft.AutoSize = ((bool)(resources.GetObject("lblBleedLeft.AutoSize")));
			this.lblBleedLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBleedLeft.Dock")));
			this.lblBleedLeft.Enabled = ((bool)(resources.GetObject("lblBleedLeft.Enabled")));
			this.lblBleedLeft.Font = ((System.Drawing.Font)(resources.GetObject("lblBleedLeft.Font")));
			this.lblBleedLeft.Image = ((System.Drawing.Image)(resources.GetObject("lblBleedLeft.Image")));
			this.lblBleedLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBleedLeft.ImageAlign")));
			this.lblBleedLeft.ImageIndex = ((int)(resources.GetObject("lblBleedLeft.ImageIndex")));
			this.lblBleedLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBleedLeft.ImeMode")));
			this.lblBleedLeft.Location = ((System.Drawing.Point)(resources.GetObject("lblBleedLeft.Location")));
			this.lblBleedLeft.Name = "lblBleedLeft";
			this.lblBleedLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBleedLeft.RightToLeft")));
			this.lblBleedLeft.Size = ((System.Drawing.Size)(resources.GetObject("lblBleedLeft.Size")));
			this.lblBleedLeft.TabIndex = ((int)(resources.GetObject("lblBleedLeft.TabIndex")));
			this.lblBleedLeft.Text = resources.GetString("lblBleedLeft.Text");
			this.lblBleedLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBleedLeft.TextAlign")));
			this.lblBleedLeft.Visible = ((bool)(resources.GetObject("lblBleedLeft.Visible")));
			// 
			// lblBleedBottom
			// 
			this.lblBleedBottom.AccessibleDescription = ((string)(resources.GetObject("lblBleedBottom.AccessibleDescription")));
			this.lblBleedBottom.AccessibleName = ((string)(resources.GetObject("lblBleedBottom.AccessibleName")));
			this.lblBleedBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBleedBottom.Anchor")));
			this.lblBleedBottom.AutoSize = ((bool)(resources.GetObject("lblBleedBottom.AutoSize")));
			this.lblBleedBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBleedBottom.Dock")));
			this.lblBleedBottom.Enabled = ((bool)(resources.GetObject("lblBleedBottom.Enabled")));
			this.lblBleedBottom.Font = ((System.Drawing.Font)(resources.GetObject("lblBleedBottom.Font")));
			this.lblBleedBottom.Image = ((System.Drawing.Image)(resources.GetObject("lblBleedBottom.Image")));
			this.lblBleedBottom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBleedBottom.ImageAlign")));
			this.lblBleedBottom.ImageIndex = ((int)(resources.GetObject("lblBleedBottom.ImageIndex")));
			this.lblBleedBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBleedBottom.ImeMode")));
			this.lblBleedBottom.Location = ((System.Drawing.Point)(resources.GetObject("lblBleedBottom.Location")));
			this.lblBleedBottom.Name = "lblBleedBottom";
			this.lblBleedBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBleedBottom.RightToLeft")));
			this.lblBleedBottom.Size = ((System.Drawing.Size)(resources.GetObject("lblBleedBottom.Size")));
			this.lblBleedBottom.TabIndex = ((int)(resources.GetObject("lblBleedBottom.TabIndex")));
			this.lblBleedBottom.Text = resources.GetString("lblBleedBottom.Text");
			this.lblBleedBottom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBleedBottom.TextAlign")));
			this.lblBleedBottom.Visible = ((bool)(resources.GetObject("lblBleedBottom.Visible")));
			// 
			// lblBleedTop
			// 
			this.lblBleedTop.AccessibleDescription = ((string)(resources.GetObject("lblBleedTop.AccessibleDescription")));
			this.lblBleedTop.AccessibleName = ((string)(resources.GetObject("lblBleedTop.AccessibleName")));
			this.lblBleedTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBleedTop.Anchor")));
			this.lblBleedTop.AutoSize = ((bool)(resources.GetObject("lblBleedTop.AutoSize")));
			this.lblBleedTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBleedTop.Dock")));
			this.lblBleedTop.Enabled = ((bool)(resources.GetObject("lblBleedTop.Enabled")));
			this.lblBleedTop.Font = ((System.Drawing.Font)(resources.GetObject("lblBleedTop.Font")));
			this.lblBleedTop.Image = ((System.Drawing.Image)(resources.GetObject("lblBleedTop.Image")));
			this.lblBleedTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBleedTop.ImageAlign")));
			this.lblBleedTop.ImageIndex = ((int)(resources.GetObject("lblBleedTop.ImageIndex")));
			this.lblBleedTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBleedTop.ImeMode")));
			this.lblBleedTop.Location = ((System.Drawing.Point)(resources.GetObject("lblBleedTop.Location")));
			this.lblBleedTop.Name = "lblBleedTop";
			this.lblBleedTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBleedTop.RightToLeft")));
			this.lblBleedTop.Size = ((System.Drawing.Size)(resources.GetObject("lblBleedTop.Size")));
			this.lblBleedTop.TabIndex = ((int)(resources.GetObject("lblBleedTop.TabIndex")));
			this.lblBleedTop.Text = resources.GetString("lblBleedTop.Text");
			this.lblBleedTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBleedTop.TextAlign")));
			this.lblBleedTop.Visible = ((bool)(resources.GetObject("lblBleedTop.Visible")));
			// 
			// lblBleedSettings
			// 
			this.lblBleedSettings.AccessibleDescription = ((string)(resources.GetObject("lblBleedSettings.AccessibleDescription")));
			this.lblBleedSettings.AccessibleName = ((string)(resources.GetObject("lblBleedSettings.AccessibleName")));
			this.lblBleedSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBleedSettings.Anchor")));
			this.lblBleedSettings.AutoSize = ((bool)(resources.GetObject("lblBleedSettings.AutoSize")));
			this.lblBleedSettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBleedSettings.Dock")));
			this.lblBleedSettings.Enabled = ((bool)(resources.GetObject("lblBleedSettings.Enabled")));
			this.lblBleedSettings.Font = ((System.Drawing.Font)(resources.GetObject("lblBleedSettings.Font")));
			this.lblBleedSettings.Image = ((System.Drawing.Image)(resources.GetObject("lblBleedSettings.Image")));
			this.lblBleedSettings.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBleedSettings.ImageAlign")));
			this.lblBleedSettings.ImageIndex = ((int)(resources.GetObject("lblBleedSettings.ImageIndex")));
			this.lblBleedSettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBleedSettings.ImeMode")));
			this.lblBleedSettings.Location = ((System.Drawing.Point)(resources.GetObject("lblBleedSettings.Location")));
			this.lblBleedSettings.Name = "lblBleedSettings";
			this.lblBleedSettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBleedSettings.RightToLeft")));
			this.lblBleedSettings.Size = ((System.Drawing.Size)(resources.GetObject("lblBleedSettings.Size")));
			this.lblBleedSettings.TabIndex = ((int)(resources.GetObject("lblBleedSettings.TabIndex")));
			this.lblBleedSettings.Text = resources.GetString("lblBleedSettings.Text");
			this.lblBleedSettings.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBleedSettings.TextAlign")));
			this.lblBleedSettings.Visible = ((bool)(resources.GetObject("lblBleedSettings.Visible")));
			// 
			// cboCropMarks
			// 
			this.cboCropMarks.AccessibleDescription = ((string)(resources.GetObject("cboCropMarks.AccessibleDescription")));
			this.cboCropMarks.AccessibleName = ((string)(resources.GetObject("cboCropMarks.AccessibleName")));
			this.cboCropMarks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboCropMarks.Anchor")));
			this.cboCropMarks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboCropMarks.BackgroundImage")));
			this.cboCropMarks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboCropMarks.Dock")));
			this.cboCropMarks.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboCropMarks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCropMarks.Enabled = ((bool)(resources.GetObject("cboCropMarks.Enabled")));
			this.cboCropMarks.Font = ((System.Drawing.Font)(resources.GetObject("cboCropMarks.Font")));
			this.cboCropMarks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboCropMarks.ImeMode")));
			this.cboCropMarks.IntegralHeight = ((bool)(resources.GetObject("cboCropMarks.IntegralHeight")));
			this.cboCropMarks.ItemHeight = ((int)(resources.GetObject("cboCropMarks.ItemHeight")));
			this.cboCropMarks.Location = ((System.Drawing.Point)(resources.GetObject("cboCropMarks.Location")));
			this.cboCropMarks.MaxDropDownItems = ((int)(resources.GetObject("cboCropMarks.MaxDropDownItems")));
			this.cboCropMarks.MaxLength = ((int)(resources.GetObject("cboCropMarks.MaxLength")));
			this.cboCropMarks.Name = "cboCropMarks";
			this.cboCropMarks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboCropMarks.RightToLeft")));
			this.cboCropMarks.Size = ((System.Drawing.Size)(resources.GetObject("cboCropMarks.Size")));
			this.cboCropMarks.TabIndex = ((int)(resources.GetObject("cboCropMarks.TabIndex")));
			this.cboCropMarks.Text = resources.GetString("cboCropMarks.Text");
			this.cboCropMarks.Visible = ((bool)(resources.GetObject("cboCropMarks.Visible")));
			this.cboCropMarks.SelectedIndexChanged += new System.EventHandler(this.cboCropMarks_SelectedIndexChanged);
			this.cboCropMarks.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cboCropMarks_MeasureItem);
			this.cboCropMarks.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboCropMarks_DrawItem);
			// 
			// chkCropMarks
			// 
			this.chkCropMarks.AccessibleDescription = ((string)(resources.GetObject("chkCropMarks.AccessibleDescription")));
			this.chkCropMarks.AccessibleName = ((string)(resources.GetObject("chkCropMarks.AccessibleName")));
			this.chkCropMarks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkCropMarks.Anchor")));
			this.chkCropMarks.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkCropMarks.Appearance")));
			this.chkCropMarks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCropMarks.BackgroundImage")));
			this.chkCropMarks.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCropMarks.CheckAlign")));
			this.chkCropMarks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkCropMarks.Dock")));
			this.chkCropMarks.Enabled = ((bool)(resources.GetObject("chkCropMarks.Enabled")));
			this.chkCropMarks.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkCropMarks.FlatStyle")));
			this.chkCropMarks.Font = ((System.Drawing.Font)(resources.GetObject("chkCropMarks.Font")));
			this.chkCropMarks.Image = ((System.Drawing.Image)(resources.GetObject("chkCropMarks.Image")));
			this.chkCropMarks.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCropMarks.ImageAlign")));
			this.chkCropMarks.ImageIndex = ((int)(resources.GetObject("chkCropMarks.ImageIndex")));
			this.chkCropMarks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkCropMarks.ImeMode")));
			this.chkCropMarks.Location = ((System.Drawing.Point)(resources.GetObject("chkCropMarks.Location")));
			this.chkCropMarks.Name = "chkCropMarks";
			this.chkCropMarks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkCropMarks.RightToLeft")));
			this.chkCropMarks.Size = ((System.Drawing.Size)(resources.GetObject("chkCropMarks.Size")));
			this.chkCropMarks.TabIndex = ((int)(resources.GetObject("chkCropMarks.TabIndex")));
			this.chkCropMarks.Text = resources.GetString("chkCropMarks.Text");
			this.chkCropMarks.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCropMarks.TextAlign")));
			this.chkCropMarks.Visible = ((bool)(resources.GetObject("chkCropMarks.Visible")));
			this.chkCropMarks.CheckedChanged += new System.EventHandler(this.chkCropMarks_CheckedChanged);
			// 
			// groupRotation
			// 
			this.groupRotation.AccessibleDescription = ((string)(resources.GetObject("groupRotation.AccessibleDescription")));
			this.groupRotation.AccessibleName = ((string)(resources.GetObject("groupRotation.AccessibleName")));
			this.groupRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupRotation.Anchor")));
			this.groupRotation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupRotation.BackgroundImage")));
			this.groupRotation.Controls.AddRange(new System.Windows.Forms.Control[] {
																																								this.cboRotation,
																																								this.lblRotation});
			this.groupRotation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupRotation.Dock")));
			this.groupRotation.Enabled = ((bool)(resources.GetObject("groupRotation.Enabled")));
			this.groupRotation.Font = ((System.Drawing.Font)(resources.GetObject("groupRotation.Font")));
			this.groupRotation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupRotation.ImeMode")));
			this.groupRotation.Location = ((System.Drawing.Point)(resources.GetObject("groupRotation.Location")));
			this.groupRotation.Name = "groupRotation";
			this.groupRotation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupRotation.RightToLeft")));
			this.groupRotation.Size = ((System.Drawing.Size)(resources.GetObject("groupRotation.Size")));
			this.groupRotation.TabIndex = ((int)(resources.GetObject("groupRotation.TabIndex")));
			this.groupRotation.TabStop = false;
			this.groupRotation.Text = resources.GetString("groupRotation.Text");
			this.groupRotation.Visible = ((bool)(resources.GetObject("groupRotation.Visible")));
			// 
			// cboRotation
			// 
			this.cboRotation.AccessibleDescription = ((string)(resources.GetObject("cboRotation.AccessibleDescription")));
			this.cboRotation.AccessibleName = ((string)(resources.GetObject("cboRotation.AccessibleName")));
			this.cboRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboRotation.Anchor")));
			this.cboRotation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboRotation.BackgroundImage")));
			this.cboRotation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboRotation.Dock")));
			this.cboRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRotation.Enabled = ((bool)(resources.GetObject("cboRotation.Enabled")));
			this.cboRotation.Font = ((System.Drawing.Font)(resources.GetObject("cboRotation.Font")));
			this.cboRotation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboRotation.ImeMode")));
			this.cboRotation.IntegralHeight = ((bool)(resources.GetObject("cboRotation.IntegralHeight")));
			this.cboRotation.ItemHeight = ((int)(resources.GetObject("cboRotation.ItemHeight")));
			this.cboRotation.Location = ((System.Drawing.Point)(resources.GetObject("cboRotation.Location")));
			this.cboRotation.MaxDropDownItems = ((int)(resources.GetObject("cboRotation.MaxDropDownItems")));
			this.cboRotation.MaxLength = ((int)(resources.GetObject("cboRotation.MaxLength")));
			this.cboRotation.Name = "cboRotation";
			this.cboRotation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboRotation.RightToLeft")));
			this.cboRotation.Size = ((System.Drawing.Size)(resources.GetObject("cboRotation.Size")));
			this.cboRotation.TabIndex = ((int)(resources.GetObject("cboRotation.TabIndex")));
			this.cboRotation.Text = resources.GetString("cboRotation.Text");
			this.cboRotation.Visible = ((bool)(resources.GetObject("cboRotation.Visible")));
			this.cboRotation.SelectedIndexChanged += new System.EventHandler(this.cboRotation_SelectedIndexChanged);
			// 
			// lblRotation
			// 
			this.lblRotation.AccessibleDescription = ((string)(resources.GetObject("lblRotation.AccessibleDescription")));
			this.lblRotation.AccessibleName = ((string)(resources.GetObject("lblRotation.AccessibleName")));
			this.lblRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblRotation.Anchor")));
			this.lblRotation.AutoSize = ((bool)(resources.GetObject("lblRotation.AutoSize")));
			this.lblRotation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblRotation.Dock")));
			this.lblRotation.Enabled = ((bool)(resources.GetObject("lblRotation.Enabled")));
			this.lblRotation.Font = ((System.Drawing.Font)(resources.GetObject("lblRotation.Font")));
			this.lblRotation.Image = ((System.Drawing.Image)(resources.GetObject("lblRotation.Image")));
			this.lblRotation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRotation.ImageAlign")));
			this.lblRotation.ImageIndex = ((int)(resources.GetObject("lblRotation.ImageIndex")));
			this.lblRotation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblRotation.ImeMode")));
			this.lblRotation.Location = ((System.Drawing.Point)(resources.GetObject("lblRotation.Location")));
			this.lblRotation.Name = "lblRotation";
			this.lblRotation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRotation.RightToLeft")));
			this.lblRotation.Size = ((System.Drawing.Size)(resources.GetObject("lblRotation.Size")));
			this.lblRotation.TabIndex = ((int)(resources.GetObject("lblRotation.TabIndex")));
			this.lblRotation.Text = resources.GetString("lblRotation.Text");
			this.lblRotation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRotation.TextAlign")));
			this.lblRotation.Visible = ((bool)(resources.GetObject("lblRotation.Visible")));
			// 
			// btnReset
			// 
			this.btnReset.AccessibleDescription = ((string)(resources.GetObject("btnReset.AccessibleDescription")));
			this.btnReset.AccessibleName = ((string)(resources.GetObject("btnReset.AccessibleName")));
			this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnReset.Anchor")));
			this.btnReset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReset.BackgroundImage")));
			this.btnReset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnReset.Dock")));
			this.btnReset.Enabled = ((bool)(resources.GetObject("btnReset.Enabled")));
			this.btnReset.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnReset.FlatStyle")));
			this.btnReset.Font = ((System.Drawing.Font)(resources.GetObject("btnReset.Font")));
			this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
			this.btnReset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReset.ImageAlign")));
			this.btnReset.ImageIndex = ((int)(resources.GetObject("btnReset.ImageIndex")));
			this.btnReset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnReset.ImeMode")));
			this.btnReset.Location = ((System.Drawing.Point)(resources.GetObject("btnReset.Location")));
			this.btnReset.Name = "btnReset";
			this.btnReset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnReset.RightToLeft")));
			this.btnReset.Size = ((System.Drawing.Size)(resources.GetObject("btnReset.Size")));
			this.btnReset.TabIndex = ((int)(resources.GetObject("btnReset.TabIndex")));
			this.btnReset.Text = resources.GetString("btnReset.Text");
			this.btnReset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReset.TextAlign")));
			this.btnReset.Visible = ((bool)(resources.GetObject("btnReset.Visible")));
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// RpsPageSetupDlg
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																this.btnReset,
																																this.groupRotation,
																																this.tabControlPageCropping,
																																this.groupJobSize,
																																this.cboUnits,
																																this.btnCancel,
																																this.btnOK,
																																this.lblUnits,
																																this.cboSendFileTo,
																																this.lblSendFileTo,
																																this.pnlPageSetupDisplay});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "RpsPageSetupDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.groupJobSize.ResumeLayout(false);
			this.tabControlPageCropping.ResumeLayout(false);
			this.tabPagePageCropping.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numCropRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCropLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCropBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCropTop)).EndInit();
			this.tabPageCropMarks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numBleedRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBleedLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBleedBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBleedTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarkLineWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarkLength)).EndInit();
			this.groupRotation.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		// Initialize pagesetup dialog box
		private void InitDialogItems() {
			// add page setup control to pnlPageSetupDisplay
			this.pageSetupDisplayCtrl = new RpsPageSetupCtrl();
			// 
			// pageSetupDisplayCtrl1
			// 
			this.pageSetupDisplayCtrl.Dock = DockStyle.Fill;
			// This name and size are only initial values. Dock Fill makes the control take the
			// panel's client size once it is added.
			this.pageSetupDisplayCtrl.Name = "pageSetupDisplayCtrl1";
			this.pageSetupDisplayCtrl.Size = new System.Drawing.Size(406, 406);
			this.pageSetupDisplayCtrl.TabIndex = 0;
			this.pageSetupDisplayCtrl.TabStop = false;
			// The three mouse handlers form one sequence, down then move then up, that creates or
			// reshapes the crop rectangle.
			this.pageSetupDisplayCtrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pageSetupDisplayCtrl_MouseUp);
			this.pageSetupDisplayCtrl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pageSetupDisplayCtrl_MouseMove);
			this.pageSetupDisplayCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pageSetupDisplayCtrl_MouseDown);
			// Paint redraws the thumbnail, the axis labels and the crop rectangle, and it also
			// refreshes _originPoint as a side effect.
			this.pageSetupDisplayCtrl.Paint += new System.Windows.Forms.PaintEventHandler(this.pageSetupDisplayCtrl_Paint);
			// Adding the control to the panel gives it its final docked size, which
			// CalculatePreviewOriginPoint later uses to centre the thumbnail.
			this.pnlPageSetupDisplay.Controls.AddRange(new System.Windows.Forms.Control[] {this.pageSetupDisplayCtrl});

			// Only the first image of the list becomes an item, so cboCropMarks holds one entry
			// and the owner-draw handlers paint that image.
			this.cboCropMarks.Items.Add(this.imageListCropMarks.Images[0]);

			// add rotation items
			this.cboRotation.Items.Add("0");
			// The item order is the index that cboRotation_SelectedIndexChanged maps to degrees, 0
			// → 0 up to 3 → 270. The item text must also match _intRotation.ToString() for
			// InitPageSetupInfo to select it.
			this.cboRotation.Items.Add("90");
			this.cboRotation.Items.Add("180");
			this.cboRotation.Items.Add("270");

			// add send file to items
			ResourceManager res = new ResourceManager("Zalnoro.Rps2._PageSetup.RpsPageSetupDlgString", typeof(RpsPageSetupDlg).Assembly);
			// The list position becomes _intSendFileTo and is passed to GetRpsQueueNameFromIndex
			// on save, so this order decides which queue each index stands for.
			this.cboSendFileTo.Items.Add(res.GetString("RES_STR_READY_QUEUE"));
			this.cboSendFileTo.Items.Add(res.GetString("RES_STR_ACTIVE_QUEUE"));
			this.cboSendFileTo.Items.Add(res.GetString("RES_STR_HELD_QUEUE"));
			this.cboSendFileTo.Items.Add(res.GetString("RES_STR_ERROR_QUEUE"));
			// The first queue is the default until InitPageSetupInfo selects the stored one.
			this.cboSendFileTo.SelectedIndex = 0;

			// add units to combo box
			this.cboUnits.Items.Add("mm");
			// "mm" must stay at index 0 and "inch" at index 1 to match INDEX_UNIT_MM and
			// INDEX_UNIT_INCH.
			this.cboUnits.Items.Add("inch");
			// _curUnit is set before SelectedIndex so that the SelectedIndexChanged handler finds
			// the index equal to the current unit and skips ChangeUserSelectUnit, which would
			// otherwise rewrite controls before any field is loaded.
			this._curUnit = DrvUserUnit.UnitInch;
			this.cboUnits.SelectedIndex = (int)this._curUnit;
		}

		// Initialize field of page setup
		private void InitPageSetupInfo() {
			// dialog dimensions are in pixels, conversion to units is in mm*1000 regardless of
			// unit option selected by user. value is converted to user preferred value at GUI.
			this._dblJobWidth = (double)this._jobInfo.JobWidth / this._jobInfo.HorizontalResolution * 25.4 * 1000;
			// Pixels ÷ dpi gives inches, × 25.4 × 1000 gives microns. For example, 2400 px at 300
			// dpi is 8 in, which is 203200.
			this._dblJobHeight = (double)this._jobInfo.JobHeight / this._jobInfo.VerticalResolution * 25.4 * 1000;
			
			// dimension for page setup information are in mm*1000 and no conversion is required
			this._dblCropLeft = this._pageSetup.PageCropLeft;
			// Stored crop and bleed values are already in microns and are copied as they are.
			this._dblCropRight = this._pageSetup.PageCropRight;
			this._dblCropTop = this._pageSetup.PageCropTop;
			this._dblCropBottom = this._pageSetup.PageCropBottom;

			this._dblBleedLeft = this._pageSetup.PageBleedLeft;
			this._dblBleedRight = this._pageSetup.PageBleedRight;
			this._dblBleedTop = this._pageSetup.PageBleedTop;
			this._dblBleedBottom = this._pageSetup.PageBleedBottom;

			this._blnEnableMarks = this._pageSetup.PageEnableCropMark;
			this._intCropMark = this._pageSetup.PageCropMarks;
			this._dblMarkLength = this._pageSetup.PageMarkLength;
			this._dblMarkLineWidth = this._pageSetup.PageMarkLineWidth;
			// Zero stored mark values fall back to 12700 (12.7 mm, 0.5 in) and 254 (0.254 mm, 0.01
			// in). btnReset_Click uses the same defaults.
			if(this._dblMarkLength == 0)
				this._dblMarkLength = 12700;
			if(this._dblMarkLineWidth == 0)
				this._dblMarkLineWidth = 254;

			// rotation in RpsPageSetupInfo uses angle in degree, not enumeration
			this._intRotation = this._pageSetup.PageRotation;
			// The index may be outside the combo list, so it is range-checked when the selection
			// is applied below.
			this._intSendFileTo = RpsPageSetupInfo.GetRpsQueueIndexFromName(this._pageSetup.PageSendTo);

			// validate values set from option file. in RpsPageSetupInfo, values are
			// same units of dimension (converted to mm * 1000), however, if values are
			// out of bounds, which may occur if corrupted hks exists, it may produce error 
			// message box such as it says the cropped left value is greater than job width.
			// so here, we should just set the value to 0 if that occurs.

			// crop left and crop right, and crop top and crop bottom, does not need to 
			// validated at this stage. they will be validate later in user input validation
			if(this._dblCropLeft >= this._dblJobWidth)
				this._dblCropLeft = 0;
			// A crop equal to or larger than the job dimension is reset to 0 here instead of being
			// reported. Combinations such as left plus right are left to ValidateAllUserInput.
			if(this._dblCropRight >= this._dblJobWidth)
				this._dblCropRight = 0;
			if(this._dblCropTop >= this._dblJobHeight)
				this._dblCropTop = 0;
			if(this._dblCropBottom >= this._dblJobHeight)
				this._dblCropBottom = 0;
			// Bleed values below zero are clamped to 0.
			if(this._dblBleedLeft < 0)
				this._dblBleedLeft = 0;
			if(this._dblBleedRight < 0)
				this._dblBleedRight = 0;
			if(this._dblBleedTop < 0)
				this._dblBleedTop = 0;
			if(this._dblBleedBottom < 0)
				this._dblBleedBottom = 0;

			// set default value for member variables
			this._bEnableCropping = false;
			// The dialog starts in "draw new rectangle" mode. Paint switches to edge-drag mode
			// once any crop is non-zero.
			this._bDoingCropping = false;
			this._bMoveCropping = false;
			this._originPoint = new Point(0, 0);
			// The scale ratios compare the job's pixel size with the thumbnail's. Both preview and
			// crop math depend on them, so they must be set before UpdateDisplayCropValue runs.
			this._scaleRatioX = (double)this._jobInfo.JobWidth / this._imgPreview.Width;
			this._scaleRatioY = (double)this._jobInfo.JobHeight / this._imgPreview.Height;
				
			// Only when some crop is non-zero: place the thumbnail, then build _cropRect in screen
			// pixels from the micron values.
			if(IsPageCroppingEnabled()) {
				this.CalculatePreviewOriginPoint();
				this.UpdateDisplayCropValue();
			}

			// display updated information, so that update events of control items will not be raised
			this.txtJobWidth.Text = String.Format("{0:0.00}", this.GetValueWithCurrentUnit(_dblJobWidth));
			// Job size text is written directly. A TextBox has no ValueChanged side effects,
			// unlike the numeric controls below.
			this.txtJobHeight.Text = String.Format("{0:0.00}", this.GetValueWithCurrentUnit(_dblJobHeight));
			if(this._dblCropTop != 0)	// check this condition so that it won't generate warning at startup
				this.numCropTop.Value = (decimal)this.GetValueWithCurrentUnit(this._dblCropTop);
			// Like the top crop, each remaining crop is assigned only when non-zero. Assigning a
			// value fires ValueChanged, which converts it back to microns and recomputes the
			// preview rectangle.
			if(this._dblCropBottom != 0)
				this.numCropBottom.Value = (decimal)this.GetValueWithCurrentUnit(this._dblCropBottom);
			if(this._dblCropLeft != 0)
				this.numCropLeft.Value = (decimal)this.GetValueWithCurrentUnit(this._dblCropLeft);
			if(this._dblCropRight != 0)
				this.numCropRight.Value = (decimal)this.GetValueWithCurrentUnit(this._dblCropRight);
			// _dblBleedTop and others will not cause the warning
			this.numBleedTop.Value = (decimal)this.GetValueWithCurrentUnit(this._dblBleedTop);
			this.numBleedBottom.Value = (decimal)this.GetValueWithCurrentUnit(this._dblBleedBottom);
			this.numBleedLeft.Value = (decimal)this.GetValueWithCurrentUnit(this._dblBleedLeft);
			this.numBleedRight.Value = (decimal)this.GetValueWithCurrentUnit(this._dblBleedRight);
			// Crop width and height text is computed from the micron fields, not from the
			// controls.
			this.UpdateCropSizeInfo();

			this.numMarkLength.Value = (decimal)this.GetValueWithCurrentUnit(this._dblMarkLength);
			// The mark values are shown in the current unit. With the inch default, 12700 shows as
			// 0.50 and 254 as 0.01.
			this.numMarkLineWidth.Value = (decimal)this.GetValueWithCurrentUnit(this._dblMarkLineWidth);
			this.chkCropMarks.Checked = this._blnEnableMarks;
			// EnableCropMarks is called directly because assigning a Checked value equal to the
			// current one does not raise CheckedChanged.
			this.EnableCropMarks(this._blnEnableMarks);
			// Only index 0 exists in cboCropMarks, so any other stored mark index leaves the combo
			// without a selection.
			if(this._intCropMark >= 0 && this._intCropMark < this.cboCropMarks.Items.Count)
				this.cboCropMarks.SelectedIndex = this._intCropMark;

			// Assigning Text to a DropDownList combo selects the matching item. That raises
			// cboRotation_SelectedIndexChanged, which sets _intRotation again and re-lays the crop
			// rectangle for that rotation.
			this.cboRotation.Text = this._intRotation.ToString();
			// An index past the end of the list falls back to the first queue, when there is one.
			if(this._intSendFileTo < this.cboSendFileTo.Items.Count) {
				this.cboSendFileTo.SelectedIndex = this._intSendFileTo;
			}
			else {
				if(this.cboSendFileTo.Items.Count > 0)
					this.cboSendFileTo.SelectedIndex = 0;
			}
		}

		// calculate origin point of preview image
		private void CalculatePreviewOriginPoint() {
			// Centres the thumbnail in the control, swapping width and height for 90 and 270. For
			// example, a 406×406 control with a 300×200 thumbnail at 90° gives a 200×300 preview
			// at (103, 53).
			int ptOriginX = 0;
			int ptOriginY = 0;
			int previewWidth = 0;
			int previewHeight = 0;

			if(this._intRotation == 90 || this._intRotation == 270) {
				// exchange width and height if rotated by 90 degree
				previewWidth = this._imgPreview.Height;
				previewHeight = this._imgPreview.Width;
				ptOriginX = (this.pageSetupDisplayCtrl.ClientRectangle.Width - previewWidth) / 2;
				ptOriginY = (this.pageSetupDisplayCtrl.ClientRectangle.Height - previewHeight) / 2;
			}
			else {
				previewWidth = this._imgPreview.Width;
				previewHeight = this._imgPreview.Height;
				ptOriginX = (this.pageSetupDisplayCtrl.ClientRectangle.Width - previewWidth) / 2;
				ptOriginY = (this.pageSetupDisplayCtrl.ClientRectangle.Height - previewHeight) / 2;
			}

			// _originPoint is replaced only when the position actually changes. Paint performs the
			// same check with the same formula.
			if(this._originPoint.X != ptOriginX || this._originPoint.Y != ptOriginY)
				this._originPoint = new Point(ptOriginX, ptOriginY);
		}

		/// <summary>
		/// Runs when the form closes. With an OK result, failed validation cancels the close so the
		/// dialog stays open with the offending control focused. Cancel and the close box skip
		/// saving.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
			if(!e.Cancel && this.DialogResult == DialogResult.OK) {
				e.Cancel = !(this.SaveSettings());
			}
		
			base.OnClosing (e);
		}

		// save settings to RpsPageSetupInfo
		private bool SaveSettings() {
			// With no settings object there is nothing to write, so closing is allowed.
			if(this._pageSetup == null)
				return true;

			// check all validities of user input before
			if (!this.ValidateAllUserInput(true))
				return false;
			
			// every value should be validated already. just set value to RpsPageSetupInfo
			this._pageSetup.PageCropTop = (int)_dblCropTop;
			// The casts to int truncate toward zero, so 12699.9 microns is stored as 12699.
			this._pageSetup.PageCropBottom = (int)_dblCropBottom;
			this._pageSetup.PageCropLeft = (int)_dblCropLeft;
			this._pageSetup.PageCropRight = (int)_dblCropRight;

			this._pageSetup.PageBleedTop = (int)_dblBleedTop;
			this._pageSetup.PageBleedBottom = (int)_dblBleedBottom;
			this._pageSetup.PageBleedLeft = (int)_dblBleedLeft;
			this._pageSetup.PageBleedRight = (int)_dblBleedRight;

			this._pageSetup.PageEnableCropMark = this._blnEnableMarks;
			this._pageSetup.PageCropMarks = this._intCropMark;
			this._pageSetup.PageMarkLength = (int)this._dblMarkLength;
			this._pageSetup.PageMarkLineWidth = (int)this._dblMarkLineWidth;

			this._pageSetup.PageRotation = this._intRotation;
			// The index is turned back into a queue name, because the settings object stores
			// names, not positions.
			this._pageSetup.PageSendTo = RpsPageSetupInfo.GetRpsQueueNameFromIndex(_intSendFileTo);
			return true;
		}

		// validate every valus in user input, if any is invalid, returns false.
		// if bFocus is set, the tab and control holding the invalid value get focus.
		private bool ValidateAllUserInput(Boolean bFocus) {
			// The checks run in a fixed order and stop at the first failure: single crops first,
			// then opposite-side sums, then mark settings. Even though the messages say "greater
			// than", a crop equal to the job width is also rejected.
			if(this._dblCropLeft >= this._dblJobWidth) {
				System.Windows.Forms.MessageBox.Show(this, "The Crop Left value cannot be greater than Job Width!", 
					System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				if(bFocus) {
					this.tabControlPageCropping.SelectedIndex = TAB_INDEX_PAGE_CROPPING;
					this.numCropLeft.Focus();
				}
				return false;
			}
			if(this._dblCropRight >= this._dblJobWidth) {
				System.Windows.Forms.MessageBox.Show(this, "The Crop Right value cannot be greater than Job Width!", 
					System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				if(bFocus) {
					this.tabControlPageCropping.SelectedIndex = TAB_INDEX_PAGE_CROPPING;
					this.numCropRight.Focus();
				}
				return false;
			}
			if(this._dblCropTop >= this._dblJobHeight) {
				System.Windows.Forms.MessageBox.Show(this, "The Crop Top value cannot be greater than Job Height!", 
					System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				if(bFocus) {
					this.tabControlPageCropping.SelectedIndex = TAB_INDEX_PAGE_CROPPING;
					this.numCropTop.Focus();
				}
				return false;
			}
			if(this._dblCropBottom >= this._dblJobHeight) {
				System.Windows.Forms.MessageBox.Show(this, "The Crop Bottom value cannot be greater than Job Height!", 
					System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				if(bFocus) {
					this.tabControlPageCropping.SelectedIndex = TAB_INDEX_PAGE_CROPPING;
					this.numCropBottom.Focus();
				}
				return false;
			}

			// The sum may equal the job width. For a 203200 width, left 100000 plus right 103200
			// passes and leaves zero width.
			if(this._dblCropLeft + this._dblCropRight > this._dblJobWidth) {
				System.Windows.Forms.MessageBox.Show(this, "The sum of Crop Left and Crop Right cannot be greater than Job Width!", 
					System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, 
					MessageBoxIcon.Error);				
				if(bFocus) {
					this.tabControlPageCropping.SelectedIndex = TAB_INDEX_PAGE_CROPPING;
					this.numCropLeft.Focus();
				}
				return false;
			}
			if(this._dblCropTop + this._dblCropBottom > this._dblJobHeight) {
				System.Windows.Forms.MessageBox.Show(this, "The sum of Crop Top and Crop Bottom cannot be greater than Job Height!", 
					System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				if(bFocus) {
					this.tabControlPageCropping.SelectedIndex = TAB_INDEX_PAGE_CROPPING;
					this.numCropTop.Focus();
				}
				return false;
			}

			// Mark length and line width are checked only while marks are enabled. With marks off,
			// whatever values they hold are saved unchecked.
			if(this._blnEnableMarks) {
				if(this._dblMarkLength == 0) {
					System.Windows.Forms.MessageBox.Show(this, "Mark Length cannot be zero!", 
						System.Windows.Forms.Application.ProductName, 
						System.Windows.Forms.MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					if(bFocus) {
						this.tabControlPageCropping.SelectedIndex = TAB_INDEX_CROP_MARK;
						this.numMarkLength.Focus();
					}
					return false;
				}
				// limit value to 10cm. value is in 1/1000mm
				if(this._dblMarkLength > 100000) {
					System.Windows.Forms.MessageBox.Show(this, "Mark Length value cannot exceed 100 mm!", 
						System.Windows.Forms.Application.ProductName, 
						System.Windows.Forms.MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					if(bFocus) {
						this.tabControlPageCropping.SelectedIndex = TAB_INDEX_CROP_MARK;
						this.numMarkLength.Focus();
					}
					return false;
				}
				if(this._dblMarkLineWidth == 0) {
					System.Windows.Forms.MessageBox.Show(this, "Mark Line Width cannot be zero!", 
						System.Windows.Forms.Application.ProductName, 
						System.Windows.Forms.MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					if(bFocus) {
						this.tabControlPageCropping.SelectedIndex = TAB_INDEX_CROP_MARK;
						this.numMarkLineWidth.Focus();
					}
					return false;
				}
				// limit value to 5mm. value is in 1/1000mm
				if(this._dblMarkLineWidth > 5000) {
					System.Windows.Forms.MessageBox.Show(this, "Mark Line Width value cannot exceed 5 mm!", 
						System.Windows.Forms.Application.ProductName, 
						System.Windows.Forms.MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					if(bFocus) {
						this.tabControlPageCropping.SelectedIndex = TAB_INDEX_CROP_MARK;
						this.numMarkLineWidth.Focus();
					}
					return false;
				}
			}

			return true;
		}

		// converts input value of internal unit (mm*1000) to current
		// unit display for GUI
		private double GetValueWithCurrentUnit(double val) {
			// Converts microns to the display unit. For example, 25400 becomes 25.4 in mm or 1.00
			// in inches.
			double dblValue = 0;
			
			if(this._curUnit == DrvUserUnit.UnitMM) {
				dblValue = val / INTERNAL_UNIT;
			}
			else {
				dblValue = val / 25.4 / INTERNAL_UNIT;
			}
			return dblValue;
		}

		// converts input value of current unit display to internal
		// unit (mm*1000) for GUI value use
		private double GetInternalValueFromUserInput(double val) {
			// The inverse of GetValueWithCurrentUnit, using _curUnit. For example, 1.00 inch
			// becomes 25400 and 25.4 mm becomes 25400.
			double dblValue = 0;
			
			if(this._curUnit == DrvUserUnit.UnitMM) {
				dblValue = val * INTERNAL_UNIT;
			}
			else {
				dblValue = val * 25.4 * INTERNAL_UNIT;
			}
			return dblValue;
		}


		// converts input value to string with 2 decimal points 
		private string GetDisplayStringInUnits(int val) {
			// Formats an integer with two fixed decimals. For example, 5 becomes "5.00".
			string strValue = "";
			
			strValue = String.Format("{0:0.00}", val);
			
			return strValue;
		}
		

		// enable/disable cropping parameters
		private void EnableCropMarks(bool flag) {
			// The checkbox switches the mark controls and the whole bleed group together.
			// chkCropMarks itself stays enabled.
			this.cboCropMarks.Enabled = flag;
			this.lblMarkLength.Enabled = flag;
			this.numMarkLength.Enabled = flag;
			this.lblMarkLineWidth.Enabled = flag;
			this.numMarkLineWidth.Enabled = flag;

			this.lblBleedSettings.Enabled = flag;
			this.lblBleedTop.Enabled = flag;
			this.numBleedTop.Enabled = flag;
			this.lblBleedBottom.Enabled = flag;
			this.numBleedBottom.Enabled = flag;
			this.lblBleedLeft.Enabled = flag;
			this.numBleedLeft.Enabled = flag;
			this.lblBleedRight.Enabled = flag;
			this.numBleedRight.Enabled = flag;
		}

		// mouse down event handler of page setup display control.
		// selected rectangle for custom page cropping will be drawn if mouse drag is detected
		private void pageSetupDisplayCtrl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// In draw mode, pressing the button only records the start point. In edge-drag mode,
			// the press is hit-tested against _cropRect.
			if(!_bEnableCropping) {
				// when press mouse, crop rectangle is not be draw yet.
				// set start position and doing cropping flag to true.
				this._startPoint = new Point(e.X, e.Y);
				this._bDoingCropping = true;
			}
			else {
				// can check if user is drag and move dash line
				this._bMoveCropping = true;
				// Corners are tested first with a tolerance under 3 px on both axes, so a press
				// near a corner moves both adjacent edges. Edges use a tolerance under 2 px and
				// must fall strictly between the other two edges.
				if(System.Math.Abs(e.X - this._cropRect.Left) < 3
					&& System.Math.Abs(e.Y - this._cropRect.Top) < 3) {
					this._curMoveCursor = MoveCursorIndex.TopLeft;
					this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNWSE;
				}
				else if(System.Math.Abs(e.X - this._cropRect.Right) < 3
					&& System.Math.Abs(e.Y - this._cropRect.Top) < 3) {
					this._curMoveCursor = MoveCursorIndex.TopRight;
					this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNESW;
				}
				else if(System.Math.Abs(e.X - this._cropRect.Right) < 3
					&& System.Math.Abs(e.Y - this._cropRect.Bottom) < 3) {
					this._curMoveCursor = MoveCursorIndex.BottomRight;
					this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNWSE;
				}
				else if(System.Math.Abs(e.X - this._cropRect.Left) < 3
					&& System.Math.Abs(e.Y - this._cropRect.Bottom) < 3) {
					this._curMoveCursor = MoveCursorIndex.BottomLeft;
					this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNESW;
				}
				else if(System.Math.Abs(e.X - this._cropRect.Left) < 2
					&& e.Y > this._cropRect.Top
					&& e.Y < this._cropRect.Bottom) {
					this._curMoveCursor = MoveCursorIndex.Left;
					this.pageSetupDisplayCtrl.Cursor = Cursors.SizeWE;
				}
				else if(System.Math.Abs(e.X - this._cropRect.Right) < 2
					&& e.Y > this._cropRect.Top
					&& e.Y < this._cropRect.Bottom) {
					this._curMoveCursor = MoveCursorIndex.Right;
					this.pageSetupDisplayCtrl.Cursor = Cursors.SizeWE;
				}
				else if(System.Math.Abs(e.Y - this._cropRect.Top) < 2
					&& e.X > this._cropRect.Left
					&& e.X < this._cropRect.Right) {
					this._curMoveCursor = MoveCursorIndex.Top;
					this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNS;
				}
				else if(System.Math.Abs(e.Y - this._cropRect.Bottom) < 2
					&& e.X > this._cropRect.Left
					&& e.X < this._cropRect.Right) {
					this._curMoveCursor = MoveCursorIndex.Bottom;
					this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNS;
				}
				else {
					this._curMoveCursor = MoveCursorIndex.None;
					this.pageSetupDisplayCtrl.Cursor = Cursors.Arrow;
					// A press away from every edge and corner starts no drag, so later moves only
					// update the cursor.
					this._bMoveCropping = false;
				}
				
				// set default position of cropping lines
				if(this._bMoveCropping) {
					// The dragged edge is kept at least 20 px from the opposite edge. For example,
					// with the bottom at 300, pressing the top edge at Y 290 sets the top line to
					// 280.
					const int MIN_LENGTH = 20;
					
					if(this._curMoveCursor == MoveCursorIndex.Top
						|| this._curMoveCursor == MoveCursorIndex.TopLeft
						|| this._curMoveCursor == MoveCursorIndex.TopRight) {
						// Corner drags fall through more than one of these blocks, so TopLeft sets
						// both _cropLineTop and _cropLineLeft.
						if(e.Y > this._cropRect.Bottom - MIN_LENGTH) {
							this._cropLineTop = this._cropRect.Bottom - MIN_LENGTH;
						}
						else {
							this._cropLineTop = e.Y;
						}
					}
					if(this._curMoveCursor == MoveCursorIndex.Right 
						|| this._curMoveCursor == MoveCursorIndex.TopRight
						|| this._curMoveCursor == MoveCursorIndex.BottomRight) {
						if(e.X < this._cropRect.Left + MIN_LENGTH) {
							this._cropLineRight = this._cropRect.Left + MIN_LENGTH;
						}
						else {
							this._cropLineRight = e.X;
						}
					}
					if(this._curMoveCursor == MoveCursorIndex.Bottom 
						|| this._curMoveCursor == MoveCursorIndex.BottomLeft
						|| this._curMoveCursor == MoveCursorIndex.BottomRight) {
						if(e.Y < this._cropRect.Top + MIN_LENGTH) {
							this._cropLineBottom = this._cropRect.Top + MIN_LENGTH;
						}
						else {
							this._cropLineBottom = e.Y;
						}
					}
					if(this._curMoveCursor == MoveCursorIndex.Left 
						|| this._curMoveCursor == MoveCursorIndex.TopLeft
						|| this._curMoveCursor == MoveCursorIndex.BottomLeft) {
						if(e.X > this._cropRect.Right - MIN_LENGTH) {
							this._cropLineLeft = this._cropRect.Right - MIN_LENGTH;
						}
						else {
							this._cropLineLeft = e.X;
						}
					}
				}
			}
		}

		// mouse move event handler of page setup display control.
		// current selected rectangle will be changing during mouse's moving
		private void pageSetupDisplayCtrl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			// The same 20-pixel minimum as MouseDown, applied against _cropRect, which does not
			// change until MouseUp.
			const int MIN_LENGTH = 20;

			// In draw mode the cursor is a cross. While the button is held, the current point is
			// stored and Refresh repaints the rubber band at once.
			if(!_bEnableCropping) {
				if(this._bDoingCropping) {
					this._curPoint = new Point(e.X, e.Y);
					this.pageSetupDisplayCtrl.Refresh();
				}
				this.pageSetupDisplayCtrl.Cursor = Cursors.Cross;
			}
			else {
				// While dragging, only the provisional crop lines move. Clamping matches
				// MouseDown, so an edge cannot cross to within 20 px of its opposite edge.
				if(this._bMoveCropping) {
					if(this._curMoveCursor == MoveCursorIndex.Top
						|| this._curMoveCursor == MoveCursorIndex.TopLeft
						|| this._curMoveCursor == MoveCursorIndex.TopRight) {
						if(e.Y > this._cropRect.Bottom - MIN_LENGTH) {
							this._cropLineTop = this._cropRect.Bottom - MIN_LENGTH;
						}
						else {
							this._cropLineTop = e.Y;
						}
					}
					if(this._curMoveCursor == MoveCursorIndex.Right 
						|| this._curMoveCursor == MoveCursorIndex.TopRight
						|| this._curMoveCursor == MoveCursorIndex.BottomRight) {
						if(e.X < this._cropRect.Left + MIN_LENGTH) {
							this._cropLineRight = this._cropRect.Left + MIN_LENGTH;
						}
						else {
							this._cropLineRight = e.X;
						}
					}
					if(this._curMoveCursor == MoveCursorIndex.Bottom 
						|| this._curMoveCursor == MoveCursorIndex.BottomLeft
						|| this._curMoveCursor == MoveCursorIndex.BottomRight) {
						if(e.Y < this._cropRect.Top + MIN_LENGTH) {
							this._cropLineBottom = this._cropRect.Top + MIN_LENGTH;
						}
						else {
							this._cropLineBottom = e.Y;
						}
					}
					if(this._curMoveCursor == MoveCursorIndex.Left 
						|| this._curMoveCursor == MoveCursorIndex.TopLeft
						|| this._curMoveCursor == MoveCursorIndex.BottomLeft) {
						if(e.X > this._cropRect.Right - MIN_LENGTH) {
							this._cropLineLeft = this._cropRect.Right - MIN_LENGTH;
						}
						else {
							this._cropLineLeft = e.X;
						}
					}							
					// Refresh repaints at once so the guide lines follow the pointer.
					this.pageSetupDisplayCtrl.Refresh();
				}
				else {
					// Without a drag, the cursor shape reflects what a press would grab, using the
					// same tolerances and test order as MouseDown.
					if(System.Math.Abs(e.X - this._cropRect.Left) < 3
						&& System.Math.Abs(e.Y - this._cropRect.Top) < 3) {
						this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNWSE;
					}
					else if(System.Math.Abs(e.X - this._cropRect.Right) < 3
						&& System.Math.Abs(e.Y - this._cropRect.Top) < 3) {
						this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNESW;
					}
					else if(System.Math.Abs(e.X - this._cropRect.Right) < 3
						&& System.Math.Abs(e.Y - this._cropRect.Bottom) < 3) {
						this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNWSE;
					}
					else if(System.Math.Abs(e.X - this._cropRect.Left) < 3
						&& System.Math.Abs(e.Y - this._cropRect.Bottom) < 3) {
						this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNESW;
					}
					else if(System.Math.Abs(e.X - this._cropRect.Left) < 2
						&& e.Y > this._cropRect.Top
						&& e.Y < this._cropRect.Bottom) {
						this.pageSetupDisplayCtrl.Cursor = Cursors.SizeWE;
					}
					else if(System.Math.Abs(e.X - this._cropRect.Right) < 2
						&& e.Y > this._cropRect.Top
						&& e.Y < this._cropRect.Bottom) {
						this.pageSetupDisplayCtrl.Cursor = Cursors.SizeWE;
					}
					else if(System.Math.Abs(e.Y - this._cropRect.Top) < 2
						&& e.X > this._cropRect.Left
						&& e.X < this._cropRect.Right) {
						this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNS;
					}
					else if(System.Math.Abs(e.Y - this._cropRect.Bottom) < 2
						&& e.X > this._cropRect.Left
						&& e.X < this._cropRect.Right) {
						this.pageSetupDisplayCtrl.Cursor = Cursors.SizeNS;
					}
					else {
						this.pageSetupDisplayCtrl.Cursor = Cursors.Arrow;
					}
				}
			}
		}

		// mouse up event handler of page setup display control. 
		// selected page cropping rectangle will be drawn if detect mouse drag
		private void pageSetupDisplayCtrl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			// A new rectangle is kept only when the drag exceeded MIN_MOUSE_MOVE on both axes. For
			// example, a drag from (50, 60) to (53, 200) moves 3 px horizontally and is dropped.
			if(this._bDoingCropping) {
				this._endPoint = new Point(e.X, e.Y);
				
				if(System.Math.Abs(this._startPoint.X - this._endPoint.X) > MIN_MOUSE_MOVE 
					&& System.Math.Abs(this._startPoint.Y - this._endPoint.Y) > MIN_MOUSE_MOVE) {
					this._bDoingCropping = false;
					this._bEnableCropping = true;
					// The rectangle is normalised, so a drag in any direction yields a positive
					// size. It is then converted into all four crop values.
					this._cropRect = this.GetSelectedRect(this._startPoint, this._endPoint);
					UpdateCroppingInputValue();
				}
				else {
					this._bDoingCropping = false;
				}
				this.pageSetupDisplayCtrl.Refresh();
			}
			else if(this._bMoveCropping) {
				// Height is computed from Bottom before Y moves. Bottom is derived from Y +
				// Height, so reversing these two lines would shift the bottom edge too.
				if(this._curMoveCursor == MoveCursorIndex.Top
					|| this._curMoveCursor == MoveCursorIndex.TopLeft
					|| this._curMoveCursor == MoveCursorIndex.TopRight) {
					this._cropRect.Height = this._cropRect.Bottom - this._cropLineTop;
					this._cropRect.Y = this._cropLineTop;
					this.UpdateCroppingTopValue();
				}
				if(this._curMoveCursor == MoveCursorIndex.Right 
					|| this._curMoveCursor == MoveCursorIndex.TopRight
					|| this._curMoveCursor == MoveCursorIndex.BottomRight) {
					// Only the width changes for a right-edge drag, so the left edge stays fixed.
					this._cropRect.Width = this._cropLineRight - this._cropRect.Left;
					this.UpdateCroppingRightValue();
				}
				if(this._curMoveCursor == MoveCursorIndex.Bottom 
					|| this._curMoveCursor == MoveCursorIndex.BottomLeft
					|| this._curMoveCursor == MoveCursorIndex.BottomRight) {
					this._cropRect.Height = this._cropLineBottom - this._cropRect.Top;
					this.UpdateCroppingBottomValue();
				}
				if(this._curMoveCursor == MoveCursorIndex.Left 
					|| this._curMoveCursor == MoveCursorIndex.TopLeft
					|| this._curMoveCursor == MoveCursorIndex.BottomLeft) {
					// Width is computed from Right before X is replaced, for the same reason as
					// the top edge.
					this._cropRect.Width = this._cropRect.Right - this._cropLineLeft;
					this._cropRect.X = this._cropLineLeft;
					this.UpdateCroppingLeftValue();
				}
				// Pushing the new values into the numeric controls fires their ValueChanged
				// handlers. These rebuild _cropRect from the micron values, so the rectangle
				// settles on its converted position.
				this.UpdateCroppingNumberInputCtrl();
				
				// The drag state is cleared before the final repaint, so Paint no longer draws the
				// guide lines.
				this.Cursor = Cursors.Arrow;
				this._bMoveCropping = false;
				this.pageSetupDisplayCtrl.Refresh();
			}
		}

		// pagePaint event handler of pageSetupDisplay control
		private void pageSetupDisplayCtrl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			// clear control
			e.Graphics.Clear(SystemColors.Window);

			// The layout is recomputed on every paint from the current control size and rotation,
			// and the thumbnail is centred.
			if(_imgPreview != null) {
				// draw preview image at center of client area
				double dblHeight = 0;
				double dblWidth = 0;

				int ptOriginX = 0;
				int ptOriginY = 0;
				int previewWidth = 0;
				int previewHeight = 0;

				if(this._intRotation == 90 || this._intRotation == 270) {
					// exchange width and height if rotated by 90 degree
					previewWidth = this._imgPreview.Height;
					previewHeight = this._imgPreview.Width;
					ptOriginX = (this.pageSetupDisplayCtrl.ClientRectangle.Width - previewWidth) / 2;
					ptOriginY = (this.pageSetupDisplayCtrl.ClientRectangle.Height - previewHeight) / 2;
					// The labels use the job's real size. Inches (pixels ÷ dpi) are converted to
					// microns with the explicit-unit overload, and width and height swap for 90
					// and 270.
					dblWidth = this.GetInternalValueFromUserInput((double)this._jobInfo.JobHeight / this._jobInfo.VerticalResolution, DrvUserUnit.UnitInch);
					dblHeight = this.GetInternalValueFromUserInput((double)this._jobInfo.JobWidth / this._jobInfo.HorizontalResolution, DrvUserUnit.UnitInch);
				}
				else {
					previewWidth = this._imgPreview.Width;
					previewHeight = this._imgPreview.Height;
					ptOriginX = (this.pageSetupDisplayCtrl.ClientRectangle.Width - previewWidth) / 2;
					ptOriginY = (this.pageSetupDisplayCtrl.ClientRectangle.Height - previewHeight) / 2;
					dblWidth = this.GetInternalValueFromUserInput((double)this._jobInfo.JobWidth / this._jobInfo.HorizontalResolution, DrvUserUnit.UnitInch);
					dblHeight = this.GetInternalValueFromUserInput((double)this._jobInfo.JobHeight / this._jobInfo.VerticalResolution, DrvUserUnit.UnitInch);
				}

				// Keeping _originPoint in step here means later pixel-to-micron conversions use
				// the layout that was last painted.
				if(this._originPoint.X != ptOriginX || this._originPoint.Y != ptOriginY)
					this._originPoint = new Point(ptOriginX, ptOriginY);

				// DrawImage with three points maps the image's top-left, top-right and bottom-left
				// corners. Sending them to right-top, right-bottom and left-top turns the
				// thumbnail 90° clockwise.
				if(this._intRotation == 90) {
					e.Graphics.DrawImage(this._imgPreview, 
						new Point[] {new Point(ptOriginX + previewWidth, ptOriginY),
										new Point(ptOriginX + previewWidth, ptOriginY + previewHeight),
									    new Point(ptOriginX, ptOriginY)});
				}
				else if(this._intRotation == 180) {
					// At 180° the top-left corner goes to the bottom-right, which flips the image
					// on both axes.
					e.Graphics.DrawImage(this._imgPreview, 
						new Point[] {new Point(ptOriginX + previewWidth, ptOriginY + previewHeight),
										new Point(ptOriginX, ptOriginY + previewHeight),
									    new Point(ptOriginX + previewWidth, ptOriginY)});
				}
				else if(this._intRotation == 270) {
					// At 270° the top-left corner goes to the bottom-left and the top-right to the
					// top-left, a quarter turn counter-clockwise.
					e.Graphics.DrawImage(this._imgPreview, 
						new Point[] {new Point(ptOriginX, ptOriginY + previewHeight),
										new Point(ptOriginX, ptOriginY),
									    new Point(ptOriginX + previewWidth, ptOriginY + previewHeight)});
				}
				else {
					e.Graphics.DrawImage(this._imgPreview, ptOriginX, ptOriginY);
				}

				// A dashed blue frame marks the job boundary. Extension lines run to the control's
				// top and left edges and stop TEXT_GAP pixels short of the image.
				Pen p = new Pen(Color.Blue);
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

				// draws job boundary
				e.Graphics.DrawRectangle(p, new Rectangle(ptOriginX, ptOriginY, previewWidth, previewHeight));
				const int TEXT_GAP = 10;
				e.Graphics.DrawLine(p, new Point(ptOriginX, 0), new Point(ptOriginX, ptOriginY - TEXT_GAP));
				e.Graphics.DrawLine(p, new Point(ptOriginX + previewWidth, 0), new Point(ptOriginX + previewWidth, ptOriginY - TEXT_GAP));
				e.Graphics.DrawLine(p, new Point(0, ptOriginY), new Point(ptOriginX - TEXT_GAP, ptOriginY));
				e.Graphics.DrawLine(p, new Point(0, ptOriginY + previewHeight), new Point(ptOriginX - TEXT_GAP, ptOriginY + previewHeight));

				// display distance
				e.Graphics.DrawString("0.00", new Font("Arial", 7), Brushes.Blue, ptOriginX + 1, 0);
				e.Graphics.DrawString(GetInputStringInUnit(dblWidth, this._curUnit), new Font("Arial", 7), Brushes.Blue, ptOriginX + previewWidth + 1, 0);
				e.Graphics.DrawString("0.00", new Font("Arial", 7), Brushes.Blue, 0, ptOriginY + 1);
				e.Graphics.DrawString(GetInputStringInUnit(dblHeight, this._curUnit), new Font("Arial", 7), Brushes.Blue, 0, ptOriginY + previewHeight + 1);
				
				p.Dispose();
			}
			
			// While a new rectangle is being drawn, only the rubber band from the start point to
			// the current point is painted.
			if(this._bDoingCropping) {
				// draws page cropping area
				Pen p = new Pen(Color.Red, 1);
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				
				e.Graphics.DrawRectangle(p, GetSelectedRect(this._startPoint, this._curPoint));
				
				p.Dispose();
			}
			else {
				// Otherwise the mode is derived again from the micron fields. Setting all four
				// crops to zero in the numeric controls brings the mouse back to draw mode.
				this._bEnableCropping = IsPageCroppingEnabled();
				
				if(this._bEnableCropping) {
					// draws page cropping area
					Pen p = new Pen(Color.Red, 1);
					p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					
					e.Graphics.DrawRectangle(p, this._cropRect);
					p.Dispose();

					// A half-transparent sky-blue fill, offset by one pixel, shades the area that
					// is kept.
					e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.SkyBlue)),
						this._cropRect.Left + 1, this._cropRect.Top + 1, this._cropRect.Width, this._cropRect.Height);

					// During an edge drag, the provisional lines are drawn across the whole panel
					// so they can be lined up against the preview.
					if(this._bMoveCropping == true) {
						p = new Pen(Color.Red, 1);
						p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

						if(this._curMoveCursor == MoveCursorIndex.Top
							|| this._curMoveCursor == MoveCursorIndex.TopLeft
							|| this._curMoveCursor == MoveCursorIndex.TopRight) {
							e.Graphics.DrawLine(p, new Point(0, this._cropLineTop), 
								new Point(pnlPageSetupDisplay.Width, this._cropLineTop));
						}
						if(this._curMoveCursor == MoveCursorIndex.Right 
							|| this._curMoveCursor == MoveCursorIndex.TopRight
							|| this._curMoveCursor == MoveCursorIndex.BottomRight) {
							e.Graphics.DrawLine(p, new Point(this._cropLineRight, 0), 
								new Point(this._cropLineRight, pnlPageSetupDisplay.Height));
						}
						if(this._curMoveCursor == MoveCursorIndex.Bottom 
							|| this._curMoveCursor == MoveCursorIndex.BottomLeft
							|| this._curMoveCursor == MoveCursorIndex.BottomRight) {
							e.Graphics.DrawLine(p, new Point(0, this._cropLineBottom), 
								new Point(pnlPageSetupDisplay.Width, this._cropLineBottom));
						}
						if(this._curMoveCursor == MoveCursorIndex.Left 
							|| this._curMoveCursor == MoveCursorIndex.TopLeft
							|| this._curMoveCursor == MoveCursorIndex.BottomLeft) {
							e.Graphics.DrawLine(p, new Point(this._cropLineLeft, 0), 
								new Point(this._cropLineLeft, pnlPageSetupDisplay.Height));
						}
						p.Dispose();
					}
				}
			}
		}

		// Make Rectangle object with given points, which is used for drawing
		// selected rectangle	
		private Rectangle GetSelectedRect(Point p1, Point p2) {
			// Normalises two corners into a rectangle. For example, (100, 80) and (40, 20) give X
			// 40, Y 20, width 60, height 60.
			int left = (p1.X < p2.X ? p1.X : p2.X);
			int top = (p1.Y < p2.Y ? p1.Y : p2.Y);
			int width = System.Math.Abs(p1.X - p2.X);
			int height = System.Math.Abs(p1.Y - p2.Y);
	
			return new Rectangle(left, top, width, height);
		}

		// refreshes preview image and input controls with current unit info
		private void RefreshInputWithCurrentUnit() {


		}


		// converts dimension from internal value(xxxx) to unit,
		// dblValue is in microns (mm*1000), so dblValue have 6 decimal points
		private string GetInputStringInUnit(double dblValue, DrvUserUnit unit) {
			// Microns to a two-decimal string in the given unit. For example, 203200 in inches
			// gives "8.00".
			double baseValue = 0.0f;
		
			if(unit == DrvUserUnit.UnitMM)
				baseValue = dblValue / 1000;
			else
				baseValue = dblValue / 25.4 / 1000;
		
			return System.String.Format("{0:0.00}", baseValue);
		}

		// converts dimension from unit.xx to internal value(mm.xxx*1000),
		private double GetInternalValueFromUserInput(double dblValue, DrvUserUnit unit) {
			// Same conversion as the one-argument overload, but with the unit given explicitly.
			// Paint uses it with UnitInch to turn the job's inch size into microns.
			double baseValue = 0.0f;
		
			if(unit == DrvUserUnit.UnitMM)
				baseValue = dblValue * 1000;
			else
				baseValue = dblValue * 25.4 * 1000;
		
			return baseValue;
		}

		#region _Input_Validation_

		// change user selected unit to currentUnit
		private void cboUnits_SelectedIndexChanged(object sender, System.EventArgs e) {
		
			// Acts only when the selection differs from _curUnit, so the programmatic selection in
			// InitDialogItems does nothing. Any index other than 0 is treated as inch.
			if(this.cboUnits.SelectedIndex != (int)this._curUnit)  {
				switch(this.cboUnits.SelectedIndex) {
					case INDEX_UNIT_MM:
						this._curUnit = DrvUserUnit.UnitMM;
						ChangeUserSelectUnit(this._curUnit);
						break;
					case INDEX_UNIT_INCH:
					default:
						this._curUnit = DrvUserUnit.UnitInch;
						ChangeUserSelectUnit(this._curUnit);
						break;	
				}
				// Repaint so the axis labels appear in the new unit.
				RefreshPageSetupDisplayCtrl();
			}
		}

		/// <summary>
		/// _curUnit is set first because every Value assignment below fires ValueChanged, which
		/// converts back using _curUnit. For example, 25400 shown as 1.00 inch is rewritten as 25.4
		/// mm, and the handler again stores 25400.
		/// </summary>
		private void ChangeUserSelectUnit(DrvUserUnit unit) {
			this._curUnit = unit;
			this._blnChangingUnit = true;

			// refreshes text box
			this.txtJobWidth.Text = String.Format("{0:0.00}", this.GetValueWithCurrentUnit(this._dblJobWidth));
			this.txtJobHeight.Text = String.Format("{0:0.00}", this.GetValueWithCurrentUnit(this._dblJobHeight));
			this.numCropLeft.Value = (decimal)(this.GetValueWithCurrentUnit(this._dblCropLeft));
			this.numCropRight.Value = (decimal)(this.GetValueWithCurrentUnit(this._dblCropRight));
			this.numCropTop.Value = (decimal)(this.GetValueWithCurrentUnit(this._dblCropTop));
			this.numCropBottom.Value = (decimal)(this.GetValueWithCurrentUnit(this._dblCropBottom));
			this.numBleedLeft.Value = (decimal)(this.GetValueWithCurrentUnit(this._dblBleedLeft));
			this.numBleedRight.Value = (decimal)(this.GetValueWithCurrentUnit(this._dblBleedRight));
			this.numBleedTop.Value = (decimal)(this.GetValueWithCurrentUnit(this._dblBleedTop));
			this.numBleedBottom.Value = (decimal)(this.GetValueWithCurrentUnit(this._dblBleedBottom));

			// Crop size text is rebuilt from the micron fields in the new unit.
			this.UpdateCropSizeInfo();

			this.numMarkLength.Value = (decimal)(this.GetValueWithCurrentUnit(this._dblMarkLength));
			this.numMarkLineWidth.Value = (decimal)(this.GetValueWithCurrentUnit(this._dblMarkLineWidth));

			this._blnChangingUnit = false;
		}

		// convert given string to double value. given string is unit.xx, so get value
		// and convert it to internal value for calculation. returns 0 if error occurs,
		// otherwise value will be internal value.
		private double ValidateUserNumberInput(TextBox txtInput, System.ComponentModel.CancelEventArgs e) {
			// Parses text in the current unit, converts it to microns and rewrites the text with
			// two decimals. A parse failure shows the exception message, cancels validation and
			// returns 0.
			double val = 0;
			double result = 0;
			try {
				val = Double.Parse(txtInput.Text);
				result = GetInternalValueFromUserInput(val, this._curUnit);
				txtInput.Text = GetInputStringInUnit(result, this._curUnit);
			} catch(Exception exception) {
				MessageBox.Show(this, exception.Message, System.Windows.Forms.Application.ProductName, 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				e.Cancel = true;
			}
			return result;
		}

		#endregion

		#region _EvenetHandler_

		// rotates the angle of the object
		private void cboRotation_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Maps the combo position to degrees. No selection (-1) or any other index becomes 0.
			switch(this.cboRotation.SelectedIndex) {
				case 0:
					this._intRotation = 0;
					break;	
				case 1:
					this._intRotation = 90;
					break;	
				case 2:
					this._intRotation = 180;
					break;	
				case 3:
					this._intRotation = 270;
					break;	
				default:
					this._intRotation = 0;
					break;	
			}
			// This repaint updates _originPoint for the rotated layout before
			// UpdateDisplayPanelByUserInput rebuilds _cropRect from it and paints again.
			this.pageSetupDisplayCtrl.Refresh();

			// update related dimensions of page cropping parameters which are based on 
			// customer rotated figure
			UpdateDisplayPanelByUserInput();
		}

		private void cboCropMarks_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
			e.ItemWidth = this.imageListCropMarks.Images[0].Width;
			e.ItemHeight = this.imageListCropMarks.Images[0].Height;
		}

		private void cboCropMarks_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			// Index -1 is raised for the edit area when nothing is selected, so out-of-range
			// indices draw nothing.
			if(e.Index < 0 || e.Index >= this.imageListCropMarks.Images.Count)
				return;
		
			int onImageIndex = e.Index;
			int idx = onImageIndex;	
			DrawComboBox(e, idx);
		}

		private void DrawComboBox(System.Windows.Forms.DrawItemEventArgs e, int imageIndex) {
			// check to see if the item is disabled
			if((e.State & DrawItemState.Disabled) == DrawItemState.Disabled) {
				e.Graphics.FillRectangle(Brushes.DarkGray, e.Bounds);
				this.imageListCropMarks.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, imageIndex);
				return;
			}

			if((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				e.Graphics.FillRectangle(Brushes.White, e.Bounds);
			else
				e.DrawBackground();

			this.imageListCropMarks.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, imageIndex);
		}

		// update cropping rect and dialog box if cropped region is defined
		// by mouse event
		private void UpdateCroppingInputValue() {
			// Converts each screen edge to its crop value first, then updates the numeric controls
			// once all four fields are set.
			UpdateCroppingLeftValue();
			UpdateCroppingRightValue();
			UpdateCroppingTopValue();
			UpdateCroppingBottomValue();

			this.UpdateCroppingNumberInputCtrl();
		}

		private void UpdateCroppingNumberInputCtrl() {
			// update value, need to determine if the value is changed before updating
			decimal left = (decimal)this.GetValueWithCurrentUnit(this._dblCropLeft);
			decimal right = (decimal)this.GetValueWithCurrentUnit(this._dblCropRight);
			decimal top = (decimal)this.GetValueWithCurrentUnit(this._dblCropTop);
			decimal bottom = (decimal)this.GetValueWithCurrentUnit(this._dblCropBottom);

			if(left != this.numCropLeft.Value)
				this.numCropLeft.Value = left;
			if(right != this.numCropRight.Value)
				this.numCropRight.Value = right;
			if(top != this.numCropTop.Value)
				this.numCropTop.Value = top;
			if(bottom != this.numCropBottom.Value)
				this.numCropBottom.Value = bottom;

			UpdateCropSizeInfo();
		}

		/// <summary>
		/// (Left − origin X) × scaleRatioX gives job pixels, which GetInternalValueFromDisplayPanel
		/// turns into microns. For example, left 150 with origin 100 and ratio 10 at 300 dpi is 500
		/// px, about 42333 microns. The screen's left edge is the job's left at 0°, bottom at 90°,
		/// right at 180° and top at 270°.
		/// </summary>
		private void UpdateCroppingLeftValue() {
			double dblLeft = 0;
			double dblImageWidth = 0;		// image width or height depending on rotation
			double dblImageHeight = 0;

			if(this._intRotation == 90 || this._intRotation == 270) {
				dblImageWidth = (double)this._imgPreview.Height;
				dblImageHeight = (double)this._imgPreview.Width;
			}
			else {
				dblImageWidth = (double)this._imgPreview.Width;
				dblImageHeight = (double)this._imgPreview.Height;
			}

			// A rectangle at or left of pixel 0 leaves every crop field unchanged.
			if(this._cropRect.Left > 0) {
				// get appropriate value for corresponding rotation
				switch(this._intRotation) {
					case 0:
					default:
						dblLeft = (this._cropRect.Left - this._originPoint.X) * this._scaleRatioX;
						this._dblCropLeft = GetInternalValueFromDisplayPanel(dblLeft, this._jobInfo.HorizontalResolution);
						break;
					case 90:
						dblLeft = (this._cropRect.Left - this._originPoint.X) * this._scaleRatioX;
						this._dblCropBottom = GetInternalValueFromDisplayPanel(dblLeft, this._jobInfo.VerticalResolution);
						break;
					case 180:
						dblLeft = (this._cropRect.Left - this._originPoint.X) * this._scaleRatioX;
						this._dblCropRight = GetInternalValueFromDisplayPanel(dblLeft, this._jobInfo.HorizontalResolution);
						break;
					case 270:
						dblLeft = (this._cropRect.Left - this._originPoint.X) * this._scaleRatioX;
						this._dblCropTop = GetInternalValueFromDisplayPanel(dblLeft, this._jobInfo.VerticalResolution);
						break;
				}
			}
		}

		/// <summary>
		/// Measures from the rectangle's right edge to the thumbnail's right edge, using the
		/// rotated thumbnail width. The screen's right edge is the job's right at 0°, top at 90°,
		/// left at 180° and bottom at 270°.
		/// </summary>
		private void UpdateCroppingRightValue() {
			int nImageWidth = 0;			// image width or height depending on rotation
			int nImageHeight = 0;
			double dblRight = 0;

			if(this._intRotation == 90 
				|| this._intRotation == 270) {
				nImageWidth = this._imgPreview.Height;
			}
			else {
				nImageWidth = this._imgPreview.Width;
			}

			if(this._cropRect.Right > 0) {
				// get appropriate value for corresponding rotation
				switch(this._intRotation) {
					case 0:
					default:
						dblRight = (this._originPoint.X + nImageWidth - this._cropRect.Right) * this._scaleRatioX;
						this._dblCropRight = GetInternalValueFromDisplayPanel(dblRight, this._jobInfo.HorizontalResolution);
						break;
					case 90:
						dblRight = (this._originPoint.X + nImageWidth - this._cropRect.Right) * this._scaleRatioX;
						this._dblCropTop = GetInternalValueFromDisplayPanel(dblRight, this._jobInfo.VerticalResolution);
						break;
					case 180:
						dblRight = (this._originPoint.X + nImageWidth - this._cropRect.Right) * this._scaleRatioX;
						this._dblCropLeft = GetInternalValueFromDisplayPanel(dblRight, this._jobInfo.HorizontalResolution);
						break;
					case 270:
						dblRight = (this._originPoint.X + nImageWidth - this._cropRect.Right) * this._scaleRatioX;
						this._dblCropBottom = GetInternalValueFromDisplayPanel(dblRight, this._jobInfo.VerticalResolution);
						break;
				}
			}
		}

		/// <summary>
		/// The top offset uses scaleRatioY. The screen's top edge is the job's top at 0°, left at
		/// 90°, bottom at 180° and right at 270°.
		/// </summary>
		private void UpdateCroppingTopValue() {
			double dblTop = 0;
			double dblImageWidth = 0;		// image width or height depending on rotation
			double dblImageHeight = 0;

			if(this._intRotation == 90 
				|| this._intRotation == 270) {
				dblImageWidth = (double)this._imgPreview.Height;
				dblImageHeight = (double)this._imgPreview.Width;
			}
			else {
				dblImageWidth = (double)this._imgPreview.Width;
				dblImageHeight = (double)this._imgPreview.Height;
			}

			if(this._cropRect.Top > 0) {
				// get appropriate value for corresponding rotation
				switch(this._intRotation) {
					case 0:
					default:
						dblTop = (this._cropRect.Top - this._originPoint.Y) * this._scaleRatioY;
						this._dblCropTop = GetInternalValueFromDisplayPanel(dblTop, this._jobInfo.VerticalResolution);
						break;
					case 90:
						dblTop = (this._cropRect.Top - this._originPoint.Y) * this._scaleRatioY;
						this._dblCropLeft = GetInternalValueFromDisplayPanel(dblTop, this._jobInfo.HorizontalResolution);
						break;
					case 180:
						dblTop = (this._cropRect.Top - this._originPoint.Y) * this._scaleRatioY;
						this._dblCropBottom = GetInternalValueFromDisplayPanel(dblTop, this._jobInfo.VerticalResolution);
						break;
					case 270:
						dblTop = (this._cropRect.Top - this._originPoint.Y) * this._scaleRatioY;
						this._dblCropRight = GetInternalValueFromDisplayPanel(dblTop, this._jobInfo.HorizontalResolution);
						break;
				}
			}
		}

		/// <summary>
		/// Measures from the rectangle's bottom edge to the thumbnail's bottom edge, using the
		/// rotated height. The screen's bottom edge is the job's bottom at 0°, right at 90°, top at
		/// 180° and left at 270°.
		/// </summary>
		private void UpdateCroppingBottomValue() {
			int nImageWidth = 0;		// image width or height depending on rotation
			int nImageHeight = 0;
			double dblBottom = 0;

			if(this._intRotation == 90 
				|| this._intRotation == 270) {
				nImageHeight = this._imgPreview.Width;
			}
			else {
				nImageHeight = this._imgPreview.Height;
			}

			if(this._cropRect.Bottom > 0) {
				// get appropriate value for corresponding rotation
				switch(this._intRotation) {
					case 0:
					default:
						dblBottom = (this._originPoint.Y + nImageHeight - this._cropRect.Bottom) * this._scaleRatioY;
						this._dblCropBottom = GetInternalValueFromDisplayPanel(dblBottom, this._jobInfo.VerticalResolution);
						break;
					case 90:
						dblBottom = (this._originPoint.Y + nImageHeight - this._cropRect.Bottom) * this._scaleRatioY;
						this._dblCropRight = GetInternalValueFromDisplayPanel(dblBottom, this._jobInfo.HorizontalResolution);
						break;
					case 180:
						dblBottom = (this._originPoint.Y + nImageHeight - this._cropRect.Bottom) * this._scaleRatioY;
						this._dblCropTop = GetInternalValueFromDisplayPanel(dblBottom, this._jobInfo.VerticalResolution);
						break;
					case 270:
						dblBottom = (this._originPoint.Y + nImageHeight - this._cropRect.Bottom) * this._scaleRatioY;
						this._dblCropLeft = GetInternalValueFromDisplayPanel(dblBottom, this._jobInfo.HorizontalResolution);
						break;
				}
			}
		}

		// returns internal value converted from value of display panel
		// value in pixel depends on previewed resolution, so it is converted to microns
		private double GetInternalValueFromDisplayPanel(double dblValue, int res) {
			// Job pixels ÷ dpi gives inches, then × 25.4 × 1000 gives microns. For example, 300 px
			// at 300 dpi gives 25400.
			double dblRet = 0;
			dblRet = dblValue * 25.4 * INTERNAL_UNIT / res;
			return dblRet;
		}

		// returns value in pixel converted from internal value, depending on previwed
		// image resolution. internal value is divided to resolution given through parameter
		private double GetValueInPixelFromInternalValue(double dblValue, int res) {
			// The inverse of GetInternalValueFromDisplayPanel. For example, 25400 microns at 300
			// dpi gives 300 job pixels.
			double dblRet = 0;
			dblRet = dblValue * res / 25.4 / INTERNAL_UNIT;
			return dblRet;
		}

		// update display of crop rectangle with current value of crop parameters
		private void UpdateDisplayCropValue() {
			// Converts each micron crop to thumbnail pixels (job pixels ÷ scale ratio, truncated
			// to int), then places the rectangle inside the rotated thumbnail. Each screen edge
			// uses the job edge named in the matching UpdateCropping method.
			if(this._imgPreview == null)
				return;

			int nImageWidth = 0;
			int nImageHeight = 0;
			int nLeftInPixel = 0;
			int nTopInPixel = 0;
			int nRightInPixel = 0;
			int nBottomInPixel = 0;

			if(this._intRotation == 90 
				|| this._intRotation == 270) {
				nImageWidth = this._imgPreview.Height;
				nImageHeight = this._imgPreview.Width;
				nLeftInPixel = (int)(GetValueInPixelFromInternalValue(this._dblCropLeft, this._jobInfo.HorizontalResolution) / this._scaleRatioX);
				nTopInPixel = (int)(GetValueInPixelFromInternalValue(this._dblCropTop, this._jobInfo.VerticalResolution) / this._scaleRatioY);
				nRightInPixel = (int)(GetValueInPixelFromInternalValue(this._dblCropRight, this._jobInfo.HorizontalResolution) / this._scaleRatioX);
				nBottomInPixel = (int)(GetValueInPixelFromInternalValue(this._dblCropBottom, this._jobInfo.VerticalResolution) / this._scaleRatioY);
			}
			else {
				nImageWidth = this._imgPreview.Width;
				nImageHeight = this._imgPreview.Height;
				nLeftInPixel = (int)(GetValueInPixelFromInternalValue(this._dblCropLeft, this._jobInfo.HorizontalResolution) / this._scaleRatioX);
				nTopInPixel = (int)(GetValueInPixelFromInternalValue(this._dblCropTop, this._jobInfo.VerticalResolution) / this._scaleRatioY);
				nRightInPixel = (int)(GetValueInPixelFromInternalValue(this._dblCropRight, this._jobInfo.HorizontalResolution) / this._scaleRatioX);
				nBottomInPixel = (int)(GetValueInPixelFromInternalValue(this._dblCropBottom, this._jobInfo.VerticalResolution) / this._scaleRatioY);
			}

			switch(this._intRotation) {
				case 0:
				default:
					// Example at 0°: origin (53, 103), a 300×200 thumbnail, left 30 px and right
					// 20 px give X 83 and width 53 + 300 − 20 − 83 = 250.
					this._cropRect.X = nLeftInPixel + this._originPoint.X;
					this._cropRect.Y = nTopInPixel + this._originPoint.Y;
					this._cropRect.Width = this._originPoint.X + nImageWidth - nRightInPixel - this._cropRect.X;
					this._cropRect.Height = this._originPoint.Y + nImageHeight - nBottomInPixel - this._cropRect.Y;
					break;
				case 90:
					// At 90° the bottom crop sets the screen's left inset, the left crop the top,
					// the top crop the right and the right crop the bottom.
					this._cropRect.X = nBottomInPixel + this._originPoint.X;
					this._cropRect.Y = nLeftInPixel + this._originPoint.Y;
					this._cropRect.Width = this._originPoint.X + nImageWidth - nTopInPixel - this._cropRect.X;
					this._cropRect.Height = this._originPoint.Y + nImageHeight - nRightInPixel - this._cropRect.Y;
					break;
				case 180:
					this._cropRect.X = nRightInPixel + this._originPoint.X;
					this._cropRect.Y = nBottomInPixel + this._originPoint.Y;
					this._cropRect.Width = this._originPoint.X + nImageWidth - nLeftInPixel - this._cropRect.X;
					this._cropRect.Height = this._originPoint.Y + nImageHeight - nTopInPixel - this._cropRect.Y;
					break;
				case 270:
					this._cropRect.X = nTopInPixel + this._originPoint.X;
					this._cropRect.Y = nRightInPixel + this._originPoint.Y;
					this._cropRect.Width = this._originPoint.X + nImageWidth - nBottomInPixel - this._cropRect.X;
					this._cropRect.Height = this._originPoint.Y + nImageHeight - nLeftInPixel - this._cropRect.Y;
					break;
			}
		}


		// update preview image, control items to current parameters
		private void UpdateDisplayPanelByUserInput() {
			// update page cropping area, and repaint
			UpdateDisplayCropValue();
			// Repaints only when a thumbnail exists, because the rectangle is meaningless without
			// the image.
			RefreshPageSetupDisplayCtrl();
		}

		// handles validating event
		private void numCropTop_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Reading Value makes the NumericUpDown parse any text the user typed, so the matching
			// ValueChanged handler runs before focus leaves. Assigning the value back to itself
			// changes nothing else.
			this.numCropTop.Value = this.numCropTop.Value;
		}

		private void numCropBottom_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			this.numCropBottom.Value = this.numCropBottom.Value;
		}

		private void numCropLeft_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			this.numCropLeft.Value = this.numCropLeft.Value;
		}

		private void numCropRight_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			this.numCropRight.Value = this.numCropRight.Value;
		}

		private void numMarkLength_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			this.numMarkLength.Value = this.numMarkLength.Value;
		}

		private void numMarkLineWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			this.numMarkLineWidth.Value = this.numMarkLineWidth.Value;
		}

		private void numBleedTop_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			this.numBleedTop.Value = this.numBleedTop.Value;
		}

		private void numBleedBottom_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			this.numBleedBottom.Value = this.numBleedBottom.Value;
		}

		private void numBleedLeft_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			this.numBleedLeft.Value = this.numBleedLeft.Value;
		}

		private void numBleedRight_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			this.numBleedRight.Value = this.numBleedRight.Value;
		}

		// handles ValueChanged event
		private void numCropTop_ValueChanged(object sender, System.EventArgs e) {
			// Each crop ValueChanged stores microns and moves the preview rectangle. The mark and
			// bleed handlers below only store the value.
			this._dblCropTop = GetInternalValueFromUserInput((double)this.numCropTop.Value);
			this.UpdateDisplayPanelByUserInput();
		}

		private void numCropBottom_ValueChanged(object sender, System.EventArgs e) {
			this._dblCropBottom = GetInternalValueFromUserInput((double)this.numCropBottom.Value);
			this.UpdateDisplayPanelByUserInput();
		}

		private void numCropLeft_ValueChanged(object sender, System.EventArgs e) {
			this._dblCropLeft = GetInternalValueFromUserInput((double)this.numCropLeft.Value);
			this.UpdateDisplayPanelByUserInput();
		}

		private void numCropRight_ValueChanged(object sender, System.EventArgs e) {
			this._dblCropRight = GetInternalValueFromUserInput((double)this.numCropRight.Value);
			this.UpdateDisplayPanelByUserInput();
		}

		private void numMarkLength_ValueChanged(object sender, System.EventArgs e) {
			this._dblMarkLength = GetInternalValueFromUserInput((double)this.numMarkLength.Value);
		}

		private void numMarkLineWidth_ValueChanged(object sender, System.EventArgs e) {
			this._dblMarkLineWidth = GetInternalValueFromUserInput((double)this.numMarkLineWidth.Value);
		}

		private void numBleedTop_ValueChanged(object sender, System.EventArgs e) {
			this._dblBleedTop = GetInternalValueFromUserInput((double)this.numBleedTop.Value);
		}

		private void numBleedBottom_ValueChanged(object sender, System.EventArgs e) {
			this._dblBleedBottom = GetInternalValueFromUserInput((double)this.numBleedBottom.Value);
		}

		private void numBleedLeft_ValueChanged(object sender, System.EventArgs e) {
			this._dblBleedLeft = GetInternalValueFromUserInput((double)this.numBleedLeft.Value);
		}

		private void numBleedRight_ValueChanged(object sender, System.EventArgs e) {
			this._dblBleedRight = GetInternalValueFromUserInput((double)this.numBleedRight.Value);
		}

		// refreshes preview image
		private void RefreshPageSetupDisplayCtrl() {
			// Without a thumbnail there is nothing to redraw.
			if(this._imgPreview == null)
				return;
			
			this.pageSetupDisplayCtrl.Refresh();
		}

		private void cboCropMarks_SelectedIndexChanged(object sender, System.EventArgs e) {
			// The index is stored as it is and saved as PageCropMarks.
			this._intCropMark = this.cboCropMarks.SelectedIndex;
		}

		private void chkCropMarks_CheckedChanged(object sender, System.EventArgs e) {
			// The flag and the enabled state of the mark and bleed controls always follow the
			// checkbox together.
			this._blnEnableMarks = this.chkCropMarks.Checked;	
			EnableCropMarks(this.chkCropMarks.Checked);
		}

		private bool IsPageCroppingEnabled() {
			bool ret = false;
			// Cropping counts as enabled as soon as any one side is non-zero. Paint uses this to
			// choose between draw mode and edge-drag mode.
			ret = ((this._dblCropTop != 0) || (this._dblCropBottom != 0) 
				|| (this._dblCropLeft != 0) || (this._dblCropRight != 0));
			return ret;
		}

		private void cboSendFileTo_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Saved as a queue name through GetRpsQueueNameFromIndex.
			this._intSendFileTo = this.cboSendFileTo.SelectedIndex;
		}


		private void UpdateCropSizeInfo() {
			double dblWidth = 0;
			double dblHeight = 0;

			// Visible size is the job size minus both opposite crops. For example, 203200 − 10000
			// − 10000 = 183200 microns, shown as 7.21 inches.
			dblWidth = this._dblJobWidth - this._dblCropLeft - this._dblCropRight;
			dblHeight = this._dblJobHeight - this._dblCropTop - this._dblCropBottom;

			this.txtCropWidth.Text = String.Format("{0:0.00}", this.GetValueWithCurrentUnit(dblWidth));
			this.txtCropHeight.Text = String.Format("{0:0.00}", this.GetValueWithCurrentUnit(dblHeight));
		}

		#endregion

		/// <summary>
		/// Rotation is reset first, so the full-image rectangle below is built for the unrotated
		/// thumbnail.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e) {
			int left, top;
			int width, height;

			this.cboRotation.SelectedIndex = 0;

			// crop area
			width = this._imgPreview.Width;
			height = this._imgPreview.Height;
			left = (this.pageSetupDisplayCtrl.ClientRectangle.Width - width) / 2;
			top = (this.pageSetupDisplayCtrl.ClientRectangle.Height - height) / 2;
			
			// The rectangle matches the thumbnail exactly, so each edge converts to a crop of zero
			// once the origin offset is subtracted.
			this._cropLineTop = top;
			this._cropLineBottom = top + height;
			this._cropLineLeft = left;
			this._cropLineRight = left + width;
			this._cropRect.X = this._cropLineLeft;
			this._cropRect.Y = this._cropLineTop;
			this._cropRect.Width = this._cropLineRight - this._cropLineLeft;
			this._cropRect.Height = this._cropLineBottom - this._cropLineTop;
			this.UpdateCroppingInputValue();
			this.UpdateCroppingNumberInputCtrl();

			// tab 2 crop marks
			this.chkCropMarks.Checked = false;
			this.numMarkLength.Value = (decimal)this.GetValueWithCurrentUnit(12700);
			this.numMarkLineWidth.Value = (decimal)this.GetValueWithCurrentUnit(254);

			// bleed
			this.numBleedTop.Value = 0;
			// The bleed controls are reset in the current unit. Zero needs no conversion.
			this.numBleedBottom.Value = 0;
			this.numBleedLeft.Value = 0;
			this.numBleedRight.Value = 0;
		}
	}
}
