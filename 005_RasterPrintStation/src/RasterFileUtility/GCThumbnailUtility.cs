using System;
using System.Drawing;
using System.IO;

namespace Zalnoro.RasterFileUtility
{
	/// <summary>
	/// Thumbnails of raster job files.
	/// </summary>
	public class GCThumbnailUtility
	{
		/// <summary>
		/// The thumbnail stored at ThumbNailPtr of the first file (the job's first page); null if there is none.
		/// </summary>
		public static Image GetThumbnailFromFiles(string[] files)
		{
			GCRasterFileHeader header = GCRasterFileHeader.ReadRasterFileHeader(files[0]);
			if (header == null || header.ThumbNailPtr == 0)
				return null;

			byte[] buf;
			using (FileStream fs = new FileStream(files[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				buf = new byte[fs.Length - header.ThumbNailPtr];
				fs.Seek(header.ThumbNailPtr, SeekOrigin.Begin);
				fs.Read(buf, 0, buf.Length);
			}
			return Image.FromStream(new MemoryStream(buf));
		}
	}
}
