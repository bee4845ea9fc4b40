using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Safe.Veltario.Common
{
	/// <summary>
	/// Provides access to an Apogee data file through the AVB library.
	/// </summary>
	/// <remarks>
	/// This class wraps the calls to the AVB library. In the past, this was done as the base object
	/// for ApogeeView. In .NET, this was too confusing to try to make it work in that fashion. Now,
	/// this class IS the base object for the file type, but data access is done through "AVBApogeeFile"
	/// Maybe this class should be renamed to "AVBApogeeFile" to more fully document the fact, but
	/// I don't think that's necessary.
	/// </remarks>
	public class ApogeeFile : IDisposable
	{
		/// <summary>
		/// SyncObject is static, so every ApogeeFile instance shares one lock. Calls into the
		/// library are serialized across all open files, not just per file.
		/// </summary>
		private static readonly object SyncObject = new object();
		/// <summary>
		/// When true, failed library calls throw from SetErrorMessage instead of only recording the
		/// error.
		/// </summary>
		public bool ThrowsExceptions;

		private short _fileNum;
		private string _datFile = "";
		private string _fidFile = "";
		private string _idxFile = "";
		private short _fileMode;
		private short _fileFlags;

		private AVBFILETYPE _mFileType;
		private short _errorNum;
		private string _errorDesc;
		private string _errorMsg;
		private const uint HrFileLocked = 0x80070020;
		private const uint HrPortionOfFileLocked = 0x80070021;


		#region Delegate Events

		public event ApogeeFileOpenedEvent FileOpened;
		public event ApogeeFileClosedEvent FileClosed;

		#endregion

		#region Contructors

		/// <summary>
		/// Creates a new class for accessing an Apogee file
		/// </summary>
		public ApogeeFile ()
		{
		}

		#endregion

		/// <summary>
		/// The file is closed without checking whether it is open. The close result is ignored and
		/// FileClosed is still raised.
		/// </summary>
		public  void Dispose()
		{
			lock (SyncObject)
			{
				// Every library call addresses the file as mAVB plus FILENUM, so FILENUM must be
				// set before opening and must stay the same until the file is closed.
				ModAvb32.AVBclose((short)(ModAvb32.mAVB + _fileNum));
				if (FileClosed != null) FileClosed(this);
			}
		}

		#region Global Properties

		/// <summary>
		/// If the file is opened, returns -1 in the AVBisopen method.
		/// </summary>
		/// <value>Is the file open (true/false)?</value>
		public bool ISOPEN
		{
			get
			{
				short lResult;
				lock (SyncObject)
				{
					// The handle is computed the same way as in Open, so ISOPEN reflects the slot
					// chosen by FILENUM at the time of the call.
					var fileId = (short)(ModAvb32.mAVB + _fileNum);
					lResult = ModAvb32.AVBisopen(fileId);
					// Any non-zero result counts as open, which covers the library's -1.
					return (lResult != 0);
				}
			}
		}

		/// <summary>
		/// Sets or retrieves the internal number for the file. Values between 1 - 50
		/// </summary>
		/// <value>Number used for all the API calls in the Apogee COM library</value>
		public short FILENUM
		{
			get
			{
				lock (SyncObject)
				{
					return _fileNum;
				}
			}
			set
			{
				lock (SyncObject)
				{
					_fileNum = value;
				}
			}
		}

		/// <summary>
		/// Sets or retrieves the filename where the data is stored.
		/// The file name must be fully qualified with file extension if desired.
		/// </summary>
		public string DATFILE
		{
			get
			{
				lock (SyncObject)
				{
					return _datFile;
				}
			}
			set
			{
				lock (SyncObject)
				{
					_datFile = value;
				}
			}
		}

		/// <summary>
		/// Sets or retrieves the filename where the index is stored
		/// The file name must be fully qualified with file extension if desired.
		/// </summary>
		public string IDXFILE
		{
			get
			{
				lock (SyncObject)
				{
					return _idxFile;
				}
			}
			set
			{
				lock (SyncObject)
				{
					_idxFile = value;
				}
			}
		}

		/// <summary>
		/// Sets or retrieves the filename where the FID schema is stored
		/// The file name must be fully qualified with file extension if desired.
		/// </summary>
		public string FIDFILE
		{
			get
			{
				lock (SyncObject)
				{
					return _fidFile;
				}
			}
			set
			{
				lock (SyncObject)
				{
					_fidFile = value;
				}
			}
		}

		/// <summary>
		/// Sets or retrieves the file mode associated with the data file. Use the AVBFILEMODES enum.
		/// </summary>
		/// <value>AVBFILEMODES enum</value>
		public AVBFILEMODES FILEMODE
		{
			get
			{
				lock (SyncObject)
				{
					return (AVBFILEMODES)_fileMode;
				}
			}
			set
			{
				lock (SyncObject)
				{
					_fileMode = (short)value;
				}
			}
		}

		/// <summary>
		/// Sets or retrieves the file flags associated with the data file. Uses the AVBFILEFLAGS enum.
		/// </summary>
		/// <value>AVBFILEFLAGS enum</value>
		public AVBFILEFLAGS FILEFLAGS
		{
			get
			{
				lock (SyncObject)
				{
					return (AVBFILEFLAGS)_fileFlags;
				}
			}
			set
			{
				lock (SyncObject)
				{
					_fileFlags = (short)value;
				}
			}
		}

		/// <summary>
		/// Retrieves the file type associated with the data file. Uses the AVBFILETYPE structure.
		/// </summary>
		/// <value>AVBFILETYPE structure</value>
		public AVBFILETYPE FILETYPE
		{
			get
			{
				lock (SyncObject)
				{
					return _mFileType;
				}
			}
		}

		/// <summary>
		/// Retrieves the error number associated with the last AVB library call executed.
		/// </summary>
		/// <value>A number between 0-50 as documented in the Apogee COM library</value>
		public short ERRORNUMBER
		{
			get
			{
				lock (SyncObject)
				{
					return _errorNum;
				}
			}
		}

		/// <summary>
		/// Retrieves the error description associated with the last AVB library call
		/// executed. This error description is an expanded description provided by the class.
		/// </summary>
		/// <value>Error description associated with the last AVB library call</value>
		public string ERRORDESC
		{
			get
			{
				lock (SyncObject)
				{
					return _errorDesc;
				}
			}
		}

		/// <summary>
		/// Retrieves the error message associated with the last AVB library call executed.
		/// </summary>
		/// <value>Error message associated with the last AVB library call</value>
		public string ERRORMESSAGE
		{
			get
			{
				lock (SyncObject)
				{
					return _errorMsg;
				}
			}
		}

		#endregion

		#region Basic File Operations used with ApogeeView

		/// <summary>
		/// This function opens an existing data file, FID file, and index file. It is the same 
		/// as AVBopen, except it is a function and returns the /EQUIVALENT/ to the error 
		/// status, 0=OK, else 1-51. It also specifies various parameters of how 
		/// the data and index files are to be used.
		/// </summary>
		/// <returns>
		/// Returns the same number as AVBopen, -1 if everything went OK.
		/// </returns>
		public short Open()
		{
			return Open(_datFile, _fidFile, _idxFile, FILEMODE, FILEFLAGS);
		}

		/// <summary>
		/// This function opens an existing data file, FID file, and index file. It is the same 
		/// as AVBopen, except it is a function and returns the /EQUIVALENT/ to the error 
		/// status, 0=OK, else 1-51. It also specifies various parameters of how 
		/// the data and index files are to be used.
		/// </summary>
		/// <param name="dname">	Fully qualified name of the data file.</param>
		/// <param name="fname">	Fully qualified name of the FID file.</param>
		/// <param name="iname">	Fully qualified name of the index file.</param>
		/// <param name="mode">		Mode for the data file  (AVBFILEMODES enum).</param>
		/// <param name="flags">	Flag for the data file  (AVBFILEFLAGS enum).</param>
		/// <returns>Returns the same number as AVBopen, -1 if everything went OK</returns>
		public short Open(string dname, string fname, string iname, AVBFILEMODES mode, AVBFILEFLAGS flags)
		{
			short lError;
			lock (SyncObject)
			{
				// Success from the library is -1, not 0.
				lError = -1;

				_datFile = dname;
				_fidFile = fname;
				_idxFile = iname;
				_fileMode = (short)mode;
				_fileFlags = (short)flags;

				if (ModAvb32.AVBisopen((short)(ModAvb32.mAVB + _fileNum)) != 0)
					ModAvb32.AVBclose((short)(ModAvb32.mAVB + _fileNum));

				lError = ModAvb32.AVBopen(dname, fname, iname, (short)(ModAvb32.mAVB + _fileNum), (short)mode, (short)flags);
				// If ThrowsExceptions is set and the open fails, the exception is raised here,
				// before the log line and the FileOpened event.
				SetErrorMessage("Open", lError);
				RenlavioGeneral.WriteLog("AVBopen('" + dname + "','" + fname + "','" + iname + "'," + _fileNum + "," + mode + "," + flags + ") returned " + lError);
				// FileOpened is raised even when the open failed, so handlers should check
				// ERRORNUMBER or ISOPEN.
				if (FileOpened != null) FileOpened(this);
				return lError;
			}
		}

		/// <summary>
		/// This function creates a new data file, a new FID file, and optionally
		/// a new index file. In the same manner as AVBmake, it also specifies 
		/// various parameters of how the data and index files are to be used.
		/// </summary>
		/// <returns>Returns the same number as AVBmake, -1 if everything went OK.</returns>
		public short Make()
		{
			// With no arguments, all three file names come from DATFILE, and the stored FID and
			// index names are overwritten with it.
			return Make(_datFile, _datFile, _datFile, FILEMODE, FILEFLAGS);
		}

		/// <summary>
		/// This function creates a new data file, a new FID file, and optionally
		/// a new index file. In the same manner as AVBmake, it also specifies 
		/// various parameters of how the data and index files are to be used.
		/// </summary>
		/// <param name="dname">Fully qualified name of the data file.</param>
		/// <param name="fname">Fully qualified name of the FID file.</param>
		/// <param name="iname">Fully qualified name of the index file.</param>
		/// <param name="mode">	Mode for the data file  (AVBFILEMODES enum).</param>
		/// <param name="flags">Flag for the data file  (AVBFILEFLAGS enum).</param>
		/// <returns>
		/// Returns the same number as AVBmake, -1 if everything went OK
		/// </returns>
		public short Make(string dname, string fname, string iname, AVBFILEMODES mode, AVBFILEFLAGS flags)
		{
			short lError;
			lock (SyncObject)
			{
				_datFile = dname;
				_fidFile = fname;
				_idxFile = iname;
				_fileMode = (short)mode;
				_fileFlags = (short)flags;

				if (ModAvb32.AVBisopen((short)(ModAvb32.mAVB + _fileNum)) != 0)
					ModAvb32.AVBclose((short)(ModAvb32.mAVB + _fileNum));

				lError = ModAvb32.AVBmake(dname, fname, iname, (short)(ModAvb32.mAVB + FILENUM), (short)mode, (short)flags);
				SetErrorMessage("Make", lError);
				RenlavioGeneral.WriteLog("AVBmake('" + dname + "','" + fname + "','" + iname + "'," + _fileNum + "," + mode + "," + flags + ") returned " + lError);
				// As with Open, the event fires regardless of the result of the make call.
				if (FileOpened != null) FileOpened(this);
				return lError;
			}
		}

		/// <summary>
		/// This function does the same as Open can be used instead of Open.
		/// This function is used to open a NEW data file, if the data file 
		/// does not exist, instead of Make. If the data file already exists, 
		/// it does the same as Open.
		/// </summary>
		/// <returns>
		/// Returns the same number as AVBopenmake, -1 if everything went OK.
		/// </returns>
		public short Openmake()
		{
			// As with Make, DATFILE is used for all three names.
			return Openmake(_datFile, _datFile, _datFile, _fileNum, FILEMODE, FILEFLAGS);
		}

		/// <summary>
		/// This function does the same as Open can be used instead of Open.
		/// This function is used to open a NEW data file, if the data file 
		/// does not exist, instead of Make. If the data file already exists, 
		/// it does the same as Open.
		/// </summary>
		/// <param name="dname">Fully qualified name of the data file.</param>
		/// <param name="fname">Fully qualified name of the FID file.</param>
		/// <param name="iname">Fully qualified name of the index file.</param>
		/// <param name="FileNum">Number of the data file (after added to mAVB).</param>
		/// <param name="mode">	Mode for the data file (AVBFILEMODES enum). May be non-zero if creating a new file.</param>
		/// <param name="flags">Flag for the data file (AVBFILEFLAGS enum). May be non-zero if creating a new file.</param>
		/// <returns>Returns the same number as AVBopenmake, -1 if everything went OK.</returns>
		public short Openmake(string dname, string fname, string iname, short FileNum, AVBFILEMODES mode, AVBFILEFLAGS flags)
		{
			short lError;
			lock (SyncObject)
			{
				_datFile = dname;
				_fidFile = fname;
				_idxFile = iname;
				_fileMode = (short)mode;
				_fileFlags = (short)flags;

				if (ModAvb32.AVBisopen((short)(ModAvb32.mAVB + _fileNum)) != 0)
					ModAvb32.AVBclose((short)(ModAvb32.mAVB + _fileNum));

				lError = ModAvb32.AVBopenmake(dname, fname, iname, (short)(ModAvb32.mAVB + FILENUM), (short)mode, (short)flags);
				SetErrorMessage("Openmake", lError);
				RenlavioGeneral.WriteLog("AVBopenmake('" + dname + "','" + fname + "','" + iname + "'," + FileNum + "," + mode + "," + flags + ") returned " + lError);
				// The event fires regardless of the result. The file slot used is FILENUM, and the
				// FileNum argument only appears in the log line.
				if (FileOpened != null) FileOpened(this);
				return lError;
			}
		}

		/// <summary>
		/// This method simply closes an open file without any other modifications to the state of the file.
		/// </summary>
		/// <returns>A short value representing the error status</returns>
		public short Close()
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBclose((short)(ModAvb32.mAVB + _fileNum));
				// A second close of an already closed file returns 7. Skipping the error update
				// there keeps ERRORNUMBER and the exception path from firing on a redundant close,
				// while the code is still logged and returned.
				if (lError != 7)
				{ // 7 means closed file was closed again
					SetErrorMessage("Close", lError);
				}
				RenlavioGeneral.WriteLog("AVBclose(" + _fileNum + ") returned " + lError);
				// FileClosed is raised whatever the close result was.
				if (FileClosed != null) FileClosed(this);
				return lError;
			}
		}

		/// <summary>
		/// This function reads the next record but netire record is not copied into the FID.
		/// The FIDs are only declared, and the following AVBfget calls will assign the value.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short Read()
		{
			return Read(AVBREADWRITEFLAGS.ADVANCE);
		}

		/// <summary>
		/// This function reads the next record but netire record is not copied into the FID.
		/// The FIDs are only declared, and the following AVBfget calls will assign the value.
		/// </summary>
		/// <param name="flags">AVBREADWRITEFLAGS flags used in the read</param>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short Read(AVBREADWRITEFLAGS flags)
		{
			short lError;
			lock (SyncObject)
			{
				lError = ModAvb32.AVBread((short)(ModAvb32.mAVB + _fileNum), (short)flags);
				SetErrorMessage("Read", lError);
				return lError;
			}
		}


		/// <summary>
		/// This function writes a new record. Before calling AVBwrite, the FID variables which need to be 
		/// stored in the new record are updated with the AVBfput call, like this: AVBfput (returnstatus, 
		/// sValue, "STCTY", mFid + iFile, iIndex+1, 0). Then, the call to AVBwrite will result 
		/// in a new record, with all the FID variables stored in it in an encoded format. A new 
		/// index item will be generated for the new record, based on the current setup of indexing 
		/// for the file. Then, if the file were re-read with AVBread, AVBfget could reference the 
		/// data just written to the file.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short Write()
		{
			return Write(AVBREADWRITEFLAGS.ADVANCE);
		}

		/// <summary>
		/// This function writes a new record. Before calling AVBwrite, the FID variables which need to be 
		/// stored in the new record are updated with the AVBfput call, like this: AVBfput (returnstatus, 
		/// sValue, "STCTY", mFid + iFile, iIndex+1, 0). Then, the call to AVBwrite will result 
		/// in a new record, with all the FID variables stored in it in an encoded format. A new 
		/// index item will be generated for the new record, based on the current setup of indexing 
		/// for the file. Then, if the file were re-read with AVBread, AVBfget could reference the 
		/// data just written to the file.
		/// </summary>
		/// <param name="flags">AVBREADWRITEFLAGS flags</param>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short Write(AVBREADWRITEFLAGS flags)
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				// The literal 1 is always passed as the second library argument.
				lError = ModAvb32.AVBwrite((short)(ModAvb32.mAVB + _fileNum), 1, (short)flags);
				SetErrorMessage("Write", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function repositions the file at the record containing a particular value, keynumber, and thread. Before
		/// calling AVBposn, it is necessary to declare the string variable into which the data will
		/// be written. This can be done with AVString, or by assigning an arbitrary value to the string variable:
		/// </summary>
		/// <param name="value">Value to search for in the FID</param>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short Posn(string value)
		{
			// By default, the search uses key -1, an empty thread and an exact match.
			return Posn(value, -1, "", AVBPOSNFLAGS.EXACT);
		}

		/// <summary>
		/// This function repositions the file at the record containing a particular value, keynumber, and thread. Before
		/// calling AVBposn, it is necessary to declare the string variable into which the data will
		/// be written. This can be done with AVString, or by assigning an arbitrary value to the string variable:
		/// </summary>
		/// <param name="value">Value to search for in the FID</param>
		/// <param name="flags">AVBPOSNFLAGS to use during the search, such as EXACT</param>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short Posn(string value, AVBPOSNFLAGS flags)
		{
			return Posn(value, -1, "", flags);
		}

		/// <summary>
		/// This function repositions the file at the record containing a particular value, keynumber, and thread. Before
		/// calling AVBposn, it is necessary to declare the string variable into which the data will
		/// be written. This can be done with AVString, or by assigning an arbitrary value to the string variable:
		/// </summary>
		/// <param name="value">Value to search for in the FID</param>
		/// <param name="keynum">Which key to use in the search. Use -1 to use the default key</param>
		/// <param name="thread">Which thread in the selected key to use. Use "" to use the default thread</param>
		/// <param name="flags">AVBPOSNFLAGS to use during the search, such as EXACT</param>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short Posn(string value, short keynum, string thread, AVBPOSNFLAGS flags)
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBposn((short)(ModAvb32.mAVB + _fileNum), value, keynum, thread, (short)flags);
				SetErrorMessage("Posn", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function clears all the FID variables by setting them to spaces.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short RClear()
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBrclear((short)(ModAvb32.mAVB + _fileNum));
				SetErrorMessage("RClear", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function deletes the current record in a data file, at the position of 
		/// the file internal record pointer. Deleting is a logical feature of setting a 
		/// flag in the first two bytes of the record directory. Deleted records remain 
		/// in the file, taking up space on disk. Their contents can be removed by packing 
		/// the file, but this is not always necessary. Deleted records are remembered 
		/// in the file by the Apogee data management library. AVBwrite and AVBinsert 
		/// will reuse deleted record space.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short Delete()
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBfree((short)(ModAvb32.mAVB + _fileNum));
				SetErrorMessage("Delete", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function reads the first record in the file, determined by the current key chosen in 
		/// AVBfindx. AVBfread reads the record into the appropriate file buffer determined by mFid, 
		/// iFile. After AVBfread reads the record into the file buffer, AVBfget can then be called 
		/// to retrieve the value of the FID variables. The internal record pointer for the file is 
		/// repositioned to the first record according to the current key. Any subsequent calls to 
		/// AVBread, AVBnextrec, AVBprevrec will use the first record in the file as a starting 
		/// frame of reference. Calling AVBread will go to the second record in the file according 
		/// to the current key.
		/// </summary>
		/// <param name="p">A dummy parameter. Using any value returns a 0 for success, or the number of the next record as per the Apogee library</param>
		/// <returns>If everything worked, returns 0, else an error</returns>
		public short FirstRecord(int p)
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				// Passing -1 here, as in the other record moves, leaves the choice of key to the
				// library's current key set through Key.
				lError = ModAvb32.AVBfirstrec((short)(ModAvb32.mAVB + _fileNum), -1);
				SetErrorMessage("FirstRecord", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function reads the first record in the file, determined by the current key chosen in 
		/// AVBfindx. AVBfread reads the record into the appropriate file buffer determined by mFid, 
		/// iFile. After AVBfread reads the record into the file buffer, AVBfget can then be called 
		/// to retrieve the value of the FID variables. The internal record pointer for the file is 
		/// repositioned to the first record according to the current key. Any subsequent calls to 
		/// AVBread, AVBnextrec, AVBprevrec will use the first record in the file as a starting 
		/// frame of reference. Calling AVBread will go to the second record in the file according 
		/// to the current key.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short FirstRecord()
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBfirstrec((short)(ModAvb32.mAVB + _fileNum), -1);
				SetErrorMessage("FirstRecord", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function reads the previous record in the file, using the current key chosen 
		/// in AVBfindx. AVBfread reads the record into the appropriate file buffer determined 
		/// by mFid, iFile. After AVBfread reads the record into the file buffer, AVBfget 
		/// can then be called to retrieve the value of the FID variables. The internal record 
		/// pointer for the file is repositioned to the next record according to the current key.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short PreviousRecord()
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBprevrec((short)(ModAvb32.mAVB + _fileNum), -1);
				SetErrorMessage("PreviousRecord", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function reads the next record in the file, using the current key chosen 
		/// in AVBfindx. AVBfread reads the record into the appropriate file buffer determined by 
		/// mFid, iFile. After AVBfread reads the record into the file buffer, AVBfget can then 
		/// be called to retrieve the value of the FID variables. The internal record pointer for 
		/// the file is repositioned to the next record according to the current key.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short NextRecord()
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBnextrec((short)(ModAvb32.mAVB + _fileNum), -1);
				SetErrorMessage("NextRecord", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function reads the last record in the file, using the current key chosen 
		/// in AVBfindx. AVBfread reads the record into the appropriate file buffer determined 
		/// by mFid, iFile. After AVBfread reads the record into the file buffer, AVBfget can 
		/// then be called to retrieve the value of the FID variables. The internal record 
		/// pointer for the file is repositioned to the last record according to the current key.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short LastRecord()
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBlastrec((short)(ModAvb32.mAVB + _fileNum), -1);
				SetErrorMessage("LastRecord", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function reads the previous record before the current record. Calling 
		/// AVBbackspace, AVBfget, then AVBbackspace again allows you to read the current 
		/// record back to front. Use it when reading backwards through a file.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short BackspaceRecord()
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBbackspace((short)(ModAvb32.mAVB + _fileNum));
				SetErrorMessage("BackspaceRecord", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function locks the current record. Locking prevents other users from reading, 
		/// writing, or locking the record, but not lock any file - just a lock on the current record.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short RLock()
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBrlock((short)(ModAvb32.mAVB + _fileNum));
				SetErrorMessage("RLock", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function unlocks the current record. Use this to remove the lock obtained on a record.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short RUnlock()
		{
			short lError;
			lock (SyncObject)
			{
				lError = ModAvb32.AVBrunlock((short)(ModAvb32.mAVB + _fileNum));
				SetErrorMessage("RUnlock", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function tries to establish a file level read or write lock dependent on the file mode. 
		/// This lock allows only this AVB file to have access to the file until it has been released 
		/// with AVBclose, AVBmake, or AVBopenmake. If a file is opened with AVBopen, 
		/// AVBmake, or AVBopenmake and AVBFIL_READLOCK or AVBFIL_WRITELOCK are specified, 
		/// there is no need to call AVBsecure.since a lock has already been established. 
		/// If AVBsecure is used to secure a read lock, no AVBwrites are allowed. 
		/// If AVBsecure is used to secure a write lock, no AVBreads are allowed.
		/// </summary>
		/// <returns>Returns a 0 for success, or the number of the next record as per the Apogee library</returns>
		public short Secure()
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBsecure((short)(ModAvb32.mAVB + _fileNum));
				SetErrorMessage("Secure", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function converts a date to its encoded number format. This is the format dates are 
		/// stored in when recorded on disk. During indexing, and in many low-level disk operations, 
		/// dates are used in their encoded format. Converting between the two formats can be done 
		/// by avbjdpack and avbjdunpack.
		/// If 'precise' is set to true, then date is packed as per: AVBjdpack(date + " " + time, AVB_JD_TIME)
		/// Else, it is packed as per: AVBjdpack(date, AVB_JD_DEFAULT);
		/// </summary>
		/// <returns> The encoded date.</returns>
		public int JDPack(System.DateTime value, bool precise)
		{
			int jd;
			lock (SyncObject)
			{
				if (precise) // packed to include time
					jd = int.Parse(ModAvb32.AVBcs(ModAvb32.AVBjdpack(value.ToString("MM/dd/yyyy HH:mm:ss"), (int)AVBJDUNITS.AVB_JD_TIME)));
				else // packed as MM/dd/yyyy
					jd = ModAvb32.AVBjdpack(value.ToString("MM/dd/yyyy"), (int)AVBJDUNITS.AVB_JD_DEFAULT);
				return jd;
			}
		}

		/// <summary>
		/// This function converts an encoded number format for a date to into an actual date. 
		/// This is the format dates are stored in when recorded on disk. During indexing, and 
		/// in many low-level disk operations, dates are used in their encoded format. 
		/// Converting between the two formats can be done by avbjdpack and avbjdunpack.
		/// This method uses AVB_JD_TIME is "precise" is set to true. Else it uses AVB_JD_DEFAULT.
		/// </summary>
		/// <returns> The decoded date.</returns>
		public DateTime JDUnpack(int value, bool precise)
		{
			string act;
			lock (SyncObject)
			{
				if (precise)
					act = ModAvb32.AVBcs(ModAvb32.AVBjdunpack(value, (int)AVBJDUNITS.AVB_JD_TIME));
				else
					act = ModAvb32.AVBcs(ModAvb32.AVBjdunpack(value, (int)AVBJDUNITS.AVB_JD_DEFAULT));

				// The unpacked text is parsed with the current culture. A string that does not
				// match that culture's date order can throw or misread day and month.
				return Convert.ToDateTime(act);
			}
		}
		#endregion

		#region Basic FID operations used by ApogeeView

		/// <summary>
		/// Returns a copy of the FID value from the specified field name
		/// </summary>
		/// <param name="fidName">FID name associated with the requested value</param>
		/// <param name="index">Vector index for the requested value. Zero is the first index</param>
		/// <returns>A string representing the FID data from the file</returns>
		public string FidGet(string fidName, int index)
		{
			// No lock is taken here. The value comes from the record currently loaded for this
			// file slot.
			return ModAvb32.AVBfiditem(fidName, (short)(ModAvb32.mAVB + _fileNum), index);
		}

		/// <summary>
		/// Returns a copy of the FID value from the specified field name
		/// </summary>
		/// <param name="fidName">FID name associated with the requested value</param>
		/// <returns>A string representing the FID data in the first vector index from the file</returns>
		public string FidGet(string fidName)
		{
			return FidGet(fidName, 0);
		}

		/// <summary>
		/// Returns a copy of the FID value from the specified field name as an integer
		/// </summary>
		/// <param name="field">FID name associated with the requested value</param>
		/// <param name="index">Vector index for the requested value. Zero is the first index</param>
		/// <returns>An integer representing the FID data from the file</returns>
		public int FidGetInt(string field, int index)
		{
			string Data;
			int Result;
			lock (SyncObject)
			{
				Data = FidGet(field, index).Trim();
				Result = 0;
				// An empty or blank field reads as 0 rather than failing.
				if (String.IsNullOrEmpty(Data)) Data = "0";

				try
				{
					// Anything Int32.Parse rejects, including text that overflows an int or has
					// decimals, is returned as 0. The caller cannot tell a bad value from a real
					// zero.
					Result = Int32.Parse(Data);
				}
				catch (Exception)
				{
					Result = 0;
				}

				return Result;
			}
		}

		/// <summary>
		/// Returns a copy of the FID value from the specified field name as an integer
		/// </summary>
		/// <param name="field">FID name associated with the requested value</param>
		/// <returns>An integer representing the FID data in the first index from the file</returns>
		public int FidGetInt(string field)
		{
			return FidGetInt(field, 0);
		}

		/// <summary>
		/// Returns a copy of the FID value from the specified field name as a double
		/// </summary>
		/// <param name="field">FID name associated with the requested value</param>
		/// <param name="index">Vector index for the requested value. Zero is the first index</param>
		/// <returns>A double representing the FID data from the file</returns>
		public double FidGetDbl(string field, int index)
		{
			string Data;
			double Result;
			lock (SyncObject)
			{
				Data = FidGet(field, index).Trim();
				Result = 0;
				if (String.IsNullOrEmpty(Data)) Data = "0";

				try
				{
					// Unparseable text becomes 0, and parsing follows the current culture's
					// decimal separator.
					Result = Double.Parse(Data);
				}
				catch (Exception)
				{
					Result = 0;
				}

				return Result;
			}
		}

		/// <summary>
		/// Returns a copy of the FID value from the specified field name as a double
		/// </summary>
		/// <param name="field">FID name associated with the requested value</param>
		/// <returns>A double representing the FID data in the first index from the file</returns>
		public double FidGetDbl(string field)
		{
			return FidGetDbl(field, 0);
		}

		/// <summary>
		/// Returns a copy of the FID value from the specified field name as a decimal
		/// </summary>
		/// <param name="field">FID name associated with the requested value</param>
		/// <returns>A decimal representing the FID data in the first index from the file</returns>

		public decimal FidGetDec(string field)
		{
			// The conversion goes through double, so values with more significant digits than a
			// double can hold lose precision. For example, 12345678901234567.89 does not come back
			// exactly.
			return (decimal)FidGetDbl(field, 0);
		}
		public decimal FidGetDec(string field, int index)
		{
			return (decimal)FidGetDbl(field, index);
		}

		/// <summary>
		/// Returns a copy of the FID value from the specified field name as a date
		/// </summary>
		/// <param name="Field">FID name associated with the requested value</param>
		/// <returns>A date representing the FID data from the file</returns>
		public DateTime FidGetDate(string Field)
		{
			// No lock is taken here, and an empty or invalid field throws FormatException from
			// Convert.ToDateTime.
			return Convert.ToDateTime(FidGet(Field, 0));
		}

		/// <summary>
		/// Returns a copy of the FID value from three separate fields: month, day and year. 
		/// These numbers are then assemble into a single date value and returned.
		/// </summary>
		/// <param name="fieldMonth">FID name associated with the month value</param>
		/// <param name="fieldDay">FID name associated with the day value</param>
		/// <param name="fieldYear">FID name associated with the year value</param>
		/// <returns>A date representing the FID data from the file. Returns 12/31/1977 if unable to parse the value</returns>
		public DateTime FidGetDate(string fieldMonth, string fieldDay, string fieldYear)
		{
			DateTime Result;
			string Data;
			lock (SyncObject)
			{
				Data = null;
				// The parts are joined as month/day/year. For example, "3", "7" and "2021" give
				// "3/7/2021", which is then parsed with the current culture.
				Data = FidGet(fieldMonth).Trim() + "/" + FidGet(fieldDay).Trim() + "/" + FidGet(fieldYear).Trim();
				if (DateTime.TryParse(Data, out Result))
				{
					return Convert.ToDateTime(Data);
				}
				else
				{
					// An unparseable combination never throws. The fixed fallback date is returned
					// instead, so callers can test for that value.
					return new DateTime(1977, 12, 31);
				}
			}
		}

		/// <summary>
		/// Returns a copy of the FID value from the specified field name as a date value. Start is from calender year 1
		/// </summary>
		/// <param name="Field">FID name associated with the requested value</param>
		/// <param name="Precise">True if date is to include time (Hours, Minutes and Seconds), false if to just include date </param>
		/// <returns>A date representing the FID data from the file</returns>
		public DateTime FidGetDatePacked(string Field, bool Precise)
		{
			string ld;
			lock (SyncObject)
			{
				ld = FidGet(Field).Trim();
				if (ld.Length == 0) ld = "0";
				// An empty field is treated as encoded value 0 before unpacking. Non-numeric text
				// throws FormatException from int.Parse.
				return JDUnpack(int.Parse(ld), Precise);
			}
		}

		/// <summary>
		/// Writes data directly to the FID fields. No validation is performed to ensure the FID data is valid.
		/// </summary>
		/// <param name="Value">Value to write to the field</param>
		/// <param name="FidName">FID name associated with the value</param>
		public void FidPut(string Value, string FidName)
		{
			FidPut(Value, FidName, 0, 0);
		}

		/// <summary>
		/// Writes data directly to the FID fields. No validation is performed to ensure the FID data is valid.
		/// </summary>
		/// <param name="Value">Value to write to the field</param>
		/// <param name="FidName">FID name associated with the value</param>
		/// <param name="Index">Vector index where the value is to be written to. Zero is the first index</param>
		public void FidPut(string Value, string FidName, short Index)
		{
			FidPut(Value, FidName, Index, 0);
		}

		/// <summary>
		/// Writes data directly to the FID fields. No validation is performed to ensure the FID data is valid.
		/// </summary>
		/// <param name="Value">Value to write to the field</param>
		/// <param name="FidName">FID name associated with the value</param>
		/// <param name="Index">Vector index where the value is to be written to. Zero is the first index</param>
		/// <param name="Modif">AVBFILE PUT MODIFIERS</param>
		public void FidPut(string Value, string FidName, short Index, short Modif)
		{
			// Field names are upper-cased before the put, so callers may pass any case. FidGet
			// does not upper-case its name.
			ModAvb32.AVBfput(Value, FidName.ToUpper(), (short)(ModAvb32.mAVB + _fileNum), Index, Modif);
		}

		/// <summary>
		/// This function copies the contents of one FID into another FID of the same type. The FID type is not checked.
		/// </summary>
		/// <param name="ToFileNum">The integer file number to copy to.</param>
		/// <returns>Returns AVB_NORMAL_STAT if success, or the Apogee related error number</returns>
		public short FidCopy(short ToFileNum)
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBcopy((short)(ModAvb32.mAVB + _fileNum), (short)(ModAvb32.mAVB + ToFileNum));
				SetErrorMessage("Copy", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function sets the current key for the file.
		/// </summary>
		/// <param name="KeyNum">The new current key. Values are 1-99</param>
		/// <param name="Descending">True if the index is to be done in descending order, else false</param>
		/// <returns>Returns AVB_NORMAL_STAT if success, or the Apogee related error number</returns>
		public short Key(short KeyNum, bool Descending)
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				// Descending order is requested by passing 0x200 as the modifier, and ascending
				// order by passing 0.
				lError = ModAvb32.AVBkey((short)(ModAvb32.mAVB + _fileNum), KeyNum, (short)(Descending ? 0x200 : 0x0));
				SetErrorMessage("Key", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function encrypts/decrypts the currently opened file. In order for this 
		/// function to work, the file must be opened for exclusive use. No other users 
		/// are allowed to be using the file. AVBencrypt uses any string you would like the 
		/// file to be accessed by. The filename (including path) whose encryption string 
		/// is being controlled and the encrypted or actual encryption string are kept in 
		/// a global table. The encrypted string is kept in a file called
		/// "*.ecrypt", where * is the name of the currently open data file.
		/// </summary>
		/// <param name="EncryptionString">Actual encryption string</param>
		/// <returns>Returns AVB_NORMAL_STAT if success, or the Apogee related error number</returns>
		public short Encrypt(string EncryptionString)
		{
			short lError;
			lock (SyncObject)
			{
				lError = 0;
				lError = ModAvb32.AVBencrypt((short)(ModAvb32.mAVB + _fileNum), EncryptionString);
				SetErrorMessage("Encrypt", lError);
				return lError;
			}
		}

		/// <summary>
		/// This function retrieves the filetype when requested to do so. This is done when the file is opened to 
		/// save the program from getting the filetype from AVB when it is requested for every record
		/// being accessed. The only time the filetype will be changed is when the file is modified thru
		/// the ApogeeView program. The filetype contains not only the filetype, but also information about 
		/// the file; such as number of keys, record length, etc.
		/// </summary>
		/// <returns>Returns AVB_NORMAL_STAT if success, or the Apogee related error number</returns>
		public short GetFileType()
		{
			short lError;
			double[] mFtype;

			lock (SyncObject)
			{
				lError = 0;
				// The library fills six slots, and their meaning depends on the type in slot 0.
				mFtype = new double[6];
				lError = ModAvb32.AVBgetfiletype((short)(ModAvb32.mAVB + _fileNum), mFtype);
				SetErrorMessage("Filetype", lError);

				if (lError == 0)
				{
					_mFileType.FILETYPE = Convert.ToInt16(mFtype[0]);
					// Type 3 carries key count and current key in slots 1 and 2. Other types have
					// no keys, so their record data starts one slot earlier.
					if (_mFileType.FILETYPE == 3)
					{
						_mFileType.NUMBEROFKEYS = Convert.ToInt16(mFtype[1]);
						_mFileType.CURRENTKEY = Convert.ToInt16(mFtype[2]);
						_mFileType.RECORDLENGTH = Convert.ToInt16(mFtype[3]);
						// Convert.ToInt16 throws OverflowException for counts above 32767, so
						// files with more records than that fail here.
						_mFileType.NUMBEROFRECORDS = Convert.ToInt16(mFtype[4]);
						_mFileType.CURRENTRECORD = Convert.ToInt16(mFtype[5]);
					}
					else
					{
						_mFileType.NUMBEROFKEYS = 0;
						_mFileType.CURRENTKEY = 0;
						_mFileType.RECORDLENGTH = Convert.ToInt16(mFtype[1]);
						_mFileType.NUMBEROFRECORDS = Convert.ToInt16(mFtype[2]);
						_mFileType.CURRENTRECORD = Convert.ToInt16(mFtype[3]);
					}
				}
				else
				{
					// On failure the cached type is reset to zeros, so FILETYPE never keeps stale
					// values from an earlier file.
					_mFileType.FILETYPE = 0;
					_mFileType.NUMBEROFKEYS = 0;
					_mFileType.CURRENTKEY = 0;
					_mFileType.RECORDLENGTH = 0;
					_mFileType.NUMBEROFRECORDS = 0;
					_mFileType.CURRENTRECORD = 0;
				}
				return lError;
			}
		}
		#endregion

		#region Internal Methods

		/// <summary>
		/// Based on the value passed to the method, updates global variables and creates error message strings
		/// </summary>
		/// <param name="command">Command executed to produce the errors</param>
		/// <param name="errorNum1">First error code</param>
		private void SetErrorMessage(string command, short errorNum1)
		{
			// The second code is read from the library's shared error register for mAVB, not for
			// this file's handle. It reflects the most recent library call, which is why callers
			// hold SyncObject while they call it.
			SetErrorMessage(_fileNum, command, errorNum1, ModAvb32.AVBerr(ModAvb32.mAVB));
		}

		/// <summary>
		/// Based on the value passed to the method, updates global variables and create error message strings
		/// </summary>
		/// <param name="id">File identifier for the error</param>
		/// <param name="command">Command executed to product the errors</param>
		/// <param name="errorNum1">First error code</param>
		/// <param name="errorNum2">Second error code</param>
		private void SetErrorMessage(short id, string command, short errorNum1, short errorNum2)
		{
			Exception ex1;
			Exception ex2;
			Exception ex3;

			lock (SyncObject)
			{
				// Both codes are always converted, even on success, because the messages feed
				// ERRORDESC on every call. A code of 0 gives an empty message.
				ex1 = GetException(errorNum1);
				ex2 = GetAvbException(errorNum2);

				_errorNum = errorNum1;
				// The numbers and the command name are stored before the success check, so
				// ERRORMESSAGE always describes the latest call, including successful ones.
				_errorMsg = "ID " + id + ", " + command + " Error #" + errorNum1 + "-" + errorNum2;
				_errorDesc = "Apogee File ID" + id + ", Command: " + command + ", Error Description: " + ex1.Message + "-" + ex2.Message;
				// Codes below 1 are treated as success and never reach exception building or
				// throwing, so the -1 that the open, make and openmake calls return on success
				// leaves only the error fields set.
				if (errorNum1 < 1) return;
				// Code 11 means end of file, which is the normal stop for record scans, so it is
				// recorded but never raised even when ThrowsExceptions is set.
				if (errorNum1 == 11) return;  //end of file
				// When no index name was given, one is taken from the data name for the exception
				// data only. For example, "c:\data\cust.dat" becomes "C:\DATA\CUST.IDX". The
				// replace matches only after upper-casing, and the derived value stays in _idxFile
				// afterwards.
				if (_idxFile == "")
				{
					_idxFile = _datFile.ToUpper().Replace(".DAT", ".IDX");
				}
				// Unwrapping keeps the file-system cause from GetIoException as the inner
				// exception instead of the generic "Apogee I/O Error" wrapper.
				if (ex2.InnerException != null) ex2 = ex2.InnerException;
				ex3 = new Exception(ex1.Message, ex2);
				ex3.Data.Add("Operation", command.ToUpper());
				ex3.Data.Add("Data-File", _datFile);
				ex3.Data.Add("FID-File", _fidFile);
				ex3.Data.Add("Index-File", _idxFile);
				ex3.Data.Add("File-Number", _fileNum);
				ex3.Data.Add("E1-Register", errorNum1);
				ex3.Data.Add("E-Register", errorNum2);

				// Callers that leave ThrowsExceptions false must inspect the returned code or
				// ERRORNUMBER, since failures are otherwise silent.
				if (ThrowsExceptions)
				{
					throw ex3;
				}
			}
		}

		/// <summary>
		/// Converts the responses from some of the AVB library calls to exception classes
		/// </summary>
		/// <param name="errorNumber">The error number to evaluate</param>
		/// <returns>Returns and exception based on the error number passed to the method</returns>
		private static Exception GetException(short errorNumber)
		{
			string message;
			lock (SyncObject)
			{
				switch (errorNumber)
				{
					case 0:
						// Success gives an empty message, so ERRORDESC shows only the separators.
						message = "";
						break;
					case 1:
						message = "Bad data in field";
						break;
					case 2:
						message = "Bad signed result";
						break;
					case 3:
						message = "Bad operand";
						break;
					case 4:
						message = "Arithmetic overflow";
						break;
					case 5:
						message = "No table match";
						break;
					case 6:
						message = "File unavailable";
						break;
					case 7:
						message = "File not open";
						break;
					case 8:
						message = "Buffer overflow";
						break;
					case 9:
						message = "Output file only";
						break;
					case 10:
						message = "End of record";
						break;
					case 11:
						message = "End of file";
						break;
					case 12:
						message = "Input file only";
						break;
					case 13:
						message = "Bad destination start";
						break;
					case 14:
						message = "Bad record position";
						break;
					case 15:
						message = "Bad indexed file";
						break;
					case 16:
						message = "No such file";
						break;
					case 17:
						message = "Bad format descriptor";
						break;
					case 18:
						message = "No data in buffer";
						break;
					case 19:
						message = "Bad file name";
						break;
					case 20:
						message = "Input/Output Error: ";
						break;
					case 21:
						message = "No such FID file";
						break;
					case 22:
						message = "Bad FID file or bad FID item";
						break;
					case 23:
						message = "Bad FID item index";
						break;
					case 24:
						message = "Memory overflow";
						break;
					case 25:
						message = "File exclusion lock failed";
						break;
					case 26:
						message = "Bad date conversion";
						break;
					case 27:
						message = "Bad host statement. Files open or invalid system";
						break;
					case 28:
						message = "File read only";
						break;
					case 29:
						message = "Exec error";
						break;
					case 30:
						message = "Printer error";
						break;
					case 31:
						message = "Internal error";
						break;
					case 32:
						message = "Invalid compute statement";
						break;
					case 33:
						message = "Chain buffer not loaded";
						break;
					case 34:
						message = "Deleted record read";
						break;
					case 35:
						message = "Shell error";
						break;
					case 36:
						message = "Help topic not found";
						break;
					case 40:
						message = "Data/FID file mismatch";
						break;
					case 116:
						message = "Data file number already in use";
						break;
					default:
						message = "(unknown)";
						break;
				}

				// Unlisted codes produce "(unknown)" rather than throwing, so new library codes
				// still give a usable message.
				return new Exception(message);

			}
		}

		/// <summary>
		/// Converts the responses from some of the AVB library calls to exception classes
		/// </summary>
		/// <param name="errorNumber">The error number to evaluate</param>
		/// <returns>Returns and exception based on the error number passed to the method</returns>
		private Exception GetAvbException(short errorNumber)
		{
			string message;
			lock (SyncObject)
			{
				switch (errorNumber)
				{
					case 0:
						message = "";
						break;
					case 1:
						message = "Data file open";
						// Codes that concern a named file probe that file on disk, so the inner
						// exception tells a missing path, missing directory, denied access or lock
						// apart.
						return new IOException("Apogee I/O Error", GetIoException(_datFile, message));
					case 2:
						message = "Data file creation";
						return new IOException("Apogee I/O Error", GetIoException(_datFile, message));
					case 3:
						message = "Data file read";
						return new NotSupportedException(message);
					case 4:
						message = "Data file write";
						return new NotSupportedException(message);
					case 5:
						message = "Data file close";
						return new NotSupportedException(message);
					case 6:
						message = "FID file open";
						return new IOException("Apogee I/O Error", GetIoException(_fidFile, message));
					case 7:
						message = "FID file read";
						return new NotSupportedException(message);
					case 8:
						message = "FID file version";
						return new IOException("Apogee I/O Error", GetIoException(_fidFile, message));
					case 9:
						message = "Out of memory";
						return new OutOfMemoryException(message);
					case 10:
						message = "Index file error";
						return new InvalidDataException(message);
					case 11:
						message = "Error during handle reuse";
						return new InvalidOperationException(message);
					case 12:
						message = "Error during file system init";
						return new InvalidOperationException(message);
					case 13:
						message = "Record less than minimum (8)";
						return new InvalidDataException(message);
					case 14:
						message = "Unable to unlock record";
						return new NotSupportedException(message);
					case 15:
						message = "Unable to lock index file";
						return new NotSupportedException(message);
					case 16:
						message = "Maximum indices exceeded";
						return new ArgumentException(message);
					case 17:
						message = "Must have at least 1 file";
						return new ArgumentException(message);
					case 18:
						message = "File is inactive";
						return new InvalidOperationException(message);
					case 19:
						message = "Data/FID mismatch";
						return new InvalidDataException(message);
					case 20:
						message = "Bad (out of range) key number used";
						return new ArgumentException(message);
					case 21:
						message = "Index file open";
						return new IOException("Apogee I/O Error", GetIoException(_idxFile, message));
					case 22:
						message = "Index file creation";
						return new IOException("Apogee I/O Error", GetIoException(_idxFile, message));
					case 23:
						message = "Index file read";
						return new NotSupportedException(message);
					case 24:
						message = "Index file write";
						return new NotSupportedException(message);
					case 25:
						message = "Index file close";
						return new NotSupportedException(message);
					case 26:
						message = "Index file version";
						return new NotSupportedException(message);
					case 27:
						message = "Index file mismatch";
						return new InvalidDataException(message);
					case 28:
						message = "Corrupt index file";
						return new InvalidDataException(message);
					case 31:
						message = "Hash file open";
						return new IOException("Apogee I/O Error", GetIoException(_idxFile, message));
					case 32:
						message = "Hash file creation";
						return new IOException("Apogee I/O Error", GetIoException(_idxFile, message));
					case 33:
						message = "Hash file read";
						return new NotSupportedException(message);
					case 34:
						message = "Hash file write";
						return new NotSupportedException(message);
					case 35:
						message = "Hash file close";
						return new NotSupportedException(message);
					case 36:
						message = "Hash file version";
						return new NotSupportedException(message);
					case 37:
						message = "Hash file mismatch";
						return new InvalidDataException(message);
					case 38:
						message = "Corrupt hash file";
						return new InvalidDataException(message);
					case 39:
						message = "Hash file full";
						return new InvalidOperationException(message);
					case 41:
						message = "Thread item in first 8 bytes";
						// Codes with no specific exception type fall through to a plain
						// IOException carrying the message.
						break;
					case 42:
						message = "Thread item less than 8 bytes long";
						return new ArgumentException(message);
					case 43:
						message = "Thread item overflow";
						return new InvalidDataException(message);
					case 44:
						message = "Bad thread expression";
						return new ArgumentException(message);
					case 51:
						message = "dBASE driver not installed";
						break;
					case 52:
						message = "Too many dBASE files open";
						break;
					case 53:
						message = "Out of memory in dBASE driver";
						return new OutOfMemoryException(message);
					case 100:
						message = "End of file";
						break;
					case 101:
						message = "Bad function code";
						return new InvalidOperationException(message);
					case 102:
						message = "Illegal function on file";
						return new NotSupportedException(message);
					case 103:
						message = "Data buffer contents invalid";
						return new InvalidDataException(message);
					case 104:
						message = "File sync error";
						break;
					case 105:
						message = "File read only";
						return new IOException("Apogee I/O Error", GetIoException(_datFile, message));
					case 106:
						message = "Host error";
						return new IOException("Apogee I/O Error", GetIoException(_datFile, message));
					case 107:
						message = "Record lock error";
						return new NotSupportedException(message);
					case 108:
						message = "Header lock error";
						return new NotSupportedException(message);
					case 109:
						message = "Read deleted record";
						return new InvalidDataException(message);
					case 110:
						message = "Bad key description list";
						return new ArgumentException(message);
					case 111:
						message = "Illegal function on random file";
						return new InvalidOperationException(message);
					case 112:
						message = "Bad FID item (used by Temporary index)";
						return new ArgumentException(message);
					default:
						message = "Undefined I/O Error";
						break;
				}

				// Reached for 0, for the unmapped codes and for the default, so the result is
				// never null.
				return new IOException(message);
			}
		}

		/// <summary>
		/// Converts the responses from some of the AVB library calls to exception classes
		/// </summary>
		/// <param name="path">Path and Filename</param>
		/// <param name="eDesc">Exception description</param>
		/// <returns>Returns and exception based on the values passed to the method</returns>
		private static Exception GetIoException(string path, string eDesc)
		{
			try
			{
				// The file is opened only to classify the failure and is closed at once. It is
				// opened for read-write with full sharing, so only a real lock or permission
				// problem makes it fail.
				var ios = File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				ios.Close();
			}
			catch (FileNotFoundException ex)
			{
				return new FileNotFoundException(eDesc, ex);
			}
			catch (DirectoryNotFoundException ex)
			{
				return new DirectoryNotFoundException(eDesc, ex);
			}
			catch (DriveNotFoundException ex)
			{
				return new DriveNotFoundException(eDesc, ex);
			}
			catch (UnauthorizedAccessException ex)
			{
				return new UnauthorizedAccessException(eDesc, ex);
			}
			catch (IOException ex)
			{
				// A lock held by another process gives a plain IOException. Any other I/O failure
				// is reported as an access problem.
				return FileIsLocked(ex) ? new IOException(eDesc) : new UnauthorizedAccessException(eDesc, ex);
			}
			catch (Exception ex)
			{
				return new Exception(eDesc, ex);
			}

			// Reached when the probe succeeds, meaning the file exists and is accessible, so the
			// library error has no file-system cause.
			return new Exception(eDesc);
		}

		/// <summary>
		/// Evaluates the exceptions returned by .NET to ensure the file is not locked by another process
		/// </summary>
		/// <param name="ioException">Original exception thrown by .NET</param>
		/// <returns>True or False depending upon the results of the evaluation</returns>
		private static bool FileIsLocked(IOException ioException)
		{
			uint errorCode = (uint)Marshal.GetHRForException(ioException);
			// The HRESULT of the exception is compared against the two lock constants declared on
			// the class.
			return errorCode == HrFileLocked || errorCode == HrPortionOfFileLocked;
		}

		#endregion

	}
}
