/*
 * Shows a borderless, topmost window centred on screen with the product name and
 * Application.ProductVersion, and closes it on the first 3000 ms timer tick at which the form is
 * enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// The start-up screen; it closes itself after a few seconds.
	/// </summary>
	public class SplashScreenForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Timer timerClose;
		private System.ComponentModel.IContainer components;

		public SplashScreenForm()
		{
			InitializeComponent();
			lblVersion.Text = "Version " + Application.ProductVersion;
		}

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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.timerClose = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProduct.Location = new System.Drawing.Point(16, 40);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(328, 36);
			this.lblProduct.Text = "Raster PrintStation 2";
			this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 88);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(328, 20);
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timerClose
			// 
			this.timerClose.Enabled = true;
			this.timerClose.Interval = 3000;
			this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
			// 
			// SplashScreenForm
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(360, 160);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblVersion,
																		  this.lblProduct});
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreenForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void timerClose_Tick(object sender, System.EventArgs e)
		{
			if (!Enabled)
				return;	// a modal dialog is up (Mono disables the other forms and ignores their Close): try again
			// Stopping the timer first keeps a later tick from calling Close a second time.
			timerClose.Enabled = false;
			Close();
		}
	}
}
