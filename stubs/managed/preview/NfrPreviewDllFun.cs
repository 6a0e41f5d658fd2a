// Stand-in for NfrPreviewDllFun (the NFR/PGB preview renderer DLL): plain, turns a region of the file's raster rows into a Bitmap.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Zalnoro.Rps2
{
	public class NfrPreviewDllFun
	{
		/// <summary>
		/// X, Y: the region's first pixel in the image; w, h: the bitmap's size; sScale: image pixels per bitmap pixel.
		/// </summary>
		public class PreviewParamEx
		{
			public int w, h, X, Y, RoamType, ColorType, sScale, bMultiThread, hdc;
			public string FilePath;
		}

		// the raster of a .pgb file starts after its header (see stubs/native/CslPGBFun.c)
		private const int PGB_HEADER_SIZE = 348;

		/// <summary>
		/// Preview of a .pgb file: rows of dataWidth bytes, numChannels channels of 1 or 8 bits.
		/// </summary>
		public static Bitmap Csl_PgbPreviewEx(PreviewParamEx param, string pgbPath)
		{
			PGBFileInfo.PGBFileHeader header = new PGBFileInfo(pgbPath).FileHeader;
			int channels = Math.Max(header.numChannels, 1);
			int depth = (header.dataWidth >= header.imageWidth * channels) ? 8 : 1;

			return RenderRaster(pgbPath, PGB_HEADER_SIZE, header.dataWidth, channels, depth, false,
				param.X, param.Y, param.w, param.h, param.sScale);
		}

		/// <summary>
		/// Samples every scale-th pixel of every scale-th row from (x, y) into a w x h bitmap.
		/// Rows hold the channels of each pixel in turn, depth bits each (MSB first); gray and CMYK are ink, RGB is light.
		/// </summary>
		internal static Bitmap RenderRaster(string path, long dataStart, int rowBytes, int channels, int depth, bool rgb,
			int x, int y, int w, int h, int scale)
		{
			if (scale < 1)
				scale = 1;
			Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			byte[] row = new byte[rowBytes];
			byte[] line = new byte[data.Stride];
			int[] s = new int[Math.Max(channels, 4)];
			int max = (1 << Math.Min(depth, 8)) - 1;

			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				for (int j = 0; j < h; j++)
				{
					fs.Seek(dataStart + (long)(y + j * scale) * rowBytes, SeekOrigin.Begin);
					fs.Read(row, 0, rowBytes);
					for (int i = 0; i < w; i++)
					{
						for (int c = 0; c < channels; c++)
						{
							long bit = ((long)(x + i * scale) * channels + c) * depth;
							int v = row[bit / 8];
							s[c] = (depth >= 8) ? v : ((v >> (int)(8 - depth - bit % 8)) & max) * 255 / max;
						}
						int r, g, b;
						if (rgb)
						{
							r = s[0]; g = s[1]; b = s[2];
						}
						else if (channels < 4)
						{
							r = g = b = 255 - s[0];
						}
						else
						{
							r = 255 - Math.Min(255, s[0] + s[3]);
							g = 255 - Math.Min(255, s[1] + s[3]);
							b = 255 - Math.Min(255, s[2] + s[3]);
						}
						line[i * 3] = (byte)b;
						line[i * 3 + 1] = (byte)g;
						line[i * 3 + 2] = (byte)r;
					}
					Marshal.Copy(line, 0, (IntPtr)((long)data.Scan0 + (long)j * data.Stride), data.Stride);
				}
			}
			bmp.UnlockBits(data);
			return bmp;
		}
	}
}
