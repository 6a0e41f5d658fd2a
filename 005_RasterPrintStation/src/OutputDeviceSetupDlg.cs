/*
 * Lets the user pick an output driver file and device and edit the station's general settings,
 * then saves them on OK. The constructor loads General.cfg and OutputDev.cfg, or defaults when a
 * file is missing, fills the fields, and lists driver files so that cboDriver and _driverPaths
 * share indices. Choosing a driver reopens the single shared _driver and refills the device list.
 * The Options dialog only changes two in-memory thread settings. OK writes both configs and those
 * two settings to decomcfg.ini, and closing the form closes the driver.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FileFormatConvertDLL;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Setup > Output Device: the driver file under Devices, its device, and the station's general settings.
	/// On OK, General.cfg and OutputDev.cfg are saved.
	/// </summary>
	public class OutputDeviceSetupDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox cboDriver;
		private System.Windows.Forms.ComboBox cboDevice;
		private System.Windows.Forms.TextBox txtStationName;
		private System.Windows.Forms.TextBox txtHeldFolder;
		private System.Windows.Forms.ComboBox cboDeleteMode;
		private System.Windows.Forms.CheckBox chkDisableOP;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOptions;

		private ApplicationConfig _appCfg;
		private PrintDriverObj _driver;
		/// <summary>
		/// Full paths of the driver files, in the same order as cboDriver.Items, so that
		/// SelectedIndex finds the path of the chosen name; the list is not sorted, which keeps the
		/// two in step.
		/// </summary>
		private ArrayList _driverPaths = new ArrayList();
		private PrintDriverObj.GeneralConfig _generalConfig;
		private PrintDriverObj.OutputDeviceConfig _outputDevConfig;
		/// <summary>
		/// Field initializers run before the constructor, so both values start as the conversion
		/// engine's current settings; only btnOptions_Click changes them, and btnOK_Click writes
		/// them out.
		/// </summary>
		private int _suspendInput = FileFormatConvertDll.GetFileConvertThreadSuspend();
		private int _inputPriority = FileFormatConvertDll.GetFileConvertThreadPriority();

		public OutputDeviceSetupDlg(ApplicationConfig appCfg, bool bColorExpress)
		{
			InitializeComponent();
			_appCfg = appCfg;
			_driver = new PrintDriverObj(0, 1, bColorExpress);

			// The loaded or default configs are kept and edited in place, and btnOK_Click saves
			// these same objects.
			if (File.Exists(appCfg.GetConfigStationGeneral()))
				_generalConfig = Rps2XmlFunction.LoadXmlGeneralConfig(appCfg.GetConfigStationGeneral());
			else
				_generalConfig = PrintDriverObj.MakeGeneralDefault(appCfg);
			if (File.Exists(appCfg.GetConfigStationOutput()))
				_outputDevConfig = Rps2XmlFunction.LoadXmlOutputDeviceConfig(appCfg.GetConfigStationOutput());
			else
				_outputDevConfig = PrintDriverObj.MakeOutputDeviceDefault(appCfg);

			txtStationName.Text = _generalConfig.StationName;
			txtHeldFolder.Text = _generalConfig.HeldFolder;
			// DeleteMode is used directly as an index into the three items added in
			// InitializeComponent: 0 Never, 1 When necessary, 2 Always.
			cboDeleteMode.SelectedIndex = _generalConfig.DeleteMode;
			chkDisableOP.Checked = _generalConfig.bDisableOPWhenJobCancel;

			// driver files in Devices and its sub folders (no .I32 drivers for Color Express)
			DirectoryInfo driversDi = new DirectoryInfo(appCfg.GetAppDevicesFolder());
			ArrayList files = new ArrayList(driversDi.GetFiles());
			// Only the direct subfolders are searched, not deeper levels.
			foreach (DirectoryInfo di in driversDi.GetDirectories())
				files.AddRange(di.GetFiles());
			foreach (FileInfo fi in files)
			{
				// ToUpper makes the extension test case-insensitive, so ".prt" also matches.
				if (fi.Extension.ToUpper() == ".PRT" || (fi.Extension.ToUpper() == ".I32" && !bColorExpress))
				{
					cboDriver.Items.Add(fi.Name);
					_driverPaths.Add(fi.FullName);
				}
			}
			// Setting SelectedIndex fires cboDriver_SelectedIndexChanged, which opens that driver.
			// If the saved driver is at index 2, Max(2, 0) gives 2; if it is not found, Max(-1, 0)
			// gives the first driver; if there are no drivers, Max(-1, -1) leaves nothing
			// selected.
			cboDriver.SelectedIndex = Math.Max(cboDriver.Items.IndexOf(_outputDevConfig.DriverName), cboDriver.Items.Count > 0 ? 0 : -1);
		}

		private void InitializeComponent()
		{
			this.cboDriver = new System.Windows.Forms.ComboBox();
			this.cboDevice = new System.Windows.Forms.ComboBox();
			this.txtStationName = new System.Windows.Forms.TextBox();
			this.txtHeldFolder = new System.Windows.Forms.TextBox();
			this.cboDeleteMode = new System.Windows.Forms.ComboBox();
			this.chkDisableOP = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOptions = new System.Windows.Forms.Button();
			this.SuspendLayout();

			AddRow("Output driver:", this.cboDriver, "cboDriver", 16);
			AddRow("Output device:", this.cboDevice, "cboDevice", 44);
			AddRow("Station name:", this.txtStationName, "txtStationName", 80);
			AddRow("Held folder:", this.txtHeldFolder, "txtHeldFolder", 108);
			AddRow("Delete printed jobs:", this.cboDeleteMode, "cboDeleteMode", 136);
			this.cboDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDriver.SelectedIndexChanged += new System.EventHandler(this.cboDriver_SelectedIndexChanged);
			this.cboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDeleteMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDeleteMode.Items.AddRange(new object[] { "Never", "When necessary", "Always" });
			// 
			// chkDisableOP
			// 
			this.chkDisableOP.Location = new System.Drawing.Point(136, 164);
			this.chkDisableOP.Name = "chkDisableOP";
			this.chkDisableOP.Size = new System.Drawing.Size(240, 24);
			this.chkDisableOP.Text = "Disable output when a job is cancelled";
			this.Controls.Add(this.chkDisableOP);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(256, 200);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(56, 20);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Controls.Add(this.btnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(320, 200);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(56, 20);
			this.btnCancel.Text = "Cancel";
			this.Controls.Add(this.btnCancel);
			// 
			// btnOptions
			// 
			this.btnOptions.Location = new System.Drawing.Point(16, 200);
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.Size = new System.Drawing.Size(80, 20);
			this.btnOptions.Text = "Options...";
			this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
			this.Controls.Add(this.btnOptions);
			// 
			// OutputDeviceSetupDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(390, 232);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OutputDeviceSetupDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Output Device Setup";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Places a label at x 16 and its control at x 136 on the same row; the label is 3 pixels
		/// lower so it lines up with the 21-pixel-high control.
		/// </summary>
		private void AddRow(string text, Control ctrl, string name, int y)
		{
			Label lbl = new Label();
			lbl.Location = new System.Drawing.Point(16, y + 3);
			lbl.Size = new System.Drawing.Size(116, 16);
			lbl.Text = text;
			ctrl.Location = new System.Drawing.Point(136, y);
			ctrl.Name = name;
			ctrl.Size = new System.Drawing.Size(240, 21);
			this.Controls.Add(lbl);
			this.Controls.Add(ctrl);
		}

		// the folder of a driver file: where its plugin is looked for
		public static string GetPlgPathFromDriverPath(string driverPath, string driverName)
		{
			// Cuts the file name off the end of the full path and keeps the trailing separator:
			// "C:\App\Devices\X\a.prt" with "a.prt" gives "C:\App\Devices\X\".
			return driverPath.Substring(0, driverPath.Length - driverName.Length);
		}

		// open the chosen driver and list its devices
		private void cboDriver_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string driverName = (string)cboDriver.SelectedItem;
			string driverPath = (string)_driverPaths[cboDriver.SelectedIndex];

			// The one _driver object is reused, so the previous driver is closed before another is
			// opened.
			_driver.CloseDriver();
			cboDevice.Items.Clear();
			if (_driver.CreateDriver(driverName, _appCfg.GetApplicationFolder() + "\\", GetPlgPathFromDriverPath(driverPath, driverName),
				_generalConfig.PrintBuffer, _generalConfig.BandSize, null))
			{
				// The device list ends at the first index where GetDeviceName returns an empty
				// string.
				for (int i = 0; _driver.GetDeviceName(i) != ""; i++)
					cboDevice.Items.Add(_driver.GetDeviceName(i));
				cboDevice.SelectedItem = _driver.GetCurDeviceName();
			}
		}

		// the input options of the file format engine (decomcfg.ini), which the main window reads after OK
		private void btnOptions_Click(object sender, System.EventArgs e)
		{
			// The Options dialog gets copies of the two values, and they are taken back only on
			// its OK; nothing is written until this dialog's OK.
			using (ConfigRpsOptionsDlg dlg = new ConfigRpsOptionsDlg())
			{
				dlg.SuspendInput = _suspendInput;
				dlg.InputPriority = _inputPriority;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					_suspendInput = dlg.SuspendInput;
					_inputPriority = dlg.InputPriority;
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// With no driver selected, the output device config is saved unchanged. CassetteWidth
			// is updated only when the driver is ready and a device is named.
			if (cboDriver.SelectedIndex >= 0)
			{
				_outputDevConfig.DriverName = (string)cboDriver.SelectedItem;
				_outputDevConfig.DriverFullPath = (string)_driverPaths[cboDriver.SelectedIndex];
				_outputDevConfig.DeviceName = cboDevice.Text;
				if (_driver.IsDriverReady() && cboDevice.Text != "")
				{
					// The device is set first so that DeviceMediaLayout gives the media width of
					// the chosen device.
					_driver.SetCurDeviceName(cboDevice.Text);
					_outputDevConfig.CassetteWidth = _driver.DeviceMediaLayout.MediaWidth;
				}
			}
			_generalConfig.StationName = txtStationName.Text;
			_generalConfig.HeldFolder = txtHeldFolder.Text;
			_generalConfig.DeleteMode = cboDeleteMode.SelectedIndex;
			_generalConfig.bDisableOPWhenJobCancel = chkDisableOP.Checked;

			Rps2XmlFunction.SaveXmlGeneralConfig(_appCfg.GetConfigStationGeneral(), _generalConfig);
			Rps2XmlFunction.SaveXmlOutputDeviceConfig(_appCfg.GetConfigStationOutput(), _outputDevConfig);
			// Both thread settings go to the [Config] section of decomcfg.ini in the application
			// folder; because btnOK has DialogResult OK, the form closes after this handler.
			WinAPIFun.WritePrivateProfileString("Config", "SuspendThreadMode", _suspendInput.ToString(), _appCfg.GetApplicationFolder() + "\\decomcfg.ini");
			WinAPIFun.WritePrivateProfileString("Config", "PriThreadMode", _inputPriority.ToString(), _appCfg.GetApplicationFolder() + "\\decomcfg.ini");
		}

		protected override void OnClosed(System.EventArgs e)
		{
			// Closes the driver on both OK and Cancel.
			_driver.CloseDriver();
			base.OnClosed(e);
		}
	}
}
