/*
 * Provides a dialog for editing page margins and centring, either for an input queue's default
 * layout or for one raster job file. The first constructor seeds the dialog from an
 * InputQueueUserDefinedSetting, and the second seeds it from the file's GCRasterFileHeader and a
 * ClsJobPageLayoutChg. Margins are held in _leftM, _rightM, _topM and _bottomM in ten-thousandths
 * of an inch, the unit that the header's dot counts are scaled into. ShowDeviceDimension turns
 * them into text in the chosen unit. Typed values come back through the Validating handlers, and
 * the checkboxes and the unit combo redraw through UpdateMarginStatus and ShowDeviceDimension.
 * When the dialog closes with OK, OnClosing writes the result to the user setting or to the change
 * object.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Zalnoro.Rps2.NorteRo;
using Zalnoro.RasterFileUtility;


#endregion

// This code compiles using Microsoft .NET Framework.
namespace Zalnoro.Rps2 {
	/// <summary>
	/// Summary description for PageLayoutEditDlg.
	/// </summary>
    public class PageLayoutEditDlg : System.Windows.Forms.Form {
		#region Member variables
        /// <summary>
        /// Stored in the user setting for inch units. The combo lists "inch", but
        /// SaveUserDefinedSettings writes this string, and InitDefaultLayoutDialogItem treats
        /// anything but "mm" as inches.
        /// </summary>
        private const string DefaultSelectUnitInches = "inches";
        private const string DefaultSelectUnitMM = "mm";

        /// <summary>
        /// Path of the raster job file that is read into _header; it is used only in file mode.
        /// </summary>
        private string _filePath;

		private PrintDriverObj						_outputDriver;
        /// <summary>
        /// Holds the job's old and new margins in header dots and its centring flags. The dialog
        /// edits this object in place, so the caller reads the result from it after the dialog
        /// closes.
        /// </summary>
        private ClsJobPageLayoutChg					_pagelayoutChg;
		/// <summary>
		/// Supplies device type, unit and device and media sizes. Its Unit is changed by the unit
		/// combo and, in default mode, from the user setting.
		/// </summary>
		private PrintDriverObj.DevicePageLayout _dLayout;
		/// <summary>
		/// Stays null in default mode. Every use of it is guarded by _isDefaultLayout, or sits past
		/// the early return in ShowDeviceDimension.
		/// </summary>
		private GCRasterFileHeader					_header;

		private bool _deviceLayout;

		/// <summary>
		/// Holds the current centring state for the width and length axes, mirrored to the two
		/// checkboxes by ShowDeviceDimension.
		/// </summary>
		private bool			_bCentreMW;
		private bool			_bCentreML;
		/// <summary>
		/// Dirty flags raised by each box's TextChanged and cleared at the end of the matching
		/// Update*Margin method. They let Validating skip a reparse when the text has not changed.
		/// </summary>
		private bool			_leftMChanged;
		private bool			_rightMChanged;
		private bool			_topMChanged;
		private bool			_bottomMChanged;
		/// <summary>
		/// Current margins in ten-thousandths of an inch, the same unit as the media sizes derived
		/// from mm/25.4*10000 below.
		/// </summary>
		private int				_leftM;
		private int				_rightM;
		private int				_topM;
		private int				_bottomM;
		/// <summary>
		/// True only through the first constructor, and it selects which of the two write-back
		/// paths OnClosing takes.
		/// </summary>
		private bool			_isDefaultLayout;
		/// <summary>
		/// Receives the edited units, centring and whole-number margins when the dialog closes with
		/// OK in default mode.
		/// </summary>
		private InputQueueUserDefinedSetting _userSetting;


		private System.Windows.Forms.Label lblPageSize;
		private System.Windows.Forms.ComboBox cboPageSize;
		private System.Windows.Forms.Label lblPageWidth;
		private System.Windows.Forms.TextBox txtPageWidth;
		private System.Windows.Forms.ComboBox cboPageUnits;
		private System.Windows.Forms.Label lblPageHeight;
		private System.Windows.Forms.TextBox txtPageHeight;
		private System.Windows.Forms.CheckBox chkCenterPageOnLength;
		private System.Windows.Forms.CheckBox chkCenterPageOnWidth;
		private System.Windows.Forms.PictureBox pbxPageLayout;
		private System.Windows.Forms.Panel pnlPageSize;
		private System.Windows.Forms.Panel pnlLayoutCenter;
		private System.Windows.Forms.Label lblJobWidth;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ImageList imageListPageList;
		private System.Windows.Forms.TextBox txtDeviceWidth;
		private System.Windows.Forms.TextBox txtDeviceLength;
		private System.Windows.Forms.TextBox txtMediaWidth;
		private System.Windows.Forms.TextBox txtTopMargin;
		private System.Windows.Forms.TextBox txtBottomMargin;
		private System.Windows.Forms.TextBox txtLeftMargin;
		private System.Windows.Forms.TextBox txtRightMargin;
		private System.Windows.Forms.ComboBox cboSelectUnits;
		private System.Windows.Forms.Panel pnlPageMargin;
		private System.Windows.Forms.Label lblDeviceWidth;
		private System.Windows.Forms.Label lblDeviceLength;
		private System.Windows.Forms.Label lblMediaWidth;
		private System.Windows.Forms.Label lblMediaLength;
		private System.Windows.Forms.TextBox txtMediaLength;
		private System.Windows.Forms.Label lblTopMargin;
		private System.Windows.Forms.Label lblBottomMargin;
		private System.Windows.Forms.Label lblLeftMargin;
		private System.Windows.Forms.Label lblRightMargin;
		private System.Windows.Forms.Label lblSelectUnits;
		private System.Windows.Forms.Panel pnlImageSize;
		private System.Windows.Forms.TextBox txtImageWidth;
		private System.Windows.Forms.ComboBox cboImageUnits;
		private System.Windows.Forms.Label lblImageHeight;
		private System.Windows.Forms.TextBox txtImageHeight;
		private System.Windows.Forms.PictureBox picAccuregLogo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private  System.ComponentModel.IContainer components;
		#endregion
		#region Constructors
		/// <summary>
		/// Default-layout mode, with no job file. The image size panel is hidden because there is
		/// no image to measure.
		/// </summary>
		public PageLayoutEditDlg(PrintDriverObj.DevicePageLayout dLayout, InputQueueUserDefinedSetting userSetting) {
			InitializeComponent();
			_dLayout = dLayout;
			_isDefaultLayout = true;
			_userSetting = userSetting;

			// Must run after InitializeComponent, because it fills and enables the controls
			// created there.
			InitDefaultLayoutDialogItem();
			picAccuregLogo.Visible = false;
			pnlImageSize.Visible = false;
		}

		/// <summary>
		/// Job-file mode. _isDefaultLayout keeps its default false, so ShowDeviceDimension and
		/// OnClosing take the job paths.
		/// </summary>
		public PageLayoutEditDlg(PrintDriverObj outputDriver, string filePath, ClsJobPageLayoutChg pagelayoutChg, bool deviceLayout) {
			InitializeComponent();

			_filePath = filePath;
			_outputDriver = outputDriver;
			_pagelayoutChg = pagelayoutChg;
			_deviceLayout = deviceLayout;

			InitFileLayoutDialogItem();
			picAccuregLogo.Visible = false;
		}
		#endregion
		#region Others
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources  = new System.Resources.ResourceManager(typeof(PageLayoutEditDlg));
			this.pnlPageSize = new System.Windows.Forms.Panel();
			this.txtPageHeight = new System.Windows.Forms.TextBox();
			this.lblPageHeight = new System.Windows.Forms.Label();
			this.cboPageUnits = new System.Windows.Forms.ComboBox();
			this.txtPageWidth = new System.Windows.Forms.TextBox();
			this.lblPageWidth = new System.Windows.Forms.Label();
			this.cboPageSize = new System.Windows.Forms.ComboBox();
			this.lblPageSize = new System.Windows.Forms.Label();
			this.pnlLayoutCenter = new System.Windows.Forms.Panel();
			this.chkCenterPageOnLength = new System.Windows.Forms.CheckBox();
			this.chkCenterPageOnWidth = new System.Windows.Forms.CheckBox();
			this.pbxPageLayout = new System.Windows.Forms.PictureBox();
			this.pnlImageSize = new System.Windows.Forms.Panel();
			this.txtImageHeight = new System.Windows.Forms.TextBox();
			this.lblImageHeight = new System.Windows.Forms.Label();
			this.cboImageUnits = new System.Windows.Forms.ComboBox();
			this.txtImageWidth = new System.Windows.Forms.TextBox();
			this.lblJobWidth = new System.Windows.Forms.Label();
			this.pnlPageMargin = new System.Windows.Forms.Panel();
			this.cboSelectUnits = new System.Windows.Forms.ComboBox();
			this.lblSelectUnits = new System.Windows.Forms.Label();
			this.txtRightMargin = new System.Windows.Forms.TextBox();
			this.lblRightMargin = new System.Windows.Forms.Label();
			this.txtLeftMargin = new System.Windows.Forms.TextBox();
			this.lblLeftMargin = new System.Windows.Forms.Label();
			this.txtBottomMargin = new System.Windows.Forms.TextBox();
			this.lblBottomMargin = new System.Windows.Forms.Label();
			this.txtTopMargin = new System.Windows.Forms.TextBox();
			this.lblTopMargin = new System.Windows.Forms.Label();
			this.txtMediaLength = new System.Windows.Forms.TextBox();
			this.lblMediaLength = new System.Windows.Forms.Label();
			this.txtMediaWidth = new System.Windows.Forms.TextBox();
			this.lblMediaWidth = new System.Windows.Forms.Label();
			this.txtDeviceLength = new System.Windows.Forms.TextBox();
			this.lblDeviceLength = new System.Windows.Forms.Label();
			this.txtDeviceWidth = new System.Windows.Forms.TextBox();
			this.lblDeviceWidth = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.imageListPageList = new System.Windows.Forms.ImageList(this.components);
			this.picAccuregLogo = new System.Windows.Forms.PictureBox();
			this.pnlPageSize.SuspendLayout();
			this.pnlLayoutCenter.SuspendLayout();
			this.pnlImageSize.SuspendLayout();
			this.pnlPageMargin.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPageSize
			// 
			this.pnlPageSize.AccessibleDescription = ((string)(resources.GetObject("pnlPageSize.AccessibleDescription")));
			this.pnlPageSize.AccessibleName = ((string)(resources.GetObject("pnlPageSize.AccessibleName")));
			this.pnlPageSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlPageSize.Anchor")));
			this.pnlPageSize.AutoScroll = ((bool)(resources.GetObject("pnlPageSize.AutoScroll")));
			this.pnlPageSize.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlPageSize.AutoScrollMargin")));
			this.pnlPageSize.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlPageSize.AutoScrollMinSize")));
			this.pnlPageSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlPageSize.BackgroundImage")));
			this.pnlPageSize.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.txtPageHeight,
																					   this.lblPageHeight,
																					   this.cboPageUnits,
																					   this.txtPageWidth,
																					   this.lblPageWidth,
																					   this.cboPageSize,
																					   this.lblPageSize});
			this.pnlPageSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlPageSize.Dock")));
			this.pnlPageSize.Enabled = ((bool)(resources.GetObject("pnlPageSize.Enabled")));
			this.pnlPageSize.Font = ((System.Drawing.Font)(resources.GetObject("pnlPageSize.Font")));
			this.pnlPageSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlPageSize.ImeMode")));
			this.pnlPageSize.Location = ((System.Drawing.Point)(resources.GetObject("pnlPageSize.Location")));
			this.pnlPageSize.Name = "pnlPageSize";
			this.pnlPageSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlPageSize.RightToLeft")));
			this.pnlPageSize.Size = ((System.Drawing.Size)(resources.GetObject("pnlPageSize.Size")));
			this.pnlPageSize.TabIndex = ((int)(resources.GetObject("pnlPageSize.TabIndex")));
			this.pnlPageSize.Text = resources.GetString("pnlPageSize.Text");
			this.pnlPageSize.Visible = ((bool)(resources.GetObject("pnlPageSize.Visible")));
			// 
			// txtPageHeight
			// 
			this.txtPageHeight.AccessibleDescription = ((string)(resources.GetObject("txtPageHeight.AccessibleDescription")));
			this.txtPageHeight.AccessibleName = ((string)(resources.GetObject("txtPageHeight.AccessibleName")));
			this.txtPageHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPageHeight.Anchor")));
			this.txtPageHeight.AutoSize = ((bool)(resources.GetObject("txtPageHeight.AutoSize")));
			this.txtPageHeight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPageHeight.BackgroundImage")));
			this.txtPageHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPageHeight.Dock")));
			this.txtPageHeight.Enabled = ((bool)(resources.GetObject("txtPageHeight.Enabled")));
			this.txtPageHeight.Font = ((System.Drawing.Font)(resources.GetObject("txtPageHeight.Font")));
			this.txtPageHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPageHeight.ImeMode")));
			this.txtPageHeight.Location = ((System.Drawing.Point)(resources.GetObject("txtPageHeight.Location")));
			this.txtPageHeight.MaxLength = ((int)(resources.GetObject("txtPageHeight.MaxLength")));
			this.txtPageHeight.Multiline = ((bool)(resources.GetObject("txtPageHeight.Multiline")));
			this.txtPageHeight.Name = "txtPageHeight";
			this.txtPageHeight.PasswordChar = ((char)(resources.GetObject("txtPageHeight.PasswordChar")));
			this.txtPageHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPageHeight.RightToLeft")));
			this.txtPageHeight.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPageHeight.ScrollBars")));
			this.txtPageHeight.Size = ((System.Drawing.Size)(resources.GetObject("txtPageHeight.Size")));
			this.txtPageHeight.TabIndex = ((int)(resources.GetObject("txtPageHeight.TabIndex")));
			this.txtPageHeight.Text = resources.GetString("txtPageHeight.Text");
			this.txtPageHeight.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPageHeight.TextAlign")));
			this.txtPageHeight.Visible = ((bool)(resources.GetObject("txtPageHeight.Visible")));
			this.txtPageHeight.WordWrap = ((bool)(resources.GetObject("txtPageHeight.WordWrap")));
			// 
			// lblPageHeight
			// 
			this.lblPageHeight.AccessibleDescription = ((string)(resources.GetObject("lblPageHeight.AccessibleDescription")));
			this.lblPageHeight.AccessibleName = ((string)(resources.GetObject("lblPageHeight.AccessibleName")));
			this.lblPageHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPageHeight.Anchor")));
			this.lblPageHeight.AutoSize = ((bool)(resources.GetObject("lblPageHeight.AutoSize")));
			this.lblPageHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPageHeight.Dock")));
			this.lblPageHeight.Enabled = ((bool)(resources.GetObject("lblPageHeight.Enabled")));
			this.lblPageHeight.Font = ((System.Drawing.Font)(resources.GetObject("lblPageHeight.Font")));
			this.lblPageHeight.Image = ((System.Drawing.Image)(resources.GetObject("lblPageHeight.Image")));
			this.lblPageHeight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageHeight.ImageAlign")));
			this.lblPageHeight.ImageIndex = ((int)(resources.GetObject("lblPageHeight.ImageIndex")));
			this.lblPageHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPageHeight.ImeMode")));
			this.lblPageHeight.Location = ((System.Drawing.Point)(resources.GetObject("lblPageHeight.Location")));
			this.lblPageHeight.Name = "lblPageHeight";
			this.lblPageHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPageHeight.RightToLeft")));
			this.lblPageHeight.Size = ((System.Drawing.Size)(resources.GetObject("lblPageHeight.Size")));
			this.lblPageHeight.TabIndex = ((int)(resources.GetObject("lblPageHeight.TabIndex")));
			this.lblPageHeight.Text = resources.GetString("lblPageHeight.Text");
			this.lblPageHeight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageHeight.TextAlign")));
			this.lblPageHeight.Visible = ((bool)(resources.GetObject("lblPageHeight.Visible")));
			// 
			// cboPageUnits
			// 
			this.cboPageUnits.AccessibleDescription = ((string)(resources.GetObject("cboPageUnits.AccessibleDescription")));
			this.cboPageUnits.AccessibleName = ((string)(resources.GetObject("cboPageUnits.AccessibleName")));
			this.cboPageUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboPageUnits.Anchor")));
			this.cboPageUnits.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboPageUnits.BackgroundImage")));
			this.cboPageUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboPageUnits.Dock")));
			this.cboPageUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPageUnits.Enabled = ((bool)(resources.GetObject("cboPageUnits.Enabled")));
			this.cboPageUnits.Font = ((System.Drawing.Font)(resources.GetObject("cboPageUnits.Font")));
			this.cboPageUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboPageUnits.ImeMode")));
			this.cboPageUnits.IntegralHeight = ((bool)(resources.GetObject("cboPageUnits.IntegralHeight")));
			this.cboPageUnits.ItemHeight = ((int)(resources.GetObject("cboPageUnits.ItemHeight")));
			this.cboPageUnits.Location = ((System.Drawing.Point)(resources.GetObject("cboPageUnits.Location")));
			this.cboPageUnits.MaxDropDownItems = ((int)(resources.GetObject("cboPageUnits.MaxDropDownItems")));
			this.cboPageUnits.MaxLength = ((int)(resources.GetObject("cboPageUnits.MaxLength")));
			this.cboPageUnits.Name = "cboPageUnits";
			this.cboPageUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboPageUnits.RightToLeft")));
			this.cboPageUnits.Size = ((System.Drawing.Size)(resources.GetObject("cboPageUnits.Size")));
			this.cboPageUnits.TabIndex = ((int)(resources.GetObject("cboPageUnits.TabIndex")));
			this.cboPageUnits.Text = resources.GetString("cboPageUnits.Text");
			this.cboPageUnits.Visible = ((bool)(resources.GetObject("cboPageUnits.Visible")));
			// 
			// txtPageWidth
			// 
			this.txtPageWidth.AccessibleDescription = ((string)(resources.GetObject("txtPageWidth.AccessibleDescription")));
			this.txtPageWidth.AccessibleName = ((string)(resources.GetObject("txtPageWidth.AccessibleName")));
			this.txtPageWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPageWidth.Anchor")));
			this.txtPageWidth.AutoSize = ((bool)(resources.GetObject("txtPageWidth.AutoSize")));
			this.txtPageWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPageWidth.BackgroundImage")));
			this.txtPageWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPageWidth.Dock")));
			this.txtPageWidth.Enabled = ((bool)(resources.GetObject("txtPageWidth.Enabled")));
			this.txtPageWidth.Font = ((System.Drawing.Font)(resources.GetObject("txtPageWidth.Font")));
			this.txtPageWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPageWidth.ImeMode")));
			this.txtPageWidth.Location = ((System.Drawing.Point)(resources.GetObject("txtPageWidth.Location")));
			this.txtPageWidth.MaxLength = ((int)(resources.GetObject("txtPageWidth.MaxLength")));
			this.txtPageWidth.Multiline = ((bool)(resources.GetObject("txtPageWidth.Multiline")));
			this.txtPageWidth.Name = "txtPageWidth";
			this.txtPageWidth.PasswordChar = ((char)(resources.GetObject("txtPageWidth.PasswordChar")));
			this.txtPageWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPageWidth.RightToLeft")));
			this.txtPageWidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPageWidth.ScrollBars")));
			this.txtPageWidth.Size = ((System.Drawing.Size)(resources.GetObject("txtPageWidth.Size")));
			this.txtPageWidth.TabIndex = ((int)(resources.GetObject("txtPageWidth.TabIndex")));
			this.txtPageWidth.Text = resources.GetString("txtPageWidth.Text");
			this.txtPageWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPageWidth.TextAlign")));
			this.txtPageWidth.Visible = ((bool)(resources.GetObject("txtPageWidth.Visible")));
			this.txtPageWidth.WordWrap = ((bool)(resources.GetObject("txtPageWidth.WordWrap")));
			// 
			// lblPageWidth
			// 
			this.lblPageWidth.AccessibleDescription = ((string)(resources.GetObject("lblPageWidth.AccessibleDescription")));
			this.lblPageWidth.AccessibleName = ((string)(resources.GetObject("lblPageWidth.AccessibleName")));
			this.lblPageWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPageWidth.Anchor")));
			this.lblPageWidth.AutoSize = ((bool)(resources.GetObject("lblPageWidth.AutoSize")));
			this.lblPageWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPageWidth.Dock")));
			this.lblPageWidth.Enabled = ((bool)(resources.GetObject("lblPageWidth.Enabled")));
			this.lblPageWidth.Font = ((System.Drawing.Font)(resources.GetObject("lblPageWidth.Font")));
			this.lblPageWidth.Image = ((System.Drawing.Image)(resources.GetObject("lblPageWidth.Image")));
			this.lblPageWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageWidth.ImageAlign")));
			this.lblPageWidth.ImageIndex = ((int)(resources.GetObject("lblPageWidth.ImageIndex")));
			this.lblPageWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPageWidth.ImeMode")));
			this.lblPageWidth.Location = ((System.Drawing.Point)(resources.GetObject("lblPageWidth.Location")));
			this.lblPageWidth.Name = "lblPageWidth";
			this.lblPageWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPageWidth.RightToLeft")));
			this.lblPageWidth.Size = ((System.Drawing.Size)(resources.GetObject("lblPageWidth.Size")));
			this.lblPageWidth.TabIndex = ((int)(resources.GetObject("lblPageWidth.TabIndex")));
			this.lblPageWidth.Text = resources.GetString("lblPageWidth.Text");
			this.lblPageWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageWidth.TextAlign")));
			this.lblPageWidth.Visible = ((bool)(resources.GetObject("lblPageWidth.Visible")));
			// 
			// cboPageSize
			// 
			this.cboPageSize.AccessibleDescription = ((string)(resources.GetObject("cboPageSize.AccessibleDescription")));
			this.cboPageSize.AccessibleName = ((string)(resources.GetObject("cboPageSize.AccessibleName")));
			this.cboPageSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboPageSize.Anchor")));
			this.cboPageSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboPageSize.BackgroundImage")));
			this.cboPageSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboPageSize.Dock")));
			this.cboPageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPageSize.Enabled = ((bool)(resources.GetObject("cboPageSize.Enabled")));
			this.cboPageSize.Font = ((System.Drawing.Font)(resources.GetObject("cboPageSize.Font")));
			this.cboPageSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboPageSize.ImeMode")));
			this.cboPageSize.IntegralHeight = ((bool)(resources.GetObject("cboPageSize.IntegralHeight")));
			this.cboPageSize.ItemHeight = ((int)(resources.GetObject("cboPageSize.ItemHeight")));
			this.cboPageSize.Location = ((System.Drawing.Point)(resources.GetObject("cboPageSize.Location")));
			this.cboPageSize.MaxDropDownItems = ((int)(resources.GetObject("cboPageSize.MaxDropDownItems")));
			this.cboPageSize.MaxLength = ((int)(resources.GetObject("cboPageSize.MaxLength")));
			this.cboPageSize.Name = "cboPageSize";
			this.cboPageSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboPageSize.RightToLeft")));
			this.cboPageSize.Size = ((System.Drawing.Size)(resources.GetObject("cboPageSize.Size")));
			this.cboPageSize.TabIndex = ((int)(resources.GetObject("cboPageSize.TabIndex")));
			this.cboPageSize.Text = resources.GetString("cboPageSize.Text");
			this.cboPageSize.Visible = ((bool)(resources.GetObject("cboPageSize.Visible")));
			// 
			// lblPageSize
			// 
			this.lblPageSize.AccessibleDescription = ((string)(resources.GetObject("lblPageSize.AccessibleDescription")));
			this.lblPageSize.AccessibleName = ((string)(resources.GetObject("lblPageSize.AccessibleName")));
			this.lblPageSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPageSize.Anchor")));
			this.lblPageSize.AutoSize = ((bool)(resources.GetObject("lblPageSize.AutoSize")));
			this.lblPageSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPageSize.Dock")));
			this.lblPageSize.Enabled = ((bool)(resources.GetObject("lblPageSize.Enabled")));
			this.lblPageSize.Font = ((System.Drawing.Font)(resources.GetObject("lblPageSize.Font")));
			this.lblPageSize.Image = ((System.Drawing.Image)(resources.GetObject("lblPageSize.Image")));
			this.lblPageSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageSize.ImageAlign")));
			this.lblPageSize.ImageIndex = ((int)(resources.GetObject("lblPageSize.ImageIndex")));
			this.lblPageSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPageSize.ImeMode")));
			this.lblPageSize.Location = ((System.Drawing.Point)(resources.GetObject("lblPageSize.Location")));
			this.lblPageSize.Name = "lblPageSize";
			this.lblPageSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPageSize.RightToLeft")));
			this.lblPageSize.Size = ((System.Drawing.Size)(resources.GetObject("lblPageSize.Size")));
			this.lblPageSize.TabIndex = ((int)(resources.GetObject("lblPageSize.TabIndex")));
			this.lblPageSize.Text = resources.GetString("lblPageSize.Text");
			this.lblPageSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageSize.TextAlign")));
			this.lblPageSize.Visible = ((bool)(resources.GetObject("lblPageSize.Visible")));
			// 
			// pnlLayoutCenter
			// 
			this.pnlLayoutCenter.AccessibleDescription = ((string)(resources.GetObject("pnlLayoutCenter.AccessibleDescription")));
			this.pnlLayoutCenter.AccessibleName = ((string)(resources.GetObject("pnlLayoutCenter.AccessibleName")));
			this.pnlLayoutCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlLayoutCenter.Anchor")));
			this.pnlLayoutCenter.AutoScroll = ((bool)(resources.GetObject("pnlLayoutCenter.AutoScroll")));
			this.pnlLayoutCenter.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlLayoutCenter.AutoScrollMargin")));
			this.pnlLayoutCenter.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlLayoutCenter.AutoScrollMinSize")));
			this.pnlLayoutCenter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLayoutCenter.BackgroundImage")));
			this.pnlLayoutCenter.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.chkCenterPageOnLength,
																						  this.chkCenterPageOnWidth,
																						  this.pbxPageLayout});
			this.pnlLayoutCenter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlLayoutCenter.Dock")));
			this.pnlLayoutCenter.Enabled = ((bool)(resources.GetObject("pnlLayoutCenter.Enabled")));
			this.pnlLayoutCenter.Font = ((System.Drawing.Font)(resources.GetObject("pnlLayoutCenter.Font")));
			this.pnlLayoutCenter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlLayoutCenter.ImeMode")));
			this.pnlLayoutCenter.Location = ((System.Drawing.Point)(resources.GetObject("pnlLayoutCenter.Location")));
			this.pnlLayoutCenter.Name = "pnlLayoutCenter";
			this.pnlLayoutCenter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlLayoutCenter.RightToLeft")));
			this.pnlLayoutCenter.Size = ((System.Drawing.Size)(resources.GetObject("pnlLayoutCenter.Size")));
			this.pnlLayoutCenter.TabIndex = ((int)(resources.GetObject("pnlLayoutCenter.TabIndex")));
			this.pnlLayoutCenter.Text = resources.GetString("pnlLayoutCenter.Text");
			this.pnlLayoutCenter.Visible = ((bool)(resources.GetObject("pnlLayoutCenter.Visible")));
			// 
			// chkCenterPageOnLength
			// 
			this.chkCenterPageOnLength.AccessibleDescription = ((string)(resources.GetObject("chkCenterPageOnLength.AccessibleDescription")));
			this.chkCenterPageOnLength.AccessibleName = ((string)(resources.GetObject("chkCenterPageOnLength.AccessibleName")));
			this.chkCenterPageOnLength.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkCenterPageOnLength.Anchor")));
			this.chkCenterPageOnLength.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkCenterPageOnLength.Appearance")));
			this.chkCenterPageOnLength.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCenterPageOnLength.BackgroundImage")));
			this.chkCenterPageOnLength.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCenterPageOnLength.CheckAlign")));
			this.chkCenterPageOnLength.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkCenterPageOnLength.Dock")));
			this.chkCenterPageOnLength.Enabled = ((bool)(resources.GetObject("chkCenterPageOnLength.Enabled")));
			this.chkCenterPageOnLength.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkCenterPageOnLength.FlatStyle")));
			this.chkCenterPageOnLength.Font = ((System.Drawing.Font)(resources.GetObject("chkCenterPageOnLength.Font")));
			this.chkCenterPageOnLength.Image = ((System.Drawing.Image)(resources.GetObject("chkCenterPageOnLength.Image")));
			this.chkCenterPageOnLength.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCenterPageOnLength.ImageAlign")));
			this.chkCenterPageOnLength.ImageIndex = ((int)(resources.GetObject("chkCenterPageOnLength.ImageIndex")));
			this.chkCenterPageOnLength.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkCenterPageOnLength.ImeMode")));
			this.chkCenterPageOnLength.Location = ((System.Drawing.Point)(resources.GetObject("chkCenterPageOnLength.Location")));
			this.chkCenterPageOnLength.Name = "chkCenterPageOnLength";
			this.chkCenterPageOnLength.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkCenterPageOnLength.RightToLeft")));
			this.chkCenterPageOnLength.Size = ((System.Drawing.Size)(resources.GetObject("chkCenterPageOnLength.Size")));
			this.chkCenterPageOnLength.TabIndex = ((int)(resources.GetObject("chkCenterPageOnLength.TabIndex")));
			this.chkCenterPageOnLength.Text = resources.GetString("chkCenterPageOnLength.Text");
			this.chkCenterPageOnLength.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCenterPageOnLength.TextAlign")));
			this.chkCenterPageOnLength.Visible = ((bool)(resources.GetObject("chkCenterPageOnLength.Visible")));
			this.chkCenterPageOnLength.CheckedChanged += new System.EventHandler(this.chkCenterPageOnLength_CheckedChanged);
			// 
			// chkCenterPageOnWidth
			// 
			this.chkCenterPageOnWidth.AccessibleDescription = ((string)(resources.GetObject("chkCenterPageOnWidth.AccessibleDescription")));
			this.chkCenterPageOnWidth.AccessibleName = ((string)(resources.GetObject("chkCenterPageOnWidth.AccessibleName")));
			this.chkCenterPageOnWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkCenterPageOnWidth.Anchor")));
			this.chkCenterPageOnWidth.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkCenterPageOnWidth.Appearance")));
			this.chkCenterPageOnWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCenterPageOnWidth.BackgroundImage")));
			this.chkCenterPageOnWidth.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCenterPageOnWidth.CheckAlign")));
			this.chkCenterPageOnWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkCenterPageOnWidth.Dock")));
			this.chkCenterPageOnWidth.Enabled = ((bool)(resources.GetObject("chkCenterPageOnWidth.Enabled")));
			this.chkCenterPageOnWidth.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkCenterPageOnWidth.FlatStyle")));
			this.chkCenterPageOnWidth.Font = ((System.Drawing.Font)(resources.GetObject("chkCenterPageOnWidth.Font")));
			this.chkCenterPageOnWidth.Image = ((System.Drawing.Image)(resources.GetObject("chkCenterPageOnWidth.Image")));
			this.chkCenterPageOnWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCenterPageOnWidth.ImageAlign")));
			this.chkCenterPageOnWidth.ImageIndex = ((int)(resources.GetObject("chkCenterPageOnWidth.ImageIndex")));
			this.chkCenterPageOnWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkCenterPageOnWidth.ImeMode")));
			this.chkCenterPageOnWidth.Location = ((System.Drawing.Point)(resources.GetObject("chkCenterPageOnWidth.Location")));
			this.chkCenterPageOnWidth.Name = "chkCenterPageOnWidth";
			this.chkCenterPageOnWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkCenterPageOnWidth.RightToLeft")));
			this.chkCenterPageOnWidth.Size = ((System.Drawing.Size)(resources.GetObject("chkCenterPageOnWidth.Size")));
			this.chkCenterPageOnWidth.TabIndex = ((int)(resources.GetObject("chkCenterPageOnWidth.TabIndex")));
			this.chkCenterPageOnWidth.Text = resources.GetString("chkCenterPageOnWidth.Text");
			this.chkCenterPageOnWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCenterPageOnWidth.TextAlign")));
			this.chkCenterPageOnWidth.Visible = ((bool)(resources.GetObject("chkCenterPageOnWidth.Visible")));
			this.chkCenterPageOnWidth.CheckedChanged += new System.EventHandler(this.chkCenterPageOnWidth_CheckedChanged);
			// 
			// pbxPageLayout
			// 
			this.pbxPageLayout.AccessibleDescription = ((string)(resources.GetObject("pbxPageLayout.AccessibleDescription")));
			this.pbxPageLayout.AccessibleName = ((string)(resources.GetObject("pbxPageLayout.AccessibleName")));
			this.pbxPageLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbxPageLayout.Anchor")));
			this.pbxPageLayout.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbxPageLayout.BackgroundImage")));
			this.pbxPageLayout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbxPageLayout.Dock")));
			this.pbxPageLayout.Enabled = ((bool)(resources.GetObject("pbxPageLayout.Enabled")));
			this.pbxPageLayout.Font = ((System.Drawing.Font)(resources.GetObject("pbxPageLayout.Font")));
			this.pbxPageLayout.Image = ((System.Drawing.Image)(resources.GetObject("pbxPageLayout.Image")));
			this.pbxPageLayout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbxPageLayout.ImeMode")));
			this.pbxPageLayout.Location = ((System.Drawing.Point)(resources.GetObject("pbxPageLayout.Location")));
			this.pbxPageLayout.Name = "pbxPageLayout";
			this.pbxPageLayout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbxPageLayout.RightToLeft")));
			this.pbxPageLayout.Size = ((System.Drawing.Size)(resources.GetObject("pbxPageLayout.Size")));
			this.pbxPageLayout.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pbxPageLayout.SizeMode")));
			this.pbxPageLayout.TabIndex = ((int)(resources.GetObject("pbxPageLayout.TabIndex")));
			this.pbxPageLayout.TabStop = false;
			this.pbxPageLayout.Text = resources.GetString("pbxPageLayout.Text");
			this.pbxPageLayout.Visible = ((bool)(resources.GetObject("pbxPageLayout.Visible")));
			// 
			// pnlImageSize
			// 
			this.pnlImageSize.AccessibleDescription = ((string)(resources.GetObject("pnlImageSize.AccessibleDescription")));
			this.pnlImageSize.AccessibleName = ((string)(resources.GetObject("pnlImageSize.AccessibleName")));
			this.pnlImageSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlImageSize.Anchor")));
			this.pnlImageSize.AutoScroll = ((bool)(resources.GetObject("pnlImageSize.AutoScroll")));
			this.pnlImageSize.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlImageSize.AutoScrollMargin")));
			this.pnlImageSize.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlImageSize.AutoScrollMinSize")));
			this.pnlImageSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlImageSize.BackgroundImage")));
			this.pnlImageSize.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.txtImageHeight,
                                                                                        this.lblImageHeight,
                                                                                        this.cboImageUnits,
                                                                                        this.txtImageWidth,
                                                                                        this.lblJobWidth});
			this.pnlImageSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlImageSize.Dock")));
			this.pnlImageSize.Enabled = ((bool)(resources.GetObject("pnlImageSize.Enabled")));
			this.pnlImageSize.Font = ((System.Drawing.Font)(resources.GetObject("pnlImageSize.Font")));
			this.pnlImageSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlImageSize.ImeMode")));
			this.pnlImageSize.Location = ((System.Drawing.Point)(resources.GetObject("pnlImageSize.Location")));
			this.pnlImageSize.Name = "pnlImageSize";
			this.pnlImageSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlImageSize.RightToLeft")));
			this.pnlImageSize.Size = ((System.Drawing.Size)(resources.GetObject("pnlImageSize.Size")));
			this.pnlImageSize.TabIndex = ((int)(resources.GetObject("pnlImageSize.TabIndex")));
			this.pnlImageSize.Text = resources.GetString("pnlImageSize.Text");
			this.pnlImageSize.Visible = ((bool)(resources.GetObject("pnlImageSize.Visible")));
			// 
			// txtImageHeight
			// 
			this.txtImageHeight.AccessibleDescription = ((string)(resources.GetObject("txtImageHeight.AccessibleDescription")));
			this.txtImageHeight.AccessibleName = ((string)(resources.GetObject("txtImageHeight.AccessibleName")));
			this.txtImageHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtImageHeight.Anchor")));
			this.txtImageHeight.AutoSize = ((bool)(resources.GetObject("txtImageHeight.AutoSize")));
			this.txtImageHeight.BackColor = System.Drawing.SystemColors.Control;
			this.txtImageHeight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtImageHeight.BackgroundImage")));
			this.txtImageHeight.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtImageHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtImageHeight.Dock")));
			this.txtImageHeight.Enabled = ((bool)(resources.GetObject("txtImageHeight.Enabled")));
			this.txtImageHeight.Font = ((System.Drawing.Font)(resources.GetObject("txtImageHeight.Font")));
			this.txtImageHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtImageHeight.ImeMode")));
			this.txtImageHeight.Location = ((System.Drawing.Point)(resources.GetObject("txtImageHeight.Location")));
			this.txtImageHeight.MaxLength = ((int)(resources.GetObject("txtImageHeight.MaxLength")));
			this.txtImageHeight.Multiline = ((bool)(resources.GetObject("txtImageHeight.Multiline")));
			this.txtImageHeight.Name = "txtImageHeight";
			this.txtImageHeight.PasswordChar = ((char)(resources.GetObject("txtImageHeight.PasswordChar")));
			this.txtImageHeight.ReadOnly = true;
			this.txtImageHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtImageHeight.RightToLeft")));
			this.txtImageHeight.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtImageHeight.ScrollBars")));
			this.txtImageHeight.Size = ((System.Drawing.Size)(resources.GetObject("txtImageHeight.Size")));
			this.txtImageHeight.TabIndex = ((int)(resources.GetObject("txtImageHeight.TabIndex")));
			this.txtImageHeight.TabStop = false;
			this.txtImageHeight.Text = resources.GetString("txtImageHeight.Text");
			this.txtImageHeight.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtImageHeight.TextAlign")));
			this.txtImageHeight.Visible = ((bool)(resources.GetObject("txtImageHeight.Visible")));
			this.txtImageHeight.WordWrap = ((bool)(resources.GetObject("txtImageHeight.WordWrap")));
			// 
			// lblImageHeight
			// 
			this.lblImageHeight.AccessibleDescription = ((string)(resources.GetObject("lblImageHeight.AccessibleDescription")));
			this.lblImageHeight.AccessibleName = ((string)(resources.GetObject("lblImageHeight.AccessibleName")));
			this.lblImageHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblImageHeight.Anchor")));
			this.lblImageHeight.AutoSize = ((bool)(resources.GetObject("lblImageHeight.AutoSize")));
			this.lblImageHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblImageHeight.Dock")));
			this.lblImageHeight.Enabled = ((bool)(resources.GetObject("lblImageHeight.Enabled")));
			this.lblImageHeight.Font = ((System.Drawing.Font)(resources.GetObject("lblImageHeight.Font")));
			this.lblImageHeight.Image = ((System.Drawing.Image)(resources.GetObject("lblImageHeight.Image")));
			this.lblImageHeight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageHeight.ImageAlign")));
			this.lblImageHeight.ImageIndex = ((int)(resources.GetObject("lblImageHeight.ImageIndex")));
			this.lblImageHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblImageHeight.ImeMode")));
			this.lblImageHeight.Location = ((System.Drawing.Point)(resources.GetObject("lblImageHeight.Location")));
			this.lblImageHeight.Name = "lblImageHeight";
			this.lblImageHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblImageHeight.RightToLeft")));
			this.lblImageHeight.Size = ((System.Drawing.Size)(resources.GetObject("lblImageHeight.Size")));
			this.lblImageHeight.TabIndex = ((int)(resources.GetObject("lblImageHeight.TabIndex")));
			this.lblImageHeight.Text = resources.GetString("lblImageHeight.Text");
			this.lblImageHeight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageHeight.TextAlign")));
			this.lblImageHeight.Visible = ((bool)(resources.GetObject("lblImageHeight.Visible")));
			// 
			// cboImageUnits
			// 
			this.cboImageUnits.AccessibleDescription = ((string)(resources.GetObject("cboImageUnits.AccessibleDescription")));
			this.cboImageUnits.AccessibleName = ((string)(resources.GetObject("cboImageUnits.AccessibleName")));
			this.cboImageUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboImageUnits.Anchor")));
			this.cboImageUnits.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboImageUnits.BackgroundImage")));
			this.cboImageUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboImageUnits.Dock")));
			this.cboImageUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboImageUnits.Enabled = ((bool)(resources.GetObject("cboImageUnits.Enabled")));
			this.cboImageUnits.Font = ((System.Drawing.Font)(resources.GetObject("cboImageUnits.Font")));
			this.cboImageUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboImageUnits.ImeMode")));
			this.cboImageUnits.IntegralHeight = ((bool)(resources.GetObject("cboImageUnits.IntegralHeight")));
			this.cboImageUnits.ItemHeight = ((int)(resources.GetObject("cboImageUnits.ItemHeight")));
			this.cboImageUnits.Location = ((System.Drawing.Point)(resources.GetObject("cboImageUnits.Location")));
			this.cboImageUnits.MaxDropDownItems = ((int)(resources.GetObject("cboImageUnits.MaxDropDownItems")));
			this.cboImageUnits.MaxLength = ((int)(resources.GetObject("cboImageUnits.MaxLength")));
			this.cboImageUnits.Name = "cboImageUnits";
			this.cboImageUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboImageUnits.RightToLeft")));
			this.cboImageUnits.Size = ((System.Drawing.Size)(resources.GetObject("cboImageUnits.Size")));
			this.cboImageUnits.TabIndex = ((int)(resources.GetObject("cboImageUnits.TabIndex")));
			this.cboImageUnits.Text = resources.GetString("cboImageUnits.Text");
			this.cboImageUnits.Visible = ((bool)(resources.GetObject("cboImageUnits.Visible")));
			// 
			// txtImageWidth
			// 
			this.txtImageWidth.AccessibleDescription = ((string)(resources.GetObject("txtImageWidth.AccessibleDescription")));
			this.txtImageWidth.AccessibleName = ((string)(resources.GetObject("txtImageWidth.AccessibleName")));
			this.txtImageWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtImageWidth.Anchor")));
			this.txtImageWidth.AutoSize = ((bool)(resources.GetObject("txtImageWidth.AutoSize")));
			this.txtImageWidth.BackColor = System.Drawing.SystemColors.Control;
			this.txtImageWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtImageWidth.BackgroundImage")));
			this.txtImageWidth.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtImageWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtImageWidth.Dock")));
			this.txtImageWidth.Enabled = ((bool)(resources.GetObject("txtImageWidth.Enabled")));
			this.txtImageWidth.Font = ((System.Drawing.Font)(resources.GetObject("txtImageWidth.Font")));
			this.txtImageWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtImageWidth.ImeMode")));
			this.txtImageWidth.Location = ((System.Drawing.Point)(resources.GetObject("txtImageWidth.Location")));
			this.txtImageWidth.MaxLength = ((int)(resources.GetObject("txtImageWidth.MaxLength")));
			this.txtImageWidth.Multiline = ((bool)(resources.GetObject("txtImageWidth.Multiline")));
			this.txtImageWidth.Name = "txtImageWidth";
			this.txtImageWidth.PasswordChar = ((char)(resources.GetObject("txtImageWidth.PasswordChar")));
			this.txtImageWidth.ReadOnly = true;
			this.txtImageWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtImageWidth.RightToLeft")));
			this.txtImageWidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtImageWidth.ScrollBars")));
			this.txtImageWidth.Size = ((System.Drawing.Size)(resources.GetObject("txtImageWidth.Size")));
			this.txtImageWidth.TabIndex = ((int)(resources.GetObject("txtImageWidth.TabIndex")));
			this.txtImageWidth.TabStop = false;
			this.txtImageWidth.Text = resources.GetString("txtImageWidth.Text");
			this.txtImageWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtImageWidth.TextAlign")));
			this.txtImageWidth.Visible = ((bool)(resources.GetObject("txtImageWidth.Visible")));
			this.txtImageWidth.WordWrap = ((bool)(resources.GetObject("txtImageWidth.WordWrap")));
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
			// pnlPageMargin
			// 
			this.pnlPageMargin.AccessibleDescription = ((string)(resources.GetObject("pnlPageMargin.AccessibleDescription")));
			this.pnlPageMargin.AccessibleName = ((string)(resources.GetObject("pnlPageMargin.AccessibleName")));
			this.pnlPageMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlPageMargin.Anchor")));
			this.pnlPageMargin.AutoScroll = ((bool)(resources.GetObject("pnlPageMargin.AutoScroll")));
			this.pnlPageMargin.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlPageMargin.AutoScrollMargin")));
			this.pnlPageMargin.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlPageMargin.AutoScrollMinSize")));
			this.pnlPageMargin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlPageMargin.BackgroundImage")));
			this.pnlPageMargin.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.cboSelectUnits,
																						 this.lblSelectUnits,
																						 this.txtRightMargin,
																						 this.lblRightMargin,
																						 this.txtLeftMargin,
																						 this.lblLeftMargin,
																						 this.txtBottomMargin,
																						 this.lblBottomMargin,
																						 this.txtTopMargin,
																						 this.lblTopMargin,
																						 this.txtMediaLength,
																						 this.lblMediaLength,
																						 this.txtMediaWidth,
																						 this.lblMediaWidth,
																						 this.txtDeviceLength,
																						 this.lblDeviceLength,
																						 this.txtDeviceWidth,
																						 this.lblDeviceWidth});
			this.pnlPageMargin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlPageMargin.Dock")));
			this.pnlPageMargin.Enabled = ((bool)(resources.GetObject("pnlPageMargin.Enabled")));
			this.pnlPageMargin.Font = ((System.Drawing.Font)(resources.GetObject("pnlPageMargin.Font")));
			this.pnlPageMargin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlPageMargin.ImeMode")));
			this.pnlPageMargin.Location = ((System.Drawing.Point)(resources.GetObject("pnlPageMargin.Location")));
			this.pnlPageMargin.Name = "pnlPageMargin";
			this.pnlPageMargin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlPageMargin.RightToLeft")));
			this.pnlPageMargin.Size = ((System.Drawing.Size)(resources.GetObject("pnlPageMargin.Size")));
			this.pnlPageMargin.TabIndex = ((int)(resources.GetObject("pnlPageMargin.TabIndex")));
			this.pnlPageMargin.Text = resources.GetString("pnlPageMargin.Text");
			this.pnlPageMargin.Visible = ((bool)(resources.GetObject("pnlPageMargin.Visible")));
			// 
			// cboSelectUnits
			// 
			this.cboSelectUnits.AccessibleDescription = ((string)(resources.GetObject("cboSelectUnits.AccessibleDescription")));
			this.cboSelectUnits.AccessibleName = ((string)(resources.GetObject("cboSelectUnits.AccessibleName")));
			this.cboSelectUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboSelectUnits.Anchor")));
			this.cboSelectUnits.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboSelectUnits.BackgroundImage")));
			this.cboSelectUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboSelectUnits.Dock")));
			this.cboSelectUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSelectUnits.Enabled = ((bool)(resources.GetObject("cboSelectUnits.Enabled")));
			this.cboSelectUnits.Font = ((System.Drawing.Font)(resources.GetObject("cboSelectUnits.Font")));
			this.cboSelectUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboSelectUnits.ImeMode")));
			this.cboSelectUnits.IntegralHeight = ((bool)(resources.GetObject("cboSelectUnits.IntegralHeight")));
			this.cboSelectUnits.ItemHeight = ((int)(resources.GetObject("cboSelectUnits.ItemHeight")));
			this.cboSelectUnits.Location = ((System.Drawing.Point)(resources.GetObject("cboSelectUnits.Location")));
			this.cboSelectUnits.MaxDropDownItems = ((int)(resources.GetObject("cboSelectUnits.MaxDropDownItems")));
			this.cboSelectUnits.MaxLength = ((int)(resources.GetObject("cboSelectUnits.MaxLength")));
			this.cboSelectUnits.Name = "cboSelectUnits";
			this.cboSelectUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboSelectUnits.RightToLeft")));
			this.cboSelectUnits.Size = ((System.Drawing.Size)(resources.GetObject("cboSelectUnits.Size")));
			this.cboSelectUnits.TabIndex = ((int)(resources.GetObject("cboSelectUnits.TabIndex")));
			this.cboSelectUnits.Text = resources.GetString("cboSelectUnits.Text");
			this.cboSelectUnits.Visible = ((bool)(resources.GetObject("cboSelectUnits.Visible")));
			this.cboSelectUnits.SelectedIndexChanged += new System.EventHandler(this.cboSelectUnits_SelectedIndexChanged);
			// 
			// lblSelectUnits
			// 
			this.lblSelectUnits.AccessibleDescription = ((string)(resources.GetObject("lblSelectUnits.AccessibleDescription")));
			this.lblSelectUnits.AccessibleName = ((string)(resources.GetObject("lblSelectUnits.AccessibleName")));
			this.lblSelectUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSelectUnits.Anchor")));
			this.lblSelectUnits.AutoSize = ((bool)(resources.GetObject("lblSelectUnits.AutoSize")));
			this.lblSelectUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSelectUnits.Dock")));
			this.lblSelectUnits.Enabled = ((bool)(resources.GetObject("lblSelectUnits.Enabled")));
			this.lblSelectUnits.Font = ((System.Drawing.Font)(resources.GetObject("lblSelectUnits.Font")));
			this.lblSelectUnits.Image = ((System.Drawing.Image)(resources.GetObject("lblSelectUnits.Image")));
			this.lblSelectUnits.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelectUnits.ImageAlign")));
			this.lblSelectUnits.ImageIndex = ((int)(resources.GetObject("lblSelectUnits.ImageIndex")));
			this.lblSelectUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSelectUnits.ImeMode")));
			this.lblSelectUnits.Location = ((System.Drawing.Point)(resources.GetObject("lblSelectUnits.Location")));
			this.lblSelectUnits.Name = "lblSelectUnits";
			this.lblSelectUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSelectUnits.RightToLeft")));
			this.lblSelectUnits.Size = ((System.Drawing.Size)(resources.GetObject("lblSelectUnits.Size")));
			this.lblSelectUnits.TabIndex = ((int)(resources.GetObject("lblSelectUnits.TabIndex")));
			this.lblSelectUnits.Text = resources.GetString("lblSelectUnits.Text");
			this.lblSelectUnits.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelectUnits.TextAlign")));
			this.lblSelectUnits.Visible = ((bool)(resources.GetObject("lblSelectUnits.Visible")));
			// 
			// txtRightMargin
			// 
			this.txtRightMargin.AccessibleDescription = ((string)(resources.GetObject("txtRightMargin.AccessibleDescription")));
			this.txtRightMargin.AccessibleName = ((string)(resources.GetObject("txtRightMargin.AccessibleName")));
			this.txtRightMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtRightMargin.Anchor")));
			this.txtRightMargin.AutoSize = ((bool)(resources.GetObject("txtRightMargin.AutoSize")));
			this.txtRightMargin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtRightMargin.BackgroundImage")));
			this.txtRightMargin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtRightMargin.Dock")));
			this.txtRightMargin.Enabled = ((bool)(resources.GetObject("txtRightMargin.Enabled")));
			this.txtRightMargin.Font = ((System.Drawing.Font)(resources.GetObject("txtRightMargin.Font")));
			this.txtRightMargin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtRightMargin.ImeMode")));
			this.txtRightMargin.Location = ((System.Drawing.Point)(resources.GetObject("txtRightMargin.Location")));
			this.txtRightMargin.MaxLength = ((int)(resources.GetObject("txtRightMargin.MaxLength")));
			this.txtRightMargin.Multiline = ((bool)(resources.GetObject("txtRightMargin.Multiline")));
			this.txtRightMargin.Name = "txtRightMargin";
			this.txtRightMargin.PasswordChar = ((char)(resources.GetObject("txtRightMargin.PasswordChar")));
			this.txtRightMargin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtRightMargin.RightToLeft")));
			this.txtRightMargin.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtRightMargin.ScrollBars")));
			this.txtRightMargin.Size = ((System.Drawing.Size)(resources.GetObject("txtRightMargin.Size")));
			this.txtRightMargin.TabIndex = ((int)(resources.GetObject("txtRightMargin.TabIndex")));
			this.txtRightMargin.Text = resources.GetString("txtRightMargin.Text");
			this.txtRightMargin.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtRightMargin.TextAlign")));
			this.txtRightMargin.Visible = ((bool)(resources.GetObject("txtRightMargin.Visible")));
			this.txtRightMargin.WordWrap = ((bool)(resources.GetObject("txtRightMargin.WordWrap")));
			this.txtRightMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRightMargin_KeyPress);
			this.txtRightMargin.Validating += new System.ComponentModel.CancelEventHandler(this.txtRightMargin_Validating);
			this.txtRightMargin.TextChanged += new System.EventHandler(this.txtRightMargin_TextChanged);
			// 
			// lblRightMargin
			// 
			this.lblRightMargin.AccessibleDescription = ((string)(resources.GetObject("lblRightMargin.AccessibleDescription")));
			this.lblRightMargin.AccessibleName = ((string)(resources.GetObject("lblRightMargin.AccessibleName")));
			this.lblRightMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblRightMargin.Anchor")));
			this.lblRightMargin.AutoSize = ((bool)(resources.GetObject("lblRightMargin.AutoSize")));
			this.lblRightMargin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblRightMargin.Dock")));
			this.lblRightMargin.Enabled = ((bool)(resources.GetObject("lblRightMargin.Enabled")));
			this.lblRightMargin.Font = ((System.Drawing.Font)(resources.GetObject("lblRightMargin.Font")));
			this.lblRightMargin.Image = ((System.Drawing.Image)(resources.GetObject("lblRightMargin.Image")));
			this.lblRightMargin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRightMargin.ImageAlign")));
			this.lblRightMargin.ImageIndex = ((int)(resources.GetObject("lblRightMargin.ImageIndex")));
			this.lblRightMargin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblRightMargin.ImeMode")));
			this.lblRightMargin.Location = ((System.Drawing.Point)(resources.GetObject("lblRightMargin.Location")));
			this.lblRightMargin.Name = "lblRightMargin";
			this.lblRightMargin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRightMargin.RightToLeft")));
			this.lblRightMargin.Size = ((System.Drawing.Size)(resources.GetObject("lblRightMargin.Size")));
			this.lblRightMargin.TabIndex = ((int)(resources.GetObject("lblRightMargin.TabIndex")));
			this.lblRightMargin.Text = resources.GetString("lblRightMargin.Text");
			this.lblRightMargin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRightMargin.TextAlign")));
			this.lblRightMargin.Visible = ((bool)(resources.GetObject("lblRightMargin.Visible")));
			// 
			// txtLeftMargin
			// 
			this.txtLeftMargin.AccessibleDescription = ((string)(resources.GetObject("txtLeftMargin.AccessibleDescription")));
			this.txtLeftMargin.AccessibleName = ((string)(resources.GetObject("txtLeftMargin.AccessibleName")));
			this.txtLeftMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtLeftMargin.Anchor")));
			this.txtLeftMargin.AutoSize = ((bool)(resources.GetObject("txtLeftMargin.AutoSize")));
			this.txtLeftMargin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtLeftMargin.BackgroundImage")));
			this.txtLeftMargin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtLeftMargin.Dock")));
			this.txtLeftMargin.Enabled = ((bool)(resources.GetObject("txtLeftMargin.Enabled")));
			this.txtLeftMargin.Font = ((System.Drawing.Font)(resources.GetObject("txtLeftMargin.Font")));
			this.txtLeftMargin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtLeftMargin.ImeMode")));
			this.txtLeftMargin.Location = ((System.Drawing.Point)(resources.GetObject("txtLeftMargin.Location")));
			this.txtLeftMargin.MaxLength = ((int)(resources.GetObject("txtLeftMargin.MaxLength")));
			this.txtLeftMargin.Multiline = ((bool)(resources.GetObject("txtLeftMargin.Multiline")));
			this.txtLeftMargin.Name = "txtLeftMargin";
			this.txtLeftMargin.PasswordChar = ((char)(resources.GetObject("txtLeftMargin.PasswordChar")));
			this.txtLeftMargin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtLeftMargin.RightToLeft")));
			this.txtLeftMargin.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtLeftMargin.ScrollBars")));
			this.txtLeftMargin.Size = ((System.Drawing.Size)(resources.GetObject("txtLeftMargin.Size")));
			this.txtLeftMargin.TabIndex = ((int)(resources.GetObject("txtLeftMargin.TabIndex")));
			this.txtLeftMargin.Text = resources.GetString("txtLeftMargin.Text");
			this.txtLeftMargin.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtLeftMargin.TextAlign")));
			this.txtLeftMargin.Visible = ((bool)(resources.GetObject("txtLeftMargin.Visible")));
			this.txtLeftMargin.WordWrap = ((bool)(resources.GetObject("txtLeftMargin.WordWrap")));
			this.txtLeftMargin.TextChanged += new System.EventHandler(this.txtLeftMargin_TextChanged);
			this.txtLeftMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLeftMargin_KeyPress);
			this.txtLeftMargin.Validating += new System.ComponentModel.CancelEventHandler(this.txtLeftMargin_Validating);
			// 
			// lblLeftMargin
			// 
			this.lblLeftMargin.AccessibleDescription = ((string)(resources.GetObject("lblLeftMargin.AccessibleDescription")));
			this.lblLeftMargin.AccessibleName = ((string)(resources.GetObject("lblLeftMargin.AccessibleName")));
			this.lblLeftMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLeftMargin.Anchor")));
			this.lblLeftMargin.AutoSize = ((bool)(resources.GetObject("lblLeftMargin.AutoSize")));
			this.lblLeftMargin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLeftMargin.Dock")));
			this.lblLeftMargin.Enabled = ((bool)(resources.GetObject("lblLeftMargin.Enabled")));
			this.lblLeftMargin.Font = ((System.Drawing.Font)(resources.GetObject("lblLeftMargin.Font")));
			this.lblLeftMargin.Image = ((System.Drawing.Image)(resources.GetObject("lblLeftMargin.Image")));
			this.lblLeftMargin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLeftMargin.ImageAlign")));
			this.lblLeftMargin.ImageIndex = ((int)(resources.GetObject("lblLeftMargin.ImageIndex")));
			this.lblLeftMargin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLeftMargin.ImeMode")));
			this.lblLeftMargin.Location = ((System.Drawing.Point)(resources.GetObject("lblLeftMargin.Location")));
			this.lblLeftMargin.Name = "lblLeftMargin";
			this.lblLeftMargin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLeftMargin.RightToLeft")));
			this.lblLeftMargin.Size = ((System.Drawing.Size)(resources.GetObject("lblLeftMargin.Size")));
			this.lblLeftMargin.TabIndex = ((int)(resources.GetObject("lblLeftMargin.TabIndex")));
			this.lblLeftMargin.Text = resources.GetString("lblLeftMargin.Text");
			this.lblLeftMargin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLeftMargin.TextAlign")));
			this.lblLeftMargin.Visible = ((bool)(resources.GetObject("lblLeftMargin.Visible")));
			// 
			// txtBottomMargin
			// 
			this.txtBottomMargin.AccessibleDescription = ((string)(resources.GetObject("txtBottomMargin.AccessibleDescription")));
			this.txtBottomMargin.AccessibleName = ((string)(resources.GetObject("txtBottomMargin.AccessibleName")));
			this.txtBottomMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtBottomMargin.Anchor")));
			this.txtBottomMargin.AutoSize = ((bool)(resources.GetObject("txtBottomMargin.AutoSize")));
			this.txtBottomMargin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtBottomMargin.BackgroundImage")));
			this.txtBottomMargin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtBottomMargin.Dock")));
			this.txtBottomMargin.Enabled = ((bool)(resources.GetObject("txtBottomMargin.Enabled")));
			this.txtBottomMargin.Font = ((System.Drawing.Font)(resources.GetObject("txtBottomMargin.Font")));
			this.txtBottomMargin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtBottomMargin.ImeMode")));
			this.txtBottomMargin.Location = ((System.Drawing.Point)(resources.GetObject("txtBottomMargin.Location")));
			this.txtBottomMargin.MaxLength = ((int)(resources.GetObject("txtBottomMargin.MaxLength")));
			this.txtBottomMargin.Multiline = ((bool)(resources.GetObject("txtBottomMargin.Multiline")));
			this.txtBottomMargin.Name = "txtBottomMargin";
			this.txtBottomMargin.PasswordChar = ((char)(resources.GetObject("txtBottomMargin.PasswordChar")));
			this.txtBottomMargin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtBottomMargin.RightToLeft")));
			this.txtBottomMargin.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtBottomMargin.ScrollBars")));
			this.txtBottomMargin.Size = ((System.Drawing.Size)(resources.GetObject("txtBottomMargin.Size")));
			this.txtBottomMargin.TabIndex = ((int)(resources.GetObject("txtBottomMargin.TabIndex")));
			this.txtBottomMargin.Text = resources.GetString("txtBottomMargin.Text");
			this.txtBottomMargin.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtBottomMargin.TextAlign")));
			this.txtBottomMargin.Visible = ((bool)(resources.GetObject("txtBottomMargin.Visible")));
			this.txtBottomMargin.WordWrap = ((bool)(resources.GetObject("txtBottomMargin.WordWrap")));
			this.txtBottomMargin.TextChanged += new System.EventHandler(this.txtBottomMargin_TextChanged);
			this.txtBottomMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBottomMargin_KeyPress);
			this.txtBottomMargin.Validating += new System.ComponentModel.CancelEventHandler(this.txtBottomMargin_Validating);
			// 
			// lblBottomMargin
			// 
			this.lblBottomMargin.AccessibleDescription = ((string)(resources.GetObject("lblBottomMargin.AccessibleDescription")));
			this.lblBottomMargin.AccessibleName = ((string)(resources.GetObject("lblBottomMargin.AccessibleName")));
			this.lblBottomMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBottomMargin.Anchor")));
			this.lblBottomMargin.AutoSize = ((bool)(resources.GetObject("lblBottomMargin.AutoSize")));
			this.lblBottomMargin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBottomMargin.Dock")));
			this.lblBottomMargin.Enabled = ((bool)(resources.GetObject("lblBottomMargin.Enabled")));
			this.lblBottomMargin.Font = ((System.Drawing.Font)(resources.GetObject("lblBottomMargin.Font")));
			this.lblBottomMargin.Image = ((System.Drawing.Image)(resources.GetObject("lblBottomMargin.Image")));
			this.lblBottomMargin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBottomMargin.ImageAlign")));
			this.lblBottomMargin.ImageIndex = ((int)(resources.GetObject("lblBottomMargin.ImageIndex")));
			this.lblBottomMargin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBottomMargin.ImeMode")));
			this.lblBottomMargin.Location = ((System.Drawing.Point)(resources.GetObject("lblBottomMargin.Location")));
			this.lblBottomMargin.Name = "lblBottomMargin";
			this.lblBottomMargin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBottomMargin.RightToLeft")));
			this.lblBottomMargin.Size = ((System.Drawing.Size)(resources.GetObject("lblBottomMargin.Size")));
			this.lblBottomMargin.TabIndex = ((int)(resources.GetObject("lblBottomMargin.TabIndex")));
			this.lblBottomMargin.Text = resources.GetString("lblBottomMargin.Text");
			this.lblBottomMargin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBottomMargin.TextAlign")));
			this.lblBottomMargin.Visible = ((bool)(resources.GetObject("lblBottomMargin.Visible")));
			// 
			// txtTopMargin
			// 
			this.txtTopMargin.AccessibleDescription = ((string)(resources.GetObject("txtTopMargin.AccessibleDescription")));
			this.txtTopMargin.AccessibleName = ((string)(resources.GetObject("txtTopMargin.AccessibleName")));
			this.txtTopMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtTopMargin.Anchor")));
			this.txtTopMargin.AutoSize = ((bool)(resources.GetObject("txtTopMargin.AutoSize")));
			this.txtTopMargin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtTopMargin.BackgroundImage")));
			this.txtTopMargin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtTopMargin.Dock")));
			this.txtTopMargin.Enabled = ((bool)(resources.GetObject("txtTopMargin.Enabled")));
			this.txtTopMargin.Font = ((System.Drawing.Font)(resources.GetObject("txtTopMargin.Font")));
			this.txtTopMargin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtTopMargin.ImeMode")));
			this.txtTopMargin.Location = ((System.Drawing.Point)(resources.GetObject("txtTopMargin.Location")));
			this.txtTopMargin.MaxLength = ((int)(resources.GetObject("txtTopMargin.MaxLength")));
			this.txtTopMargin.Multiline = ((bool)(resources.GetObject("txtTopMargin.Multiline")));
			this.txtTopMargin.Name = "txtTopMargin";
			this.txtTopMargin.PasswordChar = ((char)(resources.GetObject("txtTopMargin.PasswordChar")));
			this.txtTopMargin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtTopMargin.RightToLeft")));
			this.txtTopMargin.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtTopMargin.ScrollBars")));
			this.txtTopMargin.Size = ((System.Drawing.Size)(resources.GetObject("txtTopMargin.Size")));
			this.txtTopMargin.TabIndex = ((int)(resources.GetObject("txtTopMargin.TabIndex")));
			this.txtTopMargin.Text = resources.GetString("txtTopMargin.Text");
			this.txtTopMargin.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtTopMargin.TextAlign")));
			this.txtTopMargin.Visible = ((bool)(resources.GetObject("txtTopMargin.Visible")));
			this.txtTopMargin.WordWrap = ((bool)(resources.GetObject("txtTopMargin.WordWrap")));
			this.txtTopMargin.TextChanged += new System.EventHandler(this.txtTopMargin_TextChanged);
			this.txtTopMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTopMargin_KeyPress);
			this.txtTopMargin.Validating += new System.ComponentModel.CancelEventHandler(this.txtTopMargin_Validating);
			// 
			// lblTopMargin
			// 
			this.lblTopMargin.AccessibleDescription = ((string)(resources.GetObject("lblTopMargin.AccessibleDescription")));
			this.lblTopMargin.AccessibleName = ((string)(resources.GetObject("lblTopMargin.AccessibleName")));
			this.lblTopMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTopMargin.Anchor")));
			this.lblTopMargin.AutoSize = ((bool)(resources.GetObject("lblTopMargin.AutoSize")));
			this.lblTopMargin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTopMargin.Dock")));
			this.lblTopMargin.Enabled = ((bool)(resources.GetObject("lblTopMargin.Enabled")));
			this.lblTopMargin.Font = ((System.Drawing.Font)(resources.GetObject("lblTopMargin.Font")));
			this.lblTopMargin.Image = ((System.Drawing.Image)(resources.GetObject("lblTopMargin.Image")));
			this.lblTopMargin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTopMargin.ImageAlign")));
			this.lblTopMargin.ImageIndex = ((int)(resources.GetObject("lblTopMargin.ImageIndex")));
			this.lblTopMargin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTopMargin.ImeMode")));
			this.lblTopMargin.Location = ((System.Drawing.Point)(resources.GetObject("lblTopMargin.Location")));
			this.lblTopMargin.Name = "lblTopMargin";
			this.lblTopMargin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTopMargin.RightToLeft")));
			this.lblTopMargin.Size = ((System.Drawing.Size)(resources.GetObject("lblTopMargin.Size")));
			this.lblTopMargin.TabIndex = ((int)(resources.GetObject("lblTopMargin.TabIndex")));
			this.lblTopMargin.Text = resources.GetString("lblTopMargin.Text");
			this.lblTopMargin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTopMargin.TextAlign")));
			this.lblTopMargin.Visible = ((bool)(resources.GetObject("lblTopMargin.Visible")));
			// 
			// txtMediaLength
			// 
			this.txtMediaLength.AccessibleDescription = ((string)(resources.GetObject("txtMediaLength.AccessibleDescription")));
			this.txtMediaLength.AccessibleName = ((string)(resources.GetObject("txtMediaLength.AccessibleName")));
			this.txtMediaLength.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtMediaLength.Anchor")));
			this.txtMediaLength.AutoSize = ((bool)(resources.GetObject("txtMediaLength.AutoSize")));
			this.txtMediaLength.BackColor = System.Drawing.SystemColors.Control;
			this.txtMediaLength.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtMediaLength.BackgroundImage")));
			this.txtMediaLength.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMediaLength.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtMediaLength.Dock")));
			this.txtMediaLength.Enabled = ((bool)(resources.GetObject("txtMediaLength.Enabled")));
			this.txtMediaLength.Font = ((System.Drawing.Font)(resources.GetObject("txtMediaLength.Font")));
			this.txtMediaLength.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtMediaLength.ImeMode")));
			this.txtMediaLength.Location = ((System.Drawing.Point)(resources.GetObject("txtMediaLength.Location")));
			this.txtMediaLength.MaxLength = ((int)(resources.GetObject("txtMediaLength.MaxLength")));
			this.txtMediaLength.Multiline = ((bool)(resources.GetObject("txtMediaLength.Multiline")));
			this.txtMediaLength.Name = "txtMediaLength";
			this.txtMediaLength.PasswordChar = ((char)(resources.GetObject("txtMediaLength.PasswordChar")));
			this.txtMediaLength.ReadOnly = true;
			this.txtMediaLength.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtMediaLength.RightToLeft")));
			this.txtMediaLength.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtMediaLength.ScrollBars")));
			this.txtMediaLength.Size = ((System.Drawing.Size)(resources.GetObject("txtMediaLength.Size")));
			this.txtMediaLength.TabIndex = ((int)(resources.GetObject("txtMediaLength.TabIndex")));
			this.txtMediaLength.TabStop = false;
			this.txtMediaLength.Text = resources.GetString("txtMediaLength.Text");
			this.txtMediaLength.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtMediaLength.TextAlign")));
			this.txtMediaLength.Visible = ((bool)(resources.GetObject("txtMediaLength.Visible")));
			this.txtMediaLength.WordWrap = ((bool)(resources.GetObject("txtMediaLength.WordWrap")));
			// 
			// lblMediaLength
			// 
			this.lblMediaLength.AccessibleDescription = ((string)(resources.GetObject("lblMediaLength.AccessibleDescription")));
			this.lblMediaLength.AccessibleName = ((string)(resources.GetObject("lblMediaLength.AccessibleName")));
			this.lblMediaLength.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMediaLength.Anchor")));
			this.lblMediaLength.AutoSize = ((bool)(resources.GetObject("lblMediaLength.AutoSize")));
			this.lblMediaLength.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMediaLength.Dock")));
			this.lblMediaLength.Enabled = ((bool)(resources.GetObject("lblMediaLength.Enabled")));
			this.lblMediaLength.Font = ((System.Drawing.Font)(resources.GetObject("lblMediaLength.Font")));
			this.lblMediaLength.Image = ((System.Drawing.Image)(resources.GetObject("lblMediaLength.Image")));
			this.lblMediaLength.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMediaLength.ImageAlign")));
			this.lblMediaLength.ImageIndex = ((int)(resources.GetObject("lblMediaLength.ImageIndex")));
			this.lblMediaLength.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMediaLength.ImeMode")));
			this.lblMediaLength.Location = ((System.Drawing.Point)(resources.GetObject("lblMediaLength.Location")));
			this.lblMediaLength.Name = "lblMediaLength";
			this.lblMediaLength.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMediaLength.RightToLeft")));
			this.lblMediaLength.Size = ((System.Drawing.Size)(resources.GetObject("lblMediaLength.Size")));
			this.lblMediaLength.TabIndex = ((int)(resources.GetObject("lblMediaLength.TabIndex")));
			this.lblMediaLength.Text = resources.GetString("lblMediaLength.Text");
			this.lblMediaLength.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMediaLength.TextAlign")));
			this.lblMediaLength.Visible = ((bool)(resources.GetObject("lblMediaLength.Visible")));
			// 
			// txtMediaWidth
			// 
			this.txtMediaWidth.AccessibleDescription = ((string)(resources.GetObject("txtMediaWidth.AccessibleDescription")));
			this.txtMediaWidth.AccessibleName = ((string)(resources.GetObject("txtMediaWidth.AccessibleName")));
			this.txtMediaWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtMediaWidth.Anchor")));
			this.txtMediaWidth.AutoSize = ((bool)(resources.GetObject("txtMediaWidth.AutoSize")));
			this.txtMediaWidth.BackColor = System.Drawing.SystemColors.Control;
			this.txtMediaWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtMediaWidth.BackgroundImage")));
			this.txtMediaWidth.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMediaWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtMediaWidth.Dock")));
			this.txtMediaWidth.Enabled = ((bool)(resources.GetObject("txtMediaWidth.Enabled")));
			this.txtMediaWidth.Font = ((System.Drawing.Font)(resources.GetObject("txtMediaWidth.Font")));
			this.txtMediaWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtMediaWidth.ImeMode")));
			this.txtMediaWidth.Location = ((System.Drawing.Point)(resources.GetObject("txtMediaWidth.Location")));
			this.txtMediaWidth.MaxLength = ((int)(resources.GetObject("txtMediaWidth.MaxLength")));
			this.txtMediaWidth.Multiline = ((bool)(resources.GetObject("txtMediaWidth.Multiline")));
			this.txtMediaWidth.Name = "txtMediaWidth";
			this.txtMediaWidth.PasswordChar = ((char)(resources.GetObject("txtMediaWidth.PasswordChar")));
			this.txtMediaWidth.ReadOnly = true;
			this.txtMediaWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtMediaWidth.RightToLeft")));
			this.txtMediaWidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtMediaWidth.ScrollBars")));
			this.txtMediaWidth.Size = ((System.Drawing.Size)(resources.GetObject("txtMediaWidth.Size")));
			this.txtMediaWidth.TabIndex = ((int)(resources.GetObject("txtMediaWidth.TabIndex")));
			this.txtMediaWidth.TabStop = false;
			this.txtMediaWidth.Text = resources.GetString("txtMediaWidth.Text");
			this.txtMediaWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtMediaWidth.TextAlign")));
			this.txtMediaWidth.Visible = ((bool)(resources.GetObject("txtMediaWidth.Visible")));
			this.txtMediaWidth.WordWrap = ((bool)(resources.GetObject("txtMediaWidth.WordWrap")));
			// 
			// lblMediaWidth
			// 
			this.lblMediaWidth.AccessibleDescription = ((string)(resources.GetObject("lblMediaWidth.AccessibleDescription")));
			this.lblMediaWidth.AccessibleName = ((string)(resources.GetObject("lblMediaWidth.AccessibleName")));
			this.lblMediaWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMediaWidth.Anchor")));
			this.lblMediaWidth.AutoSize = ((bool)(resources.GetObject("lblMediaWidth.AutoSize")));
			this.lblMediaWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMediaWidth.Dock")));
			this.lblMediaWidth.Enabled = ((bool)(resources.GetObject("lblMediaWidth.Enabled")));
			this.lblMediaWidth.Font = ((System.Drawing.Font)(resources.GetObject("lblMediaWidth.Font")));
			this.lblMediaWidth.Image = ((System.Drawing.Image)(resources.GetObject("lblMediaWidth.Image")));
			this.lblMediaWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMediaWidth.ImageAlign")));
			this.lblMediaWidth.ImageIndex = ((int)(resources.GetObject("lblMediaWidth.ImageIndex")));
			this.lblMediaWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMediaWidth.ImeMode")));
			this.lblMediaWidth.Location = ((System.Drawing.Point)(resources.GetObject("lblMediaWidth.Location")));
			this.lblMediaWidth.Name = "lblMediaWidth";
			this.lblMediaWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMediaWidth.RightToLeft")));
			this.lblMediaWidth.Size = ((System.Drawing.Size)(resources.GetObject("lblMediaWidth.Size")));
			this.lblMediaWidth.TabIndex = ((int)(resources.GetObject("lblMediaWidth.TabIndex")));
			this.lblMediaWidth.Text = resources.GetString("lblMediaWidth.Text");
			this.lblMediaWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMediaWidth.TextAlign")));
			this.lblMediaWidth.Visible = ((bool)(resources.GetObject("lblMediaWidth.Visible")));
			this.lblMediaWidth.Click += new System.EventHandler(this.lblMediaWidth_Click);
			// 
			// txtDeviceLength
			// 
			this.txtDeviceLength.AccessibleDescription = ((string)(resources.GetObject("txtDeviceLength.AccessibleDescription")));
			this.txtDeviceLength.AccessibleName = ((string)(resources.GetObject("txtDeviceLength.AccessibleName")));
			this.txtDeviceLength.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDeviceLength.Anchor")));
			this.txtDeviceLength.AutoSize = ((bool)(resources.GetObject("txtDeviceLength.AutoSize")));
			this.txtDeviceLength.BackColor = System.Drawing.SystemColors.Control;
			this.txtDeviceLength.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDeviceLength.BackgroundImage")));
			this.txtDeviceLength.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDeviceLength.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDeviceLength.Dock")));
			this.txtDeviceLength.Enabled = ((bool)(resources.GetObject("txtDeviceLength.Enabled")));
			this.txtDeviceLength.Font = ((System.Drawing.Font)(resources.GetObject("txtDeviceLength.Font")));
			this.txtDeviceLength.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDeviceLength.ImeMode")));
			this.txtDeviceLength.Location = ((System.Drawing.Point)(resources.GetObject("txtDeviceLength.Location")));
			this.txtDeviceLength.MaxLength = ((int)(resources.GetObject("txtDeviceLength.MaxLength")));
			this.txtDeviceLength.Multiline = ((bool)(resources.GetObject("txtDeviceLength.Multiline")));
			this.txtDeviceLength.Name = "txtDeviceLength";
			this.txtDeviceLength.PasswordChar = ((char)(resources.GetObject("txtDeviceLength.PasswordChar")));
			this.txtDeviceLength.ReadOnly = true;
			this.txtDeviceLength.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDeviceLength.RightToLeft")));
			this.txtDeviceLength.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDeviceLength.ScrollBars")));
			this.txtDeviceLength.Size = ((System.Drawing.Size)(resources.GetObject("txtDeviceLength.Size")));
			this.txtDeviceLength.TabIndex = ((int)(resources.GetObject("txtDeviceLength.TabIndex")));
			this.txtDeviceLength.TabStop = false;
			this.txtDeviceLength.Text = resources.GetString("txtDeviceLength.Text");
			this.txtDeviceLength.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDeviceLength.TextAlign")));
			this.txtDeviceLength.Visible = ((bool)(resources.GetObject("txtDeviceLength.Visible")));
			this.txtDeviceLength.WordWrap = ((bool)(resources.GetObject("txtDeviceLength.WordWrap")));
			// 
			// lblDeviceLength
			// 
			this.lblDeviceLength.AccessibleDescription = ((string)(resources.GetObject("lblDeviceLength.AccessibleDescription")));
			this.lblDeviceLength.AccessibleName = ((string)(resources.GetObject("lblDeviceLength.AccessibleName")));
			this.lblDeviceLength.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDeviceLength.Anchor")));
			this.lblDeviceLength.AutoSize = ((bool)(resources.GetObject("lblDeviceLength.AutoSize")));
			this.lblDeviceLength.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDeviceLength.Dock")));
			this.lblDeviceLength.Enabled = ((bool)(resources.GetObject("lblDeviceLength.Enabled")));
			this.lblDeviceLength.Font = ((System.Drawing.Font)(resources.GetObject("lblDeviceLength.Font")));
			this.lblDeviceLength.Image = ((System.Drawing.Image)(resources.GetObject("lblDeviceLength.Image")));
			this.lblDeviceLength.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDeviceLength.ImageAlign")));
			this.lblDeviceLength.ImageIndex = ((int)(resources.GetObject("lblDeviceLength.ImageIndex")));
			this.lblDeviceLength.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDeviceLength.ImeMode")));
			this.lblDeviceLength.Location = ((System.Drawing.Point)(resources.GetObject("lblDeviceLength.Location")));
			this.lblDeviceLength.Name = "lblDeviceLength";
			this.lblDeviceLength.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDeviceLength.RightToLeft")));
			this.lblDeviceLength.Size = ((System.Drawing.Size)(resources.GetObject("lblDeviceLength.Size")));
			this.lblDeviceLength.TabIndex = ((int)(resources.GetObject("lblDeviceLength.TabIndex")));
			this.lblDeviceLength.Text = resources.GetString("lblDeviceLength.Text");
			this.lblDeviceLength.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDeviceLength.TextAlign")));
			this.lblDeviceLength.Visible = ((bool)(resources.GetObject("lblDeviceLength.Visible")));
			// 
			// txtDeviceWidth
			// 
			this.txtDeviceWidth.AccessibleDescription = ((string)(resources.GetObject("txtDeviceWidth.AccessibleDescription")));
			this.txtDeviceWidth.AccessibleName = ((string)(resources.GetObject("txtDeviceWidth.AccessibleName")));
			this.txtDeviceWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDeviceWidth.Anchor")));
			this.txtDeviceWidth.AutoSize = ((bool)(resources.GetObject("txtDeviceWidth.AutoSize")));
			this.txtDeviceWidth.BackColor = System.Drawing.SystemColors.Control;
			this.txtDeviceWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDeviceWidth.BackgroundImage")));
			this.txtDeviceWidth.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDeviceWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDeviceWidth.Dock")));
			this.txtDeviceWidth.Enabled = ((bool)(resources.GetObject("txtDeviceWidth.Enabled")));
			this.txtDeviceWidth.Font = ((System.Drawing.Font)(resources.GetObject("txtDeviceWidth.Font")));
			this.txtDeviceWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDeviceWidth.ImeMode")));
			this.txtDeviceWidth.Location = ((System.Drawing.Point)(resources.GetObject("txtDeviceWidth.Location")));
			this.txtDeviceWidth.MaxLength = ((int)(resources.GetObject("txtDeviceWidth.MaxLength")));
			this.txtDeviceWidth.Multiline = ((bool)(resources.GetObject("txtDeviceWidth.Multiline")));
			this.txtDeviceWidth.Name = "txtDeviceWidth";
			this.txtDeviceWidth.PasswordChar = ((char)(resources.GetObject("txtDeviceWidth.PasswordChar")));
			this.txtDeviceWidth.ReadOnly = true;
			this.txtDeviceWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDeviceWidth.RightToLeft")));
			this.txtDeviceWidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDeviceWidth.ScrollBars")));
			this.txtDeviceWidth.Size = ((System.Drawing.Size)(resources.GetObject("txtDeviceWidth.Size")));
			this.txtDeviceWidth.TabIndex = ((int)(resources.GetObject("txtDeviceWidth.TabIndex")));
			this.txtDeviceWidth.TabStop = false;
			this.txtDeviceWidth.Text = resources.GetString("txtDeviceWidth.Text");
			this.txtDeviceWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDeviceWidth.TextAlign")));
			this.txtDeviceWidth.Visible = ((bool)(resources.GetObject("txtDeviceWidth.Visible")));
			this.txtDeviceWidth.WordWrap = ((bool)(resources.GetObject("txtDeviceWidth.WordWrap")));
			// 
			// lblDeviceWidth
			// 
			this.lblDeviceWidth.AccessibleDescription = ((string)(resources.GetObject("lblDeviceWidth.AccessibleDescription")));
			this.lblDeviceWidth.AccessibleName = ((string)(resources.GetObject("lblDeviceWidth.AccessibleName")));
			this.lblDeviceWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDeviceWidth.Anchor")));
			this.lblDeviceWidth.AutoSize = ((bool)(resources.GetObject("lblDeviceWidth.AutoSize")));
			this.lblDeviceWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDeviceWidth.Dock")));
			this.lblDeviceWidth.Enabled = ((bool)(resources.GetObject("lblDeviceWidth.Enabled")));
			this.lblDeviceWidth.Font = ((System.Drawing.Font)(resources.GetObject("lblDeviceWidth.Font")));
			this.lblDeviceWidth.Image = ((System.Drawing.Image)(resources.GetObject("lblDeviceWidth.Image")));
			this.lblDeviceWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDeviceWidth.ImageAlign")));
			this.lblDeviceWidth.ImageIndex = ((int)(resources.GetObject("lblDeviceWidth.ImageIndex")));
			this.lblDeviceWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDeviceWidth.ImeMode")));
			this.lblDeviceWidth.Location = ((System.Drawing.Point)(resources.GetObject("lblDeviceWidth.Location")));
			this.lblDeviceWidth.Name = "lblDeviceWidth";
			this.lblDeviceWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDeviceWidth.RightToLeft")));
			this.lblDeviceWidth.Size = ((System.Drawing.Size)(resources.GetObject("lblDeviceWidth.Size")));
			this.lblDeviceWidth.TabIndex = ((int)(resources.GetObject("lblDeviceWidth.TabIndex")));
			this.lblDeviceWidth.Text = resources.GetString("lblDeviceWidth.Text");
			this.lblDeviceWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDeviceWidth.TextAlign")));
			this.lblDeviceWidth.Visible = ((bool)(resources.GetObject("lblDeviceWidth.Visible")));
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
			// imageListPageList
			// 
			this.imageListPageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListPageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListPageList.ImageSize")));
			this.imageListPageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPageList.ImageStream")));
			this.imageListPageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// picAccuregLogo
			// 
			this.picAccuregLogo.AccessibleDescription = ((string)(resources.GetObject("picAccuregLogo.AccessibleDescription")));
			this.picAccuregLogo.AccessibleName = ((string)(resources.GetObject("picAccuregLogo.AccessibleName")));
			this.picAccuregLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picAccuregLogo.Anchor")));
			this.picAccuregLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picAccuregLogo.BackgroundImage")));
			this.picAccuregLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picAccuregLogo.Dock")));
			this.picAccuregLogo.Enabled = ((bool)(resources.GetObject("picAccuregLogo.Enabled")));
			this.picAccuregLogo.Font = ((System.Drawing.Font)(resources.GetObject("picAccuregLogo.Font")));
			this.picAccuregLogo.Image = ((System.Drawing.Image)(resources.GetObject("picAccuregLogo.Image")));
			this.picAccuregLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picAccuregLogo.ImeMode")));
			this.picAccuregLogo.Location = ((System.Drawing.Point)(resources.GetObject("picAccuregLogo.Location")));
			this.picAccuregLogo.Name = "picAccuregLogo";
			this.picAccuregLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picAccuregLogo.RightToLeft")));
			this.picAccuregLogo.Size = ((System.Drawing.Size)(resources.GetObject("picAccuregLogo.Size")));
			this.picAccuregLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picAccuregLogo.SizeMode")));
			this.picAccuregLogo.TabIndex = ((int)(resources.GetObject("picAccuregLogo.TabIndex")));
			this.picAccuregLogo.TabStop = false;
			this.picAccuregLogo.Text = resources.GetString("picAccuregLogo.Text");
			this.picAccuregLogo.Visible = ((bool)(resources.GetObject("picAccuregLogo.Visible")));
			// 
			// PageLayoutEditDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.picAccuregLogo,
																		  this.btnCancel,
																		  this.btnOK,
																		  this.pnlPageMargin,
																		  this.pnlImageSize,
																		  this.pnlLayoutCenter,
																		  this.pnlPageSize});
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
			this.Name = "PageLayoutEditDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.pnlPageSize.ResumeLayout(false);
			this.pnlLayoutCenter.ResumeLayout(false);
			this.pnlImageSize.ResumeLayout(false);
			this.pnlPageMargin.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Loads the job header and fills the dialog from the change object. If the change object
		/// is untouched, it is first seeded from the header.
		/// </summary>
		private void InitFileLayoutDialogItem()
		{
			_dLayout = _outputDriver.DeviceMediaLayout;

			// The unit combo is set before _header exists. This is harmless only because
			// cboSelectUnits_SelectedIndexChanged does nothing when the index already matches the
			// unit.
			InitSelectUnits();
			InitDeviceLayoutType();
			
			// Reads the job file's header. Its resolutions divide every dot-to-length conversion
			// below.
			_header = new GCRasterFileHeader(_filePath);

			// Update Length and Width of media layout
			if (_dLayout.dType == NorteRo.DrvDeviceType.Capstan && _header.mediaHeight != 0 && _header.mediaWidth != 0)
            {
                // Capstan media size is taken from the header as dots × 10000 / resolution, in
                // long integer maths that truncates. For example, 2400 dots at 300 gives 80000.
                _dLayout.MediaLength = (_header.mediaHeight * 10000L) / _header.yResolution;
				_dLayout.MediaWidth = (_header.mediaWidth * 10000L) / _header.xResolution;
			}

			// A change object already marked Changed keeps its earlier edits, so reopening the
			// dialog shows them instead of the header values.
			if (!_pagelayoutChg.Changed)
			{	
				_pagelayoutChg.OldLeftM = _header.leftMargin;
				_pagelayoutChg.NewLeftM = _header.leftMargin;
				_pagelayoutChg.OldRightM = _header.rightMargin;
				_pagelayoutChg.NewRightM = _header.rightMargin;
				_pagelayoutChg.OldTopM = _header.topMargin;
				_pagelayoutChg.NewTopM = _header.topMargin;
				_pagelayoutChg.OldBottomM = _header.bottomMargin;
				_pagelayoutChg.NewBottomM = _header.bottomMargin;

				// Any non-zero header value counts as centred.
				_pagelayoutChg.OldbCentreMW = (_header.centrePageOnMedia == 0)? false : true;
				_pagelayoutChg.NewbCentreMW = _pagelayoutChg.OldbCentreMW;
				_pagelayoutChg.OldbCentreML = (_header.centrePageOnMediaLength == 0)? false : true;
				_pagelayoutChg.NewbCentreML = _pagelayoutChg.OldbCentreML;
			}

			double temp;

			// Converts dots to the internal unit, truncating. For example, 151 dots at a
			// resolution of 300 gives 5033.33, which is stored as 5033.
			temp = (double)_pagelayoutChg.NewLeftM;
			temp *=10000.0/((double)_header.xResolution);
			_leftM = (int)temp;

			temp = (double)_pagelayoutChg.NewRightM;
			temp *=10000.0/((double)_header.xResolution);
			_rightM = (int)temp;

			temp = (double)_pagelayoutChg.NewTopM;
			temp *=10000.0/((double)_header.yResolution);
			_topM = (int)temp;

			temp = (double)_pagelayoutChg.NewBottomM;
			temp *=10000.0/((double)_header.yResolution);
			_bottomM = (int)temp;

			// Reads the Enabled state that InitDeviceLayoutType has just set, so a device type
			// without centring forces the flag off whatever the job says.
			if(chkCenterPageOnWidth.Enabled) 
				_bCentreMW = _pagelayoutChg.NewbCentreMW;
			else 
				_bCentreMW = false;

			if(chkCenterPageOnLength.Enabled) 
				_bCentreML = _pagelayoutChg.NewbCentreML;
			else
				_bCentreML = false;

			UpdateMarginStatus();

			ShowDeviceDimension();
		}

		// the default layout of an input queue: units, centring and margins of its user defined setting
		private void InitDefaultLayoutDialogItem()
		{
			// Any setting other than exactly "mm" selects inches.
			_dLayout.Unit = (_userSetting.SelectUnits == DefaultSelectUnitMM)? NorteRo.DrvUserUnit.UnitMM : NorteRo.DrvUserUnit.UnitInch;

			InitSelectUnits();
			InitDeviceLayoutType();

			// Uses the same user-unit converter as the Update*Margin methods, so the stored whole
			// numbers become internal units.
			_leftM = (int)PrintDriverObj.FromUserUnit(_userSetting.LeftMargin, _dLayout.Unit);
			_rightM = (int)PrintDriverObj.FromUserUnit(_userSetting.RightMargin, _dLayout.Unit);
			_topM = (int)PrintDriverObj.FromUserUnit(_userSetting.TopMargin, _dLayout.Unit);
			_bottomM = (int)PrintDriverObj.FromUserUnit(_userSetting.BottomMargin, _dLayout.Unit);

			// Centring is kept only where InitDeviceLayoutType left the checkbox enabled.
			_bCentreMW = chkCenterPageOnWidth.Enabled && _userSetting.CenterOnWidth;
			_bCentreML = chkCenterPageOnLength.Enabled && _userSetting.CenterOnHeight;

			UpdateMarginStatus();

			ShowDeviceDimension();
		}

        /// <summary>
        /// Item 0 is mm and item 1 is inch. This order must match the integer values of
        /// DrvUserUnit, because the index and the unit are cast to each other here and in
        /// cboSelectUnits_SelectedIndexChanged.
        /// </summary>
        private void InitSelectUnits()
        {
            // add mm and inch as options
            cboSelectUnits.Items.Add(DefaultSelectUnitMM);
            cboSelectUnits.Items.Add("inch");

			cboSelectUnits.SelectedIndex = (int)_dLayout.Unit;
		}

		/// <summary>
		/// Picks the preview image by device type and disables centring that the type does not
		/// support. imageListPageList must therefore hold at least three images.
		/// </summary>
		private void InitDeviceLayoutType()
		{
			int imageIndex = 0;

			switch(_dLayout.dType)
			{
				case NorteRo.DrvDeviceType.MixedRollerSheet:
					imageIndex = 1;
			break;
				case NorteRo.DrvDeviceType.Thermal:
					imageIndex = 1;
					break;

				case NorteRo.DrvDeviceType.Capstan:
					imageIndex = 2;
					break;

				// Unknown devices lose length centring but keep width centring.
				case NorteRo.DrvDeviceType.Unknown:        
					imageIndex = 0;
					chkCenterPageOnLength.Enabled = false;
					break;

				// Any device type not listed above ends up with both centring checkboxes disabled.
				default:
					// change to portrait
					imageIndex = 2;
					// disable centring
					chkCenterPageOnLength.Enabled = false;
					chkCenterPageOnWidth.Enabled = false;
					break;
			}

			pbxPageLayout.Image = imageListPageList.Images[imageIndex];
		}

		/// <summary>
		/// If centering is switched on then the appropriate margins should be disabled 
		/// </summary>
		private void UpdateMarginStatus()
		{
			// Disables the margins that are computed rather than typed. For Capstan the left box
			// follows width centring and the top box follows length centring. For MixedRollerSheet
			// the two are swapped. For Thermal only the top box depends on centring, and its
			// bottom box is always disabled.
			switch(_dLayout.dType)
			{
				case NorteRo.DrvDeviceType.Capstan:		// 8100-5850 specific requirement
					txtRightMargin.Enabled = false;
					txtBottomMargin.Enabled = false;
					txtLeftMargin.Enabled = !_bCentreMW;
					txtTopMargin.Enabled = !_bCentreML;
					break;

				case NorteRo.DrvDeviceType.MixedRollerSheet:		// 8100-5850 specific requirement
					txtRightMargin.Enabled = false;
					txtBottomMargin.Enabled = false;
					txtLeftMargin.Enabled = !_bCentreML;
					txtTopMargin.Enabled = !_bCentreMW;
						break;

				case NorteRo.DrvDeviceType.Thermal:
					txtRightMargin.Enabled = true;
					txtBottomMargin.Enabled = false; 
					txtLeftMargin.Enabled = true;
					txtTopMargin.Enabled = !_bCentreMW;
					break;

				// For Unknown devices the right margin is never editable, while the bottom margin
				// always is.
				case NorteRo.DrvDeviceType.Unknown:		//  8100-411 user request.
					txtRightMargin.Enabled = false;
					txtBottomMargin.Enabled = true;
					txtLeftMargin.Enabled = !_bCentreMW;
					txtTopMargin.Enabled = true;
					break;

				default:
					txtRightMargin.Enabled = true;
					txtBottomMargin.Enabled = true;
					txtLeftMargin.Enabled = true;
					txtTopMargin.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// Use the member _dLayout to populate the Device Dimensions widgets
		/// </summary>
		private void ShowDeviceDimension()
		{
			// In file mode the boxes show derived values: image size from the header, media size
			// per device type, and margins that are either stored or computed from media minus
			// image. Media sizes are re-read from their two-decimal text, so the computed margins
			// use the rounded displayed value.
			NorteRo.DrvUserUnit unit = _dLayout.Unit;

			// Setting Checked raises CheckedChanged when the value differs, and that handler calls
			// this method again once. On the second pass the values are already equal, so no
			// further events fire.
			chkCenterPageOnWidth.Checked = _bCentreMW;
			chkCenterPageOnLength.Checked = _bCentreML;

			// Default mode has no header, so it shows the stored values and stops here.
			if(_isDefaultLayout)
			{
				// no job: the device's media and the margins as set
				txtDeviceWidth.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_dLayout.DeviceWidth, unit));
				txtDeviceLength.Text  = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_dLayout.DeviceLength, unit));
				txtMediaWidth.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_dLayout.MediaWidth, unit));
				txtMediaLength.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_dLayout.MediaLength, unit));
				txtTopMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_topM, unit));
				txtBottomMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_bottomM, unit));
				txtLeftMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_leftM, unit));
				txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_rightM, unit));
				return;
			}

			double temp;

			// Image size is derived like the margins: dots × 10000 / resolution, truncated to long
			// before conversion.
			temp = (double)_header.imageWidth;
			temp *=10000.0/((double)_header.xResolution);
			txtImageWidth.Text = String.Format("{0:0.00}", PrintDriverObj.ToUserUnit((long)temp, unit));

			temp = (double)_header.imageHeight;
			temp *=10000.0/((double)_header.yResolution);
			txtImageHeight.Text = String.Format("{0:0.00}", PrintDriverObj.ToUserUnit((long)temp, unit));

			txtDeviceWidth.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_dLayout.DeviceWidth, unit));
			txtDeviceLength.Text  = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_dLayout.DeviceLength, unit));
			txtMediaWidth.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_dLayout.MediaWidth, unit));

			// default enable state for media length and botto margig boxes
			bool mediaLen = true;
			bool botMarg  = true;

			// mediaLen decides whether the bottom box shows _bottomM or "0.00" in the final
			// branch. botMarg false means the right or bottom margin is computed from the media
			// size instead of taken from storage.
			switch(_dLayout.dType)
			{
                case NorteRo.DrvDeviceType.Thermal:  
					txtMediaLength.Text = "0.00";
					mediaLen = false;
					break;

                // For MixedRollerSheet the media length box shows the device width.
                case NorteRo.DrvDeviceType.MixedRollerSheet:		// 8100-5850 specific requirement
                    txtMediaLength.Text = txtDeviceWidth.Text;
					mediaLen = false;
					botMarg = false;
					break;


				// For Capstan, the media boxes are overwritten with the image size. The margin
				// maths in the Capstan branch below therefore reads the image dimensions back from
				// these boxes.
				case NorteRo.DrvDeviceType.Capstan:
					txtMediaLength.Text  = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_dLayout.MediaLength, unit));
					mediaLen = false;
					botMarg  = false;
					txtMediaWidth.Text = txtImageWidth.Text;
					txtMediaLength.Text = txtImageHeight.Text;
					break;

				case NorteRo.DrvDeviceType.Unknown:
					txtMediaLength.Text = "0.00";		// 8100-411 user request
					botMarg = false;
					break;

				default:
					txtDeviceLength.Text = "0.00";
					txtDeviceWidth.Text = "0.00";
					txtMediaLength.Text = "0.00";
					txtMediaWidth.Text = "0.00";
					break;
			}

			// Drum devices swap axes: width centring drives the top and bottom margins, and length
			// centring drives the left and right margins.
			if(PrintDriverObj.IsDrumDevice(_dLayout.dType))
			{
				// A centred margin is (media − image) / 2. For example, an 8.50 inch media width
				// gives mW = 85000, and an image of 2400 dots at 300 gives 80000, so top and
				// bottom are each 2500.
				if(_bCentreMW)
				{
					double mW;
					// Calculate MediaWidth
					mW = 0;
					// mm text is turned into the internal unit through inches. For example, 210 mm
					// becomes 210 / 25.4 × 10000 ≈ 82677.
					if( unit == NorteRo.DrvUserUnit.UnitMM) 
						mW = double.Parse(txtMediaWidth.Text)/25.4*10000l;
					else
						mW = double.Parse(txtMediaWidth.Text)*10000l;

					// Calculate ImageHeight
					temp = (double)_header.imageHeight;
					temp *=10000.0/((double)_header.yResolution);

					temp = ((mW - temp) / 2);

					txtTopMargin.Text    = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
					txtBottomMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
				}
				else
				{
					txtTopMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_topM, unit));

					temp = (double)_header.imageHeight;
					temp *=10000.0/((double)_header.yResolution);

					double mW = 0;

					if( unit == NorteRo.DrvUserUnit.UnitMM) 
						mW = double.Parse(txtMediaWidth.Text)/25.4;
					else
						mW = double.Parse(txtMediaWidth.Text);

					// When not centred, the far margin takes whatever space is left: media − image
					// − top. For example, 85000 − 80000 − 1000 gives 4000.
					temp = mW*10000l - temp - _topM;

					txtBottomMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
				}
		
				if(_bCentreML)
				{
					// When botMarg is true, length centring does not recompute the margins and the
					// stored left and right values are shown.
					if(botMarg) 
					{
						txtLeftMargin.Text    = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_leftM, unit));
						txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_rightM, unit));
					}
					else
					{
						double mL;
						// Calculate MediaLength
						mL = 0;
						if( unit == NorteRo.DrvUserUnit.UnitMM) 
							mL = double.Parse(txtMediaLength.Text)/25.4*10000l;
						else
							mL = double.Parse(txtMediaLength.Text)*10000l;

						// Calculate ImageWidth
						temp = (double)_header.imageWidth;
						temp *=10000.0/((double)_header.xResolution);

						temp = ((mL - temp) / 2);

						txtLeftMargin.Text  = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
						txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
					}
				}
				else
				{
					txtLeftMargin.Text    = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_leftM, unit));
					if(botMarg) 
						txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_rightM, unit));
					else
					{
						temp = (double)_header.imageWidth;
						temp *=10000.0/((double)_header.xResolution);

						double mL = 0;

						if( unit == NorteRo.DrvUserUnit.UnitMM) 
							mL = double.Parse(txtMediaLength.Text)/25.4;
						else
							mL = double.Parse(txtMediaLength.Text);

						temp = mL*10000l - temp - _leftM;

						txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
					}
				}
			}
			else if(_dLayout.dType == Zalnoro.Rps2.NorteRo.DrvDeviceType.Capstan)
			{
                    // Capstan devices that are not drum devices keep the natural axes: width
                    // centring drives left and right, and length centring drives top and bottom.
                    if (_bCentreMW)
                    {
                        double mW;
                        mW = 0;
                        if (unit == NorteRo.DrvUserUnit.UnitMM)
                            mW = double.Parse(txtMediaWidth.Text) / 25.4 * 10000l;
                        else
                            mW = double.Parse(txtMediaWidth.Text) * 10000l;

                        // Calculate ImageWidth
                        temp = (double)_header.imageWidth;
                        temp *= 10000.0 / ((double)_header.xResolution);

                        temp = ((mW - temp) / 2);

                        txtLeftMargin.Text = String.Format("{0:0.00}", PrintDriverObj.ToUserUnit((long)temp, unit));
                        txtRightMargin.Text = String.Format("{0:0.00}", PrintDriverObj.ToUserUnit((long)temp, unit));
                    }
                    else
                    {
                        txtLeftMargin.Text = String.Format("{0:0.00}", PrintDriverObj.ToUserUnit(_leftM, unit));

                        temp = (double)_header.imageWidth;
                        temp *= 10000.0 / ((double)_header.xResolution);

                        double mW = 0;

                        if (unit == NorteRo.DrvUserUnit.UnitMM)
                            mW = double.Parse(txtMediaWidth.Text) / 25.4;
                        else
                            mW = double.Parse(txtMediaWidth.Text);

                        temp = mW * 10000l - temp - _leftM;

                        txtRightMargin.Text = String.Format("{0:0.00}", PrintDriverObj.ToUserUnit((long)temp, unit));
                    }
			
					
				// Capstan always computes the bottom margin, because UpdateMarginStatus keeps that
				// box disabled for this type.
				if(_bCentreML)
				{
					double mL;
		
					mL = 0;
					if( unit == NorteRo.DrvUserUnit.UnitMM) 
						mL = double.Parse(txtMediaLength.Text)/25.4*10000l;
					else
						mL = double.Parse(txtMediaLength.Text)*10000l;

					// Calculate ImageHeight
					temp = (double)_header.imageHeight;
					temp *=10000.0/((double)_header.yResolution);

					temp = ((mL - temp) / 2);

					txtTopMargin.Text  = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
					txtBottomMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
				}
				else
				{
					txtTopMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_topM, unit));

					{
						temp = (double)_header.imageHeight;
						temp *=10000.0/((double)_header.yResolution);

						double mL = 0;

						if( unit == NorteRo.DrvUserUnit.UnitMM) 
							mL = double.Parse(txtMediaLength.Text)/25.4;
						else
							mL = double.Parse(txtMediaLength.Text);

						temp = mL*10000l - temp - _topM;

						txtBottomMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
					}
				}

			}
			else
			{
				// For all other devices only width centring affects the display, and it computes
				// margins only when botMarg is false. The top margin is always the stored one.
				if(_bCentreMW)
				{
					if(botMarg) 
					{
						txtLeftMargin.Text    = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_leftM, unit));
						txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_rightM, unit));
					}
					else
					{
						double mW;
						// Calculate MediaWidth
						mW = 0;
						if( unit == NorteRo.DrvUserUnit.UnitMM) 
							mW = double.Parse(txtMediaWidth.Text)/25.4*10000l;
						else
							mW = double.Parse(txtMediaWidth.Text)*10000l;

						// Calculate ImageWidth
						temp = (double)_header.imageWidth;
						temp *=10000.0/((double)_header.xResolution);

						temp = ((mW - temp) / 2);

						txtLeftMargin.Text  = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
						txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
					}
				}
				else
				{
					txtLeftMargin.Text    = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_leftM, unit));

					if(botMarg) 
						txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_rightM, unit));
					else
					{
						temp = (double)_header.imageWidth;
						temp *=10000.0/((double)_header.xResolution);

						double mW = 0;

						if( unit == NorteRo.DrvUserUnit.UnitMM) 
							mW = double.Parse(txtMediaWidth.Text)/25.4;
						else
							mW = double.Parse(txtMediaWidth.Text);

						temp = mW*10000l - temp - _leftM;

						txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, unit));
					}
				}

				// -------------- Vertical Centering -----------------
				txtTopMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_topM, unit));

				// Devices whose media length shows as fixed, such as Thermal, display a bottom
				// margin of zero.
				if(mediaLen)
					txtBottomMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_bottomM, unit));
				else
					txtBottomMargin.Text = "0.00";
			}
		}
		#endregion
		#region save on close
		/// <summary>
		/// Copies the checkbox into the state field before refreshing. UpdateMarginStatus and
		/// ShowDeviceDimension both read the field, not the checkbox.
		/// </summary>
		private void chkCenterPageOnWidth_CheckedChanged(object sender, System.EventArgs e)
		{
			_bCentreMW = chkCenterPageOnWidth.Checked;

			UpdateMarginStatus();
			ShowDeviceDimension();
		}
		
		private void chkCenterPageOnLength_CheckedChanged(object sender, System.EventArgs e)
		{
			_bCentreML = chkCenterPageOnLength.Checked;

			UpdateMarginStatus();
			ShowDeviceDimension();
		}

		/// <summary>
		/// The guard makes the programmatic selection in InitSelectUnits a no-op. Without it, file
		/// mode would redraw before _header is loaded. Stored margins stay in internal units, so
		/// only the display changes.
		/// </summary>
		private void cboSelectUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cboSelectUnits.SelectedIndex != (int)_dLayout.Unit)
			{
				_dLayout.Unit = (NorteRo.DrvUserUnit)cboSelectUnits.SelectedIndex;
				ShowDeviceDimension();
			}
		}

		/// <summary>
		/// Writes the result back only when the dialog closes with OK. Margins reach _leftM and the
		/// others only through the Validating handlers, so this step uses whatever values were last
		/// validated.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) 
		{
			// A false result from the save would cancel the close and keep the dialog open.
			if(!e.Cancel && _isDefaultLayout && DialogResult == System.Windows.Forms.DialogResult.OK)
				e.Cancel = !SaveUserDefinedSettings();
			if(!e.Cancel && !_isDefaultLayout)
			{
				if (DialogResult == System.Windows.Forms.DialogResult.OK )
				{
					double temp;
                    long	old;
					bool changed = false;

					// The old dot value is converted the same way as on load, so an unedited
					// margin compares equal. Keeping the old dots then avoids round-trip loss: 151
					// dots at 300 gives 5033, and 5033 × 300 / 10000 gives 150.99, which would
					// truncate to 150.
					temp = (double)_pagelayoutChg.OldLeftM;
					temp *=10000.0/((double)_header.xResolution);
					old = (long)temp;

					// An edited margin is converted back to dots by margin × resolution / 10000,
					// truncated. For example, 5000 at 300 gives 150.
					if (_leftM != old)
					{
						changed = true;

						temp = (double)_leftM;
						temp *=((double)_header.xResolution)/10000;
						_pagelayoutChg.NewLeftM = (long)temp;
					}
					else
						_pagelayoutChg.NewLeftM = _pagelayoutChg.OldLeftM;

					temp = (double)_pagelayoutChg.OldRightM;
					temp *=10000.0/((double)_header.xResolution);
					old = (long)temp;

					if (_rightM != old)
					{
						changed = true;

						temp = (double)_rightM;
						temp *=((double)_header.xResolution)/10000;
						_pagelayoutChg.NewRightM = (long)temp;
					}
					else
						_pagelayoutChg.NewRightM = _pagelayoutChg.OldRightM;

					temp = (double)_pagelayoutChg.OldTopM;
					temp *=10000.0/((double)_header.yResolution);
					old = (long)temp;

					if (_topM != old)
					{
						changed = true;

						temp = (double)_topM;
						temp *=((double)_header.yResolution)/10000;
						_pagelayoutChg.NewTopM = (long)temp;
					}
					else
						_pagelayoutChg.NewTopM = _pagelayoutChg.OldTopM;

					temp = (double)_pagelayoutChg.OldBottomM;
					temp *=10000.0/((double)_header.yResolution);
					old = (long)temp;

					if (_bottomM != old)
					{
						changed = true;

						temp = (double)_bottomM;
						temp *=((double)_header.yResolution)/10000;
						_pagelayoutChg.NewBottomM = (long)temp;
					}
					else
						_pagelayoutChg.NewBottomM = _pagelayoutChg.OldBottomM;

					// The new flag always follows the checkbox state, and changed is raised only
					// when it differs from the header's old flag.
					_pagelayoutChg.NewbCentreMW = _bCentreMW;
					if(_bCentreMW)
					{
						if(_pagelayoutChg.OldbCentreMW != true )
						{
							changed = true;
							_pagelayoutChg.NewbCentreMW = true;
						}
					}
					else
					{
						if(_pagelayoutChg.OldbCentreMW != false)
						{
							changed = true;
							_pagelayoutChg.NewbCentreMW = false;
						}
					}

					_pagelayoutChg.NewbCentreML = _bCentreML;
					if(_bCentreML)
					{
						if(_pagelayoutChg.OldbCentreML != true )
						{
							changed = true;
							_pagelayoutChg.NewbCentreML = true;
						}
					}
					else
					{
						if(_pagelayoutChg.OldbCentreML != false)
						{
							changed = true;
							_pagelayoutChg.NewbCentreML = false;
						}
					}

					// Changed is only ever raised here, never cleared. Once a job has been edited,
					// later opens keep showing its new values.
					if(changed)
					{
						_pagelayoutChg.Changed = true;
					}
				}
			}

			base.OnClosing(e);
		}

		/// <summary>
		/// Always returns true, so the default-mode close is never cancelled.
		/// </summary>
		private bool SaveUserDefinedSettings() 
		{
			// whole numbers in the units chosen, as RpsFileTransferMgr reads them back
			NorteRo.DrvUserUnit unit = _dLayout.Unit;
			_userSetting.SelectUnits = (unit == NorteRo.DrvUserUnit.UnitMM)? DefaultSelectUnitMM : DefaultSelectUnitInches;
			_userSetting.CenterOnWidth = _bCentreMW;
			_userSetting.CenterOnHeight = _bCentreML;
			// Math.Round uses banker's rounding by default. For example, 6.35 mm saves as 6, 2.5
			// saves as 2, and 0.4 inch saves as 0.
			_userSetting.TopMargin = (int)Math.Round(PrintDriverObj.ToUserUnit(_topM, unit));
			_userSetting.BottomMargin = (int)Math.Round(PrintDriverObj.ToUserUnit(_bottomM, unit));
			_userSetting.LeftMargin = (int)Math.Round(PrintDriverObj.ToUserUnit(_leftM, unit));
			_userSetting.RightMargin = (int)Math.Round(PrintDriverObj.ToUserUnit(_rightM, unit));
            return true;
		}

		#endregion

		#region Margin: KeyPress, Validating, TextChanged
		/// <summary>
		/// These handlers also fire when code assigns Text, as ShowDeviceDimension does. A
		/// refreshed box is therefore reparsed the next time it validates.
		/// </summary>
		private void txtTopMargin_TextChanged(object sender, System.EventArgs e)
		{
			_topMChanged = true;
		}

		private void txtBottomMargin_TextChanged(object sender, System.EventArgs e)
		{
			_bottomMChanged = true;
		}

		private void txtLeftMargin_TextChanged(object sender, System.EventArgs e)
		{
			_leftMChanged = true;
		}

		private void txtRightMargin_TextChanged(object sender, System.EventArgs e)
		{
			_rightMChanged = true;
		}

		/// <summary>
		/// Lets through digits, control keys such as backspace, '.' and '-'. Pasted text is not
		/// filtered, and unparsable text becomes 0 in the Update*Margin methods.
		/// </summary>
		private void txtTopMargin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char c = e.KeyChar;
			e.Handled = !(char.IsDigit(c) || char.IsControl(c) || c == '.' || c == '-');
		}

		private void txtBottomMargin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char c = e.KeyChar;
			e.Handled = !(char.IsDigit(c) || char.IsControl(c) || c == '.' || c == '-');
		}

		private void txtLeftMargin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char c = e.KeyChar;
			e.Handled = !(char.IsDigit(c) || char.IsControl(c) || c == '.' || c == '-');
		}

		private void txtRightMargin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char c = e.KeyChar;
			e.Handled = !(char.IsDigit(c) || char.IsControl(c) || c == '.' || c == '-');
		}
        
		/// <summary>
		/// Runs when focus leaves the box. It does nothing unless the text changed since the last
		/// update.
		/// </summary>
		private void txtTopMargin_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!_topMChanged)
				return;

			UpdateTopMargin();
		}

		private void txtBottomMargin_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!_bottomMChanged)
				return;

			UpdateBottomMargin();
		}
		
		private void txtLeftMargin_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!_leftMChanged)
				return;

			UpdateLeftMargin();
			}

		private void txtRightMargin_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!_rightMChanged)
				return;

            UpdateRightMargin();
        }

		/// <summary>
		/// Parses the top box, stores it in internal units and redisplays it normalised. If the
		/// bottom box is computed in file mode, it is recalculated from the new top value.
		/// </summary>
		private void UpdateTopMargin()
		{
			double val;
            // Text that does not parse, such as "" or "1.2.3", counts as zero.
            try{
                val = double.Parse(txtTopMargin.Text);
            } catch {
			    val = 0;
            }

			long pos = PrintDriverObj.FromUserUnit(val, _dLayout.Unit);
			// Only the upper end is capped at 9990000. Negative values, which the '-' key allows,
			// pass through unchanged.
			if (pos > 9990000)
				pos = 9990000;

			_topM = (int)pos;

			// Normalises the text to two decimals in the current unit. This assignment raises
			// TextChanged again, which is why the flag is cleared only at the end.
			txtTopMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_topM, _dLayout.Unit));

			// The bottom margin is recomputed only where it is not editable, which is decided by
			// the device type in UpdateMarginStatus.
			if(!txtBottomMargin.Enabled && !_isDefaultLayout)
			{
				double temp = (double)_header.imageHeight;
					temp *=10000.0/((double)_header.yResolution);

				// Drum devices measure the vertical axis against media width, and other devices
				// measure it against media length, matching ShowDeviceDimension.
				if(PrintDriverObj.IsDrumDevice(_dLayout.dType))
				{
					double mW = 0;
					if(_dLayout.Unit == NorteRo.DrvUserUnit.UnitMM) 
						mW = double.Parse(txtMediaWidth.Text)/25.4;
					else
						mW = double.Parse(txtMediaWidth.Text);
					temp = mW*10000l - temp - _topM;
				}
				else
				{
					double mL = 0;
					if(_dLayout.Unit == NorteRo.DrvUserUnit.UnitMM) 
						mL = double.Parse(txtMediaLength.Text)/25.4;
					else
						mL = double.Parse(txtMediaLength.Text);
					temp = mL*10000l - temp - _topM;
				}

				txtBottomMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, _dLayout.Unit));
			}

			_topMChanged = false;
		}

		/// <summary>
		/// Has no companion to recompute, because a bottom box that can be typed into is never
		/// derived from the top margin.
		/// </summary>
		private void UpdateBottomMargin()
		{
			double val;
            try{
                val = double.Parse(txtBottomMargin.Text);
            } catch {
			    val = 0;
            }

			long pos = PrintDriverObj.FromUserUnit(val, _dLayout.Unit);
			if (pos > 9990000)
				pos = 9990000;

			_bottomM = (int)pos;

			txtBottomMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_bottomM, _dLayout.Unit));

			_bottomMChanged = false;
		}
		
		/// <summary>
		/// Mirrors UpdateTopMargin on the horizontal axis: it stores the left margin and, where the
		/// right box is disabled in file mode, recomputes the right margin.
		/// </summary>
		private void UpdateLeftMargin()
		{
			double val;
            try{
                val = double.Parse(txtLeftMargin.Text);
            } catch {
			    val = 0;
            }

			long pos = PrintDriverObj.FromUserUnit(val, _dLayout.Unit);
			if (pos > 9990000)
				pos = 9990000;

			_leftM = (int)pos;

			txtLeftMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_leftM, _dLayout.Unit));

			if(!txtRightMargin.Enabled && !_isDefaultLayout)
			{
                    double temp = (double)_header.imageWidth;
                    temp *= 10000.0 / ((double)_header.xResolution);

                    // Drum devices measure the horizontal axis against media length, and other
                    // devices measure it against media width.
                    if (PrintDriverObj.IsDrumDevice(_dLayout.dType))
                    {
                        double mL = 0;
                        if (_dLayout.Unit == NorteRo.DrvUserUnit.UnitMM)
                            mL = double.Parse(txtMediaLength.Text) / 25.4;
                        else
                            mL = double.Parse(txtMediaLength.Text);
                        temp = mL * 10000l - temp - _leftM;
                    }
                    else
                    {
                        double mW = 0;
                        if (_dLayout.Unit == NorteRo.DrvUserUnit.UnitMM)
                            mW = double.Parse(txtMediaWidth.Text) / 25.4;
                        else
                            mW = double.Parse(txtMediaWidth.Text);
                        temp = mW * 10000l - temp - _leftM;
                    }

				txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit((long)temp, _dLayout.Unit));
			}

			_leftMChanged = false;
		}

		/// <summary>
		/// Only stores and normalises the right margin. Nothing here is derived from it.
		/// </summary>
		private void UpdateRightMargin()
		{
			double val;
            try{
                val = double.Parse(txtRightMargin.Text);
            } catch {
			    val = 0;
            }

			long pos = PrintDriverObj.FromUserUnit(val, _dLayout.Unit);
			if (pos > 9990000)
				pos = 9990000;

			_rightM = (int)pos;

			txtRightMargin.Text = String.Format("{0:0.00}",PrintDriverObj.ToUserUnit(_rightM, _dLayout.Unit));

			_rightMChanged = false;
		}

		private void lblMediaWidth_Click(object sender, System.EventArgs e)
		{
		
		}
		#endregion
	}
}
