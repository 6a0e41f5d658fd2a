/*
 * A modal form for adding or editing a file-transfer station. The user gives a station name, then
 * either an IP address and port or an existing output folder. The two radio buttons keep
 * _transferType in step and enable only the chosen group of controls. When the form closes with
 * OK, OnClosing runs ValidUserInputs and cancels the close on the first failed check, so the
 * dialog stays open until the input is valid or the user cancels. For an edit, the caller should
 * set StationName after construction, because that setter records the original name that the
 * duplicate check compares against.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace Zalnoro.Rps2
{
	public class FileTransferNameEditDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// The two values of _transferType and TransferType. Validation treats any value other than
        /// TRANSFER_TYPE_TCPIP as the folder case.
        /// </summary>
        public const int TRANSFER_TYPE_TCPIP = 0;
        public const int TRANSFER_TYPE_FOLDER = 1;
		private System.Windows.Forms.Label lblStationName;
		private System.Windows.Forms.TextBox txtStationName;
		private System.Windows.Forms.Label lblIpAddress;
		private System.Windows.Forms.TextBox txtIpAddress;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblPortNumber;
		private System.Windows.Forms.TextBox txtPortNumber;
        private System.Windows.Forms.RadioButton rbtnTcpIp;
        private System.Windows.Forms.RadioButton rbtnOutputFolder;
        private System.Windows.Forms.Button btnBrowseOutput;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.Label lblOutputFolder;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Other stations' entries, used only for the duplicate-name check. The foreach casts each
        /// element to FileTransferNameInfo, and a null list throws there when the check runs.
        /// </summary>
        ArrayList _TransferNameList = null;
		bool _bEdit = false;
		/// <summary>
		/// The name held when StationName was last set. In edit mode, an unchanged name skips the
		/// duplicate check.
		/// </summary>
		string _oName = null;
        int _transferType = 0;
        string _outFolder = "";

		public FileTransferNameEditDlg(ArrayList nameList, bool bEdit)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            _TransferNameList = nameList;
            _bEdit = bEdit;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblStationName = new System.Windows.Forms.Label();
            this.txtStationName = new System.Windows.Forms.TextBox();
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.txtIpAddress = new System.Windows.Forms.TextBox();
            this.lblPortNumber = new System.Windows.Forms.Label();
            this.txtPortNumber = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbtnTcpIp = new System.Windows.Forms.RadioButton();
            this.rbtnOutputFolder = new System.Windows.Forms.RadioButton();
            this.lblOutputFolder = new System.Windows.Forms.Label();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseOutput = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStationName
            // 
            this.lblStationName.Location = new System.Drawing.Point(8, 8);
            this.lblStationName.Name = "lblStationName";
            this.lblStationName.TabIndex = 0;
            this.lblStationName.Text = "Station Name:";
            // 
            // txtStationName
            // 
            this.txtStationName.Location = new System.Drawing.Point(112, 8);
            this.txtStationName.Name = "txtStationName";
            this.txtStationName.Size = new System.Drawing.Size(168, 20);
            this.txtStationName.TabIndex = 1;
            this.txtStationName.Text = "";
            // 
            // lblIpAddress
            // 
            this.lblIpAddress.Location = new System.Drawing.Point(24, 72);
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.Size = new System.Drawing.Size(88, 23);
            this.lblIpAddress.TabIndex = 3;
            this.lblIpAddress.Text = "IP Address:";
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.Location = new System.Drawing.Point(112, 72);
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.Size = new System.Drawing.Size(168, 20);
            this.txtIpAddress.TabIndex = 4;
            this.txtIpAddress.Text = "";
            this.txtIpAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIpAddress_KeyPress);
            // 
            // lblPortNumber
            // 
            this.lblPortNumber.Location = new System.Drawing.Point(24, 104);
            this.lblPortNumber.Name = "lblPortNumber";
            this.lblPortNumber.Size = new System.Drawing.Size(88, 23);
            this.lblPortNumber.TabIndex = 5;
            this.lblPortNumber.Text = "Port Number:";
            // 
            // txtPortNumber
            // 
            this.txtPortNumber.Location = new System.Drawing.Point(112, 104);
            this.txtPortNumber.Name = "txtPortNumber";
            this.txtPortNumber.Size = new System.Drawing.Size(168, 20);
            this.txtPortNumber.TabIndex = 6;
            this.txtPortNumber.Text = "";
            this.txtPortNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(160, 232);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(224, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            // 
            // rbtnTcpIp
            // 
            this.rbtnTcpIp.Location = new System.Drawing.Point(8, 40);
            this.rbtnTcpIp.Name = "rbtnTcpIp";
            this.rbtnTcpIp.TabIndex = 2;
            this.rbtnTcpIp.Text = "TCP/IP";
            this.rbtnTcpIp.CheckedChanged += new System.EventHandler(this.rbtnTcpIp_CheckedChanged);
            // 
            // rbtnOutputFolder
            // 
            this.rbtnOutputFolder.Location = new System.Drawing.Point(8, 136);
            this.rbtnOutputFolder.Name = "rbtnOutputFolder";
            this.rbtnOutputFolder.TabIndex = 7;
            this.rbtnOutputFolder.Text = "Output Folder";
            this.rbtnOutputFolder.CheckedChanged += new System.EventHandler(this.rbtnOutputFolder_CheckedChanged);
            // 
            // lblOutputFolder
            // 
            this.lblOutputFolder.Enabled = false;
            this.lblOutputFolder.Location = new System.Drawing.Point(24, 168);
            this.lblOutputFolder.Name = "lblOutputFolder";
            this.lblOutputFolder.Size = new System.Drawing.Size(88, 23);
            this.lblOutputFolder.TabIndex = 8;
            this.lblOutputFolder.Text = "Folder Path";
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Enabled = false;
            this.txtOutputFolder.Location = new System.Drawing.Point(112, 168);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(168, 20);
            this.txtOutputFolder.TabIndex = 9;
            this.txtOutputFolder.Text = "";
            // 
            // btnBrowseOutput
            // 
            this.btnBrowseOutput.Location = new System.Drawing.Point(224, 200);
            this.btnBrowseOutput.Name = "btnBrowseOutput";
            this.btnBrowseOutput.Size = new System.Drawing.Size(56, 20);
            this.btnBrowseOutput.TabIndex = 10;
            this.btnBrowseOutput.Text = "Browse";
            this.btnBrowseOutput.Click += new System.EventHandler(this.btnBrowseOutput_Click);
            // 
            // FileTransferNameEditDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 263);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.btnBrowseOutput,
            this.txtOutputFolder,
            this.lblOutputFolder,
            this.rbtnOutputFolder,
            this.rbtnTcpIp,
            this.btnCancel,
            this.btnOK,
            this.txtPortNumber,
            this.lblPortNumber,
            this.txtIpAddress,
            this.lblIpAddress,
            this.txtStationName,
            this.lblStationName});
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileTransferNameEditDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Transfer Name Edit";
            this.ResumeLayout(false);

        }
		#endregion

		public string StationName
		{
			get { return txtStationName.Text; }
			// _oName takes the text as the TextBox holds it after assignment, so later comparisons
			// with txtStationName.Text match exactly.
			set { txtStationName.Text = value;
				  _oName = txtStationName.Text;
			}
		}
		public string IpAddress
		{
			get { return txtIpAddress.Text; }
			set { txtIpAddress.Text = value; }
		}
		public string PortNumber
		{
			get { return txtPortNumber.Text; }
			set { txtPortNumber.Text = value; }
		}
        public int TransferType
        {
            get { return _transferType; }
            // Setting a radio button's Checked raises its CheckedChanged handler if the state
            // changes. That handler assigns _transferType again from the radio state and
            // re-enables the controls.
            set
            {
                _transferType = value;
                if (_transferType == TRANSFER_TYPE_FOLDER)
                    rbtnOutputFolder.Checked = true;
                else
                    rbtnTcpIp.Checked = true;
                EnableTransferTypeCtrl(_transferType);
            }
        }
        public string OutputFolder
        {
            // The value comes from the TextBox, so a path picked with Browse is returned even
            // though _outFolder is not updated by it.
            get { return txtOutputFolder.Text; }
            set { 
                _outFolder = value;
                txtOutputFolder.Text = _outFolder;
            }
        }
		private void txtIpAddress_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char ch = e.KeyChar;
            // Setting Handled drops the key. Digits, control keys such as Backspace, and '.' get
            // through. Only characters are filtered, so text like "1..2" can still be typed.
            e.Handled = (!char.IsDigit(ch) && !char.IsControl(ch) && !(ch == '.'));
        }

		private void txtPort_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char ch = e.KeyChar;
			// Only digits and control keys are accepted. No range check is made here or in
			// validation, which tests only for blank.
			e.Handled = (!char.IsDigit(ch) && !char.IsControl(ch));
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// btnOK carries DialogResult.OK, so pressing OK or Enter gets here with OK set. Cancel
			// and the close box skip validation.
			if(!e.Cancel && this.DialogResult == DialogResult.OK)
			{
				e.Cancel = !SaveSettings();
			}

			base.OnClosing (e);
		}

		/// <summary>
		/// Nothing is stored here. The result is just ValidUserInputs, and callers read the values
		/// back through the properties.
		/// </summary>
		private bool SaveSettings()
		{
			bool bValid = ValidUserInputs();

			if(bValid)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks run in order. The first failure shows a message, focuses the offending control
		/// and returns false. The TCP/IP case needs a non-blank address and port. The folder case
		/// needs a non-blank path that Directory.Exists confirms.
		/// </summary>
		private bool ValidUserInputs()
		{
			if(txtStationName.Text == "")
			{
				MessageBox.Show(this,"The station name cannot be blank!",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
				txtStationName.Focus();
				return false;
			}
            if (_transferType == TRANSFER_TYPE_TCPIP)
            {
                if (txtIpAddress.Text == "")
                {
                    MessageBox.Show(this, "The IP address cannot be blank!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtIpAddress.Focus();
                    return false;
                }
                if (txtPortNumber.Text == "")
                {
                    MessageBox.Show(this, "The port number cannot be blank!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtPortNumber.Focus();
                    return false;
                }
            }
            else
            {
                if (txtOutputFolder.Text == "")
                {
                    MessageBox.Show(this, "The Output Folder cannot be blank!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtOutputFolder.Focus();
                    return false;
                }
                if (!Directory.Exists(txtOutputFolder.Text))
                {
                    MessageBox.Show(this, "The Output Folder does not exist", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtOutputFolder.Focus();
                    return false;
                }
                _outFolder = txtOutputFolder.Text;
            }
            // The name check runs for new entries, or for edits whose name changed. Matching uses
            // case-sensitive string equality. For example, editing "A" and keeping "A" skips the
            // check, but renaming it to "B" while "B" is in the list fails.
            if(!_bEdit || _oName != txtStationName.Text)
			{
				bool bExisting = false;
                foreach (FileTransferNameInfo nameInfo in _TransferNameList)
				{
					if(nameInfo.StationName == txtStationName.Text)
					{
						bExisting = true;
						break;
					}
				}
				if(bExisting)
				{
					MessageBox.Show(this,"The station name is existing!",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
					txtStationName.Focus();
					return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Switching the selection fires both handlers, one for the button being unchecked and one
        /// for the button being checked. Both set the same final type.
        /// </summary>
        private void rbtnTcpIp_CheckedChanged(object sender, EventArgs e)
        {
            if(rbtnTcpIp.Checked)
                _transferType = TRANSFER_TYPE_TCPIP;
            else
                _transferType = TRANSFER_TYPE_FOLDER;
            EnableTransferTypeCtrl(_transferType);
        }

        private void rbtnOutputFolder_CheckedChanged(object sender, EventArgs e)
        {
            if(rbtnOutputFolder.Checked)
                _transferType = TRANSFER_TYPE_FOLDER;
            else
                _transferType = TRANSFER_TYPE_TCPIP;
            EnableTransferTypeCtrl(_transferType);
        }
        /// <summary>
        /// The enable state is read from the _transferType field, which every caller also passes as
        /// the argument. The folder type enables only the folder controls, and any other value
        /// enables only the address and port controls.
        /// </summary>
        private void EnableTransferTypeCtrl(int type)
        {
            bool bEnable = false;
            if (_transferType == TRANSFER_TYPE_FOLDER)
                bEnable = false;
            else
                bEnable = true;
            lblIpAddress.Enabled = bEnable;
            txtIpAddress.Enabled = bEnable;
            lblPortNumber.Enabled = bEnable;
            txtPortNumber.Enabled = bEnable;

            lblOutputFolder.Enabled = !bEnable;
            txtOutputFolder.Enabled = !bEnable;
            btnBrowseOutput.Enabled = !bEnable;
        }

        private void btnBrowseOutput_Click(object sender, EventArgs e)
        {
            BrowseFolder.DirectorySelect df = new BrowseFolder.DirectorySelect();
            // A cancelled browse leaves the current path unchanged.
            if (df.ShowDialog() == DialogResult.OK)
            {
                txtOutputFolder.Text = df.ReturnPath;
            }

        }

	}
}
