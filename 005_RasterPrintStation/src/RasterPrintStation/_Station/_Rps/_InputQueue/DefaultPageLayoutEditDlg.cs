using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// The default page layout of an input queue: centring and margins (whole mm or inches, in the units chosen)
	/// on the media of the output device. On OK the user defined setting is changed; InputQueueSetupDlg saves it.
	/// </summary>
	public class DefaultPageLayoutEditDlg : System.Windows.Forms.Form
	{
		private const string DefaultSelectUnitInches = "inches";
		private const string DefaultSelectUnitMM = "mm";

		private System.Windows.Forms.ComboBox cboSelectUnits;
		private System.Windows.Forms.TextBox txtMediaWidth;
		private System.Windows.Forms.TextBox txtMediaLength;
		private System.Windows.Forms.CheckBox chkCenterPageOnWidth;
		private System.Windows.Forms.CheckBox chkCenterPageOnLength;
		private System.Windows.Forms.TextBox txtTopMargin;
		private System.Windows.Forms.TextBox txtBottomMargin;
		private System.Windows.Forms.TextBox txtLeftMargin;
		private System.Windows.Forms.TextBox txtRightMargin;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private PrintDriverObj.DevicePageLayout _dLayout;
		private InputQueueUserDefinedSetting _userSetting;
		private NorteRo.DrvUserUnit _unit;

		public DefaultPageLayoutEditDlg(PrintDriverObj.DevicePageLayout dLayout, InputQueueUserDefinedSetting userSetting)
		{
			InitializeComponent();
			_dLayout = dLayout;
			_userSetting = userSetting;

			// the centring the device offers (as PageLayoutEditDlg)
			switch (_dLayout.dType)
			{
				case NorteRo.DrvDeviceType.MixedRollerSheet:
				case NorteRo.DrvDeviceType.Thermal:
				case NorteRo.DrvDeviceType.Capstan:
					break;
				case NorteRo.DrvDeviceType.Unknown:
					chkCenterPageOnLength.Enabled = false;
					break;
				default:
					chkCenterPageOnLength.Enabled = false;
					chkCenterPageOnWidth.Enabled = false;
					break;
			}
			chkCenterPageOnWidth.Checked = chkCenterPageOnWidth.Enabled && _userSetting.CenterOnWidth;
			chkCenterPageOnLength.Checked = chkCenterPageOnLength.Enabled && _userSetting.CenterOnHeight;

			txtTopMargin.Text = _userSetting.TopMargin.ToString();
			txtBottomMargin.Text = _userSetting.BottomMargin.ToString();
			txtLeftMargin.Text = _userSetting.LeftMargin.ToString();
			txtRightMargin.Text = _userSetting.RightMargin.ToString();

			_unit = (_userSetting.SelectUnits == DefaultSelectUnitMM) ? NorteRo.DrvUserUnit.UnitMM : NorteRo.DrvUserUnit.UnitInch;
			cboSelectUnits.Items.Add(DefaultSelectUnitMM);
			cboSelectUnits.Items.Add(DefaultSelectUnitInches);
			cboSelectUnits.SelectedIndex = (int)_unit;
			ShowMediaSize();
			UpdateMarginStatus();
		}

		private void InitializeComponent()
		{
			this.cboSelectUnits = new System.Windows.Forms.ComboBox();
			this.txtMediaWidth = new System.Windows.Forms.TextBox();
			this.txtMediaLength = new System.Windows.Forms.TextBox();
			this.chkCenterPageOnWidth = new System.Windows.Forms.CheckBox();
			this.chkCenterPageOnLength = new System.Windows.Forms.CheckBox();
			this.txtTopMargin = new System.Windows.Forms.TextBox();
			this.txtBottomMargin = new System.Windows.Forms.TextBox();
			this.txtLeftMargin = new System.Windows.Forms.TextBox();
			this.txtRightMargin = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();

			AddRow("Units:", this.cboSelectUnits, "cboSelectUnits", 16);
			this.cboSelectUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSelectUnits.SelectedIndexChanged += new System.EventHandler(this.cboSelectUnits_SelectedIndexChanged);
			AddRow("Media width:", this.txtMediaWidth, "txtMediaWidth", 44);
			this.txtMediaWidth.ReadOnly = true;
			AddRow("Media length:", this.txtMediaLength, "txtMediaLength", 72);
			this.txtMediaLength.ReadOnly = true;
			AddCheckBox(this.chkCenterPageOnWidth, "chkCenterPageOnWidth", "Centre page on media width", 100);
			AddCheckBox(this.chkCenterPageOnLength, "chkCenterPageOnLength", "Centre page on media length", 124);
			AddRow("Top margin:", this.txtTopMargin, "txtTopMargin", 152);
			AddRow("Bottom margin:", this.txtBottomMargin, "txtBottomMargin", 180);
			AddRow("Left margin:", this.txtLeftMargin, "txtLeftMargin", 208);
			AddRow("Right margin:", this.txtRightMargin, "txtRightMargin", 236);
			this.txtTopMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMargin_KeyPress);
			this.txtBottomMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMargin_KeyPress);
			this.txtLeftMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMargin_KeyPress);
			this.txtRightMargin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMargin_KeyPress);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(56, 20);
			this.btnOK.Text = "OK";
			this.Controls.Add(this.btnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(180, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(56, 20);
			this.btnCancel.Text = "Cancel";
			this.Controls.Add(this.btnCancel);
			// 
			// DefaultPageLayoutEditDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(252, 304);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DefaultPageLayoutEditDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Default Page Layout";
			this.ResumeLayout(false);
		}

		private void AddRow(string text, Control ctrl, string name, int y)
		{
			Label lbl = new Label();
			lbl.Location = new System.Drawing.Point(16, y + 3);
			lbl.Size = new System.Drawing.Size(116, 16);
			lbl.Text = text;
			ctrl.Location = new System.Drawing.Point(136, y);
			ctrl.Name = name;
			ctrl.Size = new System.Drawing.Size(100, 21);
			this.Controls.Add(lbl);
			this.Controls.Add(ctrl);
		}

		private void AddCheckBox(CheckBox chk, string name, string text, int y)
		{
			chk.Location = new System.Drawing.Point(16, y);
			chk.Name = name;
			chk.Size = new System.Drawing.Size(220, 20);
			chk.Text = text;
			chk.CheckedChanged += new System.EventHandler(this.chkCenterPage_CheckedChanged);
			this.Controls.Add(chk);
		}

		private void ShowMediaSize()
		{
			txtMediaWidth.Text = String.Format("{0:0.00}", PrintDriverObj.ToUserUnit(_dLayout.MediaWidth, _unit));
			txtMediaLength.Text = String.Format("{0:0.00}", PrintDriverObj.ToUserUnit(_dLayout.MediaLength, _unit));
		}

		// a page centred on the media has no margins across it
		private void UpdateMarginStatus()
		{
			txtLeftMargin.Enabled = !chkCenterPageOnWidth.Checked;
			txtRightMargin.Enabled = !chkCenterPageOnWidth.Checked;
			txtTopMargin.Enabled = !chkCenterPageOnLength.Checked;
			txtBottomMargin.Enabled = !chkCenterPageOnLength.Checked;
		}

		private int GetMargin(TextBox txtMargin)
		{
			int val;
			if (int.TryParse(txtMargin.Text, out val) == false)
				return 0;
			return val;
		}

		private void chkCenterPage_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateMarginStatus();
		}

		// the margins shown are converted to the units chosen
		private void cboSelectUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			NorteRo.DrvUserUnit unit = (NorteRo.DrvUserUnit)cboSelectUnits.SelectedIndex;
			if (unit == _unit)
				return;
			TextBox[] margins = { txtTopMargin, txtBottomMargin, txtLeftMargin, txtRightMargin };
			foreach (TextBox txtMargin in margins)
			{
				int val;
				if (int.TryParse(txtMargin.Text, out val))
					txtMargin.Text = Math.Round(PrintDriverObj.ToUserUnit(PrintDriverObj.FromUserUnit(val, _unit), unit)).ToString();
			}
			_unit = unit;
			ShowMediaSize();
		}

		private void txtMargin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char ch = e.KeyChar;
			e.Handled = !(char.IsDigit(ch) || char.IsControl(ch));
		}

		private bool SaveLayout()
		{
			int top = GetMargin(txtTopMargin);
			int bottom = GetMargin(txtBottomMargin);
			int left = GetMargin(txtLeftMargin);
			int right = GetMargin(txtRightMargin);

			// the margins used must leave room for the page on the device's media (a size of 0 is not known)
			int across = txtLeftMargin.Enabled ? left + right : 0;
			int along = txtTopMargin.Enabled ? top + bottom : 0;
			if ((_dLayout.MediaWidth > 0 && PrintDriverObj.FromUserUnit(across, _unit) >= _dLayout.MediaWidth) ||
				(_dLayout.MediaLength > 0 && PrintDriverObj.FromUserUnit(along, _unit) >= _dLayout.MediaLength))
			{
				MessageBox.Show(this, "The margins leave no room for the page on the media of the output device!",
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			_userSetting.SelectUnits = (_unit == NorteRo.DrvUserUnit.UnitMM) ? DefaultSelectUnitMM : DefaultSelectUnitInches;
			_userSetting.CenterOnWidth = chkCenterPageOnWidth.Checked;
			_userSetting.CenterOnHeight = chkCenterPageOnLength.Checked;
			_userSetting.TopMargin = top;
			_userSetting.BottomMargin = bottom;
			_userSetting.LeftMargin = left;
			_userSetting.RightMargin = right;
			return true;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if ((e.Cancel == false) && (this.DialogResult == System.Windows.Forms.DialogResult.OK))
			{
				e.Cancel = (SaveLayout() == false);
			}
			base.OnClosing(e);
		}
	}
}
