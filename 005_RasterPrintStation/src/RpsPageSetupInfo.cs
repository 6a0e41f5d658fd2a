/*
 * Keeps the settings for laying out a raster print page in three modes (cropping, step and repeat,
 * and tiling) and moves them to and from a flat XML file. Each setting is a private field behind a
 * get/set property. Tiles are kept as TileInfo objects in an ArrayList, and the methods that
 * handle them look entries up by TileIndex. SaveXmlPageSetupSetting writes every property under
 * one PageSetupSetting root, with the tiles nested inside a list element, and
 * LoadXmlPageSetupSetting reads the same element names back into an instance the caller supplies.
 * GetPageSetupSelection finds the .psi file beside a .ras raster and reports its mode. Static
 * helpers convert between queue indices, queue display names and the string form of the
 * RpsMainForm.AppQueueCtrlIndex members.
 */
using System;
using System.Xml;
using System.Collections;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// A mutable settings bag: no property validates its value, so any int is accepted, including
	/// an out-of-range mode code, until GetPageSetupSelection filters PageSetupType. The Page*,
	/// Sar* and Til* groups live side by side in one instance, and all of them are saved whichever
	/// PageSetupType is active.
	/// </summary>
	public class RpsPageSetupInfo
	{
		/// <summary>
		/// One tile rectangle of the tiling layout. TileIndex is the key that GetTileInfo,
		/// RemoveTileInfo and SetTileInfoSelected search by. Nothing keeps it unique, and each of
		/// those methods acts on the first match only.
		/// </summary>
		public class TileInfo
		{
			public int TileIndex;
			public int X;
			public int Y;
			public int Width;
			public int Height;
			public bool Select;

			/// <summary>
			/// Leaves every field at its default (0 or false); GetTileInfo hands back such an empty
			/// instance when no tile matches.
			/// </summary>
			public TileInfo()
			{
			}
		}

        /// <summary>
        /// Holds per-tile crop and bleed amounts plus a selection flag, keyed by TileIndex like
        /// TileInfo; it has public fields and no behaviour, and the XML load and save below do not
        /// include it.
        /// </summary>
        public class CropInfo
        {
            public int TileIndex;
            public int CropLeft;
            public int CropRight;
            public int CropTop;
            public int CropBottom;
            public int BleedLeft;
            public int BleedRight;
            public int BleedTop;
            public int BleedBottom;
            public bool Select;

            public CropInfo()
            {
            }
        }

		/// <summary>
		/// This extension is separate from STR_PAG_EXT (.psi), which is the one
		/// GetPageSetupSelection uses to find the settings file next to a raster.
		/// </summary>
		public const  string PAGE_SETUP_CONFIG_FILE_EXT    = ".psc";

		/// <summary>
		/// These are the values of PageSetupType. GetPageSetupSelection passes 0 to 3 through and
		/// maps any other stored value to PAGE_SETUP_TYPE_NONE, so a new mode must also be added to
		/// that switch.
		/// </summary>
		public const  int	PAGE_SETUP_TYPE_NONE   = 0;
		public const  int	PAGE_SETUP_TYPE_CROPPING   = 1;
		public const  int	PAGE_SETUP_TYPE_SAR		= 2;
		public const  int	PAGE_SETUP_TYPE_TILING		= 3;

		/// <summary>
		/// CROP_MARKS_NONE (-1) means no mark is chosen; indices 0 to 3 address the marks and
		/// CROP_MARKS_NUMBER is their count, so a loop over them runs from 0 while below 4.
		/// </summary>
		public const  int	CROP_MARKS_NONE = -1;
		public const  int	CROP_MARKS_INDEX_00		    = 0;
		public const  int	CROP_MARKS_INDEX_01		    = 1;
		public const  int	CROP_MARKS_INDEX_02		    = 2;
		public const  int	CROP_MARKS_INDEX_03		    = 3;
		public const  int	CROP_MARKS_NUMBER		    = 4;

		/// <summary>
		/// Codes stored in SarStepAndRepeatType; the property does not check them.
		/// </summary>
		public const  int	STEP_AND_REPEAT_TYPE_MANUAL = 0;
		public const  int	STEP_AND_REPEAT_TYPE_AUTO	= 1;

		/// <summary>
		/// Codes stored in TilTilingType; nothing keeps the property within 0 to 3.
		/// </summary>
		public const  int TILING_TYPE_MOUSE				    = 0;
		public const  int TILING_TYPE_HORIZONTAL		 	= 1; 
		public const  int TILING_TYPE_VERTICAL			    = 2;
		public const  int TILING_TYPE_BOTH			 	    = 3; 

		// キュー名称の表示は、RPS標準の表示名にする
		public const  string RPS_QUEUE_NAME_ID_1	   	    = "Ready Queue";
		public const  string RPS_QUEUE_NAME_ID_2		    = "Active Queue";
		public const  string RPS_QUEUE_NAME_ID_3		    = "Held Queue";
		public const  string RPS_QUEUE_NAME_ID_4		    = "Error Queue";

        /// <summary>
        /// GetPageSetupSelection swaps STR_RAS_EXT for STR_PAG_EXT on a raster path to find its
        /// settings file; both extensions are compared exactly, including letter case.
        /// </summary>
        public const string STR_RAS_EXT = ".ras";
        public const string STR_PAG_EXT = ".psi";

#region "psi Xmlタグ文字"
		// ページ設定ファイル上のXMLタグ文字
		private  const string tagPageSetupSetting			= "PageSetupSetting";
		/// <summary>
		/// Both LoadXmlPageSetupSetting and SaveXmlPageSetupSetting use these names. The loader
		/// silently skips names it does not know, so renaming one makes files already written under
		/// the old name lose that setting on load.
		/// </summary>
		private  const string tagPageSetupType				= "PageSetupType";
		private  const string tagPageCropTop				= "PageCropTop";
		private  const string tagPageCropBottom				= "PageCropBottom";
		private  const string tagPageCropLeft				= "PageCropLeft";
		private  const string tagPageCropRight				= "PageCropRight";
		private  const string tagPageEnableCropMark			= "PageEnableCropMark";
		private  const string tagPageCropMarks				= "PageCropMarks";
		private  const string tagPageMarkLength				= "PageMarkLength";
		private  const string tagPageMarkLineWidth			= "PageMarkLineWidth";
		private  const string tagPageBleedTop				= "PageBleedTop";
		private  const string tagPageBleedBottom			= "PageBleedBottom";
		private  const string tagPageBleedLeft				= "PageBleedLeft";
		private  const string tagPageBleedRight				= "PageBleedRight";
		private  const string tagPageRotation				= "PageRotation";
		private  const string tagPageSendTo					= "PageSendTo";
		private  const string tagPageBackupTo				= "PageBackupTo";
		private  const string tagSarSheetWidth				= "SarSheetWidth";
		private  const string tagSarSheetHeight				= "SarSheetHeight";
		private  const string tagSarStepAndRepeatType		= "SarStepAndRepeatType";
		private  const string tagSarHorizontalRepeat		= "SarHorizontalRepeat";
		private  const string tagSarVerticalRepeat			= "SarVerticalRepeat";
		private  const string tagSarUseSheetSize			= "SarUseSheetSize";
		private  const string tagSarAutoWidth				= "SarAutoWidth";
		private  const string tagSarAutoHeight				= "SarAutoHeight";
		private  const string tagSarHorizontalGap			= "SarHorizontalGap";
		private  const string tagSarVerticalGap				= "SarVerticalGap";
		private  const string tagSarEnableMarks				= "SarEnableMarks";
		private  const string tagSarStepAndRepeatMarks		= "SarStepAndRepeatMarks";
		private  const string tagSarMarkLength				= "SarMarkLength";
		private  const string tagSarMarkLineWidth			= "SarMarkLineWidth";
		private  const string tagSarSendTo					= "SarSendTo";
		private  const string tagSarBackupTo				= "SarBackupTo";
		private  const string tagSarStartHoriOffset			= "SarStartHoriOffset";
		private  const string tagSarStartVertOffset			= "SarStartVertOffset";
		private  const string tagSarCalHoriRepeat			= "SarCalHoriRepeat";
		private  const string tagSarCalVertRepeat			= "SarCalVertRepeat";
		private  const string tagSarCalHoriOffset			= "SarCalHoriOffset";
		private  const string tagSarCalVertOffset			= "SarCalVertOffset";
		private  const string tagTilTilingType				= "TilTilingType";
		private  const string tagTilTileWidth				= "TilTileWidth";
		private  const string tagTilTileHeight				= "TilTileHeight";
		private  const string tagTilVerticalLine1			= "TilVerticalLine1";
		private  const string tagTilVerticalLine2			= "TilVerticalLine2";
		private  const string tagTilHorizontalLine1			= "TilHorizontalLine1";
		private  const string tagTilHorizontalLine2			= "TilHorizontalLine2";
		private  const string tagTilHorizontalOverlap		= "TilHorizontalOverlap";
		private  const string tagTilVerticalOverlap			= "TilVerticalOverlap";
		/// <summary>
		/// TilTileInfoList is the only element with children: it holds one TilTileInfoItem per
		/// tile, and each item holds the index, position, size and selection elements that follow.
		/// </summary>
		private  const string tagTilTileInfoList			= "TilTileInfoList";
		private  const string tagTilTileInfoItem			= "TilTileInfoItem";
		private  const string tagTilTileInfoIndex			= "TilTileInfoIndex";
		private  const string tagTilTileInfoXPos			= "TilTileInfoXPos";
		private  const string tagTilTileInfoYPos			= "TilTileInfoYPos";
		private  const string tagTilTileInfoWidth			= "TilTileInfoWidth";
		private  const string tagTilTileInfoHeight			= "TilTileInfoHeight";
		private  const string tagTilTileInfoSelect			= "TilTileInfoSelect";
		private  const string tagTilHoriTileNum				= "TilHoriTileNum";
		private  const string tagTilVertTileNum				= "TilVertTileNum";
		private  const string tagTilEnableMarks				= "TilEnableMarks";
		private  const string tagTilTilingMarks				= "TilTilingMarks";
		private  const string tagTilMarkLength				= "TilMarkLength";
		private  const string tagTilMarkLineWidth			= "TilMarkLineWidth";
		private  const string tagTilSendTo					= "TilSendTo";
		private  const string tagTilBackupTo				= "TilBackupTo";

		/// <summary>
		/// Booleans are written as TRUE or FALSE. On load only the exact string TRUE gives true, so
		/// true, True, an empty element or any other text reads as false.
		/// </summary>
		private  const string STR_TRUE						= "TRUE";
		private  const string STR_FALSE						= "FALSE";
#endregion

		/// <summary>
		/// The send and backup paths start as empty strings rather than null, and SarUseSheetSize
		/// starts as true. Every other setting starts at 0 or false, which for PageSetupType means
		/// PAGE_SETUP_TYPE_NONE.
		/// </summary>
		public RpsPageSetupInfo()
		{
			_pageSendTo = "";
			_sarSendTo = "";
			_tilSendTo = "";

			_pageBackupTo = "";
			_sarBackupTo = "";
			_tilBackupTo = "";

			_sarUseSheetSize = true;
			// The tile list must exist before LoadXmlPageSetupSetting clears and refills it, and
			// before any tile method runs; nothing else creates it.
			_tilTileInfoList = new ArrayList();
		}

        #region "Membar Variables"

        /// <summary>
        /// Each field below is returned and assigned unchanged by its matching property; none is
        /// derived from another.
        /// </summary>
        private int _pageSetupType;
		private int _pageCropTop;
		private int _pageCropBottom;
		private int _pageCropLeft;
		private int _pageCropRight;
		private bool _pageEnableCropMark;
		private int _pageCropMarks;
		private int _pageMarkLength;
		private int _pageMarkLineWidth;
		private int _pageBleedTop;
		private int _pageBleedBottom;
		private int _pageBleedLeft;
		private int _pageBleedRight;
		private int _pageRotation;
		private string _pageSendTo;
		private string _pageBackupTo;

		private int	_sarSheetWidth;   
		private int	_sarSheetHeight;  
		private int	_sarStepAndRepeatType;
		private int	_sarHorizontalRepeat;
		private int	_sarVerticalRepeat;	   
		private bool _sarUseSheetSize;
		private int	_sarAutoWidth;
		private int	_sarAutoHeight;
		private int	_sarHorizontalGap;
		private int	_sarVerticalGap;
		private bool _sarEnableMarks;
		private int	_sarStepAndRepeatMarks;
		private int	_sarMarkLength;
		private int	_sarMarkLineWidth;
		private string _sarSendTo;	
		private string _sarBackupTo;
		private int	_sarStartHoriOffset;
		private int	_sarStartVertOffset;
		private int	_sarCalHoriRepeat;
		private int	_sarCalVertRepeat;
		private int	_sarCalHoriOffset;
		private int	_sarCalVertOffset;

		private int	_tilTilingType;
		private int	_tilTileWidth;    
		private int	_tilTileHeight;   
		private int	_tilVerticalLine1;
		private int	_tilVerticalLine2;
		private int	_tilHorizontalLine1;
		private int	_tilHorizontalLine2; 
		private int	_tilHorizontalOverlap;
		private int	_tilVerticalOverlap; 
		private bool _tilEnableMarks;
		private int _tilTilingMarks;
		private int	_tilMarkLength;
		private int	_tilMarkLineWidth;
		private string _tilSendTo;
		private string _tilBackupTo;
		/// <summary>
		/// Holds TileInfo references in insertion order. Every read casts the entry back to
		/// TileInfo, and AddNewTileInfo, which accepts only TileInfo, is the only way entries are
		/// added.
		/// </summary>
		private ArrayList _tilTileInfoList;
		
		// タイルの個数（横）
		private int _tilHoriTileNum;
		// タイルの個数（縦）
		private int _tilVertTileNum;
		#endregion

		#region "プロパティ"
		/// <summary>
		/// Holds one of the PAGE_SETUP_TYPE_* codes but accepts any int; GetPageSetupSelection is
		/// where unknown codes collapse to NONE.
		/// </summary>
		public int PageSetupType
		{
			get{return _pageSetupType;}
			set{_pageSetupType=value;}
		}

		/// <summary>
		/// Crop margins are plain ints with no unit or range check here. Each is saved as its
		/// decimal text and read back with int.Parse, so an empty element for one of them makes
		/// loading throw.
		/// </summary>
		public int PageCropTop
		{
			get{return _pageCropTop;}
			set{_pageCropTop=value;}
		}

		public int PageCropBottom
		{
			get{return _pageCropBottom;}
			set{_pageCropBottom=value;}
		}

		public int PageCropLeft
		{
			get{return _pageCropLeft;}
			set{_pageCropLeft=value;}
		}

		public int PageCropRight
		{
			get{return _pageCropRight;}
			set{_pageCropRight=value;}
		}

		public bool PageEnableCropMark
		{
			get{return _pageEnableCropMark;}
			set{_pageEnableCropMark=value;}
		}

		public int PageCropMarks
		{
			get{return _pageCropMarks;}
			set{_pageCropMarks=value;}
		}

		public int PageMarkLength
		{
			get{return _pageMarkLength;}
			set{_pageMarkLength=value;}
		}

		public int PageMarkLineWidth
		{
			get{return _pageMarkLineWidth;}
			set{_pageMarkLineWidth=value;}
		}

		/// <summary>
		/// Bleed amounts follow the same rules as the crop margins: there is no range check, they
		/// are saved as decimal text, and empty text throws on load.
		/// </summary>
		public int PageBleedTop
		{
			get{return _pageBleedTop;}
			set{_pageBleedTop=value;}
		}

		public int PageBleedBottom
		{
			get{return _pageBleedBottom;}
			set{_pageBleedBottom=value;}
		}

		public int PageBleedLeft
		{
			get{return _pageBleedLeft;}
			set{_pageBleedLeft=value;}
		}

		public int PageBleedRight
		{
			get{return _pageBleedRight;}
			set{_pageBleedRight=value;}
		}

		public int PageRotation
		{
			get{return _pageRotation;}
			set{_pageRotation=value;}
		}

		/// <summary>
		/// Starts as an empty string from the constructor; the loader assigns the element text as
		/// it stands, so an empty element gives an empty string, not null.
		/// </summary>
		public string PageSendTo
		{
			get{return _pageSendTo;}
			set{_pageSendTo=value;}
		}

		public string PageBackupTo
		{
			get{return _pageBackupTo;}
			set{_pageBackupTo=value;}
		}

		/// <summary>
		/// The step-and-repeat settings are saved even when PageSetupType is not
		/// PAGE_SETUP_TYPE_SAR, so they survive a save and reload while another mode is active.
		/// </summary>
		public int SarSheetWidth
		{
			get{return _sarSheetWidth;}
			set{_sarSheetWidth=value;}
		}

		public int SarSheetHeight
		{
			get{return _sarSheetHeight;}
			set{_sarSheetHeight=value;}
		}

		public int SarStepAndRepeatType
		{
			get{return _sarStepAndRepeatType;}
			set{_sarStepAndRepeatType=value;}
		}

		public int SarHorizontalRepeat
		{
			get{return _sarHorizontalRepeat;}
			set{_sarHorizontalRepeat=value;}
		}

		public int SarVerticalRepeat
		{
			get{return _sarVerticalRepeat;}
			set{_sarVerticalRepeat=value;}
		}

		/// <summary>
		/// This is the only boolean that starts as true; a file whose element holds anything but
		/// TRUE turns it off on load.
		/// </summary>
		public bool SarUseSheetSize
		{
			get{return _sarUseSheetSize;}
			set{_sarUseSheetSize=value;}
		}

		public int SarAutoWidth
		{
			get{return _sarAutoWidth;}
			set{_sarAutoWidth=value;}
		}

		public int SarAutoHeight
		{
			get{return _sarAutoHeight;}
			set{_sarAutoHeight=value;}
		}

		public int SarHorizontalGap
		{
			get{return _sarHorizontalGap;}
			set{_sarHorizontalGap=value;}
		}

		public int SarVerticalGap
		{
			get{return _sarVerticalGap;}
			set{_sarVerticalGap=value;}
		}

		public bool SarEnableMarks
		{
			get{return _sarEnableMarks;}
			set{_sarEnableMarks=value;}
		}

		public int SarStepAndRepeatMarks
		{
			get{return _sarStepAndRepeatMarks;}
			set{_sarStepAndRepeatMarks=value;}
		}

		public int SarMarkLength
		{
			get{return _sarMarkLength;}
			set{_sarMarkLength=value;}
		}

		public int SarMarkLineWidth
		{
			get{return _sarMarkLineWidth;}
			set{_sarMarkLineWidth=value;}
		}

		public string SarSendTo
		{
			get{return _sarSendTo;}
			set{_sarSendTo=value;}
		}

		public string SarBackupTo
		{
			get{return _sarBackupTo;}
			set{_sarBackupTo=value;}
		}

		/// <summary>
		/// The start offsets and the SarCal* values are stored and round-tripped like the other
		/// ints; nothing in this class computes or checks them.
		/// </summary>
		public int SarStartHoriOffset
		{
			get{return _sarStartHoriOffset;}
			set{_sarStartHoriOffset=value;}
		}

		public int SarStartVertOffset
		{
			get{return _sarStartVertOffset;}
			set{_sarStartVertOffset=value;}
		}

		public int SarCalHoriRepeat
		{
			get{return _sarCalHoriRepeat;}
			set{_sarCalHoriRepeat=value;}
		}

		public int SarCalVertRepeat
		{
			get{return _sarCalVertRepeat;}
			set{_sarCalVertRepeat=value;}
		}

		public int SarCalHoriOffset
		{
			get{return _sarCalHoriOffset;}
			set{_sarCalHoriOffset=value;}
		}

		public int SarCalVertOffset
		{
			get{return _sarCalVertOffset;}
			set{_sarCalVertOffset=value;}
		}

		/// <summary>
		/// Holds a TILING_TYPE_* code; nothing here keeps it in range.
		/// </summary>
		public int TilTilingType
		{
			get{return _tilTilingType;}
			set{_tilTilingType=value;}
		}

		public int TilTileWidth
		{
			get{return _tilTileWidth;}
			set{_tilTileWidth=value;}
		}

		public int TilTileHeight
		{
			get{return _tilTileHeight;}
			set{_tilTileHeight=value;}
		}

		/// <summary>
		/// The two vertical and two horizontal line positions are independent ints; nothing here
		/// orders them or bounds them by the tile size.
		/// </summary>
		public int TilVerticalLine1
		{
			get{return _tilVerticalLine1;}
			set{_tilVerticalLine1=value;}
		}

		public int TilVerticalLine2
		{
			get{return _tilVerticalLine2;}
			set{_tilVerticalLine2=value;}
		}

		public int TilHorizontalLine1
		{
			get{return _tilHorizontalLine1;}
			set{_tilHorizontalLine1=value;}
		}

		public int TilHorizontalLine2
		{
			get{return _tilHorizontalLine2;}
			set{_tilHorizontalLine2=value;}
		}

		public int TilHorizontalOverlap
		{
			get{return _tilHorizontalOverlap;}
			set{_tilHorizontalOverlap=value;}
		}

		public int TilVerticalOverlap
		{
			get{return _tilVerticalOverlap;}
			set{_tilVerticalOverlap=value;}
		}

		/// <summary>
		/// Counts the stored tile entries. This count can differ from TilHoriTileNum times
		/// TilVertTileNum, because the list and those counts are set separately.
		/// </summary>
		public int GetTotalTileNumber()
		{
			return _tilTileInfoList.Count;
		}

		/// <summary>
		/// Appends without checking TileIndex, so adding a tile with an index already present keeps
		/// both entries, and lookups then find only the earlier one.
		/// </summary>
		public void AddNewTileInfo(TileInfo tileInfo)
		{
			_tilTileInfoList.Add(tileInfo);
		}

		/// <summary>
		/// Searches the list in order by TileIndex and returns the stored object itself, so
		/// changing its fields changes the list entry. When nothing matches it returns a fresh
		/// TileInfo instead of null. That result has TileIndex 0 and zero size, and changes to it
		/// are not kept in the list.
		/// </summary>
		public TileInfo GetTileInfo(int tileIndex)
		{
			TileInfo tmpTileInfo;

			for (int i = 0; i < _tilTileInfoList.Count; i++)
			{
				tmpTileInfo = (TileInfo)_tilTileInfoList[i];
				if (tmpTileInfo.TileIndex == tileIndex)
				{
					return tmpTileInfo;
				}
			}

			return new TileInfo();
		}

		/// <summary>
		/// Removes only the first entry whose TileIndex matches, then stops; an index that is
		/// absent is ignored without error. Later entries shift down one position, which does not
		/// affect lookups, since they go by TileIndex rather than position.
		/// </summary>
		public void RemoveTileInfo(int tileIndex)
		{
			TileInfo tmpTileInfo;

			for (int i = 0; i < _tilTileInfoList.Count; i++)
			{
				tmpTileInfo = (TileInfo)_tilTileInfoList[i];
				if (tmpTileInfo.TileIndex == tileIndex)
				{
					_tilTileInfoList.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// The loader calls this before rebuilding the list, so loading a file replaces the tiles
		/// in memory instead of adding to them.
		/// </summary>
		public void ClearAllTileInfo()
		{
			_tilTileInfoList.Clear();
		}

		/// <summary>
		/// Sets Select on the first entry with the given TileIndex, then returns. The cast and
		/// assignment change the stored object because TileInfo is a class. An index that is absent
		/// changes nothing.
		/// </summary>
		public void SetTileInfoSelected(int tileIndex, bool flag)
		{
			TileInfo tmpTileInfo;

			for (int i = 0; i < _tilTileInfoList.Count; i++)
			{
				tmpTileInfo = (TileInfo)_tilTileInfoList[i];
				if (tmpTileInfo.TileIndex == tileIndex)
				{
					((TileInfo)_tilTileInfoList[i]).Select = flag;
					return;
				}
			}
		}

		/// <summary>
		/// Set independently of the tile list; the loader reads an empty element for it as 0 rather
		/// than throwing.
		/// </summary>
		public int TilHoriTileNum
		{
			get{return _tilHoriTileNum;}
			set{_tilHoriTileNum=value;}
		}

		public  int TilVertTileNum
		{
			get{return _tilVertTileNum;}
			set{_tilVertTileNum=value;}
		}

		public bool TilEnableMarks
		{
			get{return _tilEnableMarks;}
			set{_tilEnableMarks=value;}
		}

		public int TilTilingMarks
		{
			get{return _tilTilingMarks;}
			set{_tilTilingMarks=value;}
		}

		public int TilMarkLength
		{
			get{return _tilMarkLength;}
			set{_tilMarkLength=value;}
		}

		public int TilMarkLineWidth
		{
			get{return _tilMarkLineWidth;}
			set{_tilMarkLineWidth=value;}
		}

		public string TilSendTo
		{
			get{return _tilSendTo;}
			set{_tilSendTo=value;}
		}

		public string TilBackupTo
		{
			get{return _tilBackupTo;}
			set{_tilBackupTo=value;}
		}
		#endregion

		#region "XMLファイルのロード/セーブ関係"
		// ページ設定ファイル（XML）の読み込み
		public static bool LoadXmlPageSetupSetting(string filePath, RpsPageSetupInfo pageSetup)
		{
			// Fills the given instance in place, and only elements present in the file overwrite
			// its properties, so a setting missing from the file keeps whatever the object held
			// before. Returns true whenever it finishes. An unreadable file, malformed XML, or an
			// integer element with empty or non-numeric text (outside the tile fields and tile
			// counts) throws instead of returning false.
			TileInfo tmpTileInfo;
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver set, external resources that the file refers to, such as a DTD, are
			// not fetched during Load.
			xmlDoc.XmlResolver = null;

		    xmlDoc.Load(filePath);

			XmlNode rootNode;
			XmlNode tileInfoNode;	

			// GetElementsByTagName searches the whole document, and only the first
			// PageSetupSetting found is read. If there is none, nothing changes and the method
			// still returns true.
			XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName(tagPageSetupSetting);
			if (xmlNodeList.Count > 0)
			{
				// Only direct children of that element are examined, matched by name, so the order
				// of elements in the file does not matter. When a name appears twice the later
				// value wins, and any other node, including comments and unknown names, falls
				// through the switch.
				for (int i = 0; i != xmlNodeList[0].ChildNodes.Count; i++)
				{
					rootNode = xmlNodeList[0].ChildNodes.Item(i);

					switch (rootNode.Name)
					{
					case tagPageSetupType:
						// int.Parse throws on empty or non-numeric text here. The tile counts and
						// tile item fields further down instead turn empty text into 0.
						pageSetup.PageSetupType = int.Parse(rootNode.InnerText);
						break;
					case tagPageCropTop:
						pageSetup.PageCropTop = int.Parse(rootNode.InnerText);
						break;
					case tagPageCropBottom:
						pageSetup.PageCropBottom = int.Parse(rootNode.InnerText);
						break;
					case tagPageCropLeft:
						pageSetup.PageCropLeft = int.Parse(rootNode.InnerText);
						break;
					case tagPageCropRight:	
						pageSetup.PageCropRight = int.Parse(rootNode.InnerText);
						break;
					case tagPageEnableCropMark:
						// Compares against STR_TRUE exactly, so an empty element or lower-case
						// true reads as false.
						pageSetup.PageEnableCropMark = (rootNode.InnerText == STR_TRUE);
						break;
					case tagPageCropMarks:
						pageSetup.PageCropMarks = int.Parse(rootNode.InnerText);
						break;
					case tagPageMarkLength:
						pageSetup.PageMarkLength = int.Parse(rootNode.InnerText);
						break;
					case tagPageMarkLineWidth:
						pageSetup.PageMarkLineWidth = int.Parse(rootNode.InnerText);
						break;
					case tagPageBleedTop:
						pageSetup.PageBleedTop = int.Parse(rootNode.InnerText);
						break;
					case tagPageBleedBottom:
						pageSetup.PageBleedBottom = int.Parse(rootNode.InnerText);
						break;
					case tagPageBleedLeft:
						pageSetup.PageBleedLeft = int.Parse(rootNode.InnerText);
						break;
					case tagPageBleedRight:	
						pageSetup.PageBleedRight = int.Parse(rootNode.InnerText);
						break;
					case tagPageRotation:
						pageSetup.PageRotation = int.Parse(rootNode.InnerText);
						break;
					case tagPageSendTo:
						// Path strings are taken as they stand, with no trimming or check that the
						// location exists.
						pageSetup.PageSendTo = rootNode.InnerText;
						break;
					case tagPageBackupTo:
						pageSetup.PageBackupTo = rootNode.InnerText;
						break;
					case tagSarSheetWidth:
						pageSetup.SarSheetWidth = int.Parse(rootNode.InnerText);
						break;
					case tagSarSheetHeight:
						pageSetup.SarSheetHeight = int.Parse(rootNode.InnerText);
						break;
					case tagSarStepAndRepeatType:
						pageSetup.SarStepAndRepeatType = int.Parse(rootNode.InnerText);
						break;
					case tagSarHorizontalRepeat:
						pageSetup.SarHorizontalRepeat = int.Parse(rootNode.InnerText);
						break;
					case tagSarVerticalRepeat:	
						pageSetup.SarVerticalRepeat = int.Parse(rootNode.InnerText);
						break;
					case tagSarUseSheetSize:
						pageSetup.SarUseSheetSize = (rootNode.InnerText == STR_TRUE);
						break;
					case tagSarAutoWidth:
						pageSetup.SarAutoWidth = int.Parse(rootNode.InnerText);
						break;
					case tagSarAutoHeight:
						pageSetup.SarAutoHeight = int.Parse(rootNode.InnerText);
						break;
					case tagSarHorizontalGap:
						pageSetup.SarHorizontalGap = int.Parse(rootNode.InnerText);
						break;
					case tagSarVerticalGap:
						pageSetup.SarVerticalGap = int.Parse(rootNode.InnerText);
						break;
					case tagSarEnableMarks:
						pageSetup.SarEnableMarks = (rootNode.InnerText == STR_TRUE);
						break;
					case tagSarStepAndRepeatMarks:
						pageSetup.SarStepAndRepeatMarks = int.Parse(rootNode.InnerText);
						break;
					case tagSarMarkLength:
						pageSetup.SarMarkLength = int.Parse(rootNode.InnerText);
						break;
					case tagSarMarkLineWidth:
						pageSetup.SarMarkLineWidth = int.Parse(rootNode.InnerText);
						break;
					case tagSarSendTo:
						pageSetup.SarSendTo = rootNode.InnerText;
						break;
					case tagSarBackupTo:
						pageSetup.SarBackupTo = rootNode.InnerText;
						break;
					case tagSarStartHoriOffset:
						pageSetup.SarStartHoriOffset = int.Parse(rootNode.InnerText);
						break;
					case tagSarStartVertOffset:
						pageSetup.SarStartVertOffset = int.Parse(rootNode.InnerText);
						break;
					case tagSarCalHoriRepeat:
						pageSetup.SarCalHoriRepeat = int.Parse(rootNode.InnerText);
						break;
					case tagSarCalVertRepeat:
						pageSetup.SarCalVertRepeat = int.Parse(rootNode.InnerText);
						break;
					case tagSarCalHoriOffset:	
						pageSetup.SarCalHoriOffset = int.Parse(rootNode.InnerText);
						break;
					case tagSarCalVertOffset:
						pageSetup.SarCalVertOffset = int.Parse(rootNode.InnerText);
						break;
					case tagTilTilingType:
						pageSetup.TilTilingType = int.Parse(rootNode.InnerText);
						break;
					case tagTilTileWidth:
						pageSetup.TilTileWidth = int.Parse(rootNode.InnerText);
						break;
					case tagTilTileHeight:
						pageSetup.TilTileHeight = int.Parse(rootNode.InnerText);
						break;
					case tagTilVerticalLine1:
						pageSetup.TilVerticalLine1 = int.Parse(rootNode.InnerText);
						break;
					case tagTilVerticalLine2:
						pageSetup.TilVerticalLine2 = int.Parse(rootNode.InnerText);
						break;
					case tagTilHorizontalLine1:
						pageSetup.TilHorizontalLine1 = int.Parse(rootNode.InnerText);
						break;
					case tagTilHorizontalLine2:	
						pageSetup.TilHorizontalLine2 = int.Parse(rootNode.InnerText);
						break;
					case tagTilHorizontalOverlap:
						pageSetup.TilHorizontalOverlap = int.Parse(rootNode.InnerText);
						break;
					case tagTilVerticalOverlap:
						pageSetup.TilVerticalOverlap = int.Parse(rootNode.InnerText);
						break;
					case tagTilTileInfoList:
						// Clearing first means the file's list replaces the one in memory; an
						// empty TilTileInfoList element leaves the instance with no tiles at all.
						pageSetup.ClearAllTileInfo();
						for (int j = 0; j < rootNode.ChildNodes.Count; j++)
						{
							tileInfoNode = rootNode.ChildNodes.Item(j);
							// Children other than TilTileInfoItem are skipped. Within an item, a
							// missing or empty value element leaves that field at 0. For example,
							// an item holding only TilTileInfoIndex with text 3 becomes tile 3 at
							// 0,0 with zero size, unselected.
							if (tileInfoNode.Name == tagTilTileInfoItem)
							{
								tmpTileInfo = new TileInfo();
								for (int k = 0; k < tileInfoNode.ChildNodes.Count; k++)
								{
									XmlNode itemInfo = tileInfoNode.ChildNodes[k]; 
									switch (itemInfo.Name)
									{
									case tagTilTileInfoIndex:
										tmpTileInfo.TileIndex		= (itemInfo.InnerText == "" ? 0 : int.Parse(itemInfo.InnerText));
										break;
									case tagTilTileInfoXPos:
										tmpTileInfo.X				= (itemInfo.InnerText == "" ? 0 : int.Parse(itemInfo.InnerText));
										break;
									case tagTilTileInfoYPos:	
										tmpTileInfo.Y				= (itemInfo.InnerText == "" ? 0 : int.Parse(itemInfo.InnerText));
										break;
									case tagTilTileInfoWidth:
										tmpTileInfo.Width			= (itemInfo.InnerText == "" ? 0 : int.Parse(itemInfo.InnerText));
										break;
									case tagTilTileInfoHeight:
										tmpTileInfo.Height			= (itemInfo.InnerText == "" ? 0 : int.Parse(itemInfo.InnerText));
										break;
									case tagTilTileInfoSelect:
										// Like the other flags, only the exact text TRUE selects
										// the tile.
										tmpTileInfo.Select			= (itemInfo.InnerText == STR_TRUE ? true : false);
										break;
									}
								}
								// Each item is appended in file order with no index check, so
								// duplicate TileIndex values in the file become separate entries.
								pageSetup.AddNewTileInfo(tmpTileInfo);
							}
						}
						break;
					case tagTilHoriTileNum:	
						// Empty text gives 0 here rather than an exception, unlike most integer
						// elements above.
						pageSetup.TilHoriTileNum = (rootNode.InnerText == "" ? 0 : int.Parse(rootNode.InnerText));
						break;
					case tagTilVertTileNum:	
						pageSetup.TilVertTileNum = (rootNode.InnerText == "" ? 0 : int.Parse(rootNode.InnerText));
						break;
					case tagTilEnableMarks:
						pageSetup.TilEnableMarks = (rootNode.InnerText == STR_TRUE);
						break;
					case tagTilTilingMarks:
						pageSetup.TilTilingMarks = int.Parse(rootNode.InnerText);
						break;
					case tagTilMarkLength:
						pageSetup.TilMarkLength = int.Parse(rootNode.InnerText);
						break;
					case tagTilMarkLineWidth:
						pageSetup.TilMarkLineWidth = int.Parse(rootNode.InnerText);
						break;
					case tagTilSendTo:
						pageSetup.TilSendTo = rootNode.InnerText;
						break;
					case tagTilBackupTo:
						pageSetup.TilBackupTo = rootNode.InnerText;
						break;
					}
				}
			}

			return true;
		}

		// ページ設定ファイル（XML）の書き込み
		public static bool SaveXmlPageSetupSetting(string filePath, RpsPageSetupInfo pageSetup)
		{
			// Builds a new document and writes every property, whatever PageSetupType is.
			// pageSetupSetting is a cursor to the current parent node: it moves down into the tile
			// list and each tile item and back up through ParentNode. Each move down must be
			// matched by one move up, or the elements that follow end up under the wrong parent.
			// Returns false only when xmlDoc.Save throws; errors while building the document are
			// outside the try.
			TileInfo tmpTileInfo;
			XmlDocument xmlDoc = new XmlDocument();

			XmlNode rootNode;
			// Starting the cursor at the document makes the first AppendChild create the root
			// element; after that the cursor moves to that root, and each setting is appended
			// under it.
			XmlNode pageSetupSetting = xmlDoc;
			// An empty namespace URI keeps every element unqualified, matching the plain names the
			// loader compares Name against.
			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageSetupSetting, "");
			pageSetupSetting.AppendChild(rootNode);
			pageSetupSetting = rootNode;

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageSetupType, "");
			rootNode.InnerText = pageSetup.PageSetupType.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageCropTop, "");
			rootNode.InnerText = pageSetup.PageCropTop.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageCropBottom, "");
			rootNode.InnerText = pageSetup.PageCropBottom.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageCropLeft, "");
			rootNode.InnerText = pageSetup.PageCropLeft.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageCropRight, "");
			rootNode.InnerText = pageSetup.PageCropRight.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageEnableCropMark, "");
			rootNode.InnerText = (pageSetup.PageEnableCropMark ? STR_TRUE : STR_FALSE);
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageCropMarks, "");
			rootNode.InnerText = pageSetup.PageCropMarks.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageMarkLength, "");
			rootNode.InnerText = pageSetup.PageMarkLength.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageMarkLineWidth, "");
			rootNode.InnerText = pageSetup.PageMarkLineWidth.ToString();
			pageSetupSetting.AppendChild(rootNode);			
			
			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageBleedTop, "");
			rootNode.InnerText = pageSetup.PageBleedTop.ToString();
			pageSetupSetting.AppendChild(rootNode);			
			
			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageBleedBottom, "");
			rootNode.InnerText = pageSetup.PageBleedBottom.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageBleedLeft, "");
			rootNode.InnerText = pageSetup.PageBleedLeft.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageBleedRight, "");
			rootNode.InnerText = pageSetup.PageBleedRight.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageRotation, "");
			rootNode.InnerText = pageSetup.PageRotation.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageRotation, "");
			rootNode.InnerText = pageSetup.PageRotation.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageSendTo, "");
			rootNode.InnerText = pageSetup.PageSendTo;
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagPageBackupTo, "");
			rootNode.InnerText = pageSetup.PageBackupTo;
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarSheetWidth, "");
			rootNode.InnerText = pageSetup.SarSheetWidth.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarSheetHeight, "");
			rootNode.InnerText = pageSetup.SarSheetHeight.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarStepAndRepeatType, "");
			rootNode.InnerText = pageSetup.SarStepAndRepeatType.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarHorizontalRepeat, "");
			rootNode.InnerText = pageSetup.SarHorizontalRepeat.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarVerticalRepeat, "");
			rootNode.InnerText = pageSetup.SarVerticalRepeat.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarUseSheetSize, "");
			rootNode.InnerText = (pageSetup.SarUseSheetSize ? STR_TRUE : STR_FALSE);
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarAutoWidth, "");
			rootNode.InnerText = pageSetup.SarAutoWidth.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarAutoHeight, "");
			rootNode.InnerText = pageSetup.SarAutoHeight.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarHorizontalGap, "");
			rootNode.InnerText = pageSetup.SarHorizontalGap.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarVerticalGap, "");
			rootNode.InnerText = pageSetup.SarVerticalGap.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarEnableMarks, "");
			rootNode.InnerText = (pageSetup.SarEnableMarks ? STR_TRUE : STR_FALSE);
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarStepAndRepeatMarks, "");
			rootNode.InnerText = pageSetup.SarStepAndRepeatMarks.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarMarkLength, "");
			rootNode.InnerText = pageSetup.SarMarkLength.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarMarkLineWidth, "");
			rootNode.InnerText = pageSetup.SarMarkLineWidth.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarSendTo, "");
			rootNode.InnerText = pageSetup.SarSendTo;
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarBackupTo, "");
			rootNode.InnerText = pageSetup.SarBackupTo;
			pageSetupSetting.AppendChild(rootNode);	

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarStartHoriOffset, "");
			rootNode.InnerText = pageSetup.SarStartHoriOffset.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarStartVertOffset, "");
			rootNode.InnerText = pageSetup.SarStartVertOffset.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarCalHoriRepeat, "");
			rootNode.InnerText = pageSetup.SarCalHoriRepeat.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarCalVertRepeat, "");
			rootNode.InnerText = pageSetup.SarCalVertRepeat.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarCalHoriOffset, "");
			rootNode.InnerText = pageSetup.SarCalHoriOffset.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagSarCalVertOffset, "");
			rootNode.InnerText = pageSetup.SarCalVertOffset.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTilingType, "");
			rootNode.InnerText = pageSetup.TilTilingType.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTileWidth, "");
			rootNode.InnerText = pageSetup.TilTileWidth.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTileHeight, "");
			rootNode.InnerText = pageSetup.TilTileHeight.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilVerticalLine1, "");
			rootNode.InnerText = pageSetup.TilVerticalLine1.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilVerticalLine2, "");
			rootNode.InnerText = pageSetup.TilVerticalLine2.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilHorizontalLine1, "");
			rootNode.InnerText = pageSetup.TilHorizontalLine1.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilHorizontalLine2, "");
			rootNode.InnerText = pageSetup.TilHorizontalLine2.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilHorizontalOverlap, "");
			rootNode.InnerText = pageSetup.TilHorizontalOverlap.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilVerticalOverlap, "");
			rootNode.InnerText = pageSetup.TilVerticalOverlap.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			// Moves the cursor into TilTileInfoList so the tile items are created inside it; the
			// code after the loop moves it back up.
			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTileInfoList, "");
			pageSetupSetting.AppendChild(rootNode);			
			pageSetupSetting = rootNode;

			// With zero tiles an empty TilTileInfoList element is still written, and the loader
			// reads it back as an empty list.
			int total = pageSetup.GetTotalTileNumber();
			for (int i = 0; i < total; i++)
			{
				// Reads the private list of the passed instance directly, which C# allows within
				// the same class, and writes tiles in list order.
				tmpTileInfo = (TileInfo)pageSetup._tilTileInfoList[i];
				
				rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTileInfoItem, "");
				pageSetupSetting.AppendChild(rootNode);			
				// The cursor now points at this item, so its six value elements are created as its
				// children.
				pageSetupSetting = rootNode;

				rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTileInfoIndex, "");
				rootNode.InnerText = tmpTileInfo.TileIndex.ToString();
				pageSetupSetting.AppendChild(rootNode);			

				rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTileInfoXPos, "");
				rootNode.InnerText = tmpTileInfo.X.ToString();
				pageSetupSetting.AppendChild(rootNode);			

				rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTileInfoYPos, "");
				rootNode.InnerText = tmpTileInfo.Y.ToString();
				pageSetupSetting.AppendChild(rootNode);			

				rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTileInfoWidth, "");
				rootNode.InnerText = tmpTileInfo.Width.ToString();
				pageSetupSetting.AppendChild(rootNode);			

				rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTileInfoHeight, "");
				rootNode.InnerText = tmpTileInfo.Height.ToString();
				pageSetupSetting.AppendChild(rootNode);			

				rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTileInfoSelect, "");
				rootNode.InnerText = (tmpTileInfo.Select ? STR_TRUE : STR_FALSE);
				pageSetupSetting.AppendChild(rootNode);			

				// Back up to TilTileInfoList so the next item becomes a sibling of this one.
				pageSetupSetting = pageSetupSetting.ParentNode;
			}

			// Back up to PageSetupSetting so the remaining tiling elements follow the list as
			// siblings. For two tiles the cursor path is root, list, item 1, list, item 2, list,
			// root.
			pageSetupSetting = pageSetupSetting.ParentNode;
			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilHoriTileNum, "");
			rootNode.InnerText = pageSetup.TilHoriTileNum.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilVertTileNum, "");
			rootNode.InnerText = pageSetup.TilVertTileNum.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilEnableMarks, "");
			rootNode.InnerText = (pageSetup.TilEnableMarks ? STR_TRUE : STR_FALSE);
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilTilingMarks, "");
			rootNode.InnerText = pageSetup.TilTilingMarks.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilMarkLength, "");
			rootNode.InnerText = pageSetup.TilMarkLength.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilMarkLineWidth, "");
			rootNode.InnerText = pageSetup.TilMarkLineWidth.ToString();
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilSendTo, "");
			rootNode.InnerText = pageSetup.TilSendTo;
			pageSetupSetting.AppendChild(rootNode);			

			rootNode = xmlDoc.CreateNode(XmlNodeType.Element, tagTilBackupTo, "");
			rootNode.InnerText = pageSetup.TilBackupTo;
			pageSetupSetting.AppendChild(rootNode);			

			try
			{
				// Writes the whole document at once and replaces any existing file at filePath. A
				// failure here, such as a missing directory or denied access, becomes a false
				// return rather than an exception.
				xmlDoc.Save(filePath);
			}
			catch(Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Maps 0 to 3 to the four display names in order. Index 0 and every value outside 1 to 3
		/// give Ready Queue, so the result is never empty; for example, 7 and -1 both return Ready
		/// Queue.
		/// </summary>
		public static string GetRpsQueueNameFromIndex(int index)
		{
			string queueName = "";
			switch (index)
			{
				case 0:
				default:
					queueName = RPS_QUEUE_NAME_ID_1;
					break;
				case 1:
					queueName = RPS_QUEUE_NAME_ID_2;
					break;
				case 2:
					queueName = RPS_QUEUE_NAME_ID_3;
					break;
				case 3:
					queueName = RPS_QUEUE_NAME_ID_4;
					break;
			}

			return queueName;
		}

		/// <summary>
		/// The inverse of GetRpsQueueNameFromIndex, using exact, case-sensitive comparison. Null or
		/// any name that does not match, such as ready queue in lower case, yields 0, the same as
		/// Ready Queue itself.
		/// </summary>
		public static int GetRpsQueueIndexFromName(string name)
		{
			int	index = 0;
			if (name == RPS_QUEUE_NAME_ID_1)
			{
				index = 0;
			}
			else if (name == RPS_QUEUE_NAME_ID_2)
			{
				index = 1;
			}
			else if (name == RPS_QUEUE_NAME_ID_3)
			{
				index = 2;
			}
			else if (name == RPS_QUEUE_NAME_ID_4)
			{
				index = 3;
			}
			else
			{
				index = 0;
			}

			return index;
		}

		/// <summary>
		/// Converts the string form of the RpsMainForm.AppQueueCtrlIndex members to the display
		/// names. Unlike the index-based lookup, a string that does not match gives an empty string
		/// rather than Ready Queue, so callers must allow for an empty result.
		/// </summary>
		public static string GetRpsQueueNameFromQueueIndexStr(string queueIndex)
		{
			string queueName = "";
			if (queueIndex == RpsMainForm.AppQueueCtrlIndex.ReadyQueue.ToString())
			{
				queueName = RPS_QUEUE_NAME_ID_1;
			}
			else if (queueIndex == RpsMainForm.AppQueueCtrlIndex.ActiveQueue.ToString())
			{
				queueName = RPS_QUEUE_NAME_ID_2;
			}
			else if (queueIndex == RpsMainForm.AppQueueCtrlIndex.HeldQueue.ToString())
			{
				queueName = RPS_QUEUE_NAME_ID_3;
			}
			else if (queueIndex == RpsMainForm.AppQueueCtrlIndex.ErrorQueue.ToString())
			{
				queueName = RPS_QUEUE_NAME_ID_4;
			}
			else
			{
				queueName = "";
			}

			return queueName;
		}
		
		/// <summary>
		/// The reverse of the method above: maps each display name, compared exactly, to the string
		/// form of the matching RpsMainForm.AppQueueCtrlIndex member.
		/// </summary>
		public static string GetQueueIndexStrFromRpsQueueName(string queueName)
		{
			string queueIndex = "";
			if (queueName == RPS_QUEUE_NAME_ID_1)
			{
				queueIndex = RpsMainForm.AppQueueCtrlIndex.ReadyQueue.ToString();
			}
			else if (queueName == RPS_QUEUE_NAME_ID_2)
			{
				queueIndex = RpsMainForm.AppQueueCtrlIndex.ActiveQueue.ToString();
			}
			else if (queueName == RPS_QUEUE_NAME_ID_3)
			{
				queueIndex = RpsMainForm.AppQueueCtrlIndex.HeldQueue.ToString();
			}
			else if (queueName == RPS_QUEUE_NAME_ID_4)
			{
				queueIndex = RpsMainForm.AppQueueCtrlIndex.ErrorQueue.ToString();
			}
			else
			{
				queueIndex = RPS_QUEUE_NAME_ID_1;
			}

			return queueIndex;
		}
		
		// 指定のラスタファイルが、どのページ設定になっているか
		public static int GetPageSetupSelection(string rasterFilePath)
		{
			// 拡張子を変えて、ページ設定ファイルを検索する
			string psiFilePath = "";
			// Reports the mode stored for a raster file by reading the .psi file that has the same
			// base name in the same folder. A missing raster, a name not ending in lower-case
			// .ras, or no matching .psi each give PAGE_SETUP_TYPE_NONE, and no XML is read in
			// those cases.
			int selection = 0;

			if (System.IO.File.Exists(rasterFilePath) == false)
			{
				return PAGE_SETUP_TYPE_NONE;
			}

			// Compares the last four characters exactly, so page1.RAS does not match and the
			// method returns NONE.
			if (rasterFilePath.Substring(rasterFilePath.Length - STR_RAS_EXT.Length, STR_RAS_EXT.Length) != STR_RAS_EXT)
			{
				return PAGE_SETUP_TYPE_NONE;
			}

			// For example, jobs/page1.ras loses its last four characters to become jobs/page1, and
			// the next line makes it jobs/page1.psi.
			psiFilePath = rasterFilePath.Substring(0, rasterFilePath.Length - STR_RAS_EXT.Length);
			psiFilePath = psiFilePath + STR_PAG_EXT;

			if (System.IO.File.Exists(psiFilePath) == false)
			{
				return PAGE_SETUP_TYPE_NONE;
			}

			// A fresh instance is used, so a .psi without a PageSetupType element leaves the type
			// at 0, which is NONE.
			RpsPageSetupInfo pageSetupInfo = new RpsPageSetupInfo();

			// Its result is not checked because it only ever returns true. An exception from a
			// malformed or unreadable .psi passes out of this method to the caller.
			LoadXmlPageSetupSetting(psiFilePath, pageSetupInfo);

			// Only the four defined codes pass through; any other stored number, such as 9 or -1,
			// is reported as PAGE_SETUP_TYPE_NONE.
			switch (pageSetupInfo.PageSetupType)
			{
				case PAGE_SETUP_TYPE_NONE:
				case PAGE_SETUP_TYPE_CROPPING:
				case PAGE_SETUP_TYPE_SAR:
				case PAGE_SETUP_TYPE_TILING:
					selection = pageSetupInfo.PageSetupType;
					break;
				default:
					selection = PAGE_SETUP_TYPE_NONE;
					break;
			}

			return selection;
		}
		#endregion
	}
}
