using System;
using System.IO;
using System.Windows.Forms;
using Zalnoro.RasterFileUtility;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Changes of Job Information (copies, lock, negative, mirror, exposure) written to the raster file header
	/// and the held job information of one page or of all selected pages.
	/// </summary>
	public class ClsJobInfoChg
	{
		/// <summary>
		/// Set by the dialog only when at least one New value differs from its Old value.
		/// </summary>
		public bool Changed;
		public int OldCopies, NewCopies;
		public bool OldbLock, NewbLock;
		public bool OldbChgAllPages, NewbChgAllPages;
		public bool Oldnetgate, Newnetgate;
		public bool OldMirror, NewMirror;
		public int OldExposure, NewExposure;

		public void ChangeAllSelectedPages(ListView jobList, HeldJobListMgr jobMgr)
		{
			foreach (ListViewItem item in jobList.SelectedItems)
			{
				ChangePage((string)item.Tag, jobMgr.GetHeldJobInfo((string)item.Tag));
			}
		}

		public void ChangeOnePage(HeldJobInfo jobInfo)
		{
			ChangePage(jobInfo.FileFullPath, jobInfo);
		}

		// only the changed values are written, so that the other values of each page stay
		private void ChangePage(string file, HeldJobInfo jobInfo)
		{
			GCRasterFileHeader rasHeader = GCRasterFileHeader.ReadRasterFileHeader(file);
			if (rasHeader != null)
			{
				// Each value is written only when it differs from its Old value. Pages in a
				// multi-selection therefore keep their own values for fields the user left alone.
				if (NewCopies != OldCopies)
					rasHeader.noCopies = NewCopies;
				if (Newnetgate != Oldnetgate)
					rasHeader.imageNegate = Newnetgate ? 1 : 0;
				if (NewMirror != OldMirror)
					rasHeader.imageMirror = NewMirror ? 1 : 0;
				if (NewExposure != OldExposure)
					rasHeader.exposure = NewExposure;
				// The header is written back whenever it was read, even if no field differs.
				rasHeader.WriteRasterFileHeader();
			}

			if (jobInfo != null)
			{
				if (NewCopies != OldCopies)
					jobInfo.NumberOfCopies = NewCopies;
				// Lock and change-all-pages live only in the held job information, never in the
				// raster header.
				if (NewbLock != OldbLock)
					jobInfo.Lock = NewbLock;
				if (NewbChgAllPages != OldbChgAllPages)
					jobInfo.ChangeAllPagesInJob = NewbChgAllPages;
				if (Newnetgate != Oldnetgate)
					jobInfo.Negative = Newnetgate;
				if (NewMirror != OldMirror)
					jobInfo.Mirror = NewMirror;
				if (NewExposure != OldExposure)
					jobInfo.Exposure = NewExposure;
			}
		}
	}

	/// <summary>
	/// Device configuration edited in Job Information, written to the job's .CFG file or
	/// to the config block of the raster file (dataPtr, dataSize) of one page or of all selected pages.
	/// </summary>
	public class ClsJobConfigDevChg
	{
		public string FilePath;
		public bool Changed;
		private int _dataSize;
		private byte[] _oldData;
		private byte[] _newData;

		public void SetDataSize(int size)
		{
			_dataSize = size;
		}

		public void SetOldData(byte[] data)
		{
			// The array is cloned, so later edits to the caller's buffer do not alter the stored
			// data.
			_oldData = (byte[])data.Clone();
		}

		public void SetNewData(byte[] data)
		{
			_newData = (byte[])data.Clone();
		}

		// a copy: the caller's device dialog edits it, and keeps it only on OK
		public byte[] GetNewData()
		{
			return (byte[])_newData.Clone();
		}

		public void ChangeAllSelectedPages(ListView jobList, bool bCfgFileExist)
		{
			foreach (ListViewItem item in jobList.SelectedItems)
			{
				string file = (string)item.Tag;
				// An existing .CFG file takes priority. Otherwise the data goes into the raster
				// file's config block, or into a new .CFG file when the raster file has no block.
				if (bCfgFileExist)
					WriteCfgFile(GetCfgFileName(file));
				else if (!WriteConfigBlock(file))
					WriteCfgFile(GetCfgFileName(file));
			}
		}

		public void ChangeOnePage(HeldJobInfo jobInfo)
		{
			string cfgPath = GetCfgFileName(jobInfo.FileFullPath);
			if (File.Exists(cfgPath) || !WriteConfigBlock(jobInfo.FileFullPath))
				WriteCfgFile(cfgPath);
		}

		private void WriteCfgFile(string cfgPath)
		{
			// FileMode.Create truncates any existing .CFG before writing.
			using (FileStream fs = new FileStream(cfgPath, FileMode.Create, FileAccess.Write))
			{
				// Only the first _dataSize bytes are written. _dataSize follows the last read .CFG
				// length and can be shorter than the array.
				fs.Write(_newData, 0, _dataSize);
			}
		}

		// false if the raster file has no config block
		private bool WriteConfigBlock(string rasPath)
		{
			GCRasterFileHeader rasHeader = GCRasterFileHeader.ReadRasterFileHeader(rasPath);
			if (rasHeader == null || rasHeader.dataPtr == 0 || rasHeader.dataSize == 0)
				return false;
			using (FileStream fs = new FileStream(rasPath, FileMode.Open, FileAccess.Write))
			{
				fs.Seek(rasHeader.dataPtr, SeekOrigin.Begin);
				// The write is capped at the block size so it stays inside the block. Example: a
				// 512-byte block with _dataSize 600 writes 512 bytes and drops the rest.
				fs.Write(_newData, 0, Math.Min(_dataSize, rasHeader.dataSize));
			}
			return true;
		}

		private string GetCfgFileName(string rasFileName)
		{
			// Replaces the last 4 characters, e.g. "page1.RAS" becomes "page1.CFG". A name shorter
			// than 4 characters throws.
			return rasFileName.Substring(0, rasFileName.Length - 4) + ".CFG";
		}
	}
}
