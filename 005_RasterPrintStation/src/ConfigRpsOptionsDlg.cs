/*
 * Presents two checkboxes that stand for integer input settings, which callers set before showing
 * the dialog and read back after it closes. SuspendInput is inverted against its box, and
 * InputPriority keeps the last nonzero level it was given.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Summary description for ConfigRpsOptionsDlg.
	/// </summary>
	public class ConfigRpsOptionsDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkSimuInputOutput;
		private System.Windows.Forms.CheckBox chkLowPriorityInput;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ConfigRpsOptionsDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            _suspend = 0;
            _priority = 0;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.chkSimuInputOutput = new System.Windows.Forms.CheckBox();
            this.chkLowPriorityInput = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkSimuInputOutput
            // 
            this.chkSimuInputOutput.Location = new System.Drawing.Point(16, 16);
            this.chkSimuInputOutput.Name = "chkSimuInputOutput";
            this.chkSimuInputOutput.Size = new System.Drawing.Size(304, 24);
            this.chkSimuInputOutput.TabIndex = 0;
            this.chkSimuInputOutput.Text = "Allow input process simultaneously during output";
            // 
            // chkLowPriorityInput
            // 
            this.chkLowPriorityInput.Location = new System.Drawing.Point(16, 48);
            this.chkLowPriorityInput.Name = "chkLowPriorityInput";
            this.chkLowPriorityInput.Size = new System.Drawing.Size(304, 24);
            this.chkLowPriorityInput.TabIndex = 1;
            this.chkLowPriorityInput.Text = "Set lower priority for input process";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(200, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(264, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // ConfigRpsOptionsDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 111);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnCancel,
                                                                          this.btnOK,
                                                                          this.chkLowPriorityInput,
                                                                          this.chkSimuInputOutput});
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigRpsOptionsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Config Rps Options";
            this.ResumeLayout(false);

        }
		#endregion

		#region property
		/// <summary>
		/// Any nonzero value clears the box and the getter reads only the box, so setting 5 reads
		/// back as 1.
		/// </summary>
		public int SuspendInput
		{
			get
			{
				if (chkSimuInputOutput.Checked == true)
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}

			set 
			{
				_suspend = value;

				if (_suspend != 0)
				{
					chkSimuInputOutput.Checked = false;
				}
				else
				{
					chkSimuInputOutput.Checked = true;
				}
			}
		}

		/// <summary>
		/// Returns 0 when unchecked whatever level is stored, so a level is reported only while the
		/// box is checked.
		/// </summary>
		public int InputPriority
		{
			get
			{
				int ret;
				if (chkLowPriorityInput.Checked == true)
				{
                    // A box checked after setting 0 has no stored level, so 1 is stored and
                    // returned; setting 3 and leaving it checked returns 3.
                    if (_priority == 0)
                    {
                        _priority = 1;
                    }
					ret = _priority;
				}
				else
				{
					ret = 0;
				}

				return ret;
			}

			set 
			{
                _priority = value;
				if (_priority != 0)
				{
					chkLowPriorityInput.Checked = true;
				}
				else
				{
					chkLowPriorityInput.Checked = false;
				}
			}
		}
		#endregion

        private int _suspend;
        private int _priority;
	}
}
