// Stand-in for the third-party UtilityLibrary.WinControls.ProgressBarEx: a plain bar filled up to Value.
using System.Drawing;
using System.Windows.Forms;

namespace UtilityLibrary.WinControls
{
	public class ProgressBarEx : Control
	{
		private int _min = 0, _max = 100, _value = 0;

		public ProgressBarEx()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackgroundColor = SystemColors.Control;
			ForegroundColor = SystemColors.Highlight;
			BorderColor = SystemColors.ControlDark;
		}

		public Bitmap BackgroundBitmap { get; set; }
		public Color BackgroundColor { get; set; }
		public Border3DStyle Border3D { get; set; }
		public Color BorderColor { get; set; }
		public bool EnableBorder3D { get; set; }
		public Bitmap ForegroundBitmap { get; set; }
		public Color ForegroundColor { get; set; }
		public Color GradientEndColor { get; set; }
		public Color GradientMiddleColor { get; set; }
		public Color GradientStartColor { get; set; }
		public Color ProgressTextColor { get; set; }
		public Color ProgressTextHiglightColor { get; set; }
		public bool ShowProgressText { get; set; }
		public bool Smooth { get; set; }
		public int Step { get; set; }

		public int Minimum { get { return _min; } set { _min = value; Invalidate(); } }
		public int Maximum { get { return _max; } set { _max = value; Invalidate(); } }
		public int Value { get { return _value; } set { _value = value; Invalidate(); } }

		/// <summary>
		/// This stub paints only a solid bar and a border: the bitmaps, gradient colours and text
		/// colours are stored but never drawn, and no progress text appears even when
		/// ShowProgressText is true, unlike the library control.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			using (Brush b = new SolidBrush(BackgroundColor))
				e.Graphics.FillRectangle(b, r);
			if (_max > _min && _value > _min)
			{
				Rectangle bar = new Rectangle(r.X, r.Y, r.Width * (System.Math.Min(_value, _max) - _min) / (_max - _min), r.Height);
				using (Brush b = new SolidBrush(ForegroundColor))
					e.Graphics.FillRectangle(b, bar);
			}
			if (EnableBorder3D)
				ControlPaint.DrawBorder3D(e.Graphics, r, Border3D);
			else
				ControlPaint.DrawBorder(e.Graphics, r, BorderColor, ButtonBorderStyle.Solid);
		}
	}
}
