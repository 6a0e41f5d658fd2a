/*
 * Declares the exported functions of CslRpsCpp.dll and the structures marshalled to it: a
 * parameter block with paths and crop settings, an array of crop areas, and a status block. The
 * functions other than CreateRpsCppObject take an int pObj. Both parameter classes use sequential
 * layout, so their fields reach the DLL in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Zalnoro.Rps2
{
	// ページクロッピング (切り取り) エンジン CslRpsCpp.dll
	public class CslRpsCppDll
	{
		[DllImport("CslRpsCpp.dll")]
		public static extern int
			CreateRpsCppObject([In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsCppParam param,
								[In, Out] RpsCppInfo[] cropArray, int size,
								[In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsCppStatus pStatus);
		[DllImport("CslRpsCpp.dll")]
		public static extern int
			StartRpsCppFunction(int pObj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsCppStatus pStatus);
		[DllImport("CslRpsCpp.dll")]
		public static extern int
			CheckRpsCppProgress(int pObj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsCppStatus pStatus);
		[DllImport("CslRpsCpp.dll")]
		public static extern int
			CloseRpsCppObject(int pObj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsCppStatus pStatus);
		[DllImport("CslRpsCpp.dll")]
		public static extern int
			GetRpsCppOutputFileNum(int pObj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsCppStatus pStatus);
		[DllImport("CslRpsCpp.dll")]
		public static extern int
			GetRpsCppOutputFileList(int pObj, ref RpsCppOutFile pFileName, int index, RpsCppStatus pStatus);

		//エラーコード
		public enum RpsCppErrType
		{
			RPS_CPP_ERR_NONE = 0,
			RPS_CPP_ERR_UNKNOWN = 9999,
		}

		// 切り取り範囲 (ページ端からの距離, 1/1000 mm)
		public struct RpsCppInfo
		{
			public int Index;
			/// <summary>
			/// E.g. CropLeft 10000 is 10 mm from the left edge.
			/// </summary>
			public int CropLeft;
			public int CropRight;
			public int CropTop;
			public int CropBottom;
			public int BleedLeft;
			public int BleedRight;
			public int BleedTop;
			public int BleedBottom;
			public int Select;
		}

		public struct RpsCppOutFile
		{
			public string FileName;
			public int size;
		}

		//パラメータ用クラス
		[StructLayout(LayoutKind.Sequential)]
		public class RpsCppParam
		{
			public const int PATHSIZE = 256;
			/// <summary>
			/// ByValTStr lays the string out in line as a fixed buffer of PATHSIZE characters, ANSI
			/// by default because no CharSet is given; a longer path is cut off.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PATHSIZE)]
			public string FullPath;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PATHSIZE)]
			public string OutputPath;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = PATHSIZE)]
			public string TempPath;
			public int CropNum;
			public int Rotation;
			public int MarkIndex;
			public int MarkLength;
			public int MarkLineWidth;
		}

		//ステータス用クラス
		[StructLayout(LayoutKind.Sequential)]
		public class RpsCppStatus
		{
			/// <summary>
			/// Copied back to the caller after each [In, Out] call, so a value set on the native
			/// side is visible here; RpsCppErrType lists 0 as no error and 9999 as unknown.
			/// </summary>
			public int ErrNum;
		}
	}
}
