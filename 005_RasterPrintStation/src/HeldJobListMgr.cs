using System;
using System.Collections;
using System.IO;
using System.Xml.XPath;
using System.Drawing;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Zalnoro.Remoting.Interfaces.Rps2;
using Zalnoro.RasterFileUtility;

namespace Zalnoro.Rps2
{
	public class HeldJobListMgr
	{
		/////////////////////////////////////////////////////////////
		// Constants
		/////////////////////////////////////////////////////////////
		private const string STR_RAS_EXT	 = ".ras";
		private const string STR_PGB_EXT	 = ".pgb";
		private const string STR_TIF_EXT	 = ".tif";

		//	single page => .ras & .pgb & .tif
		// multi page => folder

		/////////////////////////////////////////////////////////////
		// Constants for JobList Sorting
		/////////////////////////////////////////////////////////////
		public const int SORT_INDEX_IMAGE_WIDTH  = 0;
		public const int SORT_INDEX_IMAGE_HEIGHT = 1;
		public const int SORT_INDEX_JOB_NAME		 = 2;
		public const int SORT_INDEX_JOB_TIME		 = 3;
		public const int SORT_INDEX_FILE_NAME		 = 4;
		public const int SORT_INDEX_USER_NAME		 = 5;
		public const int SORT_INDEX_PAGE_NO			 = 6;

		/////////////////////////////////////////////////////////////
		// Variables
		/////////////////////////////////////////////////////////////
		private string _folder; 

		public delegate void AddNewJobEventHandler(object sender, JobListMgrEventArgs e);
		public delegate void ReadFileErrorEventHandler(object sender, JobListMgrEventArgs e);

		public event AddNewJobEventHandler AddNewJobEvent;
		public event ReadFileErrorEventHandler ReadFileErrorEvent;
		
		public class JobListMgrEventArgs:EventArgs
		{
			public string JobName;
			public string FileName;
			public string UserName;
			public int PageNumber;
			public DateTime FileTime;
			public int DisplayColorFormat;
			public int OutputStatus;
			public bool InsertHead;

			public JobListMgrEventArgs(string name)
				{
					JobName = name;
				}	 
		}

		public class CurJobInfo
		{
			public string FileName;
			public long	FileSize;				   //File size (bytes)
			public string JobName;
			public string User;
			public int Page;
			public int nCopies;
			public int nCopiesOutputed;
			public bool Lock;
			public bool bChgAllPages;
			public string InternalID;
		}

		/// <summary>
		/// The list holds only HeldJobInfo items, which the casts throughout this class rely on.
		/// </summary>
		private ArrayList _jobList = new ArrayList();

		/// <summary>
		/// 생성자
		/// </summary>
		public HeldJobListMgr(string folder)
		{
			// All direction flags start true, so the first sort on any column is ascending.
			_folder = folder;		

			//솔팅 초기화
			_bSortWidthAsc = true;
			_bSortHeightAsc = true;
			_bSortJobNameAsc = true;
			_bSortJobTimeAsc = true;
			_bSortFileNameAsc = true;
			_bSortUserNameAsc = true;
			_bSortPageNoAsc = true;
		}	  
		
		/// <summary>
		/// 보류된 Job을 다시 체크하여 Job 리스트에 추가 
		/// </summary>
		public void RefreshFileInInputFolder()
		{
			//FileList.xml 로딩
			this.LoadXmlHeldJobListInfo();

			//RPS2_EXE_FOLDER 내의 파일 읽기 
			DirectoryInfo dir = new DirectoryInfo(_folder);

			
			// The folder is rescanned only when the number of job subfolders differs from the list
			// size, so a job swapped for another while the count stays the same is not picked up
			// here. The count includes entries just loaded from FileList.xml.
			if(dir.GetDirectories().Length != _jobList.Count)
			{
				DirectoryInfo[] ArrDir = dir.GetDirectories();

				//Creation Time이나 Write Time이 빠른게 먼저 출력되도록 정렬
				string[] sortOption = new string[]{"CreationTime","LastWriteTime"};
				// The order of ArrDir sets the append order of jobs found in this scan.
				Array.Sort(ArrDir, new ObjectComparer (sortOption));

				DirectoryInfo subDir = null;
				GCRasterFileHeader rasterHeader;
				FileInfo fileInfo = null;
				string fileFullPath;
				for(int i=0; i<ArrDir.Length; i++)
				{
					subDir = ArrDir[i];
					foreach(FileInfo foundFile in subDir.GetFiles())
					{   //리시브 폴더 하위에 있는 파일 찾기  
						fileFullPath = foundFile.FullName;
						fileInfo = new FileInfo(fileFullPath);
						// Files shorter than the raster header are skipped silently. Files that
						// are not .ras are passed on and rejected by DoAddJobToJobList.
						if(fileInfo.Length >= GCRasterFileHeader.HEADER_SIZE)
						{	

							if(fileFullPath.Substring(fileFullPath.Length-STR_RAS_EXT.Length,STR_RAS_EXT.Length).ToUpper() 
														== STR_RAS_EXT.ToUpper())
							{
								try
								{
									rasterHeader = new GCRasterFileHeader(fileFullPath);
								
									// A thumbnail pointer that is zero or past the end of the file
									// skips the file silently, without a ReadFileErrorEvent.
									if(rasterHeader.ThumbNailPtr > fileInfo.Length || rasterHeader.ThumbNailPtr == 0)
									{
										continue;
									}
								}
								catch
								{//파일에서 Raster 정보 읽기 실패하면 이벤트 발생함
									if(ReadFileErrorEvent != null)
									{
										// The error event uses "Error" as the job name, the
										// current time and page 1, because no header data could be
										// read.
										JobListMgrEventArgs args = new JobListMgrEventArgs ("Error");																			

										args.FileName = fileFullPath;
										args.UserName = "";										
										args.PageNumber = 1;                                       
										args.FileTime = DateTime.Now;
										args.DisplayColorFormat = 0;  //Color
										args.OutputStatus = HeldJobInfo.OUTPUT_STATUS_NONE;   
										args.InsertHead = false;							
				
										ReadFileErrorEvent(this, args);
									}									

									rasterHeader = null;
									continue;
								}							
							}							

							// Paths already in the list, including those loaded from FileList.xml,
							// are filtered out inside DoAddJobToJobList.
							DoAddJobToJobList(foundFile.FullName);
						}
					}
				}
			}					
		}

		public void DoAddJobToJobList(string fileName, bool bHead)
		{
			//확장자가 GC .ras라면 추가
			if(fileName.Substring(fileName.Length-STR_RAS_EXT.Length,STR_RAS_EXT.Length).ToUpper() != STR_RAS_EXT.ToUpper())
			{
				return;
			}

			//파일로 부터 RasterInfo 읽기 
			RasterFileInfo rasInfo=null;

			try
			{
				rasInfo = new RasterFileInfo(fileName);
			}
			catch
			{				
				if(ReadFileErrorEvent != null)
				{
					JobListMgrEventArgs args = new JobListMgrEventArgs ("Error");																			

					args.FileName = fileName;
					args.UserName = "";										
					args.PageNumber = 1;                                       
					args.FileTime = DateTime.Now;
					args.DisplayColorFormat = 0;  //Color
					args.OutputStatus = HeldJobInfo.OUTPUT_STATUS_NONE;   
					args.InsertHead = false;
				
					ReadFileErrorEvent(this, args);
				}
				
				rasInfo = null;
				return;
			}			

			// The file is parsed before the duplicate check, so an already listed path is still
			// read, and a read error is still reported for it.
			HeldJobInfo heldJobInfo = new HeldJobInfo(rasInfo);

			//중복체크
			foreach(HeldJobInfo jInfo in _jobList)
			{
				// Paths are matched by exact, case-sensitive string equality. This holds for every
				// lookup by FileFullPath in this class.
				if(jInfo.FileFullPath == fileName)
				{
					return;
				}
			}

			//리스트에 추가
			if(bHead)
				this._jobList.Insert(0, heldJobInfo);
			else
				this._jobList.Add(heldJobInfo);

			//이벤트 날리기 
			if(AddNewJobEvent != null)
			{
				JobListMgrEventArgs args = new JobListMgrEventArgs (rasInfo.JobName);

				// The event's FileName carries the full path, the same key used by the lookup and
				// removal methods.
				args.FileName = rasInfo.FileName;
				args.UserName = rasInfo.UserName;
				args.PageNumber = rasInfo.PageNumber;
				args.FileTime = rasInfo.FileTime;
				args.DisplayColorFormat = this.GetDisplayColorFormat(heldJobInfo);
				args.OutputStatus = heldJobInfo.OutputStatus;   
				args.InsertHead = bHead;				

				AddNewJobEvent(this, args);
			}
		}

		public void DoAddJobToJobList(string fileName)
		{
			DoAddJobToJobList(fileName, false);
		}

		/// <summary>
		/// This deletes the file, then its parent folder recursively, so every other file in that
		/// job folder is removed as well.
		/// </summary>
		public void DoDeleteJobInJobList(string fileName)
		{
			HeldJobInfo jInfo=null;
			for(int i=0;i<this._jobList.Count;i++)
			{
				jInfo = (HeldJobInfo)_jobList[i];

				if(jInfo.FileFullPath == fileName)
				{
					File.Delete(jInfo.FileFullPath);
					Directory.Delete(Directory.GetParent(jInfo.FileFullPath).FullName, true);
					this._jobList.Remove(jInfo);		
				}			
			}
		}

		/// <summary>
		/// This removes the entry from the list only; files on disk are kept.
		/// </summary>
		public void DoRemoveJobFromJobList(string fileName)
		{
			HeldJobInfo jInfo=null;
			for(int i=0;i<this._jobList.Count;i++)
			{
				jInfo = (HeldJobInfo)_jobList[i];

				if(jInfo.FileFullPath == fileName)
				{
					this._jobList.Remove(jInfo);		
				}			
			}
		}


		public void DoMoveJobToOtherJobList(string fileName, string targetFolder)
		{
			HeldJobInfo jInfo=null;
			for(int i=0;i<this._jobList.Count;i++)
			{
				jInfo = (HeldJobInfo)_jobList[i];

				if(jInfo.FileFullPath == fileName)
				{			
					if(targetFolder != "")
					{
						string src = Directory.GetParent(jInfo.FileFullPath).FullName;
						string dst = targetFolder+"\\"+jInfo.InternalID;

						// Removal happens after the move, so if Directory.Move throws, the entry
						// stays in the list. An empty targetFolder drops the entry without
						// touching the disk.
						Directory.Move(src, dst);
					}

					this._jobList.Remove(jInfo);		
				}			
			}
		}

		/// <summary>
		/// 잡 정보 구성 추가
		/// </summary>
		/// <param name="jInfo"></param>
		public void AddHeldJobInfo(HeldJobInfo jInfo, bool bHead)
		{
			//중복체크
			foreach(HeldJobInfo _jInfo in _jobList)
			{
				// A duplicate path is rejected only when inserting at the head. An append with an
				// existing FileFullPath adds a second entry and raises the event again.
				if(_jInfo.FileFullPath == jInfo.FileFullPath)
				{
					if(bHead == true)
						return;
				}
			}

			//리스트에 추가
			if(bHead)
				this._jobList.Insert(0, jInfo);
			else
				this._jobList.Add(jInfo);			
						
			//이벤트 날리기 
			if(AddNewJobEvent != null)
			{
				JobListMgrEventArgs args = new JobListMgrEventArgs (jInfo.JobName);

				args.FileName = jInfo.FileFullPath;
				args.UserName = jInfo.UserName;
				args.PageNumber = jInfo.PageNumber;
				args.FileTime = jInfo.FileTime;
				args.DisplayColorFormat = this.GetDisplayColorFormat(jInfo);
				args.OutputStatus = jInfo.OutputStatus;   
				args.InsertHead = bHead;				

				AddNewJobEvent(this, args);
			}
		}

		/// <summary>
		/// 보류 리스트에 등록된 항목 수 반환
		/// </summary>
		/// <returns></returns>
		public int GetHeldJobInfoListCount()
		{
			return _jobList.Count;
		}

		/// <summary>
		/// 보류 잡정보 반환
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public  HeldJobInfo GetHeldJobInfo(string fileName)
		{
			HeldJobInfo jInfo=null;
			for(int i=0;i<this._jobList.Count;i++)
			{
				jInfo = (HeldJobInfo)_jobList[i];

				if(jInfo.FileFullPath == fileName)
				{			
					break;
				}			
			}
			// If nothing matched, the loop leaves jInfo on the last item, so this resets it to
			// null. An empty list also returns null.
			if(jInfo != null && jInfo.FileFullPath != fileName)
				jInfo = null;
			return jInfo;
		}
		
		public HeldJobInfo GetHeldJobInfo(int index)
		{
			if(index >= _jobList.Count)
				return null;	

			HeldJobInfo jInfo;
			jInfo = (HeldJobInfo)_jobList[index];

			return jInfo;
		}
		
		/// <summary>
		/// 보류 잡정보 설정
		/// </summary>
		public void SetHeldJobInfo(int index, bool bLock, int copies, bool bNeg, int exp, bool bMirror)
		{
			// An index at or past the count is ignored without notice.
			if(index >= _jobList.Count)
				return;
			
			HeldJobInfo jInfo;
			jInfo = (HeldJobInfo)_jobList[index];

			jInfo.Lock = bLock;
			jInfo.NumberOfCopies = copies;
			jInfo.Negative = bNeg;
			jInfo.Exposure = exp;
			jInfo.Mirror = bMirror;
		}

		public void SetHeldJobErrMsg(int index, string msg)
		{
			if(index >= _jobList.Count)
				return;

			HeldJobInfo jInfo;
			jInfo = (HeldJobInfo)_jobList[index];

			jInfo.LastError = msg;
			// A non-empty message marks the job FAILED. An empty one updates LastError but leaves
			// OutputStatus as it was.
			if(msg != "")
				jInfo.OutputStatus = HeldJobInfo.OUTPUT_STATUS_FAILED; 
		}

		/// <summary>
		/// 잡정보 추가
		/// </summary>
		public void InsertHeldJobInfo(HeldJobInfo jInfo, int index)
		{
			// Unlike AddHeldJobInfo, this does no duplicate check and raises no AddNewJobEvent.
			this._jobList.Insert(index, jInfo);	
		}

		/// <summary>
		/// Held Job 리스트 정보를 FileList.xml 에 저장
		/// </summary>
		public void SaveXmlHeldJobListInfo()
		{
			string fileName = _folder+"\\FileList.xml";
			Rps2XmlFunction.SaveXmlRpsHeldJobList(fileName, this);
		}

		/// <summary>
		/// FileList.xml 로 부터 Held Job 정보를 리스트에 추가
		/// </summary>
		public void LoadXmlHeldJobListInfo()
		{
			// Entries from FileList.xml are added into this manager, and RefreshFileInInputFolder
			// calls this before scanning.
			string fileName = _folder+"\\FileList.xml";
			Rps2XmlFunction.LoadXmlRpsHeldJobList(fileName, this);
		}

		/// <summary>
		/// This returns 0 for color and 1 for mono. For the general format, the decision rests on
		/// an exact match of the format name string.
		/// </summary>
		public int GetDisplayColorFormat(HeldJobInfo jInfo)
		{
			int displayColor = 0;  //Color			
			
			if(jInfo.ColorFormat == RasterFileInfo.RASTER_General)
			{
				if(jInfo.ColorGeneralFormatName == "Monochrome (G)" ||
					jInfo.ColorGeneralFormatName == "Gray scale (G)")
				{
					displayColor = 1; //Mono
				}
				else
				{
					displayColor = 0;  //Color
				}
			}
			else if(jInfo.ColorFormat == RasterFileInfo.RASTER_backandwrite ||
					jInfo.ColorFormat == RasterFileInfo.RASTER_gray)
			{
				displayColor = 1; //Mono
			}
			else
			{
				displayColor = 0; //Color
			}

			return displayColor;
		}

		#region For Sorting
		private bool _bSortWidthAsc;
		private bool _bSortHeightAsc;
		private bool _bSortJobNameAsc;
		private bool _bSortJobTimeAsc;
		private bool _bSortFileNameAsc;
		private bool _bSortUserNameAsc;
		private bool _bSortPageNoAsc;
		#endregion

		#region IMAGE WIDTH and IMAGE HEIGHT,JOB NAME,JOB TIME, FILE NAME, USER NAME,PAGE NO. 정렬		
		/// <summary>
		/// 특정열 기준으로 정렬
		/// </summary>
		/// <param name="sortType"></param>
		public void SortJobListBy(int sortType)
		{
			// This is an insertion sort into a new list that is then copied back into _jobList. A
			// sortType outside the SORT_INDEX constants leaves the list and all flags unchanged.
			ArrayList newJobList = new ArrayList();

			HeldJobInfo jobListItem = null;									//소팅할 대상
			HeldJobInfo newListItem = null;									//새리스트에서 비교 대상
			
			int jobListCount = 0;     //Mgr에서 관리하는 전체 잡 개수
			int newListCount = 0;							 //새로 구성될 리스트의 개수
			double sortTarget = 0;								//소팅 대상 값	
			double sortCompareTarget = 0;			  //소팅 대상과 비교할 값
			int insertIdx = 0;
			int i, j;
			jobListCount = _jobList.Count;
					
			if(sortType == SORT_INDEX_IMAGE_WIDTH)			  //IMAGE WIDTH
			{
				for(i=0;i<jobListCount;i++)							  //맨 앞에서 부터 
				{
					//원래 리스트에 있는 아이템
					jobListItem = (HeldJobInfo)_jobList[i];

					//新 리스트 개수
					newListCount = newJobList.Count;
					insertIdx = 0;
							
					for(j=0;j<newListCount;j++)					  //새로운 리스트에서
					{ 
						//지금 현재 새 리스트에 비교할 것
						newListItem = (HeldJobInfo)newJobList[j];							 
								
						// Width is compared as pixels divided by resolution, not raw pixels. For
						// example, 4800/600 and 2400/300 both give 8.0 and sort as equal.
						sortTarget = (double)jobListItem.JobWidth/(double)jobListItem.HorizontalResolution;
						sortCompareTarget = (double)newListItem.JobWidth/(double)newListItem.HorizontalResolution;

						if(_bSortWidthAsc)
						{
							// The loop breaks only on a strict difference, so equal keys are
							// placed after the ones already inserted. This keeps the earlier list
							// order among ties in both directions.
							if(sortCompareTarget>sortTarget)
								break;
							else
								insertIdx++;
						}
						else
						{
							if(sortCompareTarget<sortTarget)
								break;
							else
								insertIdx++;
						}
					}							  
						
					//새로운 리스트의 적당한 위치에 insert
					newJobList.Insert(insertIdx, jobListItem);
				}

				//MgrList 비우고 
				_jobList.Clear();

				newListCount = newJobList.Count;

				for(i=0;i<newListCount;i++)		//新리스트에 있는 것들 다시 MgrList에 채우기
				{
					//지금 현재 새 리스트에 비교할 것
					newListItem = (HeldJobInfo)newJobList[i];	
				
					//Mgr리스트에 추가
					_jobList.Add(newListItem);
				}

				// Each call flips the direction for this column, so calling again with the same
				// sort type reverses the order. Each column keeps its own flag.
				_bSortWidthAsc = !_bSortWidthAsc;
				return;
			}


			if(sortType == SORT_INDEX_IMAGE_HEIGHT)			  //IMAGE HEIGHT
			{
				for(i=0;i<jobListCount;i++)							  //맨 앞에서 부터 
				{
					//원래 리스트에 있는 아이템
					jobListItem = (HeldJobInfo)_jobList[i];

					//新 리스트 개수
					newListCount = newJobList.Count;
					insertIdx = 0;
							
					for(j=0;j<newListCount;j++)					  //새로운 리스트에서
					{ 
						//지금 현재 새 리스트에 비교할 것
						newListItem = (HeldJobInfo)newJobList[j];							 

						sortTarget      = (double)jobListItem.JobHeight/(double)jobListItem.VerticalResolution;
						sortCompareTarget = (double)newListItem.JobHeight/(double)newListItem.VerticalResolution;

						if(_bSortHeightAsc)
						{
							if(sortCompareTarget>sortTarget)
								break;
							else
								insertIdx++;
						}
						else
						{
							if(sortCompareTarget<sortTarget)
								break;
							else
								insertIdx++;
						}						
					}							  
						
					//새로운 리스트의 적당한 위치에 insert
					newJobList.Insert(insertIdx, jobListItem);
				}

				//MgrList 비우고 
				_jobList.Clear();

				newListCount = newJobList.Count;

				for(i=0;i<newListCount;i++)		//新리스트에 있는 것들 다시 MgrList에 채우기
				{
					//지금 현재 새 리스트에 비교할 것
					newListItem = (HeldJobInfo)newJobList[i];	
				
					//Mgr리스트에 추가
					_jobList.Add(newListItem);
				}

				_bSortHeightAsc = !_bSortHeightAsc;
				return;
			}

			if(sortType == SORT_INDEX_JOB_NAME)			  //JOB NAME
			{
				for(i=0;i<jobListCount;i++)							  //맨 앞에서 부터 
				{
					//원래 리스트에 있는 아이템
					jobListItem = (HeldJobInfo)_jobList[i];

					//新 리스트 개수
					newListCount = newJobList.Count;
					insertIdx = 0;
							
					for(j=0;j<newListCount;j++)					  //새로운 리스트에서
					{ 
						//지금 현재 새 리스트에 비교할 것
						newListItem = (HeldJobInfo)newJobList[j];							 

						// Name comparison uses String.CompareTo, so JobName must be non-null on
						// every item, and the order follows the current culture.
						sortCompareTarget = jobListItem.JobName.CompareTo(newListItem.JobName);

						if(_bSortJobNameAsc)
						{
							if(sortCompareTarget<0)
								break;
							else
								insertIdx++;
						}
						else
						{
							if(sortCompareTarget>0)
								break;
							else
								insertIdx++;
						}
					}							  
						
					//새로운 리스트의 적당한 위치에 insert
					newJobList.Insert(insertIdx, jobListItem);
				}

				//MgrList 비우고 
				_jobList.Clear();

				newListCount = newJobList.Count;

				for(i=0;i<newListCount;i++)		//新리스트에 있는 것들 다시 MgrList에 채우기
				{
					//지금 현재 새 리스트에 비교할 것
					newListItem = (HeldJobInfo)newJobList[i];	
				
					//Mgr리스트에 추가
					_jobList.Add(newListItem);
				}

				_bSortJobNameAsc = !_bSortJobNameAsc;
				return;
			}

			if(sortType == SORT_INDEX_JOB_TIME)			  //JOB TIME
			{
				for(i=0;i<jobListCount;i++)							  //맨 앞에서 부터 
				{
					//원래 리스트에 있는 아이템
					jobListItem = (HeldJobInfo)_jobList[i];

					//新 리스트 개수
					newListCount = newJobList.Count;
					insertIdx = 0;
							
					for(j=0;j<newListCount;j++)					  //새로운 리스트에서
					{ 
						//지금 현재 새 리스트에 비교할 것
						newListItem = (HeldJobInfo)newJobList[j];							 

						// Times are compared by their Ticks, converted to double to fit the shared
						// compare variables.
						sortTarget = jobListItem.FileTime.Ticks;
						sortCompareTarget = newListItem.FileTime.Ticks;

						if(_bSortJobTimeAsc)
						{
							if(sortCompareTarget>sortTarget)
								break;
							else
								insertIdx++;
						}
						else
						{
							if(sortCompareTarget<sortTarget)
								break;
							else
								insertIdx++;
						}
					}							  
						
					//새로운 리스트의 적당한 위치에 insert
					newJobList.Insert(insertIdx, jobListItem);
				}

				//MgrList 비우고 
				_jobList.Clear();

				newListCount = newJobList.Count;

				for(i=0;i<newListCount;i++)		//新리스트에 있는 것들 다시 MgrList에 채우기
				{
					//지금 현재 새 리스트에 비교할 것
					newListItem = (HeldJobInfo)newJobList[i];	
				
					//Mgr리스트에 추가
					_jobList.Add(newListItem);
				}

				_bSortJobTimeAsc = !_bSortJobTimeAsc;
				return;
			}

			if(sortType == SORT_INDEX_FILE_NAME)			  //FILE NAME
			{
				for(i=0;i<jobListCount;i++)							  //맨 앞에서 부터 
				{
					//원래 리스트에 있는 아이템
					jobListItem = (HeldJobInfo)_jobList[i];

					//新 리스트 개수
					newListCount = newJobList.Count;
					insertIdx = 0;
							
					for(j=0;j<newListCount;j++)					  //새로운 리스트에서
					{ 
						//지금 현재 새 리스트에 비교할 것
						newListItem = (HeldJobInfo)newJobList[j];							 

						sortCompareTarget = jobListItem.FileName.CompareTo(newListItem.FileName);

						if(_bSortFileNameAsc)
						{
							if(sortCompareTarget<0)
								break;
							else
								insertIdx++;
						}
						else
						{
							if(sortCompareTarget>0)
								break;
							else
								insertIdx++;
						}
					}							  
						
					//새로운 리스트의 적당한 위치에 insert
					newJobList.Insert(insertIdx, jobListItem);
				}

				//MgrList 비우고 
				_jobList.Clear();

				newListCount = newJobList.Count;

				for(i=0;i<newListCount;i++)		//新리스트에 있는 것들 다시 MgrList에 채우기
				{
					//지금 현재 새 리스트에 비교할 것
					newListItem = (HeldJobInfo)newJobList[i];	
				
					//Mgr리스트에 추가
					_jobList.Add(newListItem);
				}

				_bSortFileNameAsc = !_bSortFileNameAsc;
				return;
			}

			if(sortType == SORT_INDEX_USER_NAME)			  //USER NAME
			{
				for(i=0;i<jobListCount;i++)							  //맨 앞에서 부터 
				{
					//원래 리스트에 있는 아이템
					jobListItem = (HeldJobInfo)_jobList[i];

					//新 리스트 개수
					newListCount = newJobList.Count;
					insertIdx = 0;
							
					for(j=0;j<newListCount;j++)					  //새로운 리스트에서
					{ 
						//지금 현재 새 리스트에 비교할 것
						newListItem = (HeldJobInfo)newJobList[j];							 

						sortCompareTarget = jobListItem.UserName.CompareTo(newListItem.UserName);

						if(_bSortUserNameAsc)
						{
							if(sortCompareTarget<0)
								break;
							else
								insertIdx++;
						}
						else
						{
							if(sortCompareTarget>0)
								break;
							else
								insertIdx++;
						}
						
					}							  
						
					//새로운 리스트의 적당한 위치에 insert
					newJobList.Insert(insertIdx, jobListItem);
				}

				//MgrList 비우고 
				_jobList.Clear();

				newListCount = newJobList.Count;

				for(i=0;i<newListCount;i++)		//新리스트에 있는 것들 다시 MgrList에 채우기
				{
					//지금 현재 새 리스트에 비교할 것
					newListItem = (HeldJobInfo)newJobList[i];	
				
					//Mgr리스트에 추가
					_jobList.Add(newListItem);
				}

				_bSortUserNameAsc = !_bSortUserNameAsc;
				return;
			}

			if(sortType == SORT_INDEX_PAGE_NO)			  //PAGE NO
			{
				for(i=0;i<jobListCount;i++)							  //맨 앞에서 부터 
				{
					//원래 리스트에 있는 아이템
					jobListItem = (HeldJobInfo)_jobList[i];

					//新 리스트 개수
					newListCount = newJobList.Count;
					insertIdx = 0;
							
					for(j=0;j<newListCount;j++)					  //새로운 리스트에서
					{ 
						//지금 현재 새 리스트에 비교할 것
						newListItem = (HeldJobInfo)newJobList[j];							 

						sortCompareTarget = jobListItem.PageNumber.CompareTo(newListItem.PageNumber);

						if(_bSortPageNoAsc)
						{
							if(sortCompareTarget<0)
								break;
							else
								insertIdx++;
						}
						else
						{
							if(sortCompareTarget>0)
								break;
							else
								insertIdx++;
						}
						
					}							  
						
					//새로운 리스트의 적당한 위치에 insert
					newJobList.Insert(insertIdx, jobListItem);
				}

				//MgrList 비우고 
				_jobList.Clear();

				newListCount = newJobList.Count;

				for(i=0;i<newListCount;i++)		//新리스트에 있는 것들 다시 MgrList에 채우기
				{
					//지금 현재 새 리스트에 비교할 것
					newListItem = (HeldJobInfo)newJobList[i];	
				
					//Mgr리스트에 추가
					_jobList.Add(newListItem);
				}

				_bSortPageNoAsc = !_bSortPageNoAsc;
				return;
			}
		}		
		#endregion
	}
}
