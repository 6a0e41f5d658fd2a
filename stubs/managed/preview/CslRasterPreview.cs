// Stand-in for CslRasterPreview (GCRasterPreview, the .ras (NFR) raster preview engine): plain, renders the first file's raster through NfrPreviewDllFun.
using System;
using System.Collections;
using System.Drawing;
using Zalnoro.RasterFileUtility;
using Zalnoro.Rps2;

namespace CslRasterPreview
{
	/// <summary>
	/// X, Y: the region's first pixel in the image; W, H: the bitmap's size; ReduceScale: image pixels per bitmap pixel.
	/// </summary>
	public class PreviewParamExMc
	{
		public int hDisplayDC, ColorType, X, Y, W, H, ReducedRoamType, ReduceScale;
		public string FullPath;
		public bool bMultiThread;
	}

	public class GCRasterPreview
	{
		// channels and bits per channel of RasterFileInfo.RASTER_CMYKcontone .. RASTER_PGBhalftone
		private static readonly int[] Channels = { 4, 4, 1, 1, 3, 3 };
		private static readonly int[] Depths = { 8, 1, 8, 1, 8, 1 };

		private PreviewParamExMc _param;
		private string _fileName;
		private Bitmap _bmp;

		public bool CreateCPViewObjectEx(PreviewParamExMc param, int numFiles, ArrayList files)
		{
			_param = param;
			_fileName = (numFiles > 0) ? (string)files[0] : null;
			return _fileName != null && GCRasterFileHeader.ReadRasterFileHeader(_fileName) != null;
		}

		public void AddPreviewColor(int color)
		{
		}

		/// <summary>
		/// Renders the raster; rows of (imageWidth * channels * depth + 7) / 8 bytes after the config block.
		/// </summary>
		public bool StartPreviewEx()
		{
			GCRasterFileHeader header = new GCRasterFileHeader(_fileName);
			int type = header.RasterColorType;
			int channels, depth;
			bool rgb;
			if (type == RasterFileInfo.RASTER_General)
			{
				channels = header.NewPageHeaderInfo.NumChannels;
				depth = header.NewPageHeaderInfo.RasterDepth;
				rgb = header.NewPageHeaderInfo.ColorantFamily == "DeviceRGB";
			}
			else
			{
				channels = Channels[type];
				depth = Depths[type];
				rgb = type >= RasterFileInfo.RASTER_RGBcontone;
			}
			long dataStart = (header.dataPtr == 0) ? GCRasterFileHeader.HEADER_SIZE : header.dataPtr + header.dataSize;

			_bmp = NfrPreviewDllFun.RenderRaster(_fileName, dataStart, (header.imageWidth * channels * depth + 7) / 8,
				channels, depth, rgb, _param.X, _param.Y, _param.W, _param.H, _param.ReduceScale);
			return true;
		}

		public Bitmap CheckPreviewReadyEx()
		{
			return _bmp;
		}

		public void ClosePreviewObjectEx()
		{
		}
	}
}
