/*
 * Loads one dealer record from ADM.DAT in a data folder and exposes its account number, NM, AD, CS
 * and PH fields through read-only properties. Load clears the fields and takes a file number from
 * ApogeeFileManager. It then opens the data file read-only with its field-definition file, reads
 * the record without advancing, and copies the trimmed values.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;

namespace Safe.Veltario.Common
{
	[ComVisible(false)]
	public class DealerInfo: MarshalByRefObject
	{
		string mAcno;
		string mNm;
		string mAd;
		string mCs;
		string mPh;
		string mDataPath;

		#region Interface

		/// <summary>
		/// Create the DealerInfo object.
		/// </summary>
		public DealerInfo()
		{}

		/// <summary>
		/// ACNO	XXXXXX	Account No
		/// </summary>
		public string ACNO
		{
			get { return mAcno; }
		}

		public string NM
		{
			get { return mNm; }
		}

		public string AD
		{
			get { return mAd; }
		}

		public string CS
		{
			get { return mCs; }
		}

		public string PH
		{
			get { return mPh; }
		}

		public string DATAPATH
		{
			get { return mDataPath; }
		}



		public void Clear()
		{
			mNm = "";
			mAd = "";
			mCs = "";
			mPh = "";
			mAcno = "";
		}

		public void Load(string DataPath)
		{
			ApogeeFile Fi=null;
		string MessageInfo = null;
		
			Clear();
			string path=DataPath + "\\ADM.DAT";
			string defPath=RenlavioGeneral.GetAdPath(DataPath) + "\\FF\\ADM.FID";
				
			Fi = ApogeeFileManager.GetNextInstance();
			// A nonzero return means failure; the error text is copied before Close and included
			// in the exception message.
			if (Fi.Open(path, defPath, "", AVBFILEMODES.AVBRANDOM, AVBFILEFLAGS.AVBREADONLY) != 0)
			{
				MessageInfo = Fi.ERRORMESSAGE;
				Fi.Close();
				throw new Exception("Error loading dealer information. " + MessageInfo);
			}
			try
			{
				if (Fi.Read(AVBREADWRITEFLAGS.NOADVANCE) != 0)
				{
					MessageInfo = Fi.ERRORMESSAGE;
					Fi.Close();
					throw new Exception("Error loading dealer information. " + MessageInfo);
				}
	              
				// Only the first six characters of SER form the account number, so Substring
				// throws if SER is shorter than six.
				mAcno= Fi.FidGet("SER").Substring(0, 6).Trim();
				mNm = Fi.FidGet("NM").Trim();
				mAd = Fi.FidGet("AD").Trim();
				mCs = Fi.FidGet("CS").Trim();
				mPh = Fi.FidGet("PH").Trim();
				// DATAPATH is set only after a successful read, and Clear does not reset it, so a
				// failed Load keeps the previous path.
				mDataPath = DataPath;
			}
			finally
			{
				Fi.Close();
				Fi = null;
			}   
		}

		#endregion
		

	}
}
