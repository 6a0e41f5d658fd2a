using System;
using System.IO;
using System.Text;

namespace Zalnoro.RasterFileUtility
{
	/// <summary>
	/// Header of a raster job file (.ras, "NFR"). Layout, little-endian, strings UTF-8 padded with NUL:
	///   0 "NFR\0" | 4 jobName[256] | 260 Username[64] | 324 colorName[32]
	///   356.. int32 each: imageWidth, imageHeight (pixels), xResolution, yResolution (dpi), pageNumber, noCopies,
	///     compress (CompressionMethods), RasterColorType (RasterFileInfo.RASTER_*), imageNegate, imageMirror (0/1),
	///     exposure, dataSize, dataPtr, ThumbNailPtr, topMargin, bottomMargin, leftMargin, rightMargin (pixels),
	///     centrePageOnMedia, centrePageOnMediaLength (0/1), mediaWidth, mediaHeight (pixels, 0 = not set)
	///   444 ColorantFamily[32] ("DeviceGray", "DeviceCMYK", "DeviceRGB"), 476 RasterDepth (bits), 480 NumChannels
	///   484 the device config block: dataSize bytes at dataPtr (484), both 0 when there is none
	///   then the raster: imageHeight rows as RasterColorType and compress give them, up to ThumbNailPtr
	///   ThumbNailPtr: the thumbnail, an image file (PNG) up to the end of the file
	/// </summary>
	public class GCRasterFileHeader
	{
		public const int HEADER_SIZE = 484;

		public string jobName;
		public string Username;
		public string colorName;
		public int imageWidth;
		public int imageHeight;
		public int xResolution;
		public int yResolution;
		public int pageNumber;
		public int noCopies;
		public int compress;
		public int RasterColorType;
		public int imageNegate;
		public int imageMirror;
		public int exposure;
		public int dataSize;
		public int dataPtr;
		public int ThumbNailPtr;
		public int topMargin;
		public int bottomMargin;
		public int leftMargin;
		public int rightMargin;
		public int centrePageOnMedia;
		public int centrePageOnMediaLength;
		public int mediaWidth;
		public int mediaHeight;
		public GCNewPageHeaderInfo NewPageHeaderInfo = new GCNewPageHeaderInfo();

		private string _filePath;

		/// <summary>
		/// Reads the header of a raster file; throws if the file is not a raster file.
		/// </summary>
		public GCRasterFileHeader(string filePath)
		{
			_filePath = filePath;
			byte[] buf = new byte[HEADER_SIZE];
			using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				if (fs.Read(buf, 0, HEADER_SIZE) != HEADER_SIZE || Encoding.ASCII.GetString(buf, 0, 4) != "NFR\0")
					throw new InvalidDataException(filePath + " is not a raster file");
			}

			BinaryReader r = new BinaryReader(new MemoryStream(buf, 4, HEADER_SIZE - 4));
			jobName = ReadString(r, 256);
			Username = ReadString(r, 64);
			colorName = ReadString(r, 32);
			imageWidth = r.ReadInt32();
			imageHeight = r.ReadInt32();
			xResolution = r.ReadInt32();
			yResolution = r.ReadInt32();
			pageNumber = r.ReadInt32();
			noCopies = r.ReadInt32();
			compress = r.ReadInt32();
			RasterColorType = r.ReadInt32();
			imageNegate = r.ReadInt32();
			imageMirror = r.ReadInt32();
			exposure = r.ReadInt32();
			dataSize = r.ReadInt32();
			dataPtr = r.ReadInt32();
			ThumbNailPtr = r.ReadInt32();
			topMargin = r.ReadInt32();
			bottomMargin = r.ReadInt32();
			leftMargin = r.ReadInt32();
			rightMargin = r.ReadInt32();
			centrePageOnMedia = r.ReadInt32();
			centrePageOnMediaLength = r.ReadInt32();
			mediaWidth = r.ReadInt32();
			mediaHeight = r.ReadInt32();
			NewPageHeaderInfo.ColorantFamily = ReadString(r, 32);
			NewPageHeaderInfo.RasterDepth = r.ReadInt32();
			NewPageHeaderInfo.NumChannels = r.ReadInt32();
		}

		/// <summary>
		/// Reads the header of a raster file; null if the file is not a raster file.
		/// </summary>
		public static GCRasterFileHeader ReadRasterFileHeader(string filePath)
		{
			try
			{
				return new GCRasterFileHeader(filePath);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Writes the header back in place; the rest of the file is kept.
		/// </summary>
		public void WriteRasterFileHeader()
		{
			MemoryStream ms = new MemoryStream(HEADER_SIZE);
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(Encoding.ASCII.GetBytes("NFR\0"));
			WriteString(w, jobName, 256);
			WriteString(w, Username, 64);
			WriteString(w, colorName, 32);
			w.Write(imageWidth);
			w.Write(imageHeight);
			w.Write(xResolution);
			w.Write(yResolution);
			w.Write(pageNumber);
			w.Write(noCopies);
			w.Write(compress);
			w.Write(RasterColorType);
			w.Write(imageNegate);
			w.Write(imageMirror);
			w.Write(exposure);
			w.Write(dataSize);
			w.Write(dataPtr);
			w.Write(ThumbNailPtr);
			w.Write(topMargin);
			w.Write(bottomMargin);
			w.Write(leftMargin);
			w.Write(rightMargin);
			w.Write(centrePageOnMedia);
			w.Write(centrePageOnMediaLength);
			w.Write(mediaWidth);
			w.Write(mediaHeight);
			WriteString(w, NewPageHeaderInfo.ColorantFamily, 32);
			w.Write(NewPageHeaderInfo.RasterDepth);
			w.Write(NewPageHeaderInfo.NumChannels);

			using (FileStream fs = new FileStream(_filePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
			{
				fs.Write(ms.GetBuffer(), 0, HEADER_SIZE);
			}
		}

		private static string ReadString(BinaryReader r, int size)
		{
			string s = Encoding.UTF8.GetString(r.ReadBytes(size));
			int end = s.IndexOf('\0');
			return (end < 0) ? s : s.Substring(0, end);
		}

		private static void WriteString(BinaryWriter w, string s, int size)
		{
			byte[] field = new byte[size];
			if (s != null)
			{
				byte[] b = Encoding.UTF8.GetBytes(s);
				Array.Copy(b, field, Math.Min(b.Length, size - 1));
			}
			w.Write(field);
		}
	}

	/// <summary>
	/// Colorant description of a raster file of RasterColorType RASTER_General.
	/// </summary>
	public class GCNewPageHeaderInfo
	{
		public string ColorantFamily;
		public int RasterDepth;
		public int NumChannels;
	}
}
