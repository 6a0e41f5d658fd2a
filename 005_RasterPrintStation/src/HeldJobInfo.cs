/*
 * Holds one held print job as plain public fields. These cover the file identity, copy counts,
 * lock and page-change flags, the last output result and image attributes read from a raster file.
 * The RasterFileInfo constructor copies the attributes and resets per-job state. It sets
 * CopiesPrinted to 0, Lock to false, ChangeAllPagesInJob to true and OutputStatus to none. It also
 * derives FileName and InternalID from the file path. The parameterless constructor leaves every
 * field at its default. Because 0 equals OUTPUT_STATUS_NONE, that default also reads as "not
 * output yet".
 */
using System;
using Zalnoro.RasterFileUtility;

namespace Zalnoro.Rps2
{
    /// <summary>
    /// 保持中の印刷ジョブの情報クラス
    /// </summary>
    public class HeldJobInfo
    {
        /// <summary>
        /// Allowed values for OutputStatus; LastError is meant to be read when the status is
        /// OUTPUT_STATUS_FAILED.
        /// </summary>
        public const int OUTPUT_STATUS_NONE = 0;
        public const int OUTPUT_STATUS_SUCCEED = 1;
        public const int OUTPUT_STATUS_FAILED = 2;

        /// <summary>ファイル名</summary>
        public string FileName;
        /// <summary>ファイルのフルパス</summary>
        public string FileFullPath;
        /// <summary>ファイルの最終更新日時</summary>
        public DateTime FileTime;
        /// <summary>ファイルサイズ</summary>
        public int FileSize;

        /// <summary>部数設定</summary>
        public int NumberOfCopies;
        /// <summary>印刷部数</summary>
        public int CopiesPrinted;

        /// <summary>ロック状態</summary>
        public bool Lock;
        /// <summary>全ページを変更／指定ページのみ変更のどちらが有効か</summary>
        public bool ChangeAllPagesInJob;

        /// <summary>印刷結果</summary>
        public int OutputStatus;
        /// <summary>印刷結果がエラーの場合のエラーメッセージ</summary>
        public string LastError;

        /// <summary>rpsファイルのジョブ名</summary>
        public string JobName;
        /// <summary>rpsファイルに記録されているユーザ名</summary>
        public string UserName;
        /// <summary>ページ数</summary>
        public int PageNumber;
        /// <summary>印刷サイズＸ</summary>
        public int JobWidth;
        /// <summary>印刷サイズＹ</summary>
        public int JobHeight;
        /// <summary>解像度Ｘ</summary>
        public int HorizontalResolution;
        /// <summary>解像度Ｙ</summary>
        public int VerticalResolution;
        /// <summary>圧縮</summary>
        public int CompressionMethod;
        /// <summary>カラー形式</summary>
        public int ColorFormat;
        /// <summary>濃度反転</summary>
        public bool Negative;
        /// <summary>印刷の鏡像</summary>
        public bool Mirror;
        /// <summary>設定露光量</summary>
        public int Exposure;
        /// <summary>[カラー形式]ファイルの種類</summary>
        public string ColorGeneralFormatName;
        /// <summary>[カラー形式]カスタム形式設定情報データサイズ</summary>
        public int ConfigDataSize;
        /// <summary>[カラー形式]カスタム形式設定情報バッファ</summary>
        public int ConfigDataPtr;

        /// <summary>
        /// Both start as null; the RasterFileInfo constructor fills InternalID, while QueueName is
        /// not assigned anywhere in this class.
        /// </summary>
        public string InternalID = null;
        public string QueueName = null;

        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public HeldJobInfo() { }

        /// <summary>
        /// CslRasterFileLib.RasterFileInfoを受け取って、保持中ジョブのインスタンスを初期化します。
        /// </summary>
        /// <param name="rfInfo">ラスタファイルの情報</param>
        public HeldJobInfo(RasterFileInfo rfInfo)
        {
            // GetFileName keeps only the last path segment, so a path ending in "7\page.tif" gives
            // "page.tif", while FileFullPath keeps the whole path.
            FileName = System.IO.Path.GetFileName(rfInfo.FileName);
            FileFullPath = rfInfo.FileName;
            FileTime = rfInfo.FileTime;
            FileSize = rfInfo.FileSize;

            NumberOfCopies = rfInfo.NumberOfCopies;
            // A new job has printed nothing yet; CopiesPrinted counts upward toward
            // NumberOfCopies.
            CopiesPrinted = 0;

            Lock = false;
            ChangeAllPagesInJob = true;

            // No output attempt has happened yet, so LastError is left unset.
            OutputStatus = OUTPUT_STATUS_NONE;

            JobName = rfInfo.JobName;
            UserName = rfInfo.UserName;
            PageNumber = rfInfo.PageNumber;
            // RasterFileInfo names these ImageWidth and ImageHeight; here they become the job's
            // print size.
            JobWidth = rfInfo.ImageWidth;
            JobHeight = rfInfo.ImageHeight;
            HorizontalResolution = rfInfo.XResolution;
            VerticalResolution = rfInfo.YResolution;
            CompressionMethod = rfInfo.CompressType;
            ColorFormat = rfInfo.ColorFormat;
            Negative = rfInfo.Negative;
            Mirror = rfInfo.Mirror;
            Exposure = rfInfo.Exposure;
            // Unlike its neighbours, this value comes from a method call on rfInfo rather than a
            // field read.
            ColorGeneralFormatName = rfInfo.GetColorGeneralFormatName();
            ConfigDataSize = rfInfo.ConfigDataSize;
            // ConfigDataPtr is copied as a plain int value; the buffer it refers to stays wherever
            // it was.
            ConfigDataPtr = rfInfo.ConfigDataPtr;

            // InternalID is the name of the folder that directly contains the file; for a path
            // ending in "7\page.tif" it is "7". A file in a drive root has no parent, so GetParent
            // returns null and this line throws.
            InternalID = System.IO.Directory.GetParent(rfInfo.FileName).Name;
        }
    }
}
