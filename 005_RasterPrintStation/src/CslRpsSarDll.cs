/*
 * Declares the entry points of CslRpsSar.dll, which per its own comments antialiases a TIFF into a
 * BMP with position marks, together with the sequential-layout classes it exchanges.
 * CreateRpsSarObject takes an RpsSarParam and returns an int. The start, progress, output-name and
 * close calls each take an int pObj. Each of those calls except the output-name call also takes an
 * RpsSarStatus, marshalled by pointer in both directions, so the native side can report through
 * ErrNum. Field order and fixed string sizes here must match the native structs exactly.
 */
using System;
using System.Runtime.InteropServices; // インポート対象の関数を含む名前空間

namespace Zalnoro.Rps2
{
    //TiffファイルをAntialiasしBMPファイルとしてポジションマークを追加し、指定位置に出力する。
    public class CslRpsSarDll
    {
        //アンチエイリアス実行
        [DllImport("CslRpsSar.Dll")]
        public static extern int
            CreateRpsSarObject([In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsSarParam param,
                                [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsSarStatus pStatus);
        /// <summary>
        /// The library name differs in case from the one on CreateRpsSarObject; Windows file names
        /// ignore case, so both resolve to the same DLL.
        /// </summary>
        [DllImport("CslRpsSar.dll")]
        public static extern int
            StartRpsSarFunction(int pObj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsSarStatus pStatus);

        [DllImport("CslRpsSar.dll")]
        public static extern int
            CheckRpsSarProgress(int pObj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsSarStatus pStatus);

        [DllImport("CslRpsSar.dll")]
        public static extern int
            CloseRpsSarObject(int pObj, [In, Out, MarshalAs(UnmanagedType.LPStruct)] RpsSarStatus pStatus);
        
        /// <summary>
        /// ReturnStringParam has no explicit layout, but a C# struct defaults to sequential layout,
        /// and with the default Ansi char set its string field marshals as a char pointer followed
        /// by the int size.
        /// </summary>
        [DllImport("CslRpsSar.dll")]
        public static extern int
            GetRpsSarOutputFileName(int pObj, ref ReturnStringParam pStr);

        //エラーコード
        public enum RpsSarErrType
        {
            /// <summary>正常終了</summary>
            RPS_SAR_ERR_NONE = 0,
            /// <summary>不明エラー</summary>
            RPS_SAR_ERR_UNKNOWN = 9999,
        };
        //パラメータ用クラス
        [StructLayout(LayoutKind.Sequential)]
        public class RpsSarParam
        {
            /// <summary>
            /// ByValTStr embeds each path as a fixed 256-character array inside the struct, so a
            /// longer managed string is truncated to 255 characters plus the terminator.
            /// </summary>
            public const int PATHSIZE = 256;					
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PATHSIZE)]
            public String FullPath;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PATHSIZE)]
            public String OutputPath;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PATHSIZE)]
            public String TempPath; // テンポラリフォルダパス名

            /// <summary>
            /// These ints follow the three inline path arrays in native order; inserting, removing
            /// or reordering a field shifts every later offset the DLL reads.
            /// </summary>
            public int SheetWidth; // 出力するシートデータのサイズ
            public int SheetHeight;
            public int StartHoriPos; // ポジションマーク出力データ水平オフセット値
            public int StartVertPos; // ポジションマーク出力データ垂直オフセット値
            public int HoriRepeat; // ポジションマーク出力データ水平繰返回数
            public int VertRepeat; // ポジションマーク出力データ垂直繰返回数
            public int HoriOffset; // 水平方向シート離間距離
            public int VertOffset; // 垂直方向シート離間距離、垂直オフセット値
            public int MarkIndex; // 端子マーク番号
            public int MarkLength; // 年月日マーク長さデータ
            public int MarkLineWidth; // マーク用線幅
            /// <summary>
            /// The eight reserved ints keep the managed struct the same size as the native one, so
            /// they must stay even though nothing sets them.
            /// </summary>
            public int Reserved1; // 予約（未使用）
            public int Reserved2; // 予約（未使用）
            public int Reserved3; // 予約（未使用）
            public int Reserved4; // 予約（未使用）
            public int Reserved5; // 予約（未使用）
            public int Reserved6; // 予約（未使用）
            public int Reserved7; // 予約（未使用）
            public int Reserved8; // 予約（未使用）
        }
        //ステータス用クラス
	    [StructLayout(LayoutKind.Sequential)]
        public class RpsSarStatus
        {
            /// <summary>
            /// ErrNum is a plain int rather than RpsSarErrType, so compare it against the enum by
            /// casting, for example 0 for success.
            /// </summary>
            public int ErrNum;
        }
        public struct ReturnStringParam
        {
            public String buffer;
            public int size;
        }
    }//// class CslRpsSarDll ////
} // namespace
