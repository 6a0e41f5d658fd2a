using System;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// JobPreviewThumbnailDlg: holds the event data of a coordinate picked in a preview overview
	/// </summary>
	public class JobPreviewThumbnailDlg
	{
		/// <summary>
		/// Event data for the reduced preview's coordinate event. X and Y are full-resolution image
		/// pixels; JobPreviewDlg clamps them.
		/// </summary>
		public class PreviewCoordinateChangeEventArgs : EventArgs
		{
			public int X;				// image pixel
			public int Y;
			public bool Center;			// true: the point becomes the view's centre, false: its top left

			public PreviewCoordinateChangeEventArgs(int x, int y, bool center)
			{
				X = x;
				Y = y;
				Center = center;
			}
		}
	}
}
