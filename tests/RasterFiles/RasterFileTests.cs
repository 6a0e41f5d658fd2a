/*
 * Writes small raster pages into a temp Held\Ready queue and checks how the job list, file info,
 * thumbnail and page layout code read them. MakeRas writes the magic, pads up to the thumbnail
 * offset and appends a PNG. For the expected magic it then fills the header through
 * GCRasterFileHeader, and thumbPtrDelta can move the thumbnail pointer past the end of the file. A
 * PGB page is checked for its size and resolution strings.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Xunit;
using Zalnoro.Rps2;
using Zalnoro.RasterFileUtility;

public class RasterFileTests : IDisposable
{
	/// <summary>
	/// The queue path sits two levels below a unique temp folder, which Dispose deletes whole.
	/// </summary>
	readonly string _queue = Path.Combine(Path.GetTempPath(), "rps_ras_" + Guid.NewGuid().ToString("N"), "Held", "Ready");

	public void Dispose() { Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(_queue)), true); }

	// a 64 x 32 pixel monochrome page at 32 x 16 dpi (2 x 2 inch) with an 8 x 6 thumbnail,
	// written as the program writes headers: a blank header, then WriteRasterFileHeader
	string MakeRas(string jobFolder, string magic, int thumbPtrDelta)
	{
		string path = Path.Combine(_queue, jobFolder, "page1.ras");
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		MemoryStream png = new MemoryStream();
		using (Bitmap thumb = new Bitmap(8, 6)) thumb.Save(png, ImageFormat.Png);
		// The pixel data is 64 px at 1 bit per pixel, which is 8 bytes per row, times 32 rows: 256
		// bytes before the thumbnail.
		int thumbPtr = GCRasterFileHeader.HEADER_SIZE + 8 * 32;
		using (FileStream fs = File.Create(path))
		{
			fs.Write(Encoding.ASCII.GetBytes(magic), 0, 4);
			fs.SetLength(thumbPtr);
			fs.Seek(0, SeekOrigin.End);
			png.WriteTo(fs);
		}
		// Any other magic gets no header fields, leaving a padded file the job list must reject.
		if (magic != "NFR\0")
			return path;
		GCRasterFileHeader h = new GCRasterFileHeader(path);
		h.jobName = "Poster"; h.Username = "alice"; h.pageNumber = 3; h.noCopies = 2;
		h.imageWidth = 64; h.imageHeight = 32; h.xResolution = 32; h.yResolution = 16;
		h.RasterColorType = RasterFileInfo.RASTER_backandwrite; h.exposure = 5;
		h.ThumbNailPtr = thumbPtr + thumbPtrDelta;
		h.WriteRasterFileHeader();
		return path;
	}

	[Fact]
	public void HeldJobListMgr_ListsRasterJobFolders_SkipsOthers()
	{
		string good = MakeRas("job1", "NFR\0", 0);
		string bad = MakeRas("job2", "TIFF", 0);
		MakeRas("job3", "NFR\0", 1 << 20);	// thumbnail pointer beyond the end of the file
		// The manager is pointed at the Ready queue holding job1 to job3.
		HeldJobListMgr mgr = new HeldJobListMgr(_queue);
		ArrayList added = new ArrayList(), errors = new ArrayList();
		mgr.AddNewJobEvent += delegate(object s, HeldJobListMgr.JobListMgrEventArgs e) { added.Add(e); };
		mgr.ReadFileErrorEvent += delegate(object s, HeldJobListMgr.JobListMgrEventArgs e) { errors.Add(e.FileName); };

		mgr.RefreshFileInInputFolder();

		// Only job1 is listed; job3, with its bad thumbnail pointer, is neither listed nor
		// reported as an error.
		HeldJobListMgr.JobListMgrEventArgs a = (HeldJobListMgr.JobListMgrEventArgs)Assert.Single(added);
		Assert.Equal(new object[] { "Poster", "alice", 3, good }, new object[] { a.JobName, a.UserName, a.PageNumber, a.FileName });
		Assert.Equal(1, a.DisplayColorFormat);	// monochrome
		HeldJobInfo info = mgr.GetHeldJobInfo(0);
		Assert.Equal(new object[] { 2, 64, 32, 32, 16, 5, "job1" }, new object[] { info.NumberOfCopies, info.JobWidth,
			info.JobHeight, info.HorizontalResolution, info.VerticalResolution, info.Exposure, info.InternalID });
		RasterFileInfo rfi = new RasterFileInfo(good);
		// 64 px at 32 dpi and 32 px at 16 dpi are both 2 inches.
		Assert.Equal("2 x 2 inch", rfi.GetImageSizeString(1));
		Assert.Equal("32 x 16 dpi", rfi.GetImageResString(1));
		// Only the page with the wrong magic raises a read error.
		Assert.Equal(new object[] { bad }, errors.ToArray());
	}

	[Fact]
	public void RasterFileInfo_Thumbnail_IsTheStoredImage()
	{
		string path = MakeRas("job1", "NFR\0", 0);

		Assert.Equal(new Size(8, 6), new RasterFileInfo(path).Thumbnail.Size);
		// the job list passes the selection with only its first entry filled
		Assert.Equal(new Size(8, 6), RasterFileInfo.GetCombinedThumbnail(new string[] { path, null }).Size);
	}

	[Fact]
	public void PageLayoutChange_WrittenBack_IsReadBack()
	{
		string path = MakeRas("job1", "NFR\0", 0);
		long length = new FileInfo(path).Length;
		ClsJobPageLayoutChg chg = new ClsJobPageLayoutChg();
		chg.NewLeftM = 1; chg.NewRightM = 2; chg.NewTopM = 3; chg.NewBottomM = 4; chg.NewbCentreML = true;

		// The change is applied to one page, loaded through RasterFileInfo, and written back into
		// its header.
		chg.ChangeOnePage(new HeldJobInfo(new RasterFileInfo(path)));

		GCRasterFileHeader h = GCRasterFileHeader.ReadRasterFileHeader(path);
		Assert.Equal(new[] { 1, 2, 3, 4, 0, 1 }, new[] { h.leftMargin, h.rightMargin, h.topMargin, h.bottomMargin,
			h.centrePageOnMedia, h.centrePageOnMediaLength });
		Assert.Equal("Poster", h.jobName);
		// The file length stays the same, so the header is rewritten in place and the pixels and
		// thumbnail keep their offsets.
		Assert.Equal(length, new FileInfo(path).Length);
		Assert.NotNull(new RasterFileInfo(path).Thumbnail);
	}

	[Fact]
	public void PGBFileInfo_ReportsSizeAndResolution()
	{
		// "PGB\0", jobName[256], then the header's ints: 300 x 600 dpi, a 600 x 600 pixel image
		string path = Path.Combine(_queue, "page1.pgb");
		Directory.CreateDirectory(_queue);
		using (BinaryWriter w = new BinaryWriter(File.Create(path)))
		{
			w.Write(Encoding.ASCII.GetBytes("PGB\0"));
			w.Write(new byte[256]);
			int[] ints = new int[22];
			// 600 px at 300 dpi is 2 inches wide and 600 px at 600 dpi is 1 inch tall; 75 bytes
			// per row holds 600 one-bit pixels.
			ints[0] = 300; ints[1] = 600; ints[9] = 600; ints[10] = 600; ints[11] = 75;
			foreach (int i in ints) w.Write(i);
			// The pixel data is 75 bytes times 600 rows, all zero.
			w.Write(new byte[75 * 600]);
		}

		PGBFileInfo info = new PGBFileInfo(path.Replace('/', '\\'));

		Assert.Equal("2 x 1 inch", info.GetImageSizeString());
		Assert.Equal("300 x 600 dpi", info.GetImageResString());
	}
}
