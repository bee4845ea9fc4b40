/*
 * Keeps a 256-slot table of ApogeeFile objects indexed by file number and hands out free numbers
 * under one shared lock. The static constructor first initializes the shared ModAvb32 handle, then
 * fills every slot. Files report opening and closing through events. Opening stores the object in
 * its slot, and closing swaps in a fresh unopened object so the number can be reused.
 */
using System;

namespace Safe.Veltario.Common
{
	public static class ApogeeFileManager
	{
		static readonly ApogeeFile[] ApogeeFiles;
		static readonly object SyncObject = new object();

		static ApogeeFileManager()
		{
			lock (SyncObject)
			{
				Init();
				ApogeeFiles = new ApogeeFile[256];
				for (short i = 0; i < 256; i++)
					ApogeeFiles[i] = new ApogeeFile { FILENUM = i };
			}
		}

		public static void Init()
		{
			lock (SyncObject)
			{
				// The handle is created only while it is still zero; every call, including the one
				// from the static constructor, raises the usage count.
				if (ModAvb32.mAVB == 0)
				{
					ModAvb32.mAVB = ModAvb32.AVBinit(0);
					ModAvb32.AVBhost(ModAvb32.mAVB, "IBMNET");
					ModAvb32.mAVBdf = ModAvb32.AVBcs(ModAvb32.AVBdateform("M/D/CY h:m:s"));
					RenlavioGeneral.WriteLog("AVBInit() returned " + ModAvb32.mAVB);
				}
				ModAvb32.mAVBCnt++;
				RenlavioGeneral.WriteLog("RenlavioFile_Init(" + ModAvb32.mAVB + "," + ModAvb32.mAVBCnt + ")");

			}
		}

		private static void FileOpened(ApogeeFile apogeeFile)
		{
			lock (SyncObject)
			{
				ApogeeFiles[apogeeFile.FILENUM] = apogeeFile;
			}
		}

		private static void FileClosed(ApogeeFile apogeeFile)
		{
			lock (SyncObject)
			{
				ApogeeFiles[apogeeFile.FILENUM] = GetNewApogeeFile(apogeeFile.FILENUM);
			}
		}

		public static ApogeeFile GetNextInstance()
		{
			lock (SyncObject)
			{
				// Slot 0 is never handed out; the first slot whose file is not open is reset to a
				// fresh object and returned.
				for (short i = 1; i < 256; i++)
				{
					if (!ApogeeFiles[i].ISOPEN)
					{
						var apogeeFile = GetNewApogeeFile(i);
						ApogeeFiles[i] = apogeeFile;
						apogeeFile.FileOpened += FileOpened;
						apogeeFile.FileClosed += FileClosed;
						return apogeeFile;
					}
				}
				throw new Exception("All File Numbers Are Open.");
			}
		}

		static ApogeeFile GetNewApogeeFile(short fileNumber)
		{

			var apogeeFile = new ApogeeFile { FILENUM = fileNumber };
			apogeeFile.FileOpened += FileOpened;
			apogeeFile.FileClosed += FileClosed;
			return apogeeFile;
		}
	}
}
