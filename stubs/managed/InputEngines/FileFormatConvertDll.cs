// Stand-in for the file format conversion engine DLL (FileFormatConvert): carries a TIFF, PGB or raster file's
// raster into a raster job file (.ras) with a thumbnail, in a worker thread that reports its progress; a file whose
// name matches a rule of the colour-ID rule object (cRuleLib) gets that rule's colour name.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Zalnoro.CSLTiffDecoder;
using CSLColorIdRuleEngineDLL;
using Zalnoro.RasterFileUtility;
using Zalnoro.Rps2;

namespace FileFormatConvertDLL
{
    public class FFParam
    {
        public string filePath = "", outFolder = "", tnFolder = "", colorInfo = "", setupFile = "", configDevice = "";
        public string formatStr = "", outName = "", thumbnail = "";
        public int outFormat, jobID, numSep, secID, cRuleLib, pageNo, genConfig, bandSize, errType;
    }

    public class FileFormatConvertDll
    {
        private class FFObj
        {
            public Thread thread;
            public int progress;
            public int sleep;
            public bool abort;
            public ManualResetEvent running = new ManualResetEvent(true);
        }
        private static Hashtable _objs = new Hashtable();
        private static int _lastHandle;

        // decomcfg.ini beside the program holds the engine's settings
        public static int GetFileConvertThreadPriority() { return GetEngineSetting("PriThreadMode"); }
        public static int GetFileConvertThreadSuspend() { return GetEngineSetting("SuspendThreadMode"); }

        public static int CreateFFObj(FFParam p)
        {
            if (!File.Exists(p.filePath) || !Directory.Exists(p.outFolder))
                return 0;
            p.outName = String.Format("{0:X5}{1:X3}00{2:X1}000{3:X5}.ras", p.jobID, p.pageNo, p.numSep, p.secID);
            p.thumbnail = (p.tnFolder != "") ? Path.GetFileNameWithoutExtension(p.outName) + ".bmp" : "";
            lock (_objs)
            {
                _objs[++_lastHandle] = new FFObj();
                return _lastHandle;
            }
        }

        public static int StartFFProcess(int h, FFParam p)
        {
            FFObj obj = (FFObj)_objs[h];
            obj.thread = new Thread(delegate() { Convert(obj, p); });
            obj.thread.IsBackground = true;
            obj.thread.Start();
            return 0;
        }

        public static int CheckFFProgress(int h, FFParam p)
        {
            return ((FFObj)_objs[h]).progress;
        }

        public static int CloseFFObj(int h, FFParam p)
        {
            lock (_objs) _objs.Remove(h);
            return 0;
        }

        public static int AbortFFProcess(int h, FFParam p)
        {
            FFObj obj = (FFObj)_objs[h];
            if (obj != null)
            {
                obj.abort = true;
                obj.running.Set();
                obj.thread.Join();
            }
            return CloseFFObj(h, p);
        }

        public static int SetFFProgressPriority(int h, int priority)
        {
            FFObj obj = (FFObj)_objs[h];
            if (obj != null && obj.thread != null)
                obj.thread.Priority = (priority <= -100) ? ThreadPriority.Lowest : (priority < 0) ? ThreadPriority.BelowNormal : ThreadPriority.Normal;
            return 0;
        }

        public static int SuspendFFProgress(int h) { return SetRunning(h, false); }
        public static int ResumeFFProgress(int h) { return SetRunning(h, true); }

        public static int SetFFProgressSleep(int h, int sleep)
        {
            FFObj obj = (FFObj)_objs[h];
            if (obj != null)
                obj.sleep = sleep;
            return 0;
        }

        /// <summary>
        /// Writes a raster job file: header, raster, thumbnail (a blank image of the page's proportions).
        /// The caller fills in the rest of the returned header and writes it.
        /// </summary>
        public static GCRasterFileHeader CreateRasterFile(string path, byte[] raster, int width, int height, Bitmap thumbnail)
        {
            MemoryStream thumb = new MemoryStream();
            thumbnail.Save(thumb, ImageFormat.Png);
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                fs.Write(Encoding.ASCII.GetBytes("NFR\0"), 0, 4);
                fs.Write(new byte[GCRasterFileHeader.HEADER_SIZE - 4], 0, GCRasterFileHeader.HEADER_SIZE - 4);
                fs.Write(raster, 0, raster.Length);
                fs.Write(thumb.ToArray(), 0, (int)thumb.Length);
            }
            GCRasterFileHeader header = new GCRasterFileHeader(path);
            header.imageWidth = width;
            header.imageHeight = height;
            header.ThumbNailPtr = GCRasterFileHeader.HEADER_SIZE + raster.Length;
            header.pageNumber = 1;
            header.noCopies = 1;
            header.exposure = 100;
            return header;
        }

        public static Bitmap MakeThumbnail(int width, int height)
        {
            double scale = 96.0 / Math.Max(1, Math.Max(width, height));
            Bitmap bmp = new Bitmap(Math.Max(1, (int)(width * scale)), Math.Max(1, (int)(height * scale)));
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(Color.White);
            return bmp;
        }

        private static void Convert(FFObj obj, FFParam p)
        {
            string outFile = p.outFolder + "\\" + p.outName;
            try
            {
                string jobName = Path.GetFileNameWithoutExtension(p.filePath);
                int width, height, xRes, yRes, colorType = RasterFileInfo.RASTER_backandwrite;
                byte[] raster;
                GCRasterFileHeader src = GCRasterFileHeader.ReadRasterFileHeader(p.filePath);
                PGBFileInfo.PGBFileHeader pgb = new PGBFileInfo.PGBFileHeader();
                if (src != null)
                {
                    int start = (src.dataPtr > 0) ? src.dataPtr + src.dataSize : GCRasterFileHeader.HEADER_SIZE;
                    int end = (src.ThumbNailPtr > 0) ? src.ThumbNailPtr : (int)new FileInfo(p.filePath).Length;
                    raster = new byte[end - start];
                    using (FileStream fs = File.OpenRead(p.filePath))
                    {
                        fs.Seek(start, SeekOrigin.Begin);
                        fs.Read(raster, 0, raster.Length);
                    }
                    jobName = src.jobName;
                    width = src.imageWidth; height = src.imageHeight; xRes = src.xResolution; yRes = src.yResolution;
                    colorType = src.RasterColorType;
                }
                else if (PGBFileInfo.Csl_GetPGBFileInfo(pgb, p.filePath, Path.GetDirectoryName(Application.ExecutablePath)) == 1)
                {
                    const int PGB_HEADER_SIZE = 348;
                    raster = new byte[pgb.dataWidth * pgb.imageHeight];
                    using (FileStream fs = File.OpenRead(p.filePath))
                    {
                        fs.Seek(PGB_HEADER_SIZE, SeekOrigin.Begin);
                        fs.Read(raster, 0, raster.Length);
                    }
                    jobName = pgb.jobName;
                    width = pgb.imageWidth; height = pgb.imageHeight; xRes = pgb.xResolution; yRes = pgb.yResolution;
                }
                else
                {
                    Hashtable tags = CSLTiffDecoderDll.ReadTiffTags(p.filePath);
                    raster = CSLTiffDecoderDll.ReadTiffStrips(p.filePath, tags);
                    width = CSLTiffDecoderDll.GetTag(tags, CSLTiffDecoderDll.TAG_WIDTH, 0);
                    height = CSLTiffDecoderDll.GetTag(tags, CSLTiffDecoderDll.TAG_HEIGHT, 0);
                    xRes = CSLTiffDecoderDll.GetResolution(tags, CSLTiffDecoderDll.TAG_XRES);
                    yRes = CSLTiffDecoderDll.GetResolution(tags, CSLTiffDecoderDll.TAG_YRES);
                    if (CSLTiffDecoderDll.GetTag(tags, CSLTiffDecoderDll.TAG_BITS, 1) != 1)
                        colorType = (CSLTiffDecoderDll.GetTag(tags, CSLTiffDecoderDll.TAG_PHOTOMETRIC, 0) == 2) ? RasterFileInfo.RASTER_RGBcontone : RasterFileInfo.RASTER_gray;
                }
                if (!Step(obj, 30))
                    return;

                Bitmap thumbnail = MakeThumbnail(width, height);
                GCRasterFileHeader header = CreateRasterFile(outFile, raster, width, height, thumbnail);
                header.jobName = jobName;
                header.xResolution = xRes;
                header.yResolution = yRes;
                header.pageNumber = p.pageNo;
                header.RasterColorType = colorType;
                if (src != null)
                {
                    header.Username = src.Username;
                    header.colorName = src.colorName;
                    header.noCopies = src.noCopies;
                    header.NewPageHeaderInfo = src.NewPageHeaderInfo;
                }
                string ruleColor = CslColorIdRuleDll.ColorIdObjGetColorName(p.cRuleLib, Path.GetFileName(p.filePath));
                if (ruleColor != "")
                    header.colorName = ruleColor;
                header.WriteRasterFileHeader();
                if (!Step(obj, 90))
                {
                    File.Delete(outFile);
                    return;
                }

                if (p.thumbnail != "")
                    thumbnail.Save(p.tnFolder + "\\" + p.thumbnail, ImageFormat.Bmp);
                thumbnail.Dispose();
                p.errType = 0;
            }
            catch (Exception)
            {
                p.errType = 1;
            }
            obj.progress = 100;
        }

        // progress, and the place where the engine waits while suspended, sleeps, or stops when aborted (false)
        private static bool Step(FFObj obj, int progress)
        {
            obj.running.WaitOne();
            if (obj.sleep > 0)
                Thread.Sleep(obj.sleep);
            obj.progress = progress;
            return !obj.abort;
        }

        private static int SetRunning(int h, bool run)
        {
            FFObj obj = (FFObj)_objs[h];
            if (obj != null)
            {
                if (run) obj.running.Set(); else obj.running.Reset();
            }
            return 0;
        }

        private static int GetEngineSetting(string key)
        {
            return WinAPIFun.GetPrivateProfileInt("Config", key, 0, Path.GetDirectoryName(Application.ExecutablePath) + "\\decomcfg.ini");
        }
    }
}
