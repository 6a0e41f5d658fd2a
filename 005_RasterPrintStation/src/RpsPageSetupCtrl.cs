using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
//----------- Driver Interface
using Zalnoro.Rps2.NorteRo;            //C_PS_Printer, C_SoftPanel 
using Zalnoro.Rps2.CslRps2Sec;


namespace Zalnoro.Rps2
{
	/// <summary>
	/// Summary description for RpsPageSetupCtrl.
	/// </summary>
	public class RpsPageSetupCtrl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RpsPageSetupCtrl()
		{
			//-------- Page Setup Control Style -----
			// to avoid flicker (dotted line flicker)
			InitializeComponent();
			// UserPaint with AllPaintingInWmPaint skips the separate background erase, and
			// DoubleBuffer paints off-screen. The dialog calls Refresh on every mouse move during
			// a crop drag, so without these the preview and dashed lines would flash.
			this.SetStyle(ControlStyles.UserPaint |
						  ControlStyles.AllPaintingInWmPaint |
						  ControlStyles.DoubleBuffer, true);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "RpsPageSetupCtrl";
		}
		#endregion
	}


	
}
