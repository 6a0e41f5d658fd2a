// TEMPORARY compile placeholders for issue 5: replace with real code, then delete this file.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Zalnoro.RasterFileUtility
{
    public class GCRasterFileHeader
    {
        public GCRasterFileHeader(string path) { throw new NotImplementedException(); }
        public static GCRasterFileHeader ReadRasterFileHeader(string path) { throw new NotImplementedException(); }
        public void WriteRasterFileHeader() { throw new NotImplementedException(); }
        public string jobName, colorName, Username;
        public int imageWidth, imageHeight, xResolution, yResolution, pageNumber, noCopies, compress, RasterColorType;
        public int imageNegate, imageMirror, exposure, dataSize, dataPtr, ThumbNailPtr;
        public int topMargin, bottomMargin, leftMargin, rightMargin, centrePageOnMedia, centrePageOnMediaLength, mediaWidth, mediaHeight;
        public GCNewPageHeaderInfo NewPageHeaderInfo;
    }
    public class GCNewPageHeaderInfo { public string ColorantFamily; public int RasterDepth, NumChannels; }
    public class GCThumbnailUtility
    {
        public static Image GetThumbnailFromFiles(string[] files) { throw new NotImplementedException(); }
    }
}
namespace Zalnoro.Rps2
{
    public enum CompressionMethods { NO_COMPRESS, ZALNORO_COMPRESS }
}
