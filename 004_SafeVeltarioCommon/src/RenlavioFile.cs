using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Safe.Veltario.Common
{
	/// <summary>
	/// Wraps one file slot of the shared native AVB instance. Every native call addresses the slot
	/// as ModAvb32.mAVB + _fileNum, so the instance handle and this object's file number are always
	/// added together before use.
	/// </summary>
	public class RenlavioFile : MarshalByRefObject
	{
		
		#region Member Data
		
		private short _fileNum;
		private string _errorMsg;
		private string _errorDesc;
		private short _errorNum;
		private AVBFILETYPE _mFileType;
		private bool _mInit;
		private int _fileFlags;
		private short _fileMode;
		private string DATA;
		private string INDEX;
		private string FID;
		#endregion
		
		#region Public Properties
		
		public short AVB
		{
			get
			{
				// Return AVB instance
				return ModAvb32.mAVB;
			}
		}
		public bool ISOPEN
		{
			get
			{
				// Returns true if the current file is open
				short fileNum = 0;
				// The native library identifies a file by instance handle plus file number, not by
				// file number alone. For example, handle 256 with file 3 is checked as 259.
				fileNum = System.Convert.ToInt16(ModAvb32.mAVB + _fileNum);
				return (ModAvb32.AVBisopen(fileNum) != 0);
			}
		}
		public short FILENUM
		{
			get
			{
				// Returns the current file's ID (unique to each AVB instance)
				return _fileNum;
			}
			set
			{
				_fileNum = value;
			}
			
		}
		public string DATFILE
		{
			set
			{
				DATA = value;
			}
			get
			{
				return DATA;
			}
		}
		public string IDXFILE
		{
			set
			{
				INDEX = value;
			}
			get
			{
				return INDEX;
			}
		}
		public string FIDFILE
		{
			set
			{
				FID = value;
			}
			get
			{
				return FID;
			}
		}
		public AVBFILEMODES FILEMODE
		{
			get
			{
				return (AVBFILEMODES) _fileMode;
			}
			set
			{
				_fileMode = (short) ((int) value);
			}
			
		}
		
		public AVBFILEFLAGS FILEFLAGS
		{
			get
			{
				return (AVBFILEFLAGS) _fileFlags;
			}
			set
			{
				// The flags are narrowed through short before being stored, so any flag bits above
				// 16 are dropped here, the same way Open, Make and Openmake narrow them.
				_fileFlags = (int) ((short) ((int) value));
			}
			
		}
		
		public AVBFILETYPE FILETYPE
		{
			get
			{
				// Type of the current opened file (Index, relative, or sequential)
				return _mFileType;
			}
		}
		
		public short ERRORNUMBER
		{
			get
			{
				// Standardized, easier to decipher version of ERR
				return _errorNum;
			}
		}
		public string ERRORDESC
		{
			get
			{
				// More info as to the exact error that occured
				return _errorDesc;
			}
		}
		public string ERRORMESSAGE
		{
			get
			{
				// The error message usually displayed in a PrintError operation
				return _errorMsg;
			}
		}
		
		public string LOGFILE
		{
			get
			{
				// Name of the log file
				return ModAvb32.mLogFile;
			}
			set
			{
				// The name is trimmed and upper-cased before it is stored. Reading LOGFILE back
				// can therefore return text that differs from what was assigned.
				ModAvb32.mLogFile = value.Trim().ToUpper();
			}
		}
		
		public APGLOGLEVEL LOGLEVEL
		{
			get
			{
				// Set logging level
				return ModAvb32.mLogLevel;
			}
			set
			{
				ModAvb32.mLogLevel = value;
			}
		}
		
		public string WINDOWNAME
		{
			get
			{
				// Windows caption (error messages will appear in the titlebar of the error msg)
				return ModAvb32.mWindowName;
			}
			set
			{
				ModAvb32.mWindowName = value;
			}
		}
		#endregion
		
		#region Constructor/Destructor
		
		public RenlavioFile() : base()
		{
			// Just call Init routine
			this.Init();
		}
		
		#endregion
		
		#region Init/Denit
		
		public void Init()
		{
			// Must be called before the first AVB call
			// AVB will return the handle of the current instance
			
			int x = 0;
			
			// _mInit is per object, while mAVB and mAVBCnt are shared. This guard keeps one object
			// from counting itself twice in mAVBCnt.
			if (_mInit)
				// Don't initialize twice
				return;
			
			// Only the first object to initialize creates the native instance. Later objects reuse
			// mAVB and only bump the shared counter.
			if (ModAvb32.mAVB == 0)
			{
				do
				{
					ModAvb32.mAVB = ModAvb32.AVBinit(0);
					
					// Make sure there is a free handle
					x += 1;
					// The loop retries AVBinit until it gets a handle with no open files. It gives
					// up with an exception after 127 attempts.
					if (x > 127)
					{
						throw (new Exception("All AVB instances in use."));
					}
					
				}
				while (IsAvbUsed(ModAvb32.mAVB));
				
				// Run this the first time otherwise logging won't work
				ModAvb32.AVBhost(ModAvb32.mAVB, "IBMNET");

                // Set the date time format
                ModAvb32.mAVBdf = ModAvb32.AVBcs(ModAvb32.AVBdateform("M/D/CY h:m:s"));
				
				RenlavioGeneral.WriteLog("AVBInit() returned " + ModAvb32.mAVB);
			}
			
			// Increment the instance counter
			_mInit = true;
			// This counter is what Denit decrements. The native instance is released only when the
			// counter drops back to zero.
			ModAvb32.mAVBCnt += 1;
			
			RenlavioGeneral.WriteLog("RenlavioFile_Init(" + ModAvb32.mAVB + "," + ModAvb32.mAVBCnt + ")");
		}
		
		public void Denit()
		{
			// Must be called at the end of the application
			// Frees all the AVB instances
			
			short fileNum = 0;
			
			if (!_mInit)
				// Don't de-initialize twice
				return;
			
			// mAVB can already be zero if another object released the shared instance.
			if (ModAvb32.mAVB == 0)
				// Don't de-initialize twice
				return;
			
			// Determine whether the current instance was ever opened
			fileNum = System.Convert.ToInt16(ModAvb32.mAVB + _fileNum);
			// Close calls Denit itself. On that path the counter is decremented inside Close, and
			// this outer call then hits the guard below and returns.
			if (ModAvb32.AVBisopen(fileNum) != 0)
				Close();
			
			
			// The checks are repeated because Close may already have run Denit and cleared _mInit
			// or mAVB. Without this, the counter would be decremented twice.
			if (!_mInit || ModAvb32.mAVB == 0)
				// Don't de-initialize twice
				return;
			
			
			// Decrement the instance counter
			ModAvb32.mAVBCnt -= 1;
			if (ModAvb32.mAVBCnt == 0)
			{
				// No more instances, so free the current one
				ModAvb32.AVBinit(ModAvb32.mAVB);
				
				RenlavioGeneral.WriteLog("RenlavioFile_Denit(" + ModAvb32.mAVB + "," + ModAvb32.mAVBCnt + ")");
				
				// Resetting mAVB to zero tells the next Init or Open to create a fresh native
				// instance.
				ModAvb32.mAVB = 0;
			}
			
			_mInit = false;
		}
		
		/// <summary>
		/// Reports true if any file number from 1 to 254 is open under the given handle. Init uses
		/// this to reject a handle that is already in use.
		/// </summary>
		private bool IsAvbUsed(short avbInstance)
		{
			// Iterate through all AVB instances to see if any are open
			short x = 0;
			
			for (x = 1; x <= 254; x++)
			{
				if (ModAvb32.AVBisopen(System.Convert.ToInt16(avbInstance + x)) != 0)
				{
					return true;
				}
			}
			
			return false;
		}
		#endregion
		
		#region Open/Make
		
		public short Open()
		{
			// Open the file specified in the DAT, FID, and IDX properties
			return Open(DATA, FID, INDEX, _fileNum, (AVBFILEMODES) _fileMode, (AVBFILEFLAGS) _fileFlags);
		}
		
		public short Open(string dname, string fname, string iname, short fileNum, AVBFILEMODES mode, AVBFILEFLAGS flags)
		{
			// Open the file specified in the passed arguments
			// This overrides the DAT, FID, and IDX properties
			
			short ret = -1;
			short realfilenum = 0;
			
			if (ModAvb32.mAVB == 0)
				// Init the VisualBasic to C thunk
				// This is ESSENTIAL! If AVBInit returns NULL, EVERYTHING will crash
				Init();
			
			// This method may be called on an object that already has a file open. The old file is
			// closed first, and that Close also runs Denit.
			if (_fileNum != 0)
			{
				// Determine whether the current instance was already open
				realfilenum = System.Convert.ToInt16(ModAvb32.mAVB + _fileNum);
				if (ModAvb32.AVBisopen(realfilenum) != 0)
				{
					// Instance was previously open, so close it
					Close();
					Init();
				}
			}
			
			// Get a free file handle
			if (fileNum == 0)
			{
				// A file number of 0 means "pick the first free slot". Any other value is used as
				// given, even if that slot is already open.
				_fileNum = GetNextFilenum();
			}
			else
			{
				_fileNum = fileNum;
			}
			
			DATA = dname;
			FID = fname;
			INDEX = iname;
			_fileMode = (short) ((int) mode);
			_fileFlags = (int) ((short) ((int) flags));
			
			// The property fields are updated before the native call, so they keep the new names
			// and modes even if the open fails.
			ret = ModAvb32.AVBopen(dname, fname, iname, System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), System.Convert.ToInt16((int) mode), System.Convert.ToInt16((int) flags));
			
			// The return code is recorded before logging, so ERRORNUMBER, ERRORMESSAGE and
			// ERRORDESC reflect this call.
			SetErrorMessage("Open", ret);
			RenlavioGeneral.WriteLog("AVBopen('" + dname + "','" + fname + "','" + iname + "'," + fileNum + "," + mode + "," + flags + ") returned " + ret);
			return ret;
		}
		
		public short Make()
		{
			// Make the file with the values specified in DAT, FID, and IDX
			return Make(DATA, FID, INDEX, _fileNum, (AVBFILEMODES) _fileMode, (AVBFILEFLAGS) _fileFlags);
		}
		
		public short Make(string dname, string fname, string iname, short fileNum, AVBFILEMODES mode, AVBFILEFLAGS flags)
		{
			// Create a file with the values specified in the passed arguments
			// This OVERRIDES the DAT, FID, and IDX properties
			
			short realfilenum = 0;
			short ret = 0;
			
			if (ModAvb32.mAVB == 0)
				// Init the VisualBasic to C thunk
				// This is ESSENTIAL! If AVBInit returns NULL, EVERYTHING will crash
				Init();
			
			if (_fileNum != 0)
			{
				// Determine whether the current instance was already open
				realfilenum = System.Convert.ToInt16(ModAvb32.mAVB + _fileNum);
				if (ModAvb32.AVBisopen(realfilenum) != 0)
				{
					// Instance was previously open, so close it
					Close();
					Init();
				}
			}
			// Same slot rule as Open: a file number of 0 picks the first free slot.
			_fileNum = (fileNum == 0 ? GetNextFilenum() : fileNum);
			
			DATA = dname;
			FID = fname;
			INDEX = iname;
			_fileMode = (short) ((int) mode);
			_fileFlags = (int) ((short) ((int) flags));
			
			// The native call creates the files using the names, mode and flags passed to this
			// method, not the stored properties.
			ret = ModAvb32.AVBmake(dname, fname, iname, System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), System.Convert.ToInt16((int) mode), System.Convert.ToInt16((int) flags));
			
			SetErrorMessage("Make", ret);
			RenlavioGeneral.WriteLog("AVBmake('" + dname + "','" + fname + "','" + iname + "'," + fileNum + "," + mode + "," + flags + ") returned " + ret);
			return ret;
		}
		
		public short Openmake()
		{
			// Open (or create if it doesn't exist) the file using properties previously set
			return Openmake(DATA, FID, INDEX, _fileNum, (AVBFILEMODES) _fileMode, (AVBFILEFLAGS) _fileFlags);
		}
		
		public short Openmake(string dname, string fname, string iname, short FileNum, AVBFILEMODES mode, AVBFILEFLAGS flags)
		{
			// Open (or create if it doesn't exist) the file using the passed values
			// This OVERRIDES the DAT, FID, and IDX properties
			
			short ret = -1;
			
			if (ModAvb32.mAVB == 0)
				// Init the VisualBasic to C thunk
				// This is ESSENTIAL! If AVBInit returns NULL, EVERYTHING will crash
				Init();
			
			if (_fileNum != 0)
			{
				// Determine whether the current instance was already open
				if (ModAvb32.AVBisopen(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum)) != 0)
				{
					// Instance was previously open, so close it
					Close();
					Init();
				}
			}
			
			// Get a free file handle
			if (FileNum == 0)
			{
				_fileNum = GetNextFilenum();
			}
			else
			{
				_fileNum = FileNum;
			}
			
			DATA = dname;
			FID = fname;
			INDEX = iname;
			_fileMode = (short) ((int) mode);
			_fileFlags = (int) ((short) ((int) flags));
			
			ret = ModAvb32.AVBopenmake(dname, fname, iname, System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), System.Convert.ToInt16((int) mode), System.Convert.ToInt16((int) flags));
			
			SetErrorMessage("Openmake", ret);
			RenlavioGeneral.WriteLog("AVBopenmake('" + dname + "','" + fname + "','" + iname + "'," + FileNum + "," + mode + "," + flags + ") returned " + ret);
			return ret;
		}
		
		#endregion
		
		#region Close
		
		/// <summary>
		/// Denit runs here on every call, whatever the close returns. Close therefore also gives
		/// back this object's share of the native instance.
		/// </summary>
		public short Close()
		{
			// Closes the current file
			short ret = 0;
			
			ret = ModAvb32.AVBclose(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum));
			
			SetErrorMessage("Close", ret);
			RenlavioGeneral.WriteLog("AVBclose(" + _fileNum + ") returned " + ret);
			Denit();
			return ret;
		}
		#endregion
		
		#region File Info
		
		/// <summary>
		/// Scans file numbers 1 to 255 and stops at the first one that is not open. If every slot
		/// is open, it still returns 255 even though that slot is taken.
		/// </summary>
		private short GetNextFilenum()
		{
			// Returns the first free file handle (up to 255)
			
			short filenum = 0;
			
			do
			{
				filenum += 1;
				if (ModAvb32.AVBisopen(System.Convert.ToInt16(ModAvb32.mAVB + filenum)) == 0)
				{
					break;
				}
			} while (filenum < 255);
			
			return filenum;
		}
		#endregion
		
		#region Read/Write
		
		public short Read()
		{
			// Read a record into the file's FID buffer
			// Use FidGet after this function completes to get values
			
			return Read(AVBREADWRITEFLAGS.ADVANCE);
		}
		
		public short Read(AVBREADWRITEFLAGS flags)
		{
			// Read a record into the file's FID buffer
			// Use FidGet after this function completes to get values
			
			short ret = 0;
			
			ret = ModAvb32.AVBread(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), System.Convert.ToInt16((int) flags));
			
			SetErrorMessage("Read", ret);
			return ret;
		}
		
		public short Write()
		{
			// Write a record from the file's FID buffer to the DAT file
			// Use FidPut prior to call
			
			return Write(AVBREADWRITEFLAGS.ADVANCE);
		}
		
		public short Write(AVBREADWRITEFLAGS flags)
		{
			// Write a record from the file's FID buffer to the DAT file
			// Use FidPut prior to call
			
			short ret = 0;
			
			// The 1 is the second argument passed to AVBwrite; it is always sent as the same
			// constant.
			ret = ModAvb32.AVBwrite(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), 1, System.Convert.ToInt16((int) flags));
			
			SetErrorMessage("Write", ret);
			return ret;
		}
		#endregion
		
		#region Posn/RClear/Delete
		
		public short Posn(string value)
		{
			// Position the file while using the default key, and finding exact records
			return Posn(value, -1, "", AVBPOSNFLAGS.EXACT);
		}
		
		public short Posn(string value, AVBPOSNFLAGS flags)
		{
			// Position the file while using the default key
			return Posn(value, -1, "", flags);
		}
		
		public short Posn(string value, short keynum, string thread, AVBPOSNFLAGS flags)
		{
			// Position the file using the passed key
			short ret = 0;
			
			ret = ModAvb32.AVBposn(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), value, keynum, thread, System.Convert.ToInt16((int) flags));
			
			SetErrorMessage("Posn", ret);
			return ret;
		}
		
		public short RClear()
		{
			// Clear the file's FID fields
			short ret = 0;
			
			ret = ModAvb32.AVBrclear(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum));
			
			SetErrorMessage("RClear", ret);
			return ret;
		}
		
		public short Delete()
		{
			// Delete the current record
			short ret = 0;
			
			ret = ModAvb32.AVBfree(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum));
			
			SetErrorMessage("Delete", ret);
			return ret;
		}
		
		/// <summary>
		/// The parameter p is never used. This overload behaves exactly like FirstRecord().
		/// </summary>
		public short FirstRecord(int p)
		{
			short ret = 0;
			
			// The -1 is the same value that every record-navigation call here passes as its second
			// argument.
			ret = ModAvb32.AVBfirstrec(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), -1);
			
			SetErrorMessage("FirstRecord", ret);
            return ret;
        }

        public short FirstRecord()
		{
			short ret = 0;
			
			ret = ModAvb32.AVBfirstrec(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), -1);
			
			SetErrorMessage("FirstRecord", ret);
			return ret;
		}
		
		public short PreviousRecord()
		{
			short ret = 0;
			
			ret = ModAvb32.AVBprevrec(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), -1);
			
			SetErrorMessage("PreviousRecord", ret);
			return ret;
		}
		
		public short NextRecord()
		{
			short ret = 0;
			
			ret = ModAvb32.AVBnextrec(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), -1);
			
			SetErrorMessage("NextRecord", ret);
			return ret;
		}
		
		public short LastRecord()
		{
			short ret = 0;
			
			ret = ModAvb32.AVBlastrec(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), -1);
			
			SetErrorMessage("LastRecord", ret);
			return ret;
		}
		
		public short BackspaceRecord()
		{
			short ret = 0;
			
			ret = ModAvb32.AVBbackspace(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum));
			
			SetErrorMessage("BackspaceRecord", ret);
			return ret;
		}
		#endregion
		
		#region RLock/RUnlock/Secure
		public short RLock()
		{
			// Lock the current record for editing (prevent other users from editing it)
			short ret = 0;
			
			ret = ModAvb32.AVBrlock(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum));
			
			SetErrorMessage("RLock", ret);
			return ret;
		}
		
		public short RUnlock()
		{
			// Unlock the current record
			short ret = ModAvb32.AVBrunlock(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum));
			SetErrorMessage("RUnlock", ret);
			return ret;
		}
		
		public short Secure()
		{
			// Free the resources (i.e. unlock everything) of the file without closing it
			short ret = 0;
			
			ret = ModAvb32.AVBsecure(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum));
			
			SetErrorMessage("Secure", ret);
			return ret;
		}
		#endregion
		
		#region Julian Date Handling
		
		public int JDPack(DateTime value, bool precise)
		{
			// Packs the passed date into an integer
			int jd = 0;
			
			if (precise)
			{
				// With precise set, flag 512 is passed and the packed value is turned into a
				// string with AVBcs, then parsed. int.Parse throws if that text is not a whole
				// number.
				jd = int.Parse(ModAvb32.AVBcs(ModAvb32.AVBjdpack(value.ToString("MM/dd/yyyy HH:mm:ss"), 512)));
			}
			else
			{
				// Without precise, only the date is packed, in MM/dd/yyyy form. The time of day is
				// lost.
				jd = ModAvb32.AVBjdpack(value.ToString("MM/dd/yyyy"), 0);
			}

			
			return jd;
		}
		
		public DateTime JDUnpack(int value, bool precise)
		{
			// Unpacks the integer representation of a date
			string result = "";
			
			if (precise)
			{
				result = ModAvb32.AVBcs(ModAvb32.AVBjdunpack(value, 512));
			}
			else
			{
				result = ModAvb32.AVBcs(ModAvb32.AVBjdunpack(value, 0));
			}
			
			// Convert.ToDateTime uses the current culture, so month/day order depends on the
			// machine's settings.
			return System.Convert.ToDateTime(result);
		}
		
		#endregion
		
		#region FID Functions
		public string FidGet(string fidName, int index)
		{
			// Gets the value of a FID item for the current file at the specified index
			return ModAvb32.AVBfiditem(fidName, System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), index);
		}
		
		public string FidGet(string fidName)
		{ // Gets the value of a FID item with assumed index 0
			return FidGet(fidName, 0);
		}
		
		public int FidGetInt(string field, int index)
		{
			// Gets the value of an FID Item and returns it as an integer
			string value = FidGet(field, index).Trim();
			int retVal = 0;
			
			// A blank field is read as 0. Text that cannot be parsed is also turned into 0 below,
			// so a caller cannot tell a missing value from a bad one.
			if (string.IsNullOrEmpty(value))
                value = "0";
			
			try
			{
				retVal = int.Parse(value);
			}
			catch (Exception)
			{
				// Value was bad, throw it away
				retVal = 0;
			}
			
			return retVal;
		}
		
		public int FidGetInt(string field)
		{
			return FidGetInt(field, 0);
		}
		
		public double FidGetDbl(string field, int index)
		{
			// Gets the value of an FID Item and returns it as a double
			string value = FidGet(field, index).Trim();
			double retVal = 0;
			
			// Same rule as FidGetInt: blank or unparsable text becomes 0. double.Parse follows the
			// current culture's decimal separator.
			if (string.IsNullOrEmpty(value))
                value = "0";
			
			try
			{
				retVal = double.Parse(value);
			}
			catch (Exception)
			{
				// Value was bad, throw it away
				retVal = 0;
			}
			
			return retVal;
		}
		
		public double FidGetDbl(string field)
		{
			return FidGetDbl(field, 0);
		}
		
		public DateTime FidGetDate(string Field)
		{
			return System.Convert.ToDateTime(FidGet(Field, 0));
		}
		public DateTime FidGetDate(string fieldMonth, string fieldDay, string fieldYear)
		{
			string pVal = null;
			DateTime tempVal = default(DateTime);
			// The three fields are joined as month/day/year. For example, "3", "7" and "2020"
			// become "3/7/2020", which is then parsed with the current culture.
			pVal = FidGet(fieldMonth).Trim() + "/" + FidGet(fieldDay).Trim() + "/" + FidGet(fieldYear).Trim();
			
			if (DateTime.TryParse(pVal, out tempVal))
			{
				return System.Convert.ToDateTime(pVal);
			}
			else
			{
				// Any date that cannot be parsed is replaced by this fixed date instead of raising
				// an error.
				return new DateTime(1977, 12, 31);
			}
		}
		
		public DateTime FidGetDatePacked(string Field, bool Precise)
		{
			return FidGetDatePacked(Field, Precise, 0);
		}
		
		public DateTime FidGetDatePacked(string Field, bool Precise, int Index)
		{
			string value = FidGet(Field, Index).Trim();
			
			// An empty field is unpacked as 0. Non-numeric text still throws from int.Parse.
			if (value.Length == 0)
				value = "0";
			
			return JDUnpack(int.Parse(value), Precise);
		}
		
		public void FidPut(string Value, string FidName)
		{
			FidPut(Value, FidName, 0, 0);
		}
		
		public void FidPut(string Value, string FidName, short Index)
		{
			FidPut(Value, FidName, Index, 0);
		}
		
		public void FidPut(string Value, string FidName, short Index, short Modif)
		{
			// Write a value into a FID item for the current file.
			ModAvb32.AVBfput(Value, FidName.ToUpper(), System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), Index, Modif);
		}
		
		public short FidCopy(short ToFileNum)
		{
			// Copy one FID to another
			short ret = 0;
			
			// The target is addressed under the same native instance, so ToFileNum must be a file
			// number within this instance.
			ret = ModAvb32.AVBcopy(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), System.Convert.ToInt16(ModAvb32.mAVB + ToFileNum));
			
			SetErrorMessage("Copy", ret);
			return ret;
		}
		#endregion
		
		public short Key(short KeyNum, bool Descending)
		{
			short ret = 0;
			
			// Flag 512 selects descending order and 0 selects ascending order.
			ret = ModAvb32.AVBkey(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), KeyNum, (short) (Descending ? 512 : 0));
			
			SetErrorMessage("Key", ret);
			return ret;
		}
		
		public short Encrypt(string EncryptionString)
		{
			// Performs an encryption (changes the file structure) of the current file
			short ret = 0;
			
			ret = ModAvb32.AVBencrypt(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), EncryptionString);
			
			SetErrorMessage("Encrypt", ret);
			return ret;
		}
		
		public short GetFileType()
		{
			// Populates the AVBFILETYPE class with data about the current opened file
			short ret = 0;
			double[] arr = new double[6];
			
			ret = ModAvb32.AVBgetfiletype(System.Convert.ToInt16(ModAvb32.mAVB + _fileNum), arr);
			
			SetErrorMessage("Filetype", ret);

            if (ret == 0)
            {
                _mFileType.FILETYPE = System.Convert.ToInt16(arr[0]);
                // Type 3 reports key details, so its six slots are read as keys, current key,
                // record length, record count and current record. Other types fill only slots 1 to
                // 3, for record length, count and current record.
                if (_mFileType.FILETYPE == 3)
                {
                    _mFileType.NUMBEROFKEYS = System.Convert.ToInt16(arr[1]);
                    _mFileType.CURRENTKEY = System.Convert.ToInt16(arr[2]);
                    _mFileType.RECORDLENGTH = System.Convert.ToInt16(arr[3]);
                    _mFileType.NUMBEROFRECORDS = System.Convert.ToInt16(arr[4]);
                    _mFileType.CURRENTRECORD = System.Convert.ToInt16(arr[5]);
                }
                else
                {
                    _mFileType.NUMBEROFKEYS = 0;
                    _mFileType.CURRENTKEY = 0;
                    _mFileType.RECORDLENGTH = System.Convert.ToInt16(arr[1]);
                    _mFileType.NUMBEROFRECORDS = System.Convert.ToInt16(arr[2]);
                    _mFileType.CURRENTRECORD = System.Convert.ToInt16(arr[3]);
                }
            }
            else
            {
                // _mFileType is a copy held in a local, so these assignments change only the
                // local. If AVBFILETYPE is a struct, the field keeps its old values after a failed
                // call.
                var fileType = _mFileType;
                fileType.FILETYPE = 0;
                fileType.NUMBEROFKEYS = 0;
                fileType.CURRENTKEY = 0;
                fileType.RECORDLENGTH = 0;
                fileType.NUMBEROFRECORDS = 0;
                fileType.CURRENTRECORD = 0;
            }
			
			return ret;
		}
		
		private void SetErrorMessage(string command, short errorNum1)
		{
			// Wrapper for SetErrorMessage that assumes default Avb instance and window name
			SetErrorMessage(_fileNum, command, errorNum1, ModAvb32.AVBerr(ModAvb32.mAVB), ModAvb32.mWindowName);
        }

        private void SetErrorMessage(short id, string command, short errorNum1, short errorNum2, string form)
		{
			// Build the error message and description
			
			_errorNum = errorNum1;
			
			// For example, Read failing with code 11 and native code 100 gives "ID 3, Read Error
			// #11-100 in <window name>".
			_errorMsg = "ID " + id + ", " + command + " Error #" + errorNum1 + "-" + errorNum2 + " in " + form;
            _errorDesc = "Apogee File ID" + id + ", Command: " + command + ", Error Description: " + GetErrDescription(errorNum1) + "-" + GetAvbErrDescription(errorNum2);
        }
		
		private static string GetErrDescription(short errorNumber)
		{
			// Deciphers the passed error number and returns a descriptive string
			switch (errorNumber)
			{
				case  0:
					return "";
				case  1:
					return "Bad data in field";
				case  2:
					return "Bad signed result";
				case  3:
					return "Bad operand";
				case  4:
					return "Arithmetic overflow";
				case  5:
					return "No table match";
				case  6:
					return "File unavailable";
				case  7:
					return "File not open";
				case  8:
					return "Buffer overflow";
				case  9:
					return "Output file only";
				case  10:
					return "End of record";
				case  11:
					return "End of file";
				case  12:
					return "Input file only";
				case  13:
					return "Bad destination start";
				case  14:
					return "Bad record position";
				case  15:
					return "Bad indexed file";
				case  16:
					return "No such file";
				case  17:
					return "Bad format descriptor";
				case  18:
					return "No data in buffer";
				case  19:
					return "Bad file name";
				case  20:
					return "Input/Output Error: ";
				case  21:
					return "No such FID file";
				case  22:
					return "Bad FID file or bad FID item";
				case  23:
					return "Bad FID item index";
				case  24:
					return "Memory overflow";
				case  25:
					return "File exclusion lock failed";
				case  26:
					return "Bad date conversion";
				case  27:
					return "Bad host statement. Files open or invalid system";
				case  28:
					return "File read only";
				case  29:
					return "Exec error";
				case  30:
					return "Printer error";
				case  31:
					return "Internal error";
				case  32:
					return "Invalid compute statement";
				case  33:
					return "Chain buffer not loaded";
				case  34:
					return "Deleted record read";
				case  35:
					return "Shell error";
				case  36:
					return "Help topic not found";
				case  40:
					return "Data/FID file mismatch";
				// Values 37 to 39 and 41 to 115 fall through to the "(unknown)" text.
				case  116:
					return "Data file number already in use";
				default:
					return "(unknown)";
			}
		}
		
		private static string GetAvbErrDescription(short errorNumber)
		{
			// Deciphers the passed error number and returns a descriptive string
			switch (errorNumber)
			{
				case  0:
					return "";
				case  1:
					return "Data file open";
				case  2:
					return "Data file creation";
				case  3:
					return "Data file read";
				case  4:
					return "Data file write";
				case  5:
					return "Data file close";
				case  6:
					return "FID file open";
				case  7:
					return "FID file read";
				case  8:
					return "FID file version";
				case  9:
					return "Out of memory";
				case  10:
					return "Index file error";
				case  11:
					return "Error during handle reuse";
				case  12:
					return "Error during file system init";
				case  13:
					return "Record less than minimum (8)";
				case  14:
					return "Unable to unlock record";
				case  15:
					return "Unable to lock index file";
				case  16:
					return "Maximum indices exceeded";
				case  17:
					return "Must have at least 1 file";
				case  18:
					return "File is inactive";
				case  19:
					return "Data/FID mismatch";
				case  20:
					return "Bad (out of range) key number used";
				case  21:
					return "Index file open";
				case  22:
					return "Index file creation";
				case  23:
					return "Index file read";
				case  24:
					return "Index file write";
				case  25:
					return "Index file close";
				case  26:
					return "Index file version";
				case  27:
					return "Index file mismatch";
				case  28:
					return "Corrupt index file";
				case  31:
					return "Hash file open";
				case  32:
					return "Hash file creation";
				case  33:
					return "Hash file read";
				case  34:
					return "Hash file write";
				case  35:
					return "Hash file close";
				case  36:
					return "Hash file version";
				case  37:
					return "Hash file mismatch";
				case  38:
					return "Corrupt hash file";
				case  39:
					return "Hash file full";
				case  41:
					return "Thread item in first 8 bytes";
				case  42:
					return "Thread item less than 8 bytes long";
				case  43:
					return "Thread item overflow";
				case  44:
					return "Bad thread expression";
				case  51:
					return "dBASE driver not installed";
				case  52:
					return "Too many dBASE files open";
				case  53:
					return "Out of memory in dBASE driver";
				case  100:
					return "End of file";
				case  101:
					return "Bad function code";
				case  102:
					return "Illegal function on file";
				case  103:
					return "Data buffer contents invalid";
				case  104:
					return "File sync error";
				case  105:
					return "File read only";
				case  106:
					return "Host error";
				case  107:
					return "Record lock error";
				case  108:
					return "Header lock error";
				case  109:
					return "Read deleted record";
				case  110:
					return "Bad key description list";
				case  111:
					return "Illegal function on random file";
				case  112:
					return "Bad FID item (used by Temporary index)";
				default:
					return "Undefined I/O Error";
			}
		}
		
	}
	
}
