/*
 * Shows timestamped status messages in a read-only multiline text box and appends each one to a
 * log file. The constructor opens the log for appending, retries in the executable's folder if
 * that fails, and then writes the product version. When Rps2DonSec reports a dongle, it also
 * writes the serial and security numbers. Once the box passes 5000 lines, AddNewMessage trims it
 * back to the lines from index 4000 on. Dispose leaves the writer open, so CloseLogFile is what
 * releases it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Summary description for StatusMonitorViewCtrl.
	/// </summary>
	public class StatusMonitorViewCtrl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox txtStatusMonitor;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.IO.StreamWriter  _swLogFile = null;

		#region ===============================================================	Constructor/Destructor
		public StatusMonitorViewCtrl(string logFile)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// If opening the given path throws, the catch keeps only the file name and retries in
			// the executable's folder; a second failure propagates out of the constructor.
			try
			{
				if(_swLogFile == null) 
					_swLogFile = new StreamWriter(logFile, true);
			}
			catch
			{//C:\RPS300 으로 안잡히면 강제로 실행(exe path) 폴더에 잡힘 
				// For example, "D:\logs\rps.log" with the executable in "E:\app" becomes
				// "E:\app\rps.log".
				string exePath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
				string orgFile = System.IO.Path.GetFileName(logFile);

				logFile = exePath+"\\"+orgFile;
				if(_swLogFile == null) 
					_swLogFile = new StreamWriter(logFile, true);
			}
			
			// 프로그램 기동시의 Version Number를 출력 
			ShowApplicationInfo();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region ===============================================================	Component Designer generated code
		/// <summary> 
		/// Designer supported code
		/// </summary>
		private void InitializeComponent()
		{
			this.txtStatusMonitor = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtStatusMonitor
			// 
			this.txtStatusMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtStatusMonitor.MaxLength = 0;
			this.txtStatusMonitor.Multiline = true;
			this.txtStatusMonitor.Name = "txtStatusMonitor";
			this.txtStatusMonitor.ReadOnly = true;
			this.txtStatusMonitor.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtStatusMonitor.Size = new System.Drawing.Size(662, 488);
			this.txtStatusMonitor.TabIndex = 0;
			this.txtStatusMonitor.Text = "Raster PrintStation 2";
			// 
			// StatusMonitorViewCtrl
			// 
			this.Controls.Add(this.txtStatusMonitor);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "StatusMonitorViewCtrl";
			this.Size = new System.Drawing.Size(662, 488);
			this.ResumeLayout(false);

		}
		#endregion

		#region ===============================================================	Private Function
		private void ShowApplicationInfo()
		{
			ResourceManager m_Rm;
			m_Rm  = new ResourceManager("Zalnoro.Rps2._UserControl.StatusMonitorViewCtrlString", typeof(StatusMonitorViewCtrl).Assembly);

			string disp = "";

			// Clears the designer's default text so the display starts with the version line.
			txtStatusMonitor.Text = "";

			disp = "Raster PrintStation 2 ("+ Application.ProductVersion+")";
			AddNewMessage(disp);

			if(Rps2DonSec.IsDongleExist())
			{
				disp = m_Rm.GetString("SERIAL_NUM_STR") + Rps2DonSec.GetSerialNum().ToString();
				AddNewMessage(disp);
			
				disp = m_Rm.GetString("SECURITY_NUM_STR") + Rps2DonSec.GetSecurityNum().ToString();
				AddNewMessage(disp);	

				if(Rps2DonSec.IsDemoDongle())
				{
					disp = "DEMO VERSION - NOT FOR SALE!";
					AddNewMessage(disp);
				}
			}					       
		}
		#endregion

		#region ===============================================================	Public Function
		public void AddNewMessage(string msg)
		{
			//자동으로 앞에 시간을 붙여준다.
			//자동으로 뒤에 개행을 붙여준다.
			//자동으로 Save한다.

			//미리 Scroll 를 down 한채로 둔다.
		
			//Clear				      
			if(txtStatusMonitor.Lines.Length > 5000)
			{
				// The check runs before appending, so the box can briefly hold just over 5000
				// lines.
				RemoveOldLogMessage();
			}

			//Content
			string text;
			// DateTime.Now.ToString uses the current culture's format, so the timestamp layout
			// follows system settings.
			text = "[ "+ DateTime.Now.ToString() + " ]   "+ msg + Environment.NewLine;

			//Display
			TextBoxAppend(text);

			//Log file
			if(this._swLogFile != null) 
				this._swLogFile.Write(text);
		}

		public void AddNewBlankLine()
		{
			// The blank line goes only to the display, not to the log file.
			TextBoxAppend(Environment.NewLine);
		}

		private void TextBoxAppend(string message)
		{
			// Placing an empty selection at the end and replacing it appends text without
			// reassigning the whole Text property.
			this.txtStatusMonitor.SelectionStart = this.txtStatusMonitor.Text.Length;
			this.txtStatusMonitor.SelectionLength = 0;

			this.txtStatusMonitor.SelectedText = message;	
		}

		private void SetStatusText(string message)
		{
			if (this.txtStatusMonitor.InvokeRequired)
			{
				// Calls from a non-UI thread return here, and their message is dropped.
				return;
			}
			this.txtStatusMonitor.SelectionStart = this.txtStatusMonitor.Text.Length;
			this.txtStatusMonitor.SelectionLength = 0;
			this.txtStatusMonitor.SelectedText = message;
		}

		private void RemoveOldLogMessage()
		{
			Array logLines = txtStatusMonitor.Lines;

			// With 5001 lines, indices 4000 to 5000 are copied back, so about 1000 lines remain.
			int i = 4000;
			string logLine = "";

			txtStatusMonitor.Clear();

			if(logLines.Length >= i)
			{				
				for(int j=i;j<logLines.Length;j++)
				{
					if(j == (logLines.Length - 1))
					{
						// The last element is empty because every message ends in a newline, and
						// skipping it prevents an extra blank line.
						if(((string)logLines.GetValue(j)) == "")
							return;
					}					
					logLine = (string)logLines.GetValue(j) + Environment.NewLine;

					TextBoxAppend(logLine);					
				}
			}
		}

		public void CloseLogFile()
		{
			if(_swLogFile != null)
			{
				this._swLogFile.Close();
				// After this, AddNewMessage skips file writes, and a second call does nothing.
				this._swLogFile = null;
			}
		}

		public void ReloadControlString()
		{
			//폼에 있는 문자열 업데이트
			this.ChangeStringOfInitializeComponent();
		}

		private void ChangeStringOfInitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(StatusMonitorViewCtrl)); 
		}
		#endregion
	}
}
