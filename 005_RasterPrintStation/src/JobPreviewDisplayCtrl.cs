using System;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// JobPreviewDisplayCtrl: the preview surface; its owner paints it and takes its mouse and key events
	/// </summary>
	public class JobPreviewDisplayCtrl : System.Windows.Forms.Control
	{
		public JobPreviewDisplayCtrl()
		{
			// The owner draws everything in Paint; ResizeRedraw repaints on resize and Selectable
			// lets the control take focus.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			this.BackColor = System.Drawing.SystemColors.Window;
		}

		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Taking focus on click sends later key events to this control.
			this.Focus();
			base.OnMouseDown(e);
		}
	}
}
