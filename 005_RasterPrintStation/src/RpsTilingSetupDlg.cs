namespace Zalnoro.Rps2
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;

	//************************************************
	// Define TilingSetup Add on Dialog Class 
	//************************************************
	/// <summary>
	/// Custom Dialog with Tiling Info.
	/// </summary>
	public class RpsTilingSetupDlg : System.Windows.Forms.Form
	{
		#region Tiling type Constant
		/// <summary>
		/// Tiling type values, used both as cboTilingType indices and as the stored TilTilingType.
		/// Type 0 uses four free cut lines, type 1 cuts at a fixed tile width, type 2 at a fixed
		/// tile height, and type 3 both ways.
		/// </summary>
		private const int INDEX_TILING_TYPE_MOUSE = 0;
		private const int INDEX_TILING_TYPE_HORIZONTAL = 1;
		private const int INDEX_TILING_TYPE_VERTICAL = 2;
		private const int INDEX_TILING_TYPE_BOTH = 3;
		#endregion

		#region Tabcontrol Index Constant
		/// <summary>
		/// Tab page indices that the validators select so that the failing control's page is in
		/// front before it takes focus.
		/// </summary>
		private const int TAB_INDEX_TILING = 0;
		private const int TAB_INDEX_MARK = 1;
		#endregion

		#region Line Constant
		/// <summary>
		/// Identify which of the four cut lines a drag started on. The mouse-down handler stores
		/// one in _tileLineIndex, and the mouse-up, paint and CalRealTileLinePos code read it. The
		/// two vertical lines are the left and right edges of _tilePosRect; the two horizontal
		/// lines are its top and bottom.
		/// </summary>
		private const int INT_VERT_LINE_1 = 1;
		private const int INT_VERT_LINE_2 = 2;
		private const int INT_HORI_LINE_1 = 3;
		private const int INT_HORI_LINE_2 = 4;
		#endregion

		#region Internal unit define
		/// <summary>
		/// Every length field in this class is held in this internal unit, so 1 mm is stored as
		/// 1000 and 1 inch as 25400.
		/// </summary>
		private const int INTERNAL_UNIT = 1000; // micro meters per mm
		/// <summary>
		/// cboUnits_SelectedIndexChanged maps index 0 to millimetres and treats any other index as
		/// inches.
		/// </summary>
		private const int INDEX_UNIT_MM = 0;		// index with value NorteRo.DrvUserUnit.UnitMM in cboUnits
		private const int INDEX_UNIT_INCH = 1;		// index with value NorteRo.DrvUserUnit.UnitInch in cboUnits
		#endregion

		#region Tiling Designer Variable
		// After initial dialog, we should copy from job object directly
		private RpsPageSetupCtrl pageSetupDisplayCtrl;
		/// <summary>
		/// Left-hand panel that hosts pageSetupDisplayCtrl; the control is created and added at run
		/// time by InitDialogItems rather than by the designer.
		/// </summary>
		private Panel pnlPageSetupDisplay;
		private GroupBox groupJobSize;
		private Label lblJobWidth;
		/// <summary>
		/// Read-only boxes that show the job size in the current unit; they are rewritten on every
		/// unit change.
		/// </summary>
		private TextBox txtJobWidth;
		private Label lblJobHeight;
		private TextBox txtJobHeight;
		private TabControl tabControlTiling;
		private TabPage tabPageTiling;
		private TabPage tabPageMarks;
		private Label lblSendFileTo;
		private ComboBox cboSendFileTo;
		private Label lblUnits;
		private ComboBox cboUnits;
		private Button btnOK;
		private Button btnCancel;
		private Label lblTilingType;
		private ComboBox cboTilingType;
		private Label lblTileWidth;
		private Label lblTileHeight;
		private Label lblVerticalLine1;
		private Label lblVerticalLine2;
		private Label lblHorizontalLine1;
		private Label lblHorizontalLine2;
		private Label lblVerticalOverlap;
		private Label lblHorizontalOverlap;
		private ComboBox cboTilingMarks;
		private Label lblMarkLength;
		private Label lblSelectTiles;
		/// <summary>
		/// Multi-select list of tile numbers. Item k stands for the tile at position k in
		/// _tileInfoList, whose TileIndex is k+1, and its selection is kept in step with that
		/// tile's Select flag.
		/// </summary>
		private ListBox lstSelectTiles;
		private CheckBox chkEnableMarks;						
		/// <summary>
		/// Each numeric box shows its value in the current unit with two decimals, within the 0 to
		/// 10000 range set by the designer; its ValueChanged handler converts the value back to
		/// micrometres.
		/// </summary>
		private NumericUpDown numTileWidth;
		private NumericUpDown numTileHeight;
		private NumericUpDown numVerticalLine1;
		private NumericUpDown numVerticalLine2;
		private NumericUpDown numHorizontalLine1;
		private NumericUpDown numHorizontalLine2;
		private NumericUpDown numHorizontalOverlap;
		private NumericUpDown numVerticalOverlap;
		private NumericUpDown numMarkLength;
		private Label lblMarkLineWidth;
		private NumericUpDown numMarkLineWidth;

		// members specified in _pageSetup will be updated when dialog closing
		private	HeldJobInfo _jobInfo;
		/// <summary>
		/// Caller's page setup object. It is read at start-up, and its tiling properties and tile
		/// list are written only by SaveSettings.
		/// </summary>
		private RpsPageSetupInfo _pageSetup;

		// Designer Data
		private System.Drawing.Image _imgPreview;			// temporary image for preview, only available when tiling designer abailable
		/// <summary>
		/// Working list of RpsPageSetupInfo.TileInfo in row-major order, one entry per tile.
		/// DoTilingCalculation rebuilds or updates it during painting, and SaveSettings copies it
		/// into _pageSetup.
		/// </summary>
		private ArrayList _tileInfoList;

		// Variables will be updated by UI
		private double _dblJobWidth;
		/// <summary>
		/// Job size in micrometres, computed once from the pixel size and resolution. Every clamp,
		/// every validation limit and every screen-to-job ratio is measured against it.
		/// </summary>
		private double _dblJobHeight;
		/// <summary>
		/// Current tiling type index; after InitPageSetupInfo it is always one of the
		/// INDEX_TILING_TYPE_ values.
		/// </summary>
		private int _intTilingType;
		/// <summary>
		/// Fixed tile size in micrometres for the horizontal, vertical and both types. A zero in
		/// the saved setup becomes one tile the size of the job.
		/// </summary>
		private double _dblTileWidth;
		private double _dblTileHeight;

		private double _dblVerticalLine1;
		private double _dblVerticalLine2;
		private double _dblHorizontalLine1;
		private double _dblHorizontalLine2;
		/// <summary>
		/// Overlap amounts in micrometres. The preview and DoTilingCalculation do not use them;
		/// they are only validated and saved.
		/// </summary>
		private double _dblHorizontalOverlap;
		private double _dblVerticalOverlap;

		/// <summary>
		/// Mark settings. Validation checks them only when _blnEnableMarks is true, and the preview
		/// never draws them.
		/// </summary>
		private bool _blnEnableMarks;
		private int _intTilingMark;
		private double _dblMarkLength;
		private double _dblMarkLineWidth;

		/// <summary>
		/// Index into cboSendFileTo; RpsPageSetupInfo converts it to and from a queue name.
		/// </summary>
		private int _intSendFileTo = 0;

		// Drawing Varable
		private bool _blnPreviewError = false;
		/// <summary>
		/// _blnSelectTileLine is true while a rubber-band rectangle is being drawn, and
		/// _blnMovingTileLine while one existing cut line is being dragged; the mouse-up handler
		/// clears both.
		/// </summary>
		private bool _blnSelectTileLine;
		private bool _blnMovingTileLine;
		/// <summary>
		/// Pixel rectangle bounded by the four cut lines on the preview control, set during
		/// painting and by CalRealTileLinePos. Hit tests for grabbing a line use it with a 2 pixel
		/// tolerance.
		/// </summary>
		private Rectangle _tilePosRect;
		/// <summary>
		/// Column and row counts of the current tile layout. DoTilingCalculation compares newly
		/// computed counts with these to decide between rebuilding the tile list and keeping the
		/// existing tiles and their selection.
		/// </summary>
		private int _intHoriTileNum;
		private int _intVertTileNum;

		// Mouse Point
		private Point _startPt;
		/// <summary>
		/// _startPt and _endPt are the mouse-down and mouse-up points; _movePt is the latest drag
		/// point, drawn as a live line or rectangle.
		/// </summary>
		private Point _movePt;
		private Point _endPt;
		/// <summary>
		/// Which cut line is being dragged, as one of the INT_ line constants.
		/// </summary>
		private int _tileLineIndex;

		// min control
		private int _intMinCheck = 2;
		#endregion

		#region window Common Variable
		/// <summary>
		/// Container for the designer components such as imageListCropMarks; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the crop mark images; image 0 becomes the only entry of cboTilingMarks.
		/// </summary>
		private System.Windows.Forms.ImageList imageListCropMarks;
		private System.Windows.Forms.Button btnReset;
		#endregion

		#region Internal Member
		/// <summary>
		/// Unit currently shown in the numeric boxes. GetValueWithCurrentUnit and
		/// GetInternalValueFromUserInput both read it, so it must change before the boxes are
		/// rewritten.
		/// </summary>
		private NorteRo.DrvUserUnit _curUnit;
		/// <summary>
		/// Set while ChangeUserSelectUnit rewrites every numeric box, so that the repaints those
		/// writes trigger skip drawing partly converted values.
		/// </summary>
		private bool _blnChangingUnit = false;
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor for Updating Page Setup Info.
		/// </summary>
		public RpsTilingSetupDlg(string[] rasterFilePath, RpsPageSetupInfo pageSetup)
		{
			// Required designer variable.
			InitializeComponent();

			// copy page setup info to local member
			_pageSetup = pageSetup;

			// Read job size for tiling preview
			// Currently we only support to show the preview thumbnail for the first file
			_jobInfo = new HeldJobInfo(new Zalnoro.Rps2.RasterFileInfo(rasterFilePath[0]));
			// The job size comes from the first path only, so the array must hold at least one
			// entry. The thumbnail is built from the whole array, and its pixel size sets the
			// scale between screen and job in every drawing and mouse handler.
			_imgPreview = Zalnoro.RasterFileUtility.GCThumbnailUtility.GetThumbnailFromFiles(rasterFilePath);

			// Initial all dialog items
			InitDialogItems();

			// Initial dialog info
			InitPageSetupInfo();
		}
		#endregion

		#region Clear up any on use resources.
		/// <summary>
		/// Disposes the designer container when disposing is true, then lets the form release its
		/// own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code

		#region InitializeComponent
		/// <summary>
		/// Designer layout. It creates and places every control, gives each numeric box two
		/// decimals, a 0.01 step and a maximum of 10000, and wires the Validating, ValueChanged and
		/// other events to the handlers below.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RpsTilingSetupDlg));
			this.pnlPageSetupDisplay = new System.Windows.Forms.Panel();
			this.groupJobSize = new System.Windows.Forms.GroupBox();
			this.txtJobHeight = new System.Windows.Forms.TextBox();
			this.lblJobHeight = new System.Windows.Forms.Label();
			this.txtJobWidth = new System.Windows.Forms.TextBox();
			this.lblJobWidth = new System.Windows.Forms.Label();
			this.tabControlTiling = new System.Windows.Forms.TabControl();
			this.tabPageTiling = new System.Windows.Forms.TabPage();
			this.numVerticalOverlap = new System.Windows.Forms.NumericUpDown();
			this.numHorizontalOverlap = new System.Windows.Forms.NumericUpDown();
			this.numHorizontalLine2 = new System.Windows.Forms.NumericUpDown();
			this.numHorizontalLine1 = new System.Windows.Forms.NumericUpDown();
			this.numVerticalLine2 = new System.Windows.Forms.NumericUpDown();
			this.numVerticalLine1 = new System.Windows.Forms.NumericUpDown();
			this.numTileHeight = new System.Windows.Forms.NumericUpDown();
			this.numTileWidth = new System.Windows.Forms.NumericUpDown();
			this.lstSelectTiles = new System.Windows.Forms.ListBox();
			this.lblSelectTiles = new System.Windows.Forms.Label();
			this.lblHorizontalOverlap = new System.Windows.Forms.Label();
			this.lblVerticalOverlap = new System.Windows.Forms.Label();
			this.lblHorizontalLine2 = new System.Windows.Forms.Label();
			this.lblHorizontalLine1 = new System.Windows.Forms.Label();
			this.lblVerticalLine2 = new System.Windows.Forms.Label();
			this.lblVerticalLine1 = new System.Windows.Forms.Label();
			this.lblTileHeight = new System.Windows.Forms.Label();
			this.lblTileWidth = new System.Windows.Forms.Label();
			this.cboTilingType = new System.Windows.Forms.ComboBox();
			this.lblTilingType = new System.Windows.Forms.Label();
			this.tabPageMarks = new System.Windows.Forms.TabPage();
			this.numMarkLineWidth = new System.Windows.Forms.NumericUpDown();
			this.numMarkLength = new System.Windows.Forms.NumericUpDown();
			this.chkEnableMarks = new System.Windows.Forms.CheckBox();
			this.lblMarkLineWidth = new System.Windows.Forms.Label();
			this.lblMarkLength = new System.Windows.Forms.Label();
			this.cboTilingMarks = new System.Windows.Forms.ComboBox();
			this.lblSendFileTo = new System.Windows.Forms.Label();
			this.cboSendFileTo = new System.Windows.Forms.ComboBox();
			this.lblUnits = new System.Windows.Forms.Label();
			this.cboUnits = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.imageListCropMarks = new System.Windows.Forms.ImageList(this.components);
			this.btnReset = new System.Windows.Forms.Button();
			this.groupJobSize.SuspendLayout();
			this.tabControlTiling.SuspendLayout();
			this.tabPageTiling.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numVerticalOverlap)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHorizontalOverlap)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHorizontalLine2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHorizontalLine1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numVerticalLine2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numVerticalLine1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTileHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTileWidth)).BeginInit();
			this.tabPageMarks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMarkLineWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarkLength)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlPageSetupDisplay
			// 
			this.pnlPageSetupDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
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
			// tabControlTiling
			// 
			this.tabControlTiling.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.tabPageTiling,
																							this.tabPageMarks});
			this.tabControlTiling.Location = new System.Drawing.Point(456, 96);
			this.tabControlTiling.Name = "tabControlTiling";
			this.tabControlTiling.SelectedIndex = 0;
			this.tabControlTiling.Size = new System.Drawing.Size(232, 352);
			this.tabControlTiling.TabIndex = 2;
			// 
			// tabPageTiling
			// 
			this.tabPageTiling.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.numVerticalOverlap,
																						this.numHorizontalOverlap,
																						this.numHorizontalLine2,
																						this.numHorizontalLine1,
																						this.numVerticalLine2,
																						this.numVerticalLine1,
																						this.numTileHeight,
																						this.numTileWidth,
																						this.lstSelectTiles,
																						this.lblSelectTiles,
																						this.lblHorizontalOverlap,
																						this.lblVerticalOverlap,
																						this.lblHorizontalLine2,
																						this.lblHorizontalLine1,
																						this.lblVerticalLine2,
																						this.lblVerticalLine1,
																						this.lblTileHeight,
																						this.lblTileWidth,
																						this.cboTilingType,
																						this.lblTilingType});
			this.tabPageTiling.Location = new System.Drawing.Point(4, 23);
			this.tabPageTiling.Name = "tabPageTiling";
			this.tabPageTiling.Size = new System.Drawing.Size(224, 325);
			this.tabPageTiling.TabIndex = 0;
			this.tabPageTiling.Text = "Tiling";
			// 
			// numVerticalOverlap
			// 
			this.numVerticalOverlap.DecimalPlaces = 2;
			this.numVerticalOverlap.Increment = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 131072});
			this.numVerticalOverlap.Location = new System.Drawing.Point(120, 200);
			this.numVerticalOverlap.Maximum = new System.Decimal(new int[] {
																			   10000,
																			   0,
																			   0,
																			   0});
			this.numVerticalOverlap.Name = "numVerticalOverlap";
			this.numVerticalOverlap.Size = new System.Drawing.Size(96, 20);
			this.numVerticalOverlap.TabIndex = 17;
			this.numVerticalOverlap.Validating += new System.ComponentModel.CancelEventHandler(this.numVerticalOverlap_Validating);
			this.numVerticalOverlap.ValueChanged += new System.EventHandler(this.numVerticalOverlap_ValueChanged);
			// 
			// numHorizontalOverlap
			// 
			this.numHorizontalOverlap.DecimalPlaces = 2;
			this.numHorizontalOverlap.Increment = new System.Decimal(new int[] {
																				   1,
																				   0,
																				   0,
																				   131072});
			this.numHorizontalOverlap.Location = new System.Drawing.Point(120, 176);
			this.numHorizontalOverlap.Maximum = new System.Decimal(new int[] {
																				 10000,
																				 0,
																				 0,
																				 0});
			this.numHorizontalOverlap.Name = "numHorizontalOverlap";
			this.numHorizontalOverlap.Size = new System.Drawing.Size(96, 20);
			this.numHorizontalOverlap.TabIndex = 15;
			this.numHorizontalOverlap.Validating += new System.ComponentModel.CancelEventHandler(this.numHorizontalOverlap_Validating);
			this.numHorizontalOverlap.ValueChanged += new System.EventHandler(this.numHorizontalOverlap_ValueChanged);
			// 
			// numHorizontalLine2
			// 
			this.numHorizontalLine2.DecimalPlaces = 2;
			this.numHorizontalLine2.Increment = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 131072});
			this.numHorizontalLine2.Location = new System.Drawing.Point(120, 152);
			this.numHorizontalLine2.Maximum = new System.Decimal(new int[] {
																			   10000,
																			   0,
																			   0,
																			   0});
			this.numHorizontalLine2.Name = "numHorizontalLine2";
			this.numHorizontalLine2.Size = new System.Drawing.Size(96, 20);
			this.numHorizontalLine2.TabIndex = 13;
			this.numHorizontalLine2.Validating += new System.ComponentModel.CancelEventHandler(this.numHorizontalLine2_Validating);
			this.numHorizontalLine2.ValueChanged += new System.EventHandler(this.numHorizontalLine2_ValueChanged);
			// 
			// numHorizontalLine1
			// 
			this.numHorizontalLine1.DecimalPlaces = 2;
			this.numHorizontalLine1.Increment = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 131072});
			this.numHorizontalLine1.Location = new System.Drawing.Point(120, 128);
			this.numHorizontalLine1.Maximum = new System.Decimal(new int[] {
																			   10000,
																			   0,
																			   0,
																			   0});
			this.numHorizontalLine1.Name = "numHorizontalLine1";
			this.numHorizontalLine1.Size = new System.Drawing.Size(96, 20);
			this.numHorizontalLine1.TabIndex = 11;
			this.numHorizontalLine1.Validating += new System.ComponentModel.CancelEventHandler(this.numHorizontalLine1_Validating);
			this.numHorizontalLine1.ValueChanged += new System.EventHandler(this.numHorizontalLine1_ValueChanged);
			// 
			// numVerticalLine2
			// 
			this.numVerticalLine2.DecimalPlaces = 2;
			this.numVerticalLine2.Increment = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   131072});
			this.numVerticalLine2.Location = new System.Drawing.Point(120, 104);
			this.numVerticalLine2.Maximum = new System.Decimal(new int[] {
																			 10000,
																			 0,
																			 0,
																			 0});
			this.numVerticalLine2.Name = "numVerticalLine2";
			this.numVerticalLine2.Size = new System.Drawing.Size(96, 20);
			this.numVerticalLine2.TabIndex = 9;
			this.numVerticalLine2.Validating += new System.ComponentModel.CancelEventHandler(this.numVerticalLine2_Validating);
			this.numVerticalLine2.ValueChanged += new System.EventHandler(this.numVerticalLine2_ValueChanged);
			// 
			// numVerticalLine1
			// 
			this.numVerticalLine1.DecimalPlaces = 2;
			this.numVerticalLine1.Increment = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   131072});
			this.numVerticalLine1.Location = new System.Drawing.Point(120, 80);
			this.numVerticalLine1.Maximum = new System.Decimal(new int[] {
																			 10000,
																			 0,
																			 0,
																			 0});
			this.numVerticalLine1.Name = "numVerticalLine1";
			this.numVerticalLine1.Size = new System.Drawing.Size(96, 20);
			this.numVerticalLine1.TabIndex = 7;
			this.numVerticalLine1.Validating += new System.ComponentModel.CancelEventHandler(this.numVerticalLine1_Validating);
			this.numVerticalLine1.ValueChanged += new System.EventHandler(this.numVerticalLine1_ValueChanged);
			// 
			// numTileHeight
			// 
			this.numTileHeight.DecimalPlaces = 2;
			this.numTileHeight.Increment = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			131072});
			this.numTileHeight.Location = new System.Drawing.Point(120, 56);
			this.numTileHeight.Maximum = new System.Decimal(new int[] {
																		  10000,
																		  0,
																		  0,
																		  0});
			this.numTileHeight.Name = "numTileHeight";
			this.numTileHeight.Size = new System.Drawing.Size(96, 20);
			this.numTileHeight.TabIndex = 5;
			this.numTileHeight.Validating += new System.ComponentModel.CancelEventHandler(this.numTileHeight_Validating);
			this.numTileHeight.ValueChanged += new System.EventHandler(this.numTileHeight_ValueChanged);
			// 
			// numTileWidth
			// 
			this.numTileWidth.DecimalPlaces = 2;
			this.numTileWidth.Increment = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   131072});
			this.numTileWidth.Location = new System.Drawing.Point(120, 32);
			this.numTileWidth.Maximum = new System.Decimal(new int[] {
																		 10000,
																		 0,
																		 0,
																		 0});
			this.numTileWidth.Name = "numTileWidth";
			this.numTileWidth.Size = new System.Drawing.Size(96, 20);
			this.numTileWidth.TabIndex = 3;
			this.numTileWidth.Validating += new System.ComponentModel.CancelEventHandler(this.numTileWidth_Validating);
			this.numTileWidth.ValueChanged += new System.EventHandler(this.numTileWidth_ValueChanged);
			// 
			// lstSelectTiles
			// 
			this.lstSelectTiles.ColumnWidth = 30;
			this.lstSelectTiles.ItemHeight = 14;
			this.lstSelectTiles.Location = new System.Drawing.Point(120, 224);
			this.lstSelectTiles.MultiColumn = true;
			this.lstSelectTiles.Name = "lstSelectTiles";
			this.lstSelectTiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelectTiles.Size = new System.Drawing.Size(96, 88);
			this.lstSelectTiles.TabIndex = 19;
			this.lstSelectTiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstSelectTiles_MouseUp);
			// 
			// lblSelectTiles
			// 
			this.lblSelectTiles.Location = new System.Drawing.Point(8, 224);
			this.lblSelectTiles.Name = "lblSelectTiles";
			this.lblSelectTiles.TabIndex = 18;
			this.lblSelectTiles.Text = "Select Tiles:";
			// 
			// lblHorizontalOverlap
			// 
			this.lblHorizontalOverlap.Location = new System.Drawing.Point(8, 176);
			this.lblHorizontalOverlap.Name = "lblHorizontalOverlap";
			this.lblHorizontalOverlap.Size = new System.Drawing.Size(112, 23);
			this.lblHorizontalOverlap.TabIndex = 14;
			this.lblHorizontalOverlap.Text = "Horizontal Overlap:";
			// 
			// lblVerticalOverlap
			// 
			this.lblVerticalOverlap.Location = new System.Drawing.Point(8, 200);
			this.lblVerticalOverlap.Name = "lblVerticalOverlap";
			this.lblVerticalOverlap.TabIndex = 16;
			this.lblVerticalOverlap.Text = "Vertical Overlap:";
			// 
			// lblHorizontalLine2
			// 
			this.lblHorizontalLine2.Location = new System.Drawing.Point(8, 152);
			this.lblHorizontalLine2.Name = "lblHorizontalLine2";
			this.lblHorizontalLine2.TabIndex = 12;
			this.lblHorizontalLine2.Text = "Horizontal Line 2:";
			// 
			// lblHorizontalLine1
			// 
			this.lblHorizontalLine1.Location = new System.Drawing.Point(8, 128);
			this.lblHorizontalLine1.Name = "lblHorizontalLine1";
			this.lblHorizontalLine1.TabIndex = 10;
			this.lblHorizontalLine1.Text = "Horizontal Line 1:";
			// 
			// lblVerticalLine2
			// 
			this.lblVerticalLine2.Location = new System.Drawing.Point(8, 104);
			this.lblVerticalLine2.Name = "lblVerticalLine2";
			this.lblVerticalLine2.TabIndex = 8;
			this.lblVerticalLine2.Text = "Vertical Line 2:";
			// 
			// lblVerticalLine1
			// 
			this.lblVerticalLine1.Location = new System.Drawing.Point(8, 80);
			this.lblVerticalLine1.Name = "lblVerticalLine1";
			this.lblVerticalLine1.TabIndex = 6;
			this.lblVerticalLine1.Text = "Vertical Line 1:";
			// 
			// lblTileHeight
			// 
			this.lblTileHeight.Location = new System.Drawing.Point(8, 56);
			this.lblTileHeight.Name = "lblTileHeight";
			this.lblTileHeight.TabIndex = 4;
			this.lblTileHeight.Text = "Tile Height:";
			// 
			// lblTileWidth
			// 
			this.lblTileWidth.Location = new System.Drawing.Point(8, 32);
			this.lblTileWidth.Name = "lblTileWidth";
			this.lblTileWidth.TabIndex = 2;
			this.lblTileWidth.Text = "Tile Width:";
			// 
			// cboTilingType
			// 
			this.cboTilingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTilingType.Location = new System.Drawing.Point(120, 8);
			this.cboTilingType.Name = "cboTilingType";
			this.cboTilingType.Size = new System.Drawing.Size(96, 22);
			this.cboTilingType.TabIndex = 1;
			this.cboTilingType.SelectedIndexChanged += new System.EventHandler(this.cboTilingType_SelectedIndexChanged);
			// 
			// lblTilingType
			// 
			this.lblTilingType.Location = new System.Drawing.Point(8, 8);
			this.lblTilingType.Name = "lblTilingType";
			this.lblTilingType.TabIndex = 0;
			this.lblTilingType.Text = "Tiling Type:";
			// 
			// tabPageMarks
			// 
			this.tabPageMarks.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.numMarkLineWidth,
																					   this.numMarkLength,
																					   this.chkEnableMarks,
																					   this.lblMarkLineWidth,
																					   this.lblMarkLength,
																					   this.cboTilingMarks});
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
			this.numMarkLineWidth.Maximum = new System.Decimal(new int[] {
																			 10000,
																			 0,
																			 0,
																			 0});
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
			this.numMarkLength.Maximum = new System.Decimal(new int[] {
																		  10000,
																		  0,
																		  0,
																		  0});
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
			this.chkEnableMarks.Text = "Marks:";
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
			// cboTilingMarks
			// 
			this.cboTilingMarks.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboTilingMarks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTilingMarks.ItemHeight = 66;
			this.cboTilingMarks.Location = new System.Drawing.Point(120, 8);
			this.cboTilingMarks.Name = "cboTilingMarks";
			this.cboTilingMarks.Size = new System.Drawing.Size(96, 72);
			this.cboTilingMarks.TabIndex = 1;
			this.cboTilingMarks.SelectedIndexChanged += new System.EventHandler(this.cboTilingMarks_SelectedIndexChanged);
			this.cboTilingMarks.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cboTilingMarks_MeasureItem);
			this.cboTilingMarks.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboTilingMarks_DrawItem);
			// 
			// lblSendFileTo
			// 
			this.lblSendFileTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblSendFileTo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSendFileTo.Location = new System.Drawing.Point(8, 456);
			this.lblSendFileTo.Name = "lblSendFileTo";
			this.lblSendFileTo.Size = new System.Drawing.Size(152, 23);
			this.lblSendFileTo.TabIndex = 3;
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
			this.cboSendFileTo.TabIndex = 4;
			this.cboSendFileTo.SelectedIndexChanged += new System.EventHandler(this.cboSendFileTo_SelectedIndexChanged);
			// 
			// lblUnits
			// 
			this.lblUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblUnits.Location = new System.Drawing.Point(320, 456);
			this.lblUnits.Name = "lblUnits";
			this.lblUnits.Size = new System.Drawing.Size(48, 23);
			this.lblUnits.TabIndex = 5;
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
			this.cboUnits.TabIndex = 6;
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
			this.btnOK.TabIndex = 7;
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
			this.btnCancel.TabIndex = 8;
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
			this.btnReset.TabIndex = 9;
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// RpsTilingSetupDlg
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
																		  this.tabControlTiling,
																		  this.groupJobSize,
																		  this.pnlPageSetupDisplay});
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RpsTilingSetupDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tiling Setup";
			this.groupJobSize.ResumeLayout(false);
			this.tabControlTiling.ResumeLayout(false);
			this.tabPageTiling.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numVerticalOverlap)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHorizontalOverlap)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHorizontalLine2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHorizontalLine1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numVerticalLine2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numVerticalLine1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTileHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTileWidth)).EndInit();
			this.tabPageMarks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numMarkLineWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMarkLength)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region method - Initial dialog items

		/// <summary>
		/// Initial all members on windows.
		/// </summary>
		private void InitDialogItems()
		{
			// Initial RpsPageSetupCtrl
			this.pageSetupDisplayCtrl = new Zalnoro.Rps2.RpsPageSetupCtrl();
			// Docked to fill the panel, so its size follows the panel once it is added. The
			// thumbnail centring offsets are always computed from this control's current Width and
			// Height.
			this.pageSetupDisplayCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageSetupDisplayCtrl.Name = "pageSetupDisplayCtrl1";
			this.pageSetupDisplayCtrl.Size = new System.Drawing.Size(406, 406);
			this.pageSetupDisplayCtrl.TabIndex = 0;
			this.pageSetupDisplayCtrl.TabStop = false;

			// events
			this.pageSetupDisplayCtrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pageSetupDisplayCtrl_MouseUp);
			// These handlers drive line dragging, rubber-band selection and tile toggling; Paint
			// draws the preview and recalculates the tiles.
			this.pageSetupDisplayCtrl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pageSetupDisplayCtrl_MouseMove);
			this.pageSetupDisplayCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pageSetupDisplayCtrl_MouseDown);
			this.pageSetupDisplayCtrl.Paint += new System.Windows.Forms.PaintEventHandler(this.pageSetupDisplayCtrl_Paint);

			// Add member to page
			this.pnlPageSetupDisplay.Controls.AddRange(new System.Windows.Forms.Control[] {this.pageSetupDisplayCtrl});

			// initial tiling marks
			this.cboTilingMarks.Items.Add(this.imageListCropMarks.Images[0]);

			// The saved mark index is applied only when it names an existing item. Otherwise the
			// combo keeps no selection, and _intTilingMark still takes the saved value in
			// InitPageSetupInfo.
			if(this._pageSetup.TilTilingMarks >=0 && this._pageSetup.TilTilingMarks < this.cboTilingMarks.Items.Count)
			{
				// do not call zero-change event
				cboTilingMarks.SelectedIndex = _pageSetup.TilTilingMarks;
			}

			// Display strings for the tiling types and the queues come from the embedded resource
			// set named here.
			System.Resources.ResourceManager strResources = new System.Resources.ResourceManager("Zalnoro.Rps2._PageSetup.RpsTilingSetupDlgString", typeof(RpsTilingSetupDlg).Assembly);

			// init Tiling Type
			this.cboTilingType.Items.Add(strResources.GetString("RES_STR_TILING_TYPE_MOUSE"));
			this.cboTilingType.Items.Add(strResources.GetString("RES_STR_TILING_TYPE_VERTICAL"));
			this.cboTilingType.Items.Add(strResources.GetString("RES_STR_TILING_TYPE_HORIZONTAL"));
			this.cboTilingType.Items.Add(strResources.GetString("RES_STR_TILING_TYPE_BOTH"));
			// Selecting index 0 fires cboTilingType_SelectedIndexChanged, which sets
			// _intTilingType to the mouse type until InitPageSetupInfo overwrites it with the
			// saved value.
			cboTilingType.SelectedIndex = 0;

			// init Send To
			this.cboSendFileTo.Items.Add(strResources.GetString("RES_STR_READY_QUEUE"));
			this.cboSendFileTo.Items.Add(strResources.GetString("RES_STR_ACTIVE_QUEUE"));
			this.cboSendFileTo.Items.Add(strResources.GetString("RES_STR_HELD_QUEUE"));
			this.cboSendFileTo.Items.Add(strResources.GetString("RES_STR_ERROR_QUEUE"));
			// Fires cboSendFileTo_SelectedIndexChanged, setting _intSendFileTo to 0 until
			// InitPageSetupInfo restores the saved queue.
			cboSendFileTo.SelectedIndex = 0;

			// init Unit
			cboUnits.Items.Add("mm");
			cboUnits.Items.Add("inch");
			// Starts in inches. The enum value is cast straight to a combo index, which relies on
			// the enum order matching the order of the two items added above.
			_curUnit = NorteRo.DrvUserUnit.UnitInch;
			// This assignment fires cboUnits_SelectedIndexChanged, which runs ChangeUserSelectUnit
			// while every length field is still zero; the boxes stay at 0 until InitPageSetupInfo
			// fills them.
			cboUnits.SelectedIndex = (int)_curUnit;
		}

		/// <summary>
		/// Initial data.
		/// </summary>
		private void InitPageSetupInfo()
		{
			// pixels to internal unit (micro meter)
			this._dblJobWidth = (_jobInfo.JobWidth / (double)_jobInfo.HorizontalResolution ) * 25.4 * INTERNAL_UNIT;
			// Pixels divided by dots per inch give inches, times 25.4 gives millimetres, and times
			// 1000 gives micrometres. For example, 3000 pixels at 300 dpi is 10 inches, 254 mm,
			// stored as 254000. The cast to double prevents integer division.
			this._dblJobHeight = (_jobInfo.JobHeight / (double)_jobInfo.VerticalResolution) * 25.4 * INTERNAL_UNIT;

			// Copies the saved tiling settings into the working fields; after this point only
			// SaveSettings writes them back.
			this._intTilingType = this._pageSetup.TilTilingType;
			this._dblTileWidth = this._pageSetup.TilTileWidth;
			this._dblTileHeight = this._pageSetup.TilTileHeight;
			this._dblVerticalLine1 = this._pageSetup.TilVerticalLine1;
			this._dblVerticalLine2 = this._pageSetup.TilVerticalLine2;
			this._dblHorizontalLine1 = this._pageSetup.TilHorizontalLine1;
			this._dblHorizontalLine2 = this._pageSetup.TilHorizontalLine2;
			this._dblHorizontalOverlap = this._pageSetup.TilHorizontalOverlap;
			this._dblVerticalOverlap = this._pageSetup.TilVerticalOverlap;

			// deep copy tile info list
			this._tileInfoList = new ArrayList();
			// GetTileInfo takes 1-based numbers, so list position i holds tile number i+1.
			for (int i=0; i<this._pageSetup.GetTotalTileNumber(); i++)
			{
				RpsPageSetupInfo.TileInfo ti = this._pageSetup.GetTileInfo(i+1);
				this._tileInfoList.Add(ti);
			}

			// Restoring the saved counts lets the first DoTilingCalculation recognise an unchanged
			// layout. It then keeps the loaded tiles and their Select flags instead of rebuilding
			// the list with every tile selected.
			this._intHoriTileNum = this._pageSetup.TilHoriTileNum;
			this._intVertTileNum = this._pageSetup.TilVertTileNum;

			this._blnEnableMarks = this._pageSetup.TilEnableMarks;
			this._intTilingMark = this._pageSetup.TilTilingMarks;
			this._dblMarkLength = this._pageSetup.TilMarkLength;
			this._dblMarkLineWidth = this._pageSetup.TilMarkLineWidth;

			// A zero mark length is replaced by 12700 micrometres, shown as 12.70 mm or 0.50 inch.
			if (_dblMarkLength == 0)
			{
				_dblMarkLength = 127 * 100;
			}
			// A zero mark line width is replaced by 254 micrometres, shown as 0.25 mm or 0.01
			// inch.
			if (_dblMarkLineWidth == 0)
			{
				_dblMarkLineWidth = 254;
			}

			// Turns the saved queue name into a combo index; the index is range-checked further
			// down before use.
			this._intSendFileTo = RpsPageSetupInfo.GetRpsQueueIndexFromName(this._pageSetup.TilSendTo);

			// For Common Data member
			this._blnPreviewError = false;
			// No unit change and no mouse gesture is in progress when the dialog opens.
			this._blnChangingUnit = false;

			// For preview
			this._blnSelectTileLine = false;
			this._blnMovingTileLine = false;

			// check valid value
			if (_intTilingType < INDEX_TILING_TYPE_MOUSE || _intTilingType > INDEX_TILING_TYPE_BOTH)
			{
				// A saved type outside 0 to 3 falls back to the mouse type, which also keeps the
				// cboTilingType index set below within range.
				_intTilingType = INDEX_TILING_TYPE_MOUSE;				
			}

			// A zero tile size means one tile covering the whole job in that direction.
			if (_dblTileWidth == 0)
			{
				_dblTileWidth = _dblJobWidth;
			}
			if (_dblTileHeight == 0)
			{
				_dblTileHeight = _dblJobHeight;
			}
			// A second line at or below zero moves to the far edge. A fresh setup therefore has
			// both first lines at 0 and both second lines at the job edges, which
			// IsDefaultTilingEnabled treats as having no cut lines.
			if (_dblVerticalLine2 <= 0)
			{
				_dblVerticalLine2 = _dblJobWidth;
			}
			if (_dblHorizontalLine2 <= 0)
			{
				_dblHorizontalLine2 = _dblJobHeight;
			}

			// Job size text in the current unit with two decimals; 254000 shows as 254.00 in mm or
			// 10.00 in inches.
			txtJobWidth.Text = string.Format("{0:0.00}", GetValueWithCurrentUnit(_dblJobWidth));
			txtJobHeight.Text = string.Format("{0:0.00}", GetValueWithCurrentUnit(_dblJobHeight));

			// don't use property here to update
			numTileWidth.Value = (decimal)GetValueWithCurrentUnit(_dblTileWidth);
			// Like the line before it, each assignment raises ValueChanged when the value differs.
			// The handler converts the box back into its field, clamps tile sizes and second lines
			// to the job, and requests a repaint.
			numTileHeight.Value = (decimal)GetValueWithCurrentUnit(_dblTileHeight);
			numVerticalLine1.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalLine1);
			numVerticalLine2.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalLine2);
			numHorizontalLine1.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalLine1);
			numHorizontalLine2.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalLine2);
			numHorizontalOverlap.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalOverlap);
			numVerticalOverlap.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalOverlap);
			numMarkLength.Value = (decimal)GetValueWithCurrentUnit(_dblMarkLength);
			numMarkLineWidth.Value = (decimal)GetValueWithCurrentUnit(_dblMarkLineWidth);

			// Fires cboTilingType_SelectedIndexChanged only if the index actually changes. The
			// explicit EnableTilingTypeCtrl call below covers a saved type of 0, which is already
			// selected and raises no event.
			cboTilingType.SelectedIndex = _intTilingType;
			EnableTilingTypeCtrl(_intTilingType);
			// Likewise, no CheckedChanged event fires when the saved value is false, so
			// EnableTilingMarks is called directly to set the mark boxes.
			chkEnableMarks.Checked = _blnEnableMarks;
			EnableTilingMarks(_blnEnableMarks);

			// A saved queue index past the end of the list falls back to the first entry.
			if (_intSendFileTo < cboSendFileTo.Items.Count)
			{
				this.cboSendFileTo.SelectedIndex = _intSendFileTo;
			}
			else
			{
				if (cboSendFileTo.Items.Count > 0)
				{
					this.cboSendFileTo.SelectedIndex =0;
				}
			}
		}
		#endregion

		#region method - ShowSetting when dialog closing
		// Handle the Closing event - when the user clicks the x, we must validate the data...
		protected override void OnClosing(CancelEventArgs e)
		{
			// Saves only on an OK close that is not already cancelled. When SaveSettings fails,
			// the close is cancelled and the dialog stays open on the box the validator focused.
			if(!e.Cancel && DialogResult == DialogResult.OK)
			{
				e.Cancel = !SaveSettings();
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// saving settings to local member
		/// </summary>
		/// <returns>true - save successfully, false - failed</returns>
		private bool SaveSettings()
		{
			// With no page setup there is nothing to write, so the dialog may close.
			if (_pageSetup == null)
			{
				return true;
			}

			// On failure the validator shows a message and focuses the offending box; the fields
			// are copied only when every check passes.
			if (!ValidateAllUserInput(true))
			{
				return false;
			}

			// copy data from local to page setup
			_pageSetup.TilTileWidth = (int)_dblTileWidth;
			// The doubles are truncated toward zero to whole micrometres, so 12700.9 is stored as
			// 12700.
			_pageSetup.TilTileHeight = (int)_dblTileHeight;
			_pageSetup.TilVerticalLine1 = (int)_dblVerticalLine1;
			_pageSetup.TilVerticalLine2 = (int)_dblVerticalLine2;
			_pageSetup.TilHorizontalLine1 = (int)_dblHorizontalLine1;
			_pageSetup.TilHorizontalLine2 = (int)_dblHorizontalLine2;
			_pageSetup.TilHorizontalOverlap = (int)_dblHorizontalOverlap;
			_pageSetup.TilVerticalOverlap = (int)_dblVerticalOverlap;
			_pageSetup.TilTilingType = _intTilingType;
			_pageSetup.TilEnableMarks = _blnEnableMarks;

			_pageSetup.TilTilingMarks = _intTilingMark;
			_pageSetup.TilMarkLength = (int)_dblMarkLength;
			_pageSetup.TilMarkLineWidth = (int)_dblMarkLineWidth;

			// Stores the combo index as a queue name, the reverse of the lookup done at start-up.
			_pageSetup.TilSendTo = RpsPageSetupInfo.GetRpsQueueNameFromIndex(_intSendFileTo);
		
			// Replaces the saved tile list in full with the working list in its row-major order,
			// so the stored tiles match the last successful preview calculation.
			_pageSetup.ClearAllTileInfo();
			for (int i=0;i<_tileInfoList.Count;i++)
			{
				RpsPageSetupInfo.TileInfo ti = (RpsPageSetupInfo.TileInfo)_tileInfoList[i];
				_pageSetup.AddNewTileInfo(ti);
			}

			// The counts are saved with the tiles so that the next opening of the dialog
			// recognises the same layout and keeps the tile selections.
			_pageSetup.TilHoriTileNum = _intHoriTileNum;
			_pageSetup.TilVertTileNum = _intVertTileNum;

			return true;
		}
		#endregion

		#region Mouse Event

		/// <summary>
		/// Starts a mouse gesture, and only for the mouse tiling type. When cut lines exist, it
		/// tests whether the press is within 2 pixels of an edge of _tilePosRect, checking left,
		/// right, top and bottom in that order, and records which line to drag; a press elsewhere
		/// starts no drag. When no cut lines exist, it starts a rubber-band rectangle.
		/// </summary>
		private void pageSetupDisplayCtrl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (_intTilingType == INDEX_TILING_TYPE_MOUSE)
			{
				// default tiling type
				if (IsDefaultTilingEnabled())
				{
					// moving tile line
					_blnMovingTileLine = true;

					if (System.Math.Abs(e.X - _tilePosRect.Left) < 2)
					{
						pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.SizeWE;
						_tileLineIndex = INT_VERT_LINE_1;
					}
					else if (System.Math.Abs(e.X - _tilePosRect.Right) < 2)
					{
						pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.SizeWE;
						_tileLineIndex = INT_VERT_LINE_2;
					}
					else if (System.Math.Abs(e.Y - _tilePosRect.Top) < 2)
					{
						pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.SizeNS;
						_tileLineIndex = INT_HORI_LINE_1;
					}
					else if (System.Math.Abs(e.Y - _tilePosRect.Bottom) < 2)
					{
						pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.SizeNS;
						_tileLineIndex = INT_HORI_LINE_2;
					}
					else
					{
						pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.Arrow;
						// A press away from every line leaves no drag active, so the mouse-up
						// handler treats the release as a tile click.
						_blnMovingTileLine = false;
					}
						
					// not matching - moving target point
					_startPt = new Point(e.X, e.Y);
				}
				else
				{
					// selecting tile line
					_blnSelectTileLine = true;
					// The rubber band is drawn from this point to each later mouse position.
					_startPt = new Point(e.X, e.Y);
				}
			}		
		}

		/// <summary>
		/// Gives live feedback as the mouse moves. During a drag it stores the point and repaints,
		/// so DrawTilingPreview shows the line or rectangle being dragged. Otherwise it sets the
		/// cursor to show what a press would do at that spot.
		/// </summary>
		private void pageSetupDisplayCtrl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (_intTilingType == INDEX_TILING_TYPE_MOUSE)
			{
				// default tiling type
				if (IsDefaultTilingEnabled())
				{
					// moving tile line
					if (_blnMovingTileLine)
					{
						// update target point
						_movePt = new Point(e.X, e.Y);

						// Refresh control
						RefreshPageSetupDisplayCtrl();
					}
					else
					{
						// Hover feedback uses the same 2 pixel test, in the same order, as the
						// mouse-down handler, so the cursor shape shows which line a press will
						// grab.
						if (System.Math.Abs(e.X - _tilePosRect.Left) < 2)
						{
							pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.SizeWE;
						}
						else if (System.Math.Abs(e.X - _tilePosRect.Right) < 2)
						{
							pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.SizeWE;
						}
						else if (System.Math.Abs(e.Y - _tilePosRect.Top) < 2)
						{
							pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.SizeNS;
						}
						else if (System.Math.Abs(e.Y - _tilePosRect.Bottom) < 2)
						{
							pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.SizeNS;
						}
						else
						{
							// Imaging box
							int w,x,y,z;
							w=0;x=0;y=0;z=0;

							// w to x and y to z bound the thumbnail, which is centred in the
							// control the same way DrawTilingPreview places it. For a 400 pixel
							// wide control and a 200 pixel wide thumbnail, w is 100 and x is 300.
							w = (pageSetupDisplayCtrl.Width - _imgPreview.Width) / 2;
							x = w + _imgPreview.Width;
							y = (pageSetupDisplayCtrl.Height - _imgPreview.Height) / 2;
							z = y + _imgPreview.Height;

							// A hand cursor over the image signals that a click toggles a tile;
							// while a button is held the cursor stays an arrow.
							if (e.Button == MouseButtons.None)
							{
								// MouseButton.None
								if (e.X > w && e.X < x && e.Y > y && e.Y < z)
								{
									pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
								}
								else
								{
									pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.Arrow;
								}
							}
							else
							{
								// MouseButton
								pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.Arrow;								
							}							
						}
					}
				}
				else
				{
					// selecting tile line
					if (_blnSelectTileLine)
					{
						// update target point
						_movePt = new Point(e.X, e.Y);

						// Refresh control
						RefreshPageSetupDisplayCtrl();
					}

					// The cross cursor is shown throughout rubber-band mode.
					pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.Cross;
				}
			}
			else
			{
				// Imaging box
				int a,b,c,d;
				a=0;b=0;c=0;d=0;

				// The fixed-size tiling types have no lines to drag, so only hovering over the
				// thumbnail is reported.
				a = (pageSetupDisplayCtrl.Width - _imgPreview.Width) / 2;
				b = a + _imgPreview.Width;
				c = (pageSetupDisplayCtrl.Height - _imgPreview.Height) / 2;
				d = c + _imgPreview.Height;

				if (e.Button == MouseButtons.None)
				{
					// MouseButton.None
					if (e.X > a && e.X < b && e.Y > c && e.Y < d)
					{
						pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
					}
					else
					{
						pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.Arrow;
					}
				}
				else
				{
					// MouseButton
					pageSetupDisplayCtrl.Cursor = System.Windows.Forms.Cursors.Arrow;								
				}	
							
			}		
		}

		/// <summary>
		/// Ends a gesture. A line drag moves one edge of _tilePosRect to the release point and
		/// converts it back to micrometres, and a rubber band becomes the new four-line rectangle.
		/// A plain left click inside a tile toggles that tile's Select flag; the list box follows
		/// during the repaint.
		/// </summary>
		private void pageSetupDisplayCtrl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (_intTilingType == INDEX_TILING_TYPE_MOUSE)
			{
				// default tiling type
				if (IsDefaultTilingEnabled())
				{
					if (_blnMovingTileLine)
					{
						// update target point
						_endPt = new Point(e.X, e.Y);

						// Update rect
						switch (_tileLineIndex)
						{
							case INT_VERT_LINE_1:
								// Moving the left edge keeps the right edge fixed. With Left 100,
								// Right 300 and a release at x 150, the rectangle becomes X 150,
								// Width 150.
								_tilePosRect = new Rectangle(_endPt.X, _tilePosRect.Y, _tilePosRect.Right - _endPt.X, _tilePosRect.Height);
								break;
							case INT_VERT_LINE_2:
								_tilePosRect = new Rectangle(_tilePosRect.X, _tilePosRect.Y, _endPt.X - _tilePosRect.Left , _tilePosRect.Height);
								break;
							case INT_HORI_LINE_1:
								_tilePosRect = new Rectangle(_tilePosRect.X, _endPt.Y, _tilePosRect.Width, _tilePosRect.Bottom-_endPt.Y);
								break;
							case INT_HORI_LINE_2:
								_tilePosRect = new Rectangle(_tilePosRect.X, _tilePosRect.Y, _tilePosRect.Width, _endPt.Y - _tilePosRect.Top);
								break;
						}

						// Update corresponding five members
						CalRealTileLinePos();

						// Cleared before the repaint so that DrawTilingPreview stops drawing the
						// dragged line.
						_blnMovingTileLine = false;

						// Refresh control
						RefreshPageSetupDisplayCtrl();
					}
					else
					{
						// able to select tile
						int x1, y1, x2, y2;
						int a, b;
						double dblWidthRatio = 1;
						double dblHeightRatio = 1;

						// fixed based on last change, because it will loss value if we convert to real job 
						dblWidthRatio = _dblJobWidth / _imgPreview.Width;
						// Job micrometres per thumbnail pixel; 254000 over 200 pixels gives 1270.
						// Dividing a tile's job coordinates by this ratio and adding the centring
						// offset gives its screen rectangle.
						dblHeightRatio = _dblJobHeight / _imgPreview.Height;

						a = (pageSetupDisplayCtrl.Width - _imgPreview.Width) / 2;
						b = (pageSetupDisplayCtrl.Height - _imgPreview.Height) / 2;

						for (int i=0; i<_tileInfoList.Count; i++)
						{
							RpsPageSetupInfo.TileInfo ti = (RpsPageSetupInfo.TileInfo)_tileInfoList[i];

							// convert to a tile rectangle based on job size
							x1 = (int)(ti.X / dblWidthRatio) + a;
							x2 = (int)((ti.X + ti.Width) / dblWidthRatio) + a;
							y1 = (int)(ti.Y / dblHeightRatio) + b;
							y2 = (int)((ti.Y + ti.Height) / dblHeightRatio) + b;
									
							// Only the left button counts, the edges are exclusive, and only the
							// first tile that contains the point is toggled.
							if (e.Button == MouseButtons.Left && e.X > x1 && e.X < x2 && e.Y > y1 && e.Y < y2)
							{
								ti.Select = !ti.Select;
								RefreshPageSetupDisplayCtrl();
								break;
							}
						}
					}
				}
				else
				{
					if (_blnSelectTileLine)
					{
						// update target point
						_endPt = new Point(e.X, e.Y);

						// Update rect
						_tilePosRect = GetSelectedRect(_startPt, _endPt);

						// Update corresponding four members
						CalRealTileLinePos();

						// Cleared only after CalRealTileLinePos, because that method reads this
						// flag to convert the whole rectangle rather than a single line.
						_blnSelectTileLine = false;

						// Refresh control
						RefreshPageSetupDisplayCtrl();
					}
				}
			}
			else
			{
				// able to select tile
				int x1, y1, x2, y2;
				int a, b;
				double dblWidthRatio = 1;
				double dblHeightRatio = 1;

				// fixed based on last change, because it will loss value if we convert to real job 
				dblWidthRatio = _dblJobWidth / _imgPreview.Width;
				// Same job-to-thumbnail scale and centring as in the mouse-type branch.
				dblHeightRatio = _dblJobHeight / _imgPreview.Height;

				a = (pageSetupDisplayCtrl.Width - _imgPreview.Width) / 2;
				b = (pageSetupDisplayCtrl.Height - _imgPreview.Height) / 2;

				for (int i=0; i<_tileInfoList.Count; i++)
				{
					RpsPageSetupInfo.TileInfo ti = (RpsPageSetupInfo.TileInfo)_tileInfoList[i];

					// convert to a tile rectangle based on job size
					x1 = (int)(ti.X / dblWidthRatio) + a;
					x2 = (int)((ti.X + ti.Width) / dblWidthRatio) + a;
					y1 = (int)(ti.Y / dblHeightRatio) + b;
					y2 = (int)((ti.Y + ti.Height) / dblHeightRatio) + b;
									
					// Same tile hit test that the mouse type uses when no line is grabbed.
					if (e.Button == MouseButtons.Left && e.X > x1 && e.X < x2 && e.Y > y1 && e.Y < y2)
					{
						ti.Select = !ti.Select;
						RefreshPageSetupDisplayCtrl();
						break;
					}
				}
			}
		}
		#endregion

		#region Paint Event

		/// <summary>
		/// Paints only once a thumbnail exists; all drawing and tile recalculation happen in
		/// DrawTilingPreview.
		/// </summary>
		private void pageSetupDisplayCtrl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			if (_imgPreview != null)
			{
				// Display Rect
				DrawTilingPreview(g);
			}		
		}

		#endregion

		#region Data Member Convert
		/// <summary>
		/// Converts micrometres to the shown unit by dividing by 1000 for millimetres, or by 25.4
		/// and then 1000 for inches; 25400 gives 25.4 mm or 1 inch.
		/// </summary>
		private double GetValueWithCurrentUnit(double val)
		{
			double dblRet =0;
			if (_curUnit == NorteRo.DrvUserUnit.UnitMM)
			{
				dblRet = val / INTERNAL_UNIT;
			}
			else
			{
				dblRet = val / 25.4 / INTERNAL_UNIT;
			}

			return dblRet;
		}

		/// <summary>
		/// Inverse of GetValueWithCurrentUnit: 2.5 inches gives 63500 micrometres, and 2.5 mm gives
		/// 2500.
		/// </summary>
		private double GetInternalValueFromUserInput(double val)
		{
			double dblRet =0;
			if (_curUnit == NorteRo.DrvUserUnit.UnitMM)
			{
				dblRet = val * INTERNAL_UNIT;
			}
			else
			{
				dblRet = val * 25.4 * INTERNAL_UNIT;
			}

			return dblRet;
		}
		#endregion

		#region method - controller

		#region Control Enable
		/// <summary>
		/// Enable or disable tiling type controller.
		/// </summary>
		/// <param name="index"></param>
		private void EnableTilingTypeCtrl(int index)
		{
			// The default case sends any unknown index to the mouse layout. The call order matters
			// because the overlap boxes belong both to the mouse group and to the horizontal or
			// vertical group, and the group enabled last wins. The mouse type therefore ends with
			// both overlaps enabled, while the fixed types re-enable only their own overlap after
			// the mouse group has disabled it.
			switch (index)
			{
				case INDEX_TILING_TYPE_MOUSE:
				default:
					this.EnableHorizontalTileCtrl(false);
					this.EnableVerticalTilCtrl(false);
					this.EnableMouseSelectTileCtrl(true);

					break;
				case INDEX_TILING_TYPE_HORIZONTAL:
					this.EnableMouseSelectTileCtrl(false);
					this.EnableVerticalTilCtrl(false);
					this.EnableHorizontalTileCtrl(true);

					break;
				case INDEX_TILING_TYPE_VERTICAL:
					this.EnableMouseSelectTileCtrl(false);
					this.EnableHorizontalTileCtrl(false);
					this.EnableVerticalTilCtrl(true);

					break;
				case INDEX_TILING_TYPE_BOTH:
					this.EnableMouseSelectTileCtrl(false);
					this.EnableHorizontalTileCtrl(true);
					this.EnableVerticalTilCtrl(true);

					break;
			}
		}

		/// <summary>
		/// Enable horizontal controller.
		/// </summary>
		/// <param name="flag"></param>
		private void EnableHorizontalTileCtrl(bool flag)
		{
			// Tile width and horizontal overlap serve the horizontal and both types.
			lblTileWidth.Enabled = flag;
			numTileWidth.Enabled = flag;
			lblHorizontalOverlap.Enabled = flag;
			numHorizontalOverlap.Enabled = flag;
		}

		/// <summary>
		/// Enable vertical controller.
		/// </summary>
		/// <param name="flag"></param>
		private void EnableVerticalTilCtrl(bool flag)
		{
			// Tile height and vertical overlap serve the vertical and both types.
			lblTileHeight.Enabled = flag;
			numTileHeight.Enabled = flag;
			lblVerticalOverlap.Enabled = flag;
			numVerticalOverlap.Enabled = flag;
		}

		/// <summary>
		/// Enable mouse selecting controller.
		/// </summary>
		/// <param name="flag"></param>
		private void EnableMouseSelectTileCtrl(bool flag)
		{
			// The four cut lines and both overlaps serve the mouse type.
			lblVerticalLine1.Enabled = flag;
			numVerticalLine1.Enabled = flag;
			lblVerticalLine2.Enabled = flag;
			numVerticalLine2.Enabled = flag;
			lblHorizontalLine1.Enabled = flag;
			numHorizontalLine1.Enabled = flag;
			lblHorizontalLine2.Enabled = flag;
			numHorizontalLine2.Enabled = flag;
			lblHorizontalOverlap.Enabled = flag;
			numHorizontalOverlap.Enabled = flag;
			lblVerticalOverlap.Enabled = flag;
			numVerticalOverlap.Enabled = flag;
		}

		/// <summary>
		/// Enable or disable tiling mark controller.
		/// </summary>
		/// <param name="flag"></param>
		private void EnableTilingMarks(bool flag)
		{
			// Every mark setting follows the Marks check box.
			cboTilingMarks.Enabled = flag;
			lblMarkLength.Enabled = flag;
			numMarkLength.Enabled = flag;
			lblMarkLineWidth.Enabled = flag;
			numMarkLineWidth.Enabled = flag;
		}
		#endregion
		#endregion

		#region Numeric Control Events


		/// <summary>
		/// Reading Value makes the control commit any text typed into it, raising ValueChanged if
		/// the value changes. The read is what matters here, and the handlers below use the same
		/// pattern.
		/// </summary>
		private void numTileWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// update info
			numTileWidth.Value = numTileWidth.Value;
		}

		private void numTileHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// update info
			numTileHeight.Value = numTileHeight.Value;
		}

		private void numVerticalLine1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// update info
			numVerticalLine1.Value = numVerticalLine1.Value;
		}

		private void numVerticalLine2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// update info
			numVerticalLine2.Value = numVerticalLine2.Value;
		}

		private void numHorizontalLine1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// update info
			numHorizontalLine1.Value = numHorizontalLine1.Value;
		}

		private void numHorizontalLine2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// update info
			numHorizontalLine2.Value = numHorizontalLine2.Value;
		}

		private void numHorizontalOverlap_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// update info
			numHorizontalOverlap.Value = numHorizontalOverlap.Value;
		}

		private void numVerticalOverlap_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// update info
			numVerticalOverlap.Value = numVerticalOverlap.Value;
		}

		private void numMarkLength_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// update info
			numMarkLength.Value = numMarkLength.Value;
		}

		private void numMarkLineWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// update info
			numMarkLineWidth.Value = numMarkLineWidth.Value;
		}

		/// <summary>
		/// Converts the box to micrometres and clamps the result to the job width. The write-back
		/// raises ValueChanged once more with the clamped value, which then passes; for a 254 mm
		/// job, typing 300 stores 254000 and the box shows 254.00.
		/// </summary>
		private void numTileWidth_ValueChanged(object sender, EventArgs e)
		{
			// Get current value
			_dblTileWidth = GetInternalValueFromUserInput((double)numTileWidth.Value);

			// Force update if over max value;
			if (_dblTileWidth > _dblJobWidth)
			{
				// Not accepct error, modify to valid value
				_dblTileWidth = _dblJobWidth;
				this.numTileWidth.Value = (decimal)GetValueWithCurrentUnit(_dblTileWidth);
			}

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}

		/// <summary>
		/// Same as the tile width handler, clamped to the job height.
		/// </summary>
		private void numTileHeight_ValueChanged(object sender, EventArgs e)
		{
			// Get current value
			_dblTileHeight = GetInternalValueFromUserInput((double)numTileHeight.Value);

			// Force update if over max value;
			if (_dblTileHeight > _dblJobHeight)
			{
				// Not accepct error, modify to valid value
				_dblTileHeight = _dblJobHeight;
				this.numTileHeight.Value = (decimal)GetValueWithCurrentUnit(_dblTileHeight);
			}

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}

		private void numVerticalLine1_ValueChanged(object sender, EventArgs e)
		{
			// Get current value
			_dblVerticalLine1 = GetInternalValueFromUserInput((double)numVerticalLine1.Value);

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}

		private void numVerticalLine2_ValueChanged(object sender, EventArgs e)
		{
			// Get current value
			_dblVerticalLine2 = GetInternalValueFromUserInput((double)numVerticalLine2.Value);

			// Force update if over max value;
			if (_dblVerticalLine2 > _dblJobWidth)
			{
				// Not accepct error, modify to valid value
				_dblVerticalLine2 = _dblJobWidth;
				this.numVerticalLine2.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalLine2);
			}

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}

		private void numHorizontalLine1_ValueChanged(object sender, EventArgs e)
		{
			// Get current value
			_dblHorizontalLine1 = GetInternalValueFromUserInput((double)numHorizontalLine1.Value);

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}

		/// <summary>
		/// Clamped to the job height in the same way as the tile height.
		/// </summary>
		private void numHorizontalLine2_ValueChanged(object sender, EventArgs e)
		{
			// Get current value
			_dblHorizontalLine2 = GetInternalValueFromUserInput((double)numHorizontalLine2.Value);

			// Force update if over max value;
			if (_dblHorizontalLine2 > _dblJobHeight)
			{
				// Not accepct error, modify to valid value
				_dblHorizontalLine2 = _dblJobHeight;
				this.numHorizontalLine2.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalLine2);
			}

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}

		/// <summary>
		/// The overlap only feeds validation, but the repaint re-runs that validation, so an
		/// out-of-range overlap turns the preview into the red cross.
		/// </summary>
		private void numHorizontalOverlap_ValueChanged(object sender, EventArgs e)
		{
			// Get current value
			_dblHorizontalOverlap = GetInternalValueFromUserInput((double)numHorizontalOverlap.Value);

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}

		private void numVerticalOverlap_ValueChanged(object sender, EventArgs e)
		{
			// Get current value
			_dblVerticalOverlap = GetInternalValueFromUserInput((double)numVerticalOverlap.Value);

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}

		/// <summary>
		/// Mark settings do not change the preview, so no repaint is requested.
		/// </summary>
		private void numMarkLength_ValueChanged(object sender, EventArgs e)
		{
			// Get current value
			_dblMarkLength = GetInternalValueFromUserInput((double)numMarkLength.Value);
		}

		private void numMarkLineWidth_ValueChanged(object sender, EventArgs e)
		{
			// Get current value
			_dblMarkLineWidth = GetInternalValueFromUserInput((double)numMarkLineWidth.Value);
		}
		#endregion

		#region Combo Control Events
		/// <summary>
		/// Enables the boxes for the new type and repaints. When the new layout's column and row
		/// counts differ from the stored ones, the repaint rebuilds the tile list with every tile
		/// selected.
		/// </summary>
		private void cboTilingType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Get current value
			_intTilingType = cboTilingType.SelectedIndex;

			// Enable corrsponding control
			EnableTilingTypeCtrl(_intTilingType);

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}

		#region draw combo box
		/// <summary>
		/// Owner-draw callback. Indexes outside the image list are ignored, and the item index
		/// doubles as the image index.
		/// </summary>
		private void cboTilingMarks_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index < 0 || e.Index >= imageListCropMarks.Images.Count)
			{
				return;
			}

			// determine mark type							
			int intMarkIndex = e.Index;

			// draw item
			DrawComboBox(e, intMarkIndex);
		}
		
		/// <summary>
		/// Disabled items get a dark grey background, selected items white, and other items the
		/// system background; the 64 by 64 mark image is then drawn at the item's top-left corner.
		/// </summary>
		private void DrawComboBox(DrawItemEventArgs e, int imageIndex)
		{
			DrawItemState state = e.State;

			//if this is the selction rectangle or the item is disabled
			if ((state & DrawItemState.Disabled) == DrawItemState.Disabled)
			{
				e.Graphics.FillRectangle( Brushes.DarkGray, e.Bounds);
				imageListCropMarks.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, imageIndex);
				return;
			}
			else if ((state & DrawItemState.Selected) == DrawItemState.Selected)
			{
				e.Graphics.FillRectangle( Brushes.White, e.Bounds);
			}
			else 
			{
				e.DrawBackground();
			}
			imageListCropMarks.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, imageIndex);
			return;
		}

		/// <summary>
		/// Sizes each item to the first image in the list.
		/// </summary>
		private void cboTilingMarks_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			e.ItemWidth = imageListCropMarks.Images[0].Width;
			e.ItemHeight = imageListCropMarks.Images[0].Height;
		}
		#endregion

		/// <summary>
		/// Stored unchanged and written to TilTilingMarks on save.
		/// </summary>
		private void cboTilingMarks_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Get current index
			_intTilingMark = cboTilingMarks.SelectedIndex;
		}
		#endregion

		#region Check Control Events

		/// <summary>
		/// Enables or disables the mark boxes to match; their values stay in the fields either way.
		/// </summary>
		private void chkEnableMarks_CheckedChanged(object sender, EventArgs e)
		{
			// Get current value
			_blnEnableMarks = chkEnableMarks.Checked;

			// Update control enable
			EnableTilingMarks(_blnEnableMarks);
		}
		#endregion


		#region Combo Control Events
		/// <summary>
		/// Stored here and converted to a queue name on save.
		/// </summary>
		private void cboSendFileTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Get current value
			_intSendFileTo = cboSendFileTo.SelectedIndex;
		}

		/// <summary>
		/// Index 0 selects millimetres and every other index inches. ChangeUserSelectUnit rewrites
		/// the boxes while drawing is suppressed, and the single repaint afterwards draws the
		/// converted values.
		/// </summary>
		private void cboUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (cboUnits.SelectedIndex)
			{
				case INDEX_UNIT_MM:
					_curUnit = NorteRo.DrvUserUnit.UnitMM;
					ChangeUserSelectUnit(_curUnit);
					break;
				default:
					_curUnit = NorteRo.DrvUserUnit.UnitInch;
					ChangeUserSelectUnit(_curUnit);					
					break;
			}

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}

		private void ChangeUserSelectUnit(NorteRo.DrvUserUnit unit)
		{
			// Update unit
			_curUnit = unit;

			// While this flag is set, DrawTilingPreview returns immediately, so the repaints
			// requested by each box's ValueChanged draw nothing until the final one.
			_blnChangingUnit = true;

			// Get current unit value for display
			// don't use property here to update
			this.txtJobWidth.Text = string.Format("{0:0.00}", GetValueWithCurrentUnit(_dblJobWidth));
			this.txtJobHeight.Text = string.Format("{0:0.00}", GetValueWithCurrentUnit(_dblJobHeight));
			// Each write raises ValueChanged, which converts the shown value back into the same
			// field, so the micrometre values survive the round trip apart from floating point
			// rounding.
			this.numTileWidth.Value = (decimal)GetValueWithCurrentUnit(_dblTileWidth);
			this.numTileHeight.Value = (decimal)GetValueWithCurrentUnit(_dblTileHeight);
			this.numVerticalLine1.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalLine1);
			this.numVerticalLine2.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalLine2);
			this.numHorizontalLine1.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalLine1);
			this.numHorizontalLine2.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalLine2);
			this.numHorizontalOverlap.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalOverlap);
			this.numVerticalOverlap.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalOverlap);
			this.numMarkLength.Value = (decimal)GetValueWithCurrentUnit(_dblMarkLength);
			this.numMarkLineWidth.Value = (decimal)GetValueWithCurrentUnit(_dblMarkLineWidth);

			_blnChangingUnit = false;
		}
		#endregion

		#region
		/// <summary>
		/// Validate all user input.
		/// </summary>
		/// <returns></returns>
		private bool ValidateAllUserInput(bool bFocus)
		{
			// Checks the fields for the current type, then the marks if they are enabled, and
			// stops at the first failure. With bFocus true, a failure shows a message, brings the
			// failing page forward and focuses the box, as on save; with false, it only returns
			// the result, as when painting.
			switch (_intTilingType)
			{
				case INDEX_TILING_TYPE_MOUSE:
				default:
					if (!ValidateDefaultTilingTypeInput(bFocus)) return false;
					break;
				case INDEX_TILING_TYPE_HORIZONTAL:
					if (!ValidateHorizontalTilingTypeInput(bFocus)) return false;
					break;
				case INDEX_TILING_TYPE_VERTICAL:
					if (!ValidateVerticalTilingTypeInput(bFocus)) return false;
					break;
				case INDEX_TILING_TYPE_BOTH:
					// The both type must pass the horizontal checks and then the vertical ones.
					if (!ValidateHorizontalTilingTypeInput(bFocus)) return false;
					if (!ValidateVerticalTilingTypeInput(bFocus)) return false;
					break;
			}

			if (_blnEnableMarks)
			{
				// The mark length may not be zero or exceed 100 mm, which is 100000 micrometres;
				// the line width below may not be zero or exceed 5 mm, which is 5000.
				if (_dblMarkLength == 0)
				{
					if (bFocus) MessageBox.Show(this, "Mark Length cannot be zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

					if (bFocus)
					{
						tabControlTiling.SelectedIndex = TAB_INDEX_MARK;
						numMarkLength.Focus();
					}
					return false;
				}
				else if (_dblMarkLength > 100 * INTERNAL_UNIT)
				{
					// validate value (0 - 100 mm)
					if (bFocus) MessageBox.Show(this, "Mark Length value cannot exceed 100 mm!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

					if (bFocus)
					{
						tabControlTiling.SelectedIndex = TAB_INDEX_MARK;
						numMarkLength.Focus();
					}
					return false;
				}

				if (_dblMarkLineWidth == 0)
				{
					if (bFocus) MessageBox.Show(this, "Mark Line Width cannot be zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

					if (bFocus)
					{
						tabControlTiling.SelectedIndex = TAB_INDEX_MARK;
						numMarkLineWidth.Focus();
					}
					return false;
				}
				else if (_dblMarkLineWidth > 5 * INTERNAL_UNIT)
				{
					// validate value (0 - 5 mm)
					if (bFocus) MessageBox.Show(this, "Mark Line Width value cannot exceed 5 mm!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

					if (bFocus)
					{
						tabControlTiling.SelectedIndex = TAB_INDEX_MARK;
						numMarkLineWidth.Focus();
					}
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Check input with mode of default tiling.
		/// </summary>
		/// <returns></returns>
		private bool ValidateDefaultTilingTypeInput(bool bFocus)
		{
			if (_dblVerticalLine1 < 0)
			{
				if (bFocus) MessageBox.Show(this, "The Vertical Line 1 value cannot be less than zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numVerticalLine1.Focus();
				}
				return false;
			}
			if (_dblVerticalLine1 > _dblJobWidth + _intMinCheck)
			{
				if (bFocus) MessageBox.Show(this, "The Vertical Line 1 value cannot be greater than Job Width!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numVerticalLine1.Focus();
				}
				return false;
			}
			if (_dblVerticalLine2 < 0)
			{
				if (bFocus) MessageBox.Show(this, "The Vertical Line 2 value cannot be less than zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numVerticalLine2.Focus();
				}
				return false;
			}
			if (_dblVerticalLine2 > _dblJobWidth + _intMinCheck)
			{
				if (bFocus) MessageBox.Show(this, "The Vertical Line 2 value cannot be greater than Job Width!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numVerticalLine2.Focus();
				}
				return false;
			}
			if (_dblVerticalLine2 < _dblVerticalLine1)
			{
				if (bFocus) MessageBox.Show(this, "The Vertical Line 2 value cannot be less than Vertical Line 1 value!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numVerticalLine2.Focus();
				}
				return false;
			}

			if (_dblHorizontalLine1 < 0)
			{
				if (bFocus) MessageBox.Show(this, "The Horizontal Line 1 value cannot be less than zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numHorizontalLine1.Focus();
				}
				return false;
			}
			if (_dblHorizontalLine1 > _dblJobHeight + _intMinCheck)
			{
				if (bFocus) MessageBox.Show(this, "The Horizontal Line 1 value cannot be greater than Job Height!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numHorizontalLine1.Focus();
				}
				return false;
			}
			if (_dblHorizontalLine2 < 0)
			{
				if (bFocus) MessageBox.Show(this, "The Horizontal Line 2 value cannot be less than zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numHorizontalLine2.Focus();
				}
				return false;
			}
			if (_dblHorizontalLine2 > _dblJobHeight + _intMinCheck)
			{
				if (bFocus) MessageBox.Show(this, "The Horizontal Line 2 value cannot be greater than Job Height!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numHorizontalLine2.Focus();
				}
				return false;
			}
			if (_dblHorizontalLine2 < _dblHorizontalLine1)
			{
				if (bFocus) MessageBox.Show(this, "The Horizontal Line 2 value cannot be less than Horizontal Line 1 value!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numHorizontalLine2.Focus();
				}
				return false;
			}

			if (_dblHorizontalOverlap < 0)
			{
				if (bFocus) MessageBox.Show(this, "The Horizontal Overlap value cannot be less than zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numHorizontalOverlap.Focus();
				}
				return false;
			}
			if (_dblHorizontalOverlap > _dblJobWidth + _intMinCheck)
			{
				if (bFocus) MessageBox.Show(this, "The Horizontal Overlap value cannot be greater than Job Width!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numHorizontalOverlap.Focus();
				}
				return false;
			}

			if (_dblVerticalOverlap < 0)
			{
				if (bFocus) MessageBox.Show(this, "The Vertical Overlap value cannot be less than zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numVerticalOverlap.Focus();
				}
				return false;
			}
			if (_dblVerticalOverlap > _dblJobHeight + _intMinCheck)
			{
				if (bFocus) MessageBox.Show(this, "The Vertical Overlap value cannot be greater than Job Height!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numVerticalOverlap.Focus();
				}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Check input with mode of horizontal tiling.
		/// </summary>
		/// <returns></returns>
		private bool ValidateHorizontalTilingTypeInput(bool bFocus)
		{
			// The tile width must be above zero and at most the job width, and the overlap must
			// lie between 0 and half the tile width, so a 100 mm tile allows up to 50000
			// micrometres of overlap. A positive tile width also keeps DoTilingCalculation's
			// counting loop finite, since that method runs only after validation passes.
			if (_dblTileWidth <= 0)
			{
				if (bFocus) MessageBox.Show(this, "The Tile Width value cannot be zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numTileWidth.Focus();
				}
				return false;
			}
			if (_dblTileWidth > _dblJobWidth)
			{
				if (bFocus) MessageBox.Show(this, "The Tile Width value cannot be greater than Job Width!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numTileWidth.Focus();
				}
				return false;
			}
			if (_dblHorizontalOverlap < 0)
			{
				if (bFocus) MessageBox.Show(this, "The Horizontal Overlap value cannot be less than zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numHorizontalOverlap.Focus();
				}
				return false;
			}
			if (_dblHorizontalOverlap > _dblTileWidth/2)
			{
				if (bFocus) MessageBox.Show(this, "The Horizontal Overlap value cannot be greater than half of Tile Width!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numHorizontalOverlap.Focus();
				}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Check input with mode of vertical tiling.
		/// </summary>
		/// <returns></returns>
		private bool ValidateVerticalTilingTypeInput(bool bFocus)
		{
			// Same rules in the vertical direction, using the tile height and vertical overlap.
			if (_dblTileHeight <= 0)
			{
				if (bFocus) MessageBox.Show(this, "The Tile Height value cannot be zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numTileHeight.Focus();
				}
				return false;
			}
			if (_dblTileHeight > _dblJobHeight)
			{
				if (bFocus) MessageBox.Show(this, "The Tile Height value cannot be greater than Job Height!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numTileHeight.Focus();
				}
				return false;
			}
			if (_dblVerticalOverlap < 0)
			{
				if (bFocus) MessageBox.Show(this, "The Vertical Overlap value cannot be less than zero!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numVerticalOverlap.Focus();
				}
				return false;
			}
			if (_dblVerticalOverlap > _dblTileHeight/2)
			{
				if (bFocus) MessageBox.Show(this, "The Vertical Overlap value cannot be greater than half of Tile Height!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				if (bFocus)
				{
					tabControlTiling.SelectedIndex = TAB_INDEX_TILING;
					numVerticalOverlap.Focus();
				}
				return false;
			}

			return true;
		}
		#endregion

		#region Drawing tile function
		/// <summary>
		/// Refresh Page Setup Display Control.
		/// </summary>
		private void RefreshPageSetupDisplayCtrl()
		{
			// Refresh invalidates the control and repaints it at once, so DrawTilingPreview, and
			// with it DoTilingCalculation, runs before this call returns.
			this.pageSetupDisplayCtrl.Refresh();
		}

		/// <summary>
		/// Draw tiling allocation.
		/// </summary>
		/// <param name="g">Graphics</param>
		private void DrawTilingPreview(Graphics g)
		{
			// Calculate all data
			if (_blnChangingUnit)
			{
				return;			// avoid value change triger
			}

			// Silent validation chooses between drawing the preview and drawing the red cross. A
			// valid setup draws the centred thumbnail with a blue dashed frame and red dashed cut
			// lines, then recalculates the tiles and overlays selection and numbers. An invalid
			// setup draws a red X across the control and leaves the tile list unchanged.
			if (ValidateAllUserInput(false))
			{
				int x,y;
				int width, height;
				double x1;
				int intPos;
				int intLeft, intTop, intRight, intBottom;
				
				double dblWidthRatio = 1;
				double dblHeightRatio = 1;

				// Centring offsets. The mouse handlers, CalRealTileLinePos and
				// DrawTileIndexAfterCalculation use the same formula, so they all agree on where
				// the thumbnail lies.
				x = (pageSetupDisplayCtrl.Width - _imgPreview.Width) / 2;
				y = (pageSetupDisplayCtrl.Height - _imgPreview.Height) / 2;
				width = _imgPreview.Width;
				height = _imgPreview.Height;

				g.DrawImage(_imgPreview, x, y);
				
				Pen pen0 = new Pen(Color.Blue);
				pen0.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				g.DrawRectangle(pen0, x, y, width, height);
				pen0.Dispose();
				
				Pen p1 = new Pen(Color.Red);
				p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				
				// Job micrometres per thumbnail pixel in each direction.
				dblWidthRatio = _dblJobWidth / width;
				dblHeightRatio = _dblJobHeight / height;

				if (_intTilingType == INDEX_TILING_TYPE_MOUSE)
				{
					if (IsDefaultTilingEnabled())
					{
						// Screen positions of the cut lines; a line at 127000 with a ratio of 1270
						// lands 100 pixels right of the thumbnail's left edge.
						intLeft = (int)(_dblVerticalLine1 / dblWidthRatio) + x;
						intRight = (int)(_dblVerticalLine2 / dblWidthRatio) + x;
						intTop = (int)(_dblHorizontalLine1 / dblHeightRatio) + y;
						intBottom = (int)(_dblHorizontalLine2 / dblHeightRatio) + y;
				
						// Stored so that the mouse handlers hit-test the lines where they were
						// drawn.
						_tilePosRect = new Rectangle(intLeft, intTop, intRight - intLeft, intBottom - intTop);

						// The cut lines span the whole control, not just the thumbnail.
						g.DrawLine(p1, intLeft, 0, intLeft, pageSetupDisplayCtrl.Height);
						g.DrawLine(p1, intRight, 0, intRight, pageSetupDisplayCtrl.Height);
						g.DrawLine(p1, 0, intTop, pageSetupDisplayCtrl.Width, intTop);
						g.DrawLine(p1, 0, intBottom, pageSetupDisplayCtrl.Width, intBottom);

						string strMsg = "";
						// Each line is labelled with its box's value in the current unit, at the
						// control's top or left edge.
						strMsg = string.Format("{0:0.00}",numVerticalLine1.Value);
						g.DrawString(strMsg, new System.Drawing.Font("Arial", 7), Brushes.Black, intLeft+1,0);
						strMsg = string.Format("{0:0.00}",numVerticalLine2.Value);
						g.DrawString(strMsg, new System.Drawing.Font("Arial", 7), Brushes.Black, intRight+1,0);
						strMsg = string.Format("{0:0.00}",numHorizontalLine1.Value);
						g.DrawString(strMsg, new System.Drawing.Font("Arial", 7), Brushes.Black, 0,intTop+1);
						strMsg = string.Format("{0:0.00}",numHorizontalLine2.Value);
						g.DrawString(strMsg, new System.Drawing.Font("Arial", 7), Brushes.Black, 0,intBottom+1);

						// During a drag an extra line follows the mouse, while the old position
						// stays drawn until the button is released.
						if (_blnMovingTileLine)
						{
							int intTemp =0;

							switch (_tileLineIndex)
							{
								case INT_VERT_LINE_1:
									intTemp = _movePt.X;
									g.DrawLine(p1, intTemp, 0, intTemp, pageSetupDisplayCtrl.Height);
									break;
								case INT_VERT_LINE_2:
									intTemp = _movePt.X;
									g.DrawLine(p1, intTemp, 0, intTemp, pageSetupDisplayCtrl.Height);
									break;
								case INT_HORI_LINE_1:
									intTemp = _movePt.Y;
									g.DrawLine(p1, 0, intTemp, pageSetupDisplayCtrl.Width, intTemp);
									break;
								case INT_HORI_LINE_2:
									intTemp = _movePt.Y;
									g.DrawLine(p1, 0, intTemp, pageSetupDisplayCtrl.Width, intTemp);
									break;
							}
						}
					}
					else
					{
						// select tile line
						if (_blnSelectTileLine)
						{
							// Rubber band from the press point to the latest mouse point.
							g.DrawRectangle(p1, GetSelectedRect(_startPt, _movePt));
						}
					}

				}
				else
				{
					if (_intTilingType == INDEX_TILING_TYPE_HORIZONTAL ||
						_intTilingType == INDEX_TILING_TYPE_BOTH)
					{
						// calculate tile width
						int intTileNum = 0;
						x1 = 0;
						while (x1 < _dblJobWidth)
						{
							// Counts tiles across the width; a tile that would start within 4
							// micrometres of the far edge is not counted. For a 254000 job and a
							// 100000 tile this gives 3, and grid lines are drawn only at 100000
							// and 200000, because i 0 is the left border.
							if (x1 < _dblJobWidth-_intMinCheck*2) intTileNum++;
							x1 += _dblTileWidth;
						}

						for (int i=0; i<intTileNum; i++)
						{
							x1 = _dblTileWidth * i;
							if (i>0)	// first line is border, not grid
							{
								intPos = (int)(x1/dblWidthRatio);
								g.DrawLine(p1, intPos+x, y, intPos+x, y+height);
							}
						}
					}

					if (_intTilingType == INDEX_TILING_TYPE_VERTICAL ||
						_intTilingType == INDEX_TILING_TYPE_BOTH)
					{
						// calculate tile height
						int intTileNum = 0;
						x1 = 0;
						while (x1 < _dblJobHeight)
						{
							// Rows are counted the same way, with a 2 micrometre margin at the
							// bottom.
							if (x1 < _dblJobHeight-_intMinCheck) intTileNum++;
							x1 += _dblTileHeight;
						}

						for (int i=0; i<intTileNum; i++)
						{
							x1 = _dblTileHeight * i;
							if (i>0)
							{
								intPos = (int)(x1/dblHeightRatio);
								g.DrawLine(p1, x, intPos+y, x+width, intPos+y);
							}
						}
					}
				}

				p1.Dispose();
				_blnPreviewError = false;
			}
			else
			{
				// show error
				Pen pen1 = new Pen(Color.Red, 5);
				// A 5 pixel red cross over the whole control marks invalid input.
				g.DrawLine(pen1, new Point(0,0),new Point(pageSetupDisplayCtrl.Width,pageSetupDisplayCtrl.Height));
				g.DrawLine(pen1, new Point(pageSetupDisplayCtrl.Width,0),new Point(0,pageSetupDisplayCtrl.Height));
				pen1.Dispose();

				_blnPreviewError = true;
			}

			// calulate tile info and send to array Recalculate
			if (!_blnPreviewError)
			{
				// Tiles are recalculated only after a valid draw, so an invalid setup leaves
				// _tileInfoList holding the last valid layout.
				this.DoTilingCalculation();

				// draw tile index number
				DrawTileIndexAfterCalculation(g);
			}
		}

		/// <summary>
		/// Get rect based on two points.
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		private Rectangle GetSelectedRect(Point p1, Point p2)
		{
			// Normalises two corners given in any order: (50,80) and (20,30) give X 20, Y 30,
			// Width 30, Height 50.
			int x = p1.X < p2.X ? p1.X : p2.X;
			int y = p1.Y < p2.Y ? p1.Y : p2.Y;
			int width = System.Math.Abs(p1.X - p2.X);
			int height = System.Math.Abs(p1.Y - p2.Y);

			return new Rectangle(x,y,width,height);
		}

		/// <summary>
		/// Check 4 line values are default or not.
		/// </summary>
		/// <returns></returns>
		private bool IsDefaultTilingEnabled()
		{
			// Returns false only when all four lines lie on the job edges, with the first lines at
			// or below 0 and the second lines within 2 micrometres of the far edges, so no line
			// cuts the job; the mouse type then uses rubber-band selection. Any line inside the
			// job makes it return true and enables line dragging.
			if (_dblVerticalLine1 <= 0 &&
				_dblVerticalLine2 >= (_dblJobWidth - _intMinCheck) &&
				_dblHorizontalLine1 <= 0 &&
				_dblHorizontalLine2 >= (_dblJobHeight - _intMinCheck) )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Calc real tiling valid value.
		/// </summary>
		private void CalRealTileLinePos()
		{
			// Turns the pixel rectangle _tilePosRect back into the four cut lines in micrometres.
			// A rubber band replaces all four lines, while a drag updates only the line in
			// _tileLineIndex and keeps it at least 10 mm from its partner. The results go back
			// into the numeric boxes, and _tilePosRect is rebuilt from them so the drawn lines
			// match the stored values.
			int x,y;
			int width, height;
			int left,right,top,bottom;
			double dblWidthRatio = 1;
			double dblHeightRatio = 1;

			x = (pageSetupDisplayCtrl.Width - _imgPreview.Width) / 2;
			y = (pageSetupDisplayCtrl.Height - _imgPreview.Height) / 2;
			width = _imgPreview.Width;
			height = _imgPreview.Height;
			left = _tilePosRect.Left;
			right = _tilePosRect.Right;
			top = _tilePosRect.Top;
			bottom = _tilePosRect.Bottom;

			dblWidthRatio = _dblJobWidth / width;
			dblHeightRatio = _dblJobHeight / height;

			// adjust all parameters
			if (_blnSelectTileLine)
			{
				// check min width/height
				if (_tilePosRect.Width < 10 || _tilePosRect.Height < 10)
				{
					// A rectangle under 10 pixels in either direction leaves the lines unchanged.
					return;
				}

				// check box is in range
				if (left < x && right < x || 
					top < y && bottom < y ||
					left > x + width && right > x + width ||
					top > y + height && bottom > y + height)
				{
					// A rectangle lying wholly left of, above, right of or below the thumbnail is
					// ignored; one that partly overlaps it is clamped below.
					return;		// invalid tile rect
				}

				// The pixel offset from the thumbnail edge times micrometres per pixel; with a
				// ratio of 1270, a left edge 40 pixels into the image gives 50800.
				_dblVerticalLine1 = (left - x) * dblWidthRatio;
				_dblVerticalLine2 = (right - x) * dblWidthRatio;
				_dblHorizontalLine1 = (top - y) * dblHeightRatio;
				_dblHorizontalLine2 = (bottom - y) * dblHeightRatio;
				
				// check boundary
				if (_dblVerticalLine1 < 0) _dblVerticalLine1 = 0;
				// Each line is clamped to the job, so a band reaching past the image snaps to the
				// edge.
				if (_dblVerticalLine1 > _dblJobWidth) _dblVerticalLine1 = _dblJobWidth;
				if (_dblVerticalLine2 < 0) _dblVerticalLine2 = 0;
				if (_dblVerticalLine2 > _dblJobWidth) _dblVerticalLine2 = _dblJobWidth;
				if (_dblHorizontalLine1 < 0) _dblHorizontalLine1 = 0;
				if (_dblHorizontalLine1 > _dblJobHeight) _dblHorizontalLine1 = _dblJobHeight;
				if (_dblHorizontalLine2 < 0) _dblHorizontalLine2 = 0;
				if (_dblHorizontalLine2 > _dblJobHeight) _dblHorizontalLine2 = _dblJobHeight;
			}
			else
			{
				// one of 4 points
				switch (_tileLineIndex)
				{
					case INT_VERT_LINE_1:
						_dblVerticalLine1 = (left - x) * dblWidthRatio;

						// check range
						if (_dblVerticalLine1 < 0) _dblVerticalLine1 = 0;
						if (_dblVerticalLine1 > _dblJobWidth) _dblVerticalLine1 = _dblJobWidth;
						if (_dblVerticalLine1 > (_dblVerticalLine2 - 10000)) _dblVerticalLine1 = _dblVerticalLine2 - 10000;

						break;
					case INT_VERT_LINE_2:
						_dblVerticalLine2 = (right - x) * dblWidthRatio;

						// check range
						if (_dblVerticalLine2 < 0) _dblVerticalLine2 = 0;
						if (_dblVerticalLine2 > _dblJobWidth) _dblVerticalLine2 = _dblJobWidth;
						if (_dblVerticalLine2 < (_dblVerticalLine1 + 10000)) _dblVerticalLine2 = _dblVerticalLine1 + 10000;
						break;
					case INT_HORI_LINE_1:
						_dblHorizontalLine1 = (top - y) * dblHeightRatio;

						// check range
						if (_dblHorizontalLine1 < 0) _dblHorizontalLine1 = 0;
						if (_dblHorizontalLine1 > _dblJobHeight) _dblHorizontalLine1 = _dblJobHeight;
						if (_dblHorizontalLine1 > (_dblHorizontalLine2 - 10000)) _dblHorizontalLine1 = _dblHorizontalLine2 - 10000;
						break;
					case INT_HORI_LINE_2:
						_dblHorizontalLine2 = (bottom - y) * dblHeightRatio;

						// check range
						if (_dblHorizontalLine2 < 0) _dblHorizontalLine2 = 0;
						if (_dblHorizontalLine2 > _dblJobHeight) _dblHorizontalLine2 = _dblJobHeight;
						if (_dblHorizontalLine2 < (_dblHorizontalLine1 + 10000)) _dblHorizontalLine2 = _dblHorizontalLine1 + 10000;
						break;
				}
			}

			// update to data members
			numVerticalLine1.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalLine1);
			// These writes raise ValueChanged, which requests a repaint; the second lines are also
			// clamped to the job there.
			numVerticalLine2.Value = (decimal)GetValueWithCurrentUnit(_dblVerticalLine2);
			numHorizontalLine1.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalLine1);
			numHorizontalLine2.Value = (decimal)GetValueWithCurrentUnit(_dblHorizontalLine2);

			// validate tile rect
			left = (int)(_dblVerticalLine1 / dblWidthRatio) + x;
			// Rebuilds the pixel rectangle from the clamped values, truncating toward zero, so the
			// next hit test uses the lines as stored rather than where the mouse was released.
			right = (int)(_dblVerticalLine2 / dblWidthRatio) + x;
			top = (int)(_dblHorizontalLine1 / dblHeightRatio) + y;
			bottom = (int)(_dblHorizontalLine2 / dblHeightRatio) + y;

			_tilePosRect = GetSelectedRect(new Point(left,top), new Point(right,bottom));
		}

		/// <summary>
		/// Do correct tiling with mouse.
		/// </summary>
		private void DoTilingCalculation()
		{
			// Builds the tile layout for the current type and keeps _tileInfoList, lstSelectTiles
			// and the stored counts in step. When the column and row counts differ from
			// _intHoriTileNum and _intVertTileNum, the list is rebuilt with every tile selected;
			// otherwise the existing TileInfo objects are reused with their Select flags, and only
			// their geometry is updated. Tiles are numbered row by row from 1, and list box item
			// TileIndex-1 is selected to match each tile's flag.
			if (_intTilingType == INDEX_TILING_TYPE_MOUSE)
			{
				if (IsDefaultTilingEnabled())
				{
					int i, j;
					i=0;
					j=0;
					bool flag0,flag1,flag2;
					flag0 = false;
					flag1 = false;
					flag2 = false;

					// DetermineHoriTileNum
					if (_dblVerticalLine1 > 0 && _dblVerticalLine2 < _dblJobWidth - _intMinCheck)
					{
						i=3;
					}
					else if (_dblVerticalLine1 <= 0 && _dblVerticalLine2 < _dblJobWidth - _intMinCheck)
					{
						i=2;
					}
					else if (_dblVerticalLine1 > 0 && _dblVerticalLine2 >= _dblJobWidth - _intMinCheck)
					{
						i=2;
					}
					else
					{
						i=1;
					}

					// DetermineVertTileNum
					if (_dblHorizontalLine1 > 0 && _dblHorizontalLine2 < _dblJobHeight - _intMinCheck)
					{
						// Rows from the horizontal lines, by the same rule.
						j=3;
					}
					else if (_dblHorizontalLine1 <= 0 && _dblHorizontalLine2 < _dblJobHeight - _intMinCheck)
					{
						j=2;
					}
					else if (_dblHorizontalLine1 > 0 && _dblHorizontalLine2 >= _dblJobHeight - _intMinCheck)
					{
						j=2;
					}
					else
					{
						j=1;
					}

					// check the rect is new one
					if (_intHoriTileNum != i || _intVertTileNum != j)
					{
						flag0 = true;		// changed
					}
					else
					{
						flag0 = false;		// still the same
					}

					if (flag0)
					{
						// all data might change - clear up all
						this._tileInfoList.Clear();
						// A new layout discards the old tiles and list entries, and with them the
						// old selections.
						lstSelectTiles.Items.Clear();
					}
					else
					{
						// only Selecting list changed
						if (lstSelectTiles.Items.Count != _tileInfoList.Count)
						{
							// The layout is unchanged but the list box is out of step, as when
							// tiles were loaded from the page setup into a still empty list box,
							// so the loop below appends the entries.
							flag1 = true;
						}
					}

					// do tile calculation
					for (int m=0; m<j; m++)
					{
						for (int n=0; n<i; n++)
						{
							RpsPageSetupInfo.TileInfo ti;

							if (flag0)
							{
								ti = new RpsPageSetupInfo.TileInfo();
							}
							else
							{
								// Reusing a tile relies on the list holding columns times rows
								// tiles in row-major order.
								ti = (RpsPageSetupInfo.TileInfo)_tileInfoList[m*i+n];
							}

							// Row-major numbering from 1: with 3 columns, row index 1 and column
							// index 2 give tile 6.
							ti.TileIndex = m*i+n+1;
							if (_dblVerticalLine1 > 0 && _dblVerticalLine2 < _dblJobWidth)
							{
								// tile width 3: draw 3 pats - left, middle, right
								switch (n)
								{
									case 0:
										ti.X = 0;
										ti.Width = (int)_dblVerticalLine1;
										break;
									case 1:
										ti.X = (int)_dblVerticalLine1;
										ti.Width = (int)_dblVerticalLine2 - (int)_dblVerticalLine1;
										break;
									case 2:
										ti.X = (int)_dblVerticalLine2;
										ti.Width = (int)_dblJobWidth - (int)_dblVerticalLine2;
										break;
								}

							}
							else if (_dblVerticalLine1 <= 0 && _dblVerticalLine2 < _dblJobWidth)
							{
								// tile width 2: draw 2 pats - left(front), right(back)
								switch (n)
								{
									case 0:
										ti.X = 0;
										ti.Width = (int)_dblVerticalLine2;
										break;
									case 1:
										ti.X = (int)_dblVerticalLine2;
										ti.Width = (int)_dblJobWidth - (int)_dblVerticalLine2;
										break;
								}
							}
							else if (_dblVerticalLine1 > 0 && _dblVerticalLine2 >= _dblJobWidth)
							{
								// tile width 2: draw 2 pats - left(back),  right(front)
								switch (n)
								{
									case 0:
										ti.X = 0;
										ti.Width = (int)_dblVerticalLine1;
										break;
									case 1:
										ti.X = (int)_dblVerticalLine1;
										ti.Width = (int)_dblJobWidth - (int)_dblVerticalLine1;
										break;
								}
							}
							else if (_dblVerticalLine1 <= 0 && _dblVerticalLine2 >= _dblJobWidth)
							{
								// tile width 1: draw 0 pats - exceed, full width
								ti.X = 0;
								ti.Width = (int)_dblJobWidth;
							}

							// Rows follow the same pattern, using the horizontal lines.
							if (_dblHorizontalLine1 > 0 && _dblHorizontalLine2 < _dblJobHeight)
							{
								// tile height  3: draw 3 pats - top, middle, bottom
								switch (m)
								{
									case 0:
										ti.Y = 0;
										ti.Height = (int)_dblHorizontalLine1;
										break;
									case 1:
										ti.Y = (int)_dblHorizontalLine1;
										ti.Height = (int)_dblHorizontalLine2 - (int)_dblHorizontalLine1;
										break;
									case 2:
										ti.Y = (int)_dblHorizontalLine2;
										ti.Height = (int)_dblJobHeight - (int)_dblHorizontalLine2;
										break;
								}

							}
							else if (_dblHorizontalLine1 <= 0 && _dblHorizontalLine2 < _dblJobHeight)
							{
								// tile height 2: draw 2 pats -  front, rear
								switch (m)
								{
									case 0:
										ti.Y = 0;
										ti.Height = (int)_dblHorizontalLine2;
										break;
									case 1:
										ti.Y = (int)_dblHorizontalLine2;
										ti.Height = (int)_dblJobHeight - (int)_dblHorizontalLine2;
										break;
								}
							}
							else if (_dblHorizontalLine1 > 0 && _dblHorizontalLine2 >= _dblJobHeight)
							{
								// tile height 2: draw 2 pats -  front, rear
								switch (m)
								{
									case 0:
										ti.Y = 0;
										ti.Height = (int)_dblHorizontalLine1;
										break;
									case 1:
										ti.Y = (int)_dblHorizontalLine1;
										ti.Height = (int)_dblJobHeight - (int)_dblHorizontalLine1;
										break;
								}
							}
							else if (_dblHorizontalLine1 <= 0 && _dblHorizontalLine2 >= _dblJobHeight)
							{
								// tile height 1: draw 0 pats - exceed, full height
								ti.Y = 0;
								ti.Height = (int)_dblJobHeight;
							}

							if (flag0)
							{
								// New tiles start selected, and list box items are added as number
								// strings in tile order.
								ti.Select = true;
								this._tileInfoList.Add(ti);

								// use new value
								this.lstSelectTiles.Items.Add(ti.TileIndex.ToString());
							}
							else
							{
								if (flag1)
								{
									// use new value
									this.lstSelectTiles.Items.Add(ti.TileIndex.ToString());
								}
							}

							// check history
							flag2 = false;
							// Finds whether the tile's list box item is selected and changes the
							// selection only when it differs from the tile's flag; this is how a
							// click on the preview reaches the list box.
							for (int k=0; k<lstSelectTiles.SelectedIndices.Count; k++)
							{
								if (lstSelectTiles.SelectedIndices[k] == ti.TileIndex-1)
								{
									flag2 = true;
								}
							}

							if (ti.Select != flag2)
							{
								// refresh
								this.lstSelectTiles.SetSelected(ti.TileIndex-1, ti.Select);			
							}
						}
					}

					// update value
					if (flag0)
					{
						// The counts are stored only when the layout changed, since an unchanged
						// layout already matches them.
						_intHoriTileNum = i;
						_intVertTileNum = j;
					}

					lstSelectTiles.Enabled = true;
				}
				else
				{
					// With no cut lines there are no tiles, so the list is emptied and the list
					// box is disabled.
					_intHoriTileNum = 0;
					_intVertTileNum = 0;

					this._tileInfoList.Clear();
					this.lstSelectTiles.Items.Clear();

					lstSelectTiles.Enabled = false;
				}
			}
			else if (_intTilingType == INDEX_TILING_TYPE_HORIZONTAL)
			{
				int i, j;
				j = 0;
				bool flag0,flag1,flag2;
				flag0 = false;
				flag1 = false;
				flag2 = false;
				double x1 = 0;

				// DetermineHoriTileNum
				while (x1 < _dblJobWidth - _intMinCheck * 2)
				{
					// Counts columns with a 4 micrometre margin at the far edge; for a 254000 job
					// and a 127000 tile the loop stops after 2 tiles.
					x1 += _dblTileWidth;
					j++;
				}

				// DetermineVertTileNum
				i = 1;

				// check the rect is new one
				if (_intHoriTileNum != j || _intVertTileNum != i)
				{
					flag0 = true;		// changed
				}
				else
				{
					flag0 = false;		// still the same
				}

				if (flag0)
				{
					// all data might change - clear up all
					this._tileInfoList.Clear();
					lstSelectTiles.Items.Clear();
				}
				else
				{
					// only Selecting list changed
					if (lstSelectTiles.Items.Count != _tileInfoList.Count)
					{
						flag1 = true;
					}
				}

				// do tile calculation - one direction
				for (int k=0; k<j; k++)
				{
					RpsPageSetupInfo.TileInfo ti;

					if (flag0)
					{
						ti = new RpsPageSetupInfo.TileInfo();
					}
					else
					{
						ti = (RpsPageSetupInfo.TileInfo)_tileInfoList[k];
					}

					ti.TileIndex = k+1;
					ti.X = (int)(k*_dblTileWidth);
					ti.Y = 0;
					// The last column takes what remains of the job; with a 100000 tile, 254000
					// minus 2 times 100000 leaves 54000.
					if (k>=j-1)
					{
						ti.Width = (int)(_dblJobWidth - k*_dblTileWidth);
					}
					else
					{
						ti.Width = (int)_dblTileWidth;
					}
					// Each column spans the full job height.
					ti.Height = (int)_dblJobHeight;

					if (flag0)
					{
						ti.Select = true;
						this._tileInfoList.Add(ti);

						// use new value
						this.lstSelectTiles.Items.Add(ti.TileIndex.ToString());
					}
					else
					{
						if (flag1)
						{
							// use new value
							this.lstSelectTiles.Items.Add(ti.TileIndex.ToString());
						}
					}

					// check history
					flag2 = false;
					for (int t=0; t<lstSelectTiles.SelectedIndices.Count; t++)
					{
						if (lstSelectTiles.SelectedIndices[t] == ti.TileIndex-1)
						{
							flag2 = true;
						}
					}

					if (ti.Select != flag2)
					{
						// refresh
						this.lstSelectTiles.SetSelected(ti.TileIndex-1, ti.Select);			
					}
				}

				// update value
				if (flag0)
				{
					_intHoriTileNum = j;
					_intVertTileNum = i;
				}

				lstSelectTiles.Enabled = true;
			}
			else if (_intTilingType == INDEX_TILING_TYPE_VERTICAL)
			{
				int i, k;
				k=0;
				bool flag0,flag1,flag2;
				flag0 = false;
				flag1 = false;
				flag2 = false;
				double x1 = 0;

				// DetermineVertTileNum
				while (x1 < _dblJobHeight - _intMinCheck)
				{
					// Counts rows with a 2 micrometre margin; each tile spans the full job width.
					x1 += _dblTileHeight;
					k++;
				}

				// DetermineHoriTileNum
				i=1;

				// check the rect is new one
				if (_intHoriTileNum != i || _intVertTileNum != k)
				{
					flag0 = true;		// changed
				}
				else
				{
					flag0 = false;		// still the same
				}

				if (flag0)
				{
					// all data might change - clear up all
					this._tileInfoList.Clear();
					lstSelectTiles.Items.Clear();
				}
				else
				{
					// only Selecting list changed
					if (lstSelectTiles.Items.Count != _tileInfoList.Count)
					{
						flag1 = true;
					}
				}

				// do tile calculation - one direction
				for (int m=0; m<k; m++)
				{
					RpsPageSetupInfo.TileInfo ti;

					if (flag0)
					{
						ti = new RpsPageSetupInfo.TileInfo();
					}
					else
					{
						ti = (RpsPageSetupInfo.TileInfo)_tileInfoList[m];
					}

					ti.TileIndex = m+1;
					ti.X = 0;
					ti.Y = (int)(m*_dblTileHeight);
					ti.Width = (int)_dblJobWidth;
					if (m>=k-1)
					{
						// The last row takes the remaining height.
						ti.Height = (int)(_dblJobHeight - m*_dblTileHeight);
					}
					else
					{
						ti.Height = (int)_dblTileHeight;
					}

					if (flag0)
					{
						ti.Select = true;
						this._tileInfoList.Add(ti);

						// use new value
						this.lstSelectTiles.Items.Add(ti.TileIndex.ToString());
					}
					else
					{
						if (flag1)
						{
							// use new value
							this.lstSelectTiles.Items.Add(ti.TileIndex.ToString());
						}
					}

					// check history
					flag2 = false;
					for (int t=0; t<lstSelectTiles.SelectedIndices.Count; t++)
					{
						if (lstSelectTiles.SelectedIndices[t] == ti.TileIndex-1)
						{
							flag2 = true;
						}
					}

					if (ti.Select != flag2)
					{
						// refresh
						this.lstSelectTiles.SetSelected(ti.TileIndex-1, ti.Select);			
					}
				}

				// update value
				if (flag0)
				{
					_intHoriTileNum = i;
					_intVertTileNum = k;
				}

				lstSelectTiles.Enabled = true;
			}
			else if (_intTilingType == INDEX_TILING_TYPE_BOTH)
			{
				int i, j;
				i=0;
				j=0;
				bool flag0,flag1,flag2;
				flag0 = false;
				flag1 = false;
				flag2 = false;
				double x1 = 0;

				// DetermineHoriTileNum
				while (x1 < _dblJobWidth - _intMinCheck * 2)
				{
					// Columns and rows are counted with the same margins as in the
					// single-direction types.
					x1 += _dblTileWidth;
					i++;
				}

				// DetermineVertTileNum
				x1 = 0;
				while (x1 < _dblJobHeight - _intMinCheck)
				{
					x1 += _dblTileHeight;
					j++;
				}

				// check the rect is new one
				if (_intHoriTileNum != i || _intVertTileNum != j)
				{
					flag0 = true;		// changed
				}
				else
				{
					flag0 = false;		// still the same
				}

				if (flag0)
				{
					// all data might change - clear up all
					this._tileInfoList.Clear();
					lstSelectTiles.Items.Clear();
				}
				else
				{
					// only Selecting list changed
					if (lstSelectTiles.Items.Count != _tileInfoList.Count)
					{
						flag1 = true;
					}
				}

				// do tile calculation - two direction
				for (int k=0; k<j; k++)
				{
					for (int m=0; m<i; m++)
					{
						RpsPageSetupInfo.TileInfo ti;

						if (flag0)
						{
							ti = new RpsPageSetupInfo.TileInfo();
						}
						else
						{
							ti = (RpsPageSetupInfo.TileInfo)_tileInfoList[k*i+m];
						}

						// Numbered row by row: with 3 columns, row index 1 and column index 0 give
						// tile 4.
						ti.TileIndex = k*i+m+1;
						ti.X = (int)(m*_dblTileWidth);
						ti.Y = (int)(k*_dblTileHeight);
						if (m>=i-1)
						{
							// The last column and the last row absorb the remainder in each
							// direction.
							ti.Width = (int)(_dblJobWidth - m*_dblTileWidth);
						}
						else
						{
							ti.Width = (int)_dblTileWidth;
						}
						if (k>=j-1)
						{
							ti.Height = (int)(_dblJobHeight - k*_dblTileHeight);
						}
						else
						{
							ti.Height = (int)_dblTileHeight;
						}

						if (flag0)
						{
							ti.Select = true;
							this._tileInfoList.Add(ti);

							// use new value
							this.lstSelectTiles.Items.Add(ti.TileIndex.ToString());
						}
						else
						{
							if (flag1)
							{
								// use new value
								this.lstSelectTiles.Items.Add(ti.TileIndex.ToString());
							}
						}

						// check history
						flag2 = false;
						for (int t=0; t<lstSelectTiles.SelectedIndices.Count; t++)
						{
							if (lstSelectTiles.SelectedIndices[t] == ti.TileIndex-1)
							{
								flag2 = true;
							}
						}

						if (ti.Select != flag2)
						{
							// refresh
							this.lstSelectTiles.SetSelected(ti.TileIndex-1, ti.Select);			
						}
					}
				}

				// update value
				if (flag0)
				{
					_intHoriTileNum = i;
					_intVertTileNum = j;
				}

				lstSelectTiles.Enabled = true;
			}
			else
			{
				// An unknown type leaves no tiles and disables the list box.
				_intHoriTileNum = 0;
				_intVertTileNum = 0;

				this._tileInfoList.Clear();
				this.lstSelectTiles.Items.Clear();

				lstSelectTiles.Enabled = false;
			}
		}

		/// <summary>
		/// Draw tile index after calculation completed.
		/// </summary>
		/// <param name="g"></param>
		private void DrawTileIndexAfterCalculation(Graphics g)
		{
			// Overlays the calculated tiles on the thumbnail using the same ratio and centring as
			// the preview. Selected tiles get a half-transparent sky blue fill, and tile numbers
			// are written at each tile's top-left corner.
			RpsPageSetupInfo.TileInfo ti;
			double dblWidthRatio = 0;
			double dblHeightRatio = 0;
			int x,y,width,height;
			int m,n;
			string strMsg="";
			bool bolShow = false;

			if (_tileInfoList.Count > 0)
			{
				dblWidthRatio = _dblJobWidth / _imgPreview.Width;
				dblHeightRatio = _dblJobHeight / _imgPreview.Height;
				
				m = (pageSetupDisplayCtrl.Width - _imgPreview.Width) / 2;
				n = (pageSetupDisplayCtrl.Height - _imgPreview.Height) / 2;

				for (int i=0; i<_tileInfoList.Count; i++)
				{
					ti = (RpsPageSetupInfo.TileInfo)_tileInfoList[i];

					x = (int)(ti.X / dblWidthRatio) + m;
					y = (int)(ti.Y / dblHeightRatio) + n;
					width = (int)(ti.Width / dblWidthRatio);
					height = (int)(ti.Height / dblHeightRatio);

					if (ti.Select)
					{
						// Alpha 128 out of 255 lets the thumbnail show through the fill.
						Color cl = Color.FromArgb(128, Color.SkyBlue);
						g.FillRectangle(new SolidBrush(cl), x+1, y+1,width, height);
					}

					// must show number when is default tiling
					if (_intTilingType == INDEX_TILING_TYPE_MOUSE)
					{
						// Tiles of the mouse type are always numbered.
						bolShow = true;
					}

					// only first tile will show index based on wifth/height
					if (width >= 25 && height >= 25)
					{
						// For other types, the flag is set once a tile's preview rectangle is at
						// least 25 pixels in both directions.
						bolShow = true;
					}

					if (bolShow)
					{
						strMsg = string.Format("{0}", ti.TileIndex);
						g.DrawString(strMsg, new System.Drawing.Font("Arial", 12), Brushes.Black, x+1,y+1);
					}
				}
			}			
		}

		/// <summary>
		/// Refresh Selecting tile control.
		/// </summary>
		private void RefreshSelectTileListControl()
		{
			// Rebuilds the list box from _tileInfoList when their counts differ, adding each
			// TileIndex and selecting the items whose tile is selected; equal counts leave the
			// list box unchanged.
			if (lstSelectTiles.Items.Count != _tileInfoList.Count)
			{
				lstSelectTiles.Items.Clear();
				
				for (int i=0; i<_tileInfoList.Count; i++)
				{
					RpsPageSetupInfo.TileInfo ti = (RpsPageSetupInfo.TileInfo)_tileInfoList[i];
				
					//add first code
					lstSelectTiles.Items.Add (ti.TileIndex);

					// set second code
					lstSelectTiles.SetSelected(i, ti.Select);				
				}
			}
		}
		#endregion

		#region method - tile tile select
		/// <summary>
		/// Copies the list box selection back into the tiles, so item i sets the Select flag of
		/// tile i, then repaints the preview with the new fill. It depends on the list box and
		/// _tileInfoList having the same length, which DoTilingCalculation maintains.
		/// </summary>
		private void lstSelectTiles_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			for (int i=0; i<lstSelectTiles.Items.Count; i++)
			{
				bool bolFlag = false;
				// Scans the selected indices for item i.
				for (int j=0; j<lstSelectTiles.SelectedIndices.Count; j++)
				{
					if (i == lstSelectTiles.SelectedIndices[j])
					{
						bolFlag = true;
						break;
					}
				}

				RpsPageSetupInfo.TileInfo ti = (RpsPageSetupInfo.TileInfo)_tileInfoList[i];
				ti.Select = bolFlag;
			}

			// Refresh control
			RefreshPageSetupDisplayCtrl();
		}
		#endregion

		#region method - Button Control
		/// <summary>
		/// reset data and refresh ui
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Reset Data
			cboTilingType.SelectedIndex = 0;
			// The reset goes through the controls so that each change runs its handler. Together
			// with the type set to index 0 just before, which is the mouse type, the lines at 0
			// and at the job edges mean no cut lines, so the next paint empties the tile list and
			// rubber-band mode applies. The send-to queue and the unit keep their current choices.
			numTileWidth.Value = (decimal)GetValueWithCurrentUnit(_dblJobWidth);
			numTileHeight.Value = (decimal)GetValueWithCurrentUnit(_dblJobHeight);
			numVerticalLine1.Value = 0;
			numVerticalLine2.Value = (decimal)GetValueWithCurrentUnit(_dblJobWidth);
			numHorizontalLine1.Value=0;
			numHorizontalLine2.Value = (decimal)GetValueWithCurrentUnit(_dblJobHeight);
			numHorizontalOverlap.Value = 0;
			numVerticalOverlap.Value = 0;

			chkEnableMarks.Checked = false;
			// Mark defaults match those applied at start-up: 12700 and 254 micrometres.
			numMarkLength.Value = (decimal)GetValueWithCurrentUnit(127 * 100);
			numMarkLineWidth.Value = (decimal)GetValueWithCurrentUnit(254);
		}
		#endregion
	}
}
