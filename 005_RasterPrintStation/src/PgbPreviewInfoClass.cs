/*
 * Wraps a NfrPreviewDllFun.PreviewParamEx and exposes its fields as properties, along with a list
 * of file names. GetPgbViewObject passes that parameter block and the first file to
 * Csl_PgbPreviewEx. ProgressDlg sets the properties before it calls that method.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Zalnoro.Rps2
{
    //--- PGB Preview class (counterpart of NfrPreviewInfoClass)
    public class PgbPreviewInfoClass
    {
        private NfrPreviewDllFun.PreviewParamEx PreviewInfo;

        private ArrayList FileCollect = new ArrayList();

        public PgbPreviewInfoClass()
        {
            PreviewInfo = new NfrPreviewDllFun.PreviewParamEx();
        }

        public int Width
        {
            get { return PreviewInfo.w; }
            set { PreviewInfo.w = value; }
        }

        public int X
        {
            get { return PreviewInfo.X; }
            set { PreviewInfo.X = value; }
        }

        public int Height
        {
            get { return PreviewInfo.h; }
            set { PreviewInfo.h = value; }
        }

        public int Y
        {
            get { return PreviewInfo.Y; }
            set { PreviewInfo.Y = value; }
        }

        /// <summary>
        /// Each call appends the name, so a name's position is the order of the calls; index does
        /// not choose the slot.
        /// </summary>
        public void SetPreviewFile(int index, string Filename)
        {
            FileCollect.Add(Filename);
        }

        public string GetPreviewFile(int index)
        {
            // An index outside the list returns "" rather than throwing.
            if (index < 0 || index >= FileCollect.Count) return "";
            return (string)FileCollect[index];
        }

        public int PreviewType
        {
            get { return PreviewInfo.RoamType; }
            set { PreviewInfo.RoamType = value; }
        }

        public int ReduceScale
        {
            get { return PreviewInfo.sScale; }
            set { PreviewInfo.sScale = value; }
        }

        public int hdc
        {
            get { return PreviewInfo.hdc; }
            set { PreviewInfo.hdc = value; }
        }

        // preview of the first file
        public Bitmap GetPgbViewObject()
        {
            // Uses the first name set; if no file has been set, "" is passed.
            return NfrPreviewDllFun.Csl_PgbPreviewEx(PreviewInfo, GetPreviewFile(0));
        }
    }
}
