/*
 * Describes one PGB file. The file system supplies the size and creation time, and a native
 * library call fills a header with the job and image parameters. The header's pixel sizes and
 * resolutions are then formatted into display strings.
 */
using System;
using System.IO;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	public class PGBFileInfo
	{
		/// <summary>
		/// Sequential layout keeps the fields in declared order for marshalling. jobName is sent as
		/// a fixed 256-character inline buffer, so this layout must match the native struct.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class PGBFileHeader
		{
			public const int PATHSIZE = 256;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PATHSIZE)]
			public String jobName;
			public int     xResolution;
			public int     yResolution;
			public int     imageNegate;
			public int     marginNegate;
			public int     exposure;
			public int     leftMargin;
			public int     rightMargin;
			public int     topMargin;
			public int     bottomMargin;
			public int     imageWidth;
			public int     imageHeight;
			public int     dataWidth;
			public int     noCopies;
			public int     ctCopies;
			public int     jobNumber;
			public int     pageNumber;
			public int     colorType;
			public int     mediaWidth;
			public int     mediaHeight;
			public int	   centrePageOnMedia;
			public int	   centrePageOnMediaLength;
			public int	   numChannels;
		};

		public PGBFileHeader	FileHeader;        
		public string			FileFullPath;
		public long				FileSize;
		public DateTime			FileTime;

		/// <summary>
		/// The header is marshalled in and out by pointer so the native side can fill it. The
		/// integer result is not read by the constructor.
		/// </summary>
		[DllImport("CslPGBFun.Dll", EntryPoint = "Csl_GetPGBFileInfo")]
		public static extern int Csl_GetPGBFileInfo
			([In, Out, MarshalAs(UnmanagedType.LPStruct)] PGBFileInfo.PGBFileHeader ppageheader, string lpszPGBPath, string lpszAppPath);

		[DllImport("CslPGBFun.Dll", EntryPoint = "Csl_InitPGBDLL")]
		public static extern int Csl_InitPGBDLL ([MarshalAs(UnmanagedType.LPStr)]string lpszAppPath);

		[DllImport("CslPGBFun.Dll", EntryPoint = "Csl_ShutdownPGBDLL")]
		public static extern int Csl_ShutdownPGBDLL ();

		public PGBFileInfo(string fileName)
		{
			FileFullPath    = fileName;
			// FileInfo.Length throws if the file does not exist, so a missing path fails before
			// the native call.
			FileInfo oFi	= new FileInfo(fileName);
			FileSize		= oFi.Length;
			FileTime		= oFi.CreationTime;
            FileHeader = new PGBFileHeader();
			String lpszPGBPath = FileFullPath;
			// The native call receives the directory of the running executable.
			string lpszAppPath = Path.GetDirectoryName(Application.ExecutablePath);
			
			PGBFileInfo.Csl_GetPGBFileInfo(FileHeader, lpszPGBPath, lpszAppPath);
		}


		public string GetImageSizeString()
		{
			string imageSizeString;
			// Inches are pixels divided by dpi, so 2550 pixels at 300 dpi gives 8.5. A zero
			// resolution gives infinity or NaN in double arithmetic rather than an exception. The
			// values are printed with up to two decimal places.
			double imageWidthInch	= (double)FileHeader.imageWidth / (double)FileHeader.xResolution;
			double imageHeightInch	= (double) FileHeader.imageHeight / (double)FileHeader.yResolution;
			imageSizeString = string.Format("{0:.##} x {1:.##} inch", imageWidthInch, imageHeightInch);

			return imageSizeString;
		}

		public string GetImageResString()
		{
			string imageResString;
			// The raw integer resolutions are shown, for example "300 x 600 dpi".
			imageResString = string.Format("{0} x {1} dpi", FileHeader.xResolution, FileHeader.yResolution);

			return imageResString;
		}
	}
}
