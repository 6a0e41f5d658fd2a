/*
 * Declares the entry points of CslTifIn.dll and the single parameter class they share. The same
 * RpsTifInParam instance is passed by pointer with In and Out marshalling to create, start, check,
 * close and abort. Any values the native side writes, such as errType, errDesc, outName or
 * thumbnail, are therefore copied back into that instance after each call. CreateRpsTifInObj
 * returns an Int32, and the other four calls take an Int32 obj alongside the parameters. Field
 * order, types and fixed string sizes must match the native struct.
 */
using System;
using System.Runtime.InteropServices; // インポート対象の関数を含む名前空間

namespace Zalnoro.Rps2
{
    /// <summary>
    /// TIFF入力用DLL関数定義クラス
    /// </summary>
    public class TiffInputFunction
    { 
        /// <summary>
        /// CslTifIn.dll　パラメータ用クラス
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class RpsTifInParam
        {
            /// <summary>
            /// TIFFファイルのパス格納最大長(256)
            /// </summary>
            public const int PARAM_PATHSIZE = (256);

            /// <summary>
            /// エラーメッセージ格納最大長
            /// </summary>
            public const int PARAM_ERRORDES = (64);

            /// <summary>
            /// Every path field is an inline 256-character array, so at most 255 characters survive
            /// marshalling and longer paths are cut short.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARAM_PATHSIZE)]
            public String FullPath;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARAM_PATHSIZE)]
            public String OutputPath;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARAM_PATHSIZE)]
            public String ThumbnailPath;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARAM_PATHSIZE)]
            public String TempFolder;
            /// <summary>
            /// errType and the 64-character errDesc sit between the path fields and the ints; their
            /// position in the layout matters as much as their size.
            /// </summary>
            public Int32 errType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARAM_ERRORDES)]
            public String errDesc;
            /// <summary>
            /// These three Int32 values are laid out back to back; the DLL reads them by offset,
            /// not by name.
            /// </summary>
            public Int32 jobID;
            public Int32 numSep;
            public Int32 secID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARAM_PATHSIZE)]
            public String outName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARAM_PATHSIZE)]
            public String thumbnail;
            public Int32 cRuleLib;
            public Int32 pageNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARAM_PATHSIZE)]
            public String colorInfo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARAM_PATHSIZE)]
            public String setupFile;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARAM_PATHSIZE)]
            public String configDevice;
        }

        // TiffInputJob通知
        [DllImport("CslTifIn.dll")]
        public static extern Int32 CreateRpsTifInObj([In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsTifInParam param);

        // TIFFInputスレッド

        [DllImport("CslTifIn.dll")]
        public static extern Int32 StartRpsTifInProcess(Int32 obj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsTifInParam param);

        /// <summary>
        /// Takes the same obj and param as the start call; after it returns, the param instance
        /// holds whatever the native side wrote back.
        /// </summary>
        [DllImport("CslTifIn.dll")]
        public static extern Int32 CheckRpsTifInProgress(Int32 obj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsTifInParam param);
        
        [DllImport("CslTifIn.dll")]
        public static extern Int32 CloseRpsTifInObj(Int32 obj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsTifInParam param);

        /// <summary>
        /// Abort uses the same obj and parameter instance as the other calls, so the error fields
        /// can be read from param after it returns.
        /// </summary>
        [DllImport("CslTifIn.dll")]
        public static extern Int32 AbortRpsTifInProcess(Int32 obj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsTifInParam param);   
    }
}
