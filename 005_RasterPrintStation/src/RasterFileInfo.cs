using System;
using System.IO;
using System.Drawing;
using Zalnoro.RasterFileUtility;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Summary description for RasterFileInfo.
	/// </summary>
	public class RasterFileInfo
	{
		/// <summary>
		/// Constructor. 
		/// Constract raster file information.
		/// </summary>
		/// <param name="fileName">Raster file name</param>
		public RasterFileInfo(string fileName)
		{
			// The header is read once here and all header fields are copied, so later changes to
			// the file are not reflected.
			GCRasterFileHeader infoRaster = new GCRasterFileHeader(fileName);

			_jobName = infoRaster.jobName;
			_fileName = fileName;
			_colorName = infoRaster.colorName;
			_imageWidth = infoRaster.imageWidth;
			_imageHeight = infoRaster.imageHeight;
			_xResolution = infoRaster.xResolution;
			_yResolution = infoRaster.yResolution;
			_userName = infoRaster.Username;
			_pageNumber = infoRaster.pageNumber;
			_noCopies = infoRaster.noCopies;
			_compressType = infoRaster.compress;

			_colorFormat = infoRaster.RasterColorType;			
			// Any nonzero header flag counts as set, not only 1.
			_negative = (infoRaster.imageNegate == 0)? false: true;
			_mirror = (infoRaster.imageMirror == 0)? false: true;
			_exposure = infoRaster.exposure;
			_colorGeneralFormatName = GetColorGeneralFormatName(infoRaster);

			_configDataSize = infoRaster.dataSize;
			_configDataPtr = infoRaster.dataPtr;

			FileInfo info = new FileInfo(fileName);
			_fileSize = (int)info.Length;
			// Creation time is used here, not last write time.
			_fileTime = info.CreationTime;

		}

		private string GetColorGeneralFormatName(GCRasterFileHeader header)
		{
			string  strName = "";
			string  strNameG = " (G)";

			// Only the general color type gets a name; every other type yields an empty string.
			if (header.RasterColorType == RasterFileInfo.RASTER_General)
			{
				GCNewPageHeaderInfo newHeader = header.NewPageHeaderInfo;
				
				if (newHeader.ColorantFamily == "DeviceGray")
				{
					// A depth of 1 means one bit per sample; any other depth is treated as
					// multi-level.
					if (newHeader.RasterDepth == 1)
						strName = "Monochrome";
					else
						strName = "Gray scale";
				}
				else if (newHeader.ColorantFamily == "DeviceCMYK")
				{
					if (newHeader.RasterDepth == 1)
						strName = "CMYK Halftone";
					else
						strName = "CMYK Contone";
				}
				else if (newHeader.ColorantFamily == "DeviceRGB")
				{
					if (newHeader.RasterDepth == 1)
						strName = "RGB Halftone";
					else
						strName = "RGB Contone";
				}
                else
                    strName = newHeader.ColorantFamily;

				// The suffix is added only to a nonempty name, so an empty colorant family stays
				// empty. For example, DeviceCMYK at depth 8 gives "CMYK Contone (G)".
				if (strName != "")
				{
					strName = strName + strNameG;
				}
			}

			return strName;
		}

		#region property
        /// <summary>
        /// the job name of the raster file
        /// </summary>
		public string JobName
		{
			get { return _jobName;}
		}

        /// <summary>
        /// raster file name/path 
        /// </summary>
		public string FileName
		{
			get { return _fileName;}
		}

        /// <summary>
        /// color name of raster file
        /// </summary>
		public string ColorName
		{
			get {return _colorName;}
		}

        /// <summary>
        /// width of image
        /// </summary>
		public int ImageWidth
		{
			get {return _imageWidth;}
		}

        /// <summary>
        /// height of image
        /// </summary>
		public int ImageHeight
		{
			get {return _imageHeight;}
		}

		/// <summary>
		/// X resolution of raster file
		/// </summary>
		public int XResolution
		{
			get {return _xResolution;}
		}

		/// <summary>
		/// Y resolution of raster file
		/// </summary>
		public int YResolution
		{
			get {return _yResolution;}
		}

        /// <summary>
        /// Gets the image size as string, for display
        /// unit = 0: mm, 1: inch
        /// </summary>
        /// <param name="unit">display unit: 0 = mm, 1 = inch</param>
        /// <returns></returns>
        public string GetImageSizeString(int unit)
        {
            double width, height;
            string strResult;
            
            if (unit == 0)
            {
                // Pixels divided by dots per inch give inches, and 25.4 converts inches to mm. For
                // example, 2400 px at 300 dpi gives 8 inch, or 203.2 mm.
                width = (double)_imageWidth / (double)_xResolution * 25.4;
                height = (double)_imageHeight / (double)_yResolution * 25.4;
                // The ".##" format prints at most two decimals and no leading zero, so 0.5 shows
                // as ".5". A zero resolution gives an infinite double, not an exception.
                strResult = String.Format("{0:.##} x {1:.##} mm", width, height);
            }
            else
            {
                width = (double)_imageWidth / (double)_xResolution;
                height = (double)_imageHeight / (double)_yResolution;
                strResult = String.Format("{0:.##} x {1:.##} inch", width, height);
            }

            return strResult;
        }

        /// <summary>
        /// Gets the image resolution as string, for display
        /// unit = 0: mm, 1: inch
        /// </summary>
        /// <param name="unit">display unit: 0 = mm, 1 = inch</param>
        /// <returns></returns>
        public string GetImageResString(int unit)
        {
            double width, height;
            string strResult;
            
            if (unit == 0)
            {
                // Dots per inch divided by 25.4 give dots per mm. For example, 300 dpi shows as
                // 11.81 dpmm.
                width = (double)_xResolution / 25.4;
                height = (double)_yResolution / 25.4;
                strResult = String.Format("{0:.##} x {1:.##} dpmm", width, height);
            }
            else
            {
                width = (double)_xResolution;
                height = (double)_yResolution;
                strResult = String.Format("{0:.##} x {1:.##} dpi", width, height);
            }
            return strResult;
        }

		/// <summary>
		/// User name of raster file
		/// </summary>
		public string UserName
		{
			get {return _userName;}
		}

		/// <summary>
		/// page number of raster file
		/// </summary>
		public int PageNumber
		{
			get {return _pageNumber;}
		}

		/// <summary>
		/// file size 
		/// </summary>
		public int FileSize
		{
			get {return _fileSize;}
		}

		/// <summary>
		/// file creation time
		/// </summary>
		public DateTime FileTime
		{
			get {return _fileTime;}
		}

		/// <summary>
		///	Number of copies 
		/// </summary>
		public int NumberOfCopies
		{
			get {return _noCopies;}
		}

		/// <summary>
		/// Compress type
		/// </summary>
		public int CompressType
		{
			get {return _compressType;}
		}

        /// <summary>
		/// Color format
		/// </summary>
		public int ColorFormat
		{
			get {return _colorFormat;}
		}

		/// <summary>
		/// Negative flag
		/// </summary>
		public bool Negative
		{
			get {return _negative;}
		}

		/// <summary>
        /// Mirror Flag
		/// </summary>
		public bool Mirror
		{
			get {return _mirror;}
		}

		/// <summary>
        /// Exposure
		/// </summary>
		public int Exposure
		{
			get {return _exposure;}
		}

        /// <summary>
        /// General color format name
        /// </summary>
        public string GetColorGeneralFormatName()
        {
            return _colorGeneralFormatName;
        }

		/// <summary>
        /// Configuration data size
		/// </summary>
		public int ConfigDataSize
		{
			get {return _configDataSize;}
		}

		/// <summary>
        /// Configuration data pointer
		/// </summary>
		public int ConfigDataPtr
		{
			get {return _configDataPtr;}
		}

		/// <summary>
		/// Get the thumbnail image of the raster file.
		/// </summary>
		public Image Thumbnail
		{
			get	
			{
				// A single file is wrapped in an array so it goes through the same combining
				// routine as GetCombinedThumbnail. Each access builds the image again.
				string [] combinedFiles = new string [1];
				combinedFiles[0] = _fileName;

				return GCThumbnailUtility.GetThumbnailFromFiles(combinedFiles);
			}
		}

		/// <summary>
		/// Get the combined thumbnail image
		/// </summary>
		/// <param name="fileName">Raster file to be used for combining</param>
		/// <returns>combined thumbnail image</returns>
		static public Image GetCombinedThumbnail(string[] fileName)
		{
			return GCThumbnailUtility.GetThumbnailFromFiles(fileName);
		}

        #endregion property

        #region value

        private string _jobName;
		private string _fileName;
		private string _colorName;
		private int _imageWidth;
		private int _imageHeight;
		private int _xResolution;
		private int _yResolution;
		private string _userName;
		private int _pageNumber;
		private int _fileSize;
		private DateTime _fileTime;
		private int _noCopies;
		private int _compressType;

		private int _colorFormat;
		private bool _negative;
		private bool _mirror;
		private int _exposure;
		private string _colorGeneralFormatName;
		private int _configDataSize;
		private int _configDataPtr;

        public const int RASTER_CMYKcontone = 0;
        public const int RASTER_CMYKhalftone = 1;
        public const int RASTER_gray = 2;
        public const int RASTER_backandwrite = 3;
        public const int RASTER_RGBcontone = 4;
        public const int RASTER_PGBhalftone = 5;
        public const int RASTER_General = 6;
        /// <summary>
        /// the last color type
        /// </summary>
        public const int RASTER_LAST_COLOR_TYPE = 6;

        public const int COMPRESS_NONE = 0;
        public const int COMPRESS_USED1 = 1;
        public const int COMPRESS_USED2 = 2;
        public const int COMPRESS_RLE2 = 3;
        public const int COMPRESS_USED3 = 4;
        /// <summary>
        /// This must equal the highest COMPRESS_ value.
        /// </summary>
        public const int COMPRESS_LAST_TYPE = 4;
			
	#endregion value
    }
}
