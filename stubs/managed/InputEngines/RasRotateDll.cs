// Stand-in for the raster rotation engine DLL (RasRotate): carries a raster job file into the output folder
// with the header of the rotated page (width/height and resolutions swapped for 90 and 270 degrees).
using System;
using System.Collections;
using System.IO;
using Zalnoro.RasterFileUtility;

namespace RasRotateDLL
{
    public class RasRotateDll
    {
        public class RasRotateParam
        {
            public string inFilename = "", outFilename = "", outFolder = "", tempFolder = "", setupFile = "", configDevice = "";
            public int rotate, outFormat, colorLib, tiffComp, tnSwitch;
        }

        private static Hashtable _objs = new Hashtable();
        private static Hashtable _progress = new Hashtable();
        private static int _lastHandle;

        public static int CreateRasRotateObjEx(RasRotateParam p)
        {
            if (GCRasterFileHeader.ReadRasterFileHeader(p.inFilename) == null || !Directory.Exists(p.outFolder))
                return 0;
            p.outFilename = p.outFolder + "\\" + Path.GetFileName(p.inFilename);
            lock (_objs)
            {
                _objs[++_lastHandle] = p;
                _progress[_lastHandle] = 0;
                return _lastHandle;
            }
        }

        public static int StartRasRotateObj(int h)
        {
            RasRotateParam p = (RasRotateParam)_objs[h];
            File.Copy(p.inFilename, p.outFilename, true);
            GCRasterFileHeader header = new GCRasterFileHeader(p.outFilename);
            if (p.rotate == 90 || p.rotate == 270)
            {
                int width = header.imageWidth;
                header.imageWidth = header.imageHeight;
                header.imageHeight = width;
                int xRes = header.xResolution;
                header.xResolution = header.yResolution;
                header.yResolution = xRes;
            }
            header.WriteRasterFileHeader();
            _progress[h] = 100;
            return 0;
        }

        public static int CheckRasRotateObj(int h, bool bAbort)
        {
            return (int)_progress[h];
        }

        public static void CloseRasRotateObj(int h)
        {
            lock (_objs)
            {
                _objs.Remove(h);
                _progress.Remove(h);
            }
        }
    }
}
