/*
 * Applies a new page layout, made of four margins and two centring flags, to raster file headers,
 * either for every selected job list entry or for one held job. Each header is read from its file,
 * overwritten from the New* fields and written back to the file. Callers must set the New* fields
 * before calling either method. The Old* fields and Changed are not read by this code.
 */
using System;
using System.Windows.Forms;
using Zalnoro.RasterFileUtility;

namespace Zalnoro.Rps2
{
    public class ClsJobPageLayoutChg
    {
		public string FilePath;
        public bool Changed;
        /*--------------------------------------------------------------------------------*/
        public Boolean OldbCentreMW;
        public Boolean OldbCentreML;
        public Int64   OldLeftM,
                       OldRightM,
                       OldTopM,
                       OldBottomM;
        /*--------------------------------------------------------------------------------*/
        public Boolean NewbCentreMW;
        public Boolean NewbCentreML;
        /// <summary>
        /// These values are held as Int64 but cast to Int32 when stored in a header, so values
        /// outside the Int32 range wrap.
        /// </summary>
        public Int64   NewLeftM,
                       NewRightM,
                       NewTopM,
                       NewBottomM;

       
	   public void ChangeAllSelectedPages(ListView jobList)
	   {
			// change all selected pages
			string FIle="";

			// Each selected item's Tag must hold the raster file path as a string, because the
			// cast below throws for any other type. With no selection the loop does nothing.
			foreach(ListViewItem item in jobList.SelectedItems)
			{
				FIle = (string)item.Tag;

				// get the raster file header
				GCRasterFileHeader rasHeader = GCRasterFileHeader.ReadRasterFileHeader(FIle);

				// change the data
				rasHeader.leftMargin = (Int32)NewLeftM;
				rasHeader.rightMargin = (Int32)NewRightM;
				rasHeader.topMargin = (Int32)NewTopM;
				rasHeader.bottomMargin = (Int32)NewBottomM;
				// centering
				rasHeader.centrePageOnMedia = (this.NewbCentreMW == true) ? 1 : 0;
				rasHeader.centrePageOnMediaLength = (this.NewbCentreML == true) ? 1 : 0;

				// write the data back out
				rasHeader.WriteRasterFileHeader();

			}
			
			return;

		}

		/// <summary>
		/// Makes the same header edits as ChangeAllSelectedPages, but for the single file named by
		/// the job's FileFullPath.
		/// </summary>
		public void ChangeOnePage(HeldJobInfo jobInfo)
		{
			// Changes the selected page
			string FIle="";

			FIle = jobInfo.FileFullPath;

			// get the raster file header
			GCRasterFileHeader rasHeader = GCRasterFileHeader.ReadRasterFileHeader(FIle);

			// change the data
			rasHeader.leftMargin		= (Int32)NewLeftM;
			rasHeader.rightMargin		= (Int32)NewRightM;
			rasHeader.topMargin			= (Int32)NewTopM;
			rasHeader.bottomMargin		= (Int32)NewBottomM;
			rasHeader.centrePageOnMedia		   = (this.NewbCentreMW == true) ? 1 : 0;
			rasHeader.centrePageOnMediaLength  = (this.NewbCentreML == true) ? 1 : 0;

			// write the data back out
			rasHeader.WriteRasterFileHeader();

		}


    }
}
