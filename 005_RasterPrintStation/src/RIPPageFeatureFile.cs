/*
 * Writes a PostScript page feature file for a RIP queue into the SW\Page Features folder under the
 * RIP path. RipPageFeatureParam carries the queue name, queue folder, RIP path, output file name
 * and an optional page feature to chain. The PostScript it emits mounts a device named after the
 * queue, with its Prefix set to the queue folder. It then sets up raster redirection through one
 * of two branches, chosen by comparing hqnversion with 5.4, turns on OutputRedirect, and finally
 * runs the chained page feature if one is named.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	public class RipPageFeatureParam
	{
		public string QueueName;
		public string QueuePath;
		public string ripPath;
		public string filename;
		public string QueuePageFeature;
		
		public RipPageFeatureParam()
		{
		}

	}
	
	public class RipPageFeatureFile
	{
		public RipPageFeatureFile()
		{
			
		}
		
		
		public static bool WritePageFeatureFile(RipPageFeatureParam inQueue)
		{
			StreamWriter outputFile;   // Stream for the page feature file
			
			// The validated name is used both as the device name and as the base of the raster
			// device name.
			string theQueueName = FileDirectoryTools.ValidateFilenameString(inQueue.QueueName);
		
			// rasterize the queue name
			string theQueueRasterName = "pgbrdwr" + theQueueName;
					
			// modify the path to work with postscript
			string theQueuePath = inQueue.QueuePath;
			string thePsPath = string.Format("%{0}%/{1}", inQueue.QueuePath[0], inQueue.QueuePath.Substring(3, inQueue.QueuePath.Length -3));		
			
			// brace characters used in the postscript output
			char charOpenB = '{', closeB = '}';
			theQueuePath = theQueuePath.Replace('\\', '/');
			// QueuePath must start with a drive letter and be at least three characters long. For
			// example, "C:\Queues\A" becomes "C:/Queues/A", which becomes "%C%/Queues/A", and the
			// check below adds the final "/".
			thePsPath = string.Format("%{0}%/{1}", theQueuePath[0], theQueuePath.Substring(3, theQueuePath.Length -3));
			
			// and now we need to make sure the path ends with a slash
			if(thePsPath[thePsPath.Length -1] != '/')
				thePsPath += '/';

			try
			{
				// Open a file in the Page Features folder
				string filenameFullPath = inQueue.ripPath;
				// A missing trailing backslash is added first so the subfolder name joins
				// correctly. For example, "D:\RIP" with file name "q1" gives "D:\RIP\SW\Page
				// Features\q1".
				if(filenameFullPath[filenameFullPath.Length -1] != '\\')
					filenameFullPath += "\\";

				filenameFullPath += "SW\\Page Features\\";
				filenameFullPath += inQueue.filename;

				// Passing false overwrites any existing file of the same name.
				outputFile = new StreamWriter(filenameFullPath, false);

				outputFile.Write("statusdict begin\n");
				outputFile.Write("(%{0}%) dup devstatus {1}\n", theQueueName, charOpenB);   
					outputFile.Write("9 {0} pop {1} repeat\n", charOpenB, closeB);
				outputFile.Write("{0} {1}\n",closeB, charOpenB);
				outputFile.Write("{0}\n", "dup devmount pop%");
					outputFile.Write("<<\n");
						outputFile.Write("/Password 0\n");
						outputFile.Write("/DeviceType 0\n");
						outputFile.Write("/SearchOrder -1\n");
						outputFile.Write("/Prefix ({0})\n", thePsPath);
						outputFile.Write("/Enable true\n");
					outputFile.Write(">> setdevparams\n");
				outputFile.Write("{0} ifelse\n", closeB); 
				outputFile.Write("end\n\n");   

					outputFile.Write("%% Check for early version and use different indirection systems\n");
					outputFile.Write("hqnversion ( ) search {0} exch pop exch pop cvr 5.4 le {1} {0} pop true {1}\n", charOpenB, closeB);
					outputFile.Write("ifelse\n"); 
					outputFile.Write("{0}\n", charOpenB); 
					outputFile.Write("(%raster-rdwr%)\n"); 
					outputFile.Write("<<\n"); 
						outputFile.Write("/Password 0\n"); 
						outputFile.Write("/RedirectDevice  ({0})\n", theQueueName); 
					outputFile.Write(">> setdevparams\n\n"); 
				outputFile.Write("{0}{1}\n", closeB, charOpenB);    
				// The second branch mounts the device named with the "pgbrdwr" prefix only when
				// devstatus reports that it is not already present.
				outputFile.Write("mark (%{0}%) devstatus not\n", theQueueRasterName); 
				outputFile.Write("{0}\n", charOpenB); 
				outputFile.Write("{0}\n", charOpenB); 
				outputFile.Write("(%{0}%) dup devmount pop\n", theQueueRasterName); 
				outputFile.Write("<<\n"); 
					outputFile.Write("/Password 0\n"); 
					outputFile.Write("/DeviceType 30\n"); 
					outputFile.Write("/IODevice ({0})\n", theQueueName); 
					outputFile.Write("/SearchOrder -1\n"); 
					outputFile.Write("/Enable false\n"); 
				outputFile.Write(">> setdevparams\n"); 
				outputFile.Write("{0} stopped\n", closeB); 
				outputFile.Write("{0} if\n", closeB); 
				outputFile.Write("cleartomark\n"); 
				outputFile.Write("(%pagebuffer%)\n"); 
				outputFile.Write("<<\n"); 
					outputFile.Write("/Password 0\n");
					outputFile.Write("/RasterRedirectRDWR ({0})\n", theQueueRasterName); 
					outputFile.Write("/RedirectFileNamedWithJobname false\n"); 
				outputFile.Write(">> setdevparams\n");
				outputFile.Write("{0} ifelse\n", closeB); 
				outputFile.Write("<<\n");
				outputFile.Write("/OutputRedirect true\n");
				outputFile.Write(">> setpagedevice\n\n");

				// Save the page feature

				// File...
				if (inQueue.QueuePageFeature != "" && inQueue.QueuePageFeature != "None")
					outputFile.Write("(/Page Features/{0}) run\n", inQueue.QueuePageFeature);

				outputFile.Close();

			}
			catch (IOException)
			{
				// Only an IOException is turned into false; any other exception propagates to the
				// caller.
				return false;
			}
			return true;
		}
	}
}
