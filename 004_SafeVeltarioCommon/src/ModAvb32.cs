/*
 * Exposes the native avb32.dll and afh32.dll entry points, plus Kernel32 lstrcpy and lstrlen, as
 * static methods that hold one shared lock while the native call runs. Because of that lock, calls
 * made through this class from different threads reach the native code one at a time. Most public
 * methods pass their arguments unchanged to the matching private extern declaration; AVBfput and
 * AVBfiditem upper-case the field name first. Native results that are addresses of text come back
 * as Int32, and AVBcs and AVBfiditem turn them into managed strings by measuring with lstrlen and
 * copying the bytes. A few static settings, such as mAVB, mLogFile and mLogLevel, sit behind the
 * same lock.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace Safe.Veltario.Common
{
    public static class ModAvb32
    {
        #region Private APIs
        /// <summary>
        /// Single monitor object guarding every native call and every static setting below. C# lock
        /// is reentrant on the same thread, so AVBfiditem can hold it and still call lstrlen, which
        /// takes it again, without deadlocking. A long native call also makes other threads wait
        /// when they only read a property such as mAVB.
        /// </summary>
        private static readonly object SyncLock = new object();
        /// <summary>
        /// Backing fields for the public properties below. They are read and written only through
        /// those properties, each of which takes SyncLock.
        /// </summary>
        private static short _mAVB = 0;
        private static string _mAVBdf = "";
        private static byte _mAVBCnt = 0;
        private static string _mWindowName = "";
        /// <summary>
        /// Default path returned by mLogFile until a caller sets another. The verbatim string keeps
        /// the backslashes literal.
        /// </summary>
        private static string _mLogFile = @"C:\ASIP\LOGS\APGF.LOG";
        /// <summary>
        /// Starts at NONE, so mLogLevel reports NONE until a caller assigns a level.
        /// </summary>
        private static APGLOGLEVEL _mLogLevel = APGLOGLEVEL.NONE;

        /// <summary>
        /// Each declaration binds to the export named in EntryPoint, and ExactSpelling stops the
        /// runtime from also trying A- or W-suffixed names. CharSet.Ansi converts string arguments
        /// to null-terminated ANSI copies, and a null string goes across as a null pointer.
        /// SetLastError lets a caller read the native error code with Marshal.GetLastWin32Error
        /// after the call. Int16 parameters and returns carry 16-bit native integers.
        /// </summary>
        [DllImport("avb32.dll", EntryPoint = "AVBautosecure", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern void _AVBautosecure(Int16 AsNum);
        [DllImport("avb32.dll", EntryPoint = "AVBbackspace", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBbackspace(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBclose", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBclose(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBcloseall", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBcloseall(Int16 Avbnum);
        [DllImport("avb32.dll", EntryPoint = "AVBcopy", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBcopy(Int16 FileNum1, Int16 FileNum2);
        [DllImport("avb32.dll", EntryPoint = "AVBcopyfid", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBcopyfid(string FidName, Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBcopyfput", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern void _AVBcopyfput(string Dstr, string FidName, Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBdatafree", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern void _AVBdatafree(Int16 AVB);
        [DllImport("avb32.dll", EntryPoint = "AVBdataget", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBdataget(Int16 AVB, Int16 Idx);
        [DllImport("avb32.dll", EntryPoint = "AVBdataput", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern void _AVBdataput(Int16 AVB, Int16 Idx, string S);
        [DllImport("avb32.dll", EntryPoint = "AVBencrypt", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBencrypt(Int16 FileNum, string Estr);
        [DllImport("avb32.dll", EntryPoint = "AVBeof", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBeof(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBerr", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBerr(Int16 Avbnum);
        [DllImport("avb32.dll", EntryPoint = "AVBfid", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBfid(Int16 FileNum, Int16 Offset, Int32 Index);
        /// <summary>
        /// This class treats the Int32 result as the address of a null-terminated native string:
        /// AVBfiditem hands it straight to _AVBcs.
        /// </summary>
        [DllImport("avb32.dll", EntryPoint = "AVBfiditemstub", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBfiditemstub(string FidName, Int16 FileNum, Int32 Index);
        [DllImport("avb32.dll", EntryPoint = "AVBfidoffset", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBfidoffset(string FidName, Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBfiletype", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBgetfiletype(Int16 FileNum, double[] Nregs);
        [DllImport("avb32.dll", EntryPoint = "AVBfirstrec", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBfirstrec(Int16 FileNum, Int16 KeyNum);
        [DllImport("avb32.dll", EntryPoint = "AVBfoput", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern void _AVBfoput(string Dstr, Int16 Offset, Int16 FileNum, Int32 Index, Int16 Modif);
        /// <summary>
        /// String arguments are marshaled in only. Any change the native side makes to the bytes
        /// behind Dstr or FidName is not seen by the managed caller.
        /// </summary>
        [DllImport("avb32.dll", EntryPoint = "AVBfput", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern void _AVBfput(string Dstr, string FidName, Int16 FileNum, Int32 Index, Int16 Modif);
        [DllImport("avb32.dll", EntryPoint = "AVBfree", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBfree(Int16 FileNum);
        /// <summary>
        /// Dstr is an ANSI buffer that the library fills with the record, so its capacity must hold
        /// Length characters.
        /// </summary>
        [DllImport("avb32.dll", EntryPoint = "AVBget", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBget(StringBuilder Dstr, Int16 FileNum, Int16 Length);
        [DllImport("avb32.dll", EntryPoint = "AVBgetfiles", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBgetfiles(Int16 Avbnum, string Hstr);
        [DllImport("avb32.dll", EntryPoint = "AVBhost", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBhost(Int16 Avbnum, string Hstr);
        [DllImport("avb32.dll", EntryPoint = "AVBinit", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBinit(Int16 Startup);
        [DllImport("avb32.dll", EntryPoint = "AVBismemo", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBismemo(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBisopen", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBisopen(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBjdpack", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBjdpack(string Dstr, Int16 Prc);
        [DllImport("avb32.dll", EntryPoint = "AVBjdunpack", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBjdunpack(Int32 Pakd, Int16 Prc);
        [DllImport("avb32.dll", EntryPoint = "AVBkey", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBkey(Int16 FileNum, Int16 KeyNum, Int16 Desc);
        [DllImport("avb32.dll", EntryPoint = "AVBlastrec", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBlastrec(Int16 FileNum, Int16 KeyNum);
        [DllImport("avb32.dll", EntryPoint = "AVBlretry", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBlretry(Int32 Hret, Int32 Rret);
        [DllImport("avb32.dll", EntryPoint = "AVBmake", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBmake(string dname, string fname, string iname, Int16 FileNum, Int16 Mode, Int16 flags);
        [DllImport("avb32.dll", EntryPoint = "AVBnextrec", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBnextrec(Int16 FileNum, Int16 KeyNum);
        [DllImport("avb32.dll", EntryPoint = "AVBopen", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBopen(string dname, string fname, string iname, Int16 FileNum, Int16 Mode, Int16 flags);
        [DllImport("avb32.dll", EntryPoint = "AVBopenmake", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBopenmake(string dname, string fname, string iname, Int16 FileNum, Int16 Mode, Int16 flags);
        [DllImport("avb32.dll", EntryPoint = "AVBposn", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBposn(Int16 FileNum, string Pstr, Int16 KeyNum, string Thread, Int16 flags);
        [DllImport("avb32.dll", EntryPoint = "AVBprevrec", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBprevrec(Int16 FileNum, Int16 KeyNum);
        [DllImport("avb32.dll", EntryPoint = "AVBput", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBput(string Dstr, Int16 FileNum, Int16 Length);
        [DllImport("avb32.dll", EntryPoint = "AVBputfiles", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBputfiles(Int16 Avbnum);
        [DllImport("avb32.dll", EntryPoint = "AVBputnull", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBputnull(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBputtab", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBputtab(Int16 FileNum, Int16 Tabval);
        [DllImport("avb32.dll", EntryPoint = "AVBrclear", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBrclear(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBread", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBread(Int16 FileNum, Int16 flags);
        [DllImport("avb32.dll", EntryPoint = "AVBrestart", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBrestart(Int16 FileNum, Int16 Dptr);
        [DllImport("avb32.dll", EntryPoint = "AVBrlock", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBrlock(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBrsear", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBrsear(Int16 FileNum, string Dstr, Int16 Nocase);
        [DllImport("avb32.dll", EntryPoint = "AVBrunlock", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBrunlock(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBsecure", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBsecure(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBtmpidx", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBtmpidx(string dname, string fname, string iname, Int16 FileNum, Int16 Mode, Int16 flags, string KEY, Int16 Tmpnew);
        [DllImport("avb32.dll", EntryPoint = "AVBtmpread", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBtmpread(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBtmpwrite", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBtmpwrite(Int16 FileNum);
        [DllImport("avb32.dll", EntryPoint = "AVBwrite", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBwrite(Int16 FileNum, Int16 Lfs, Int16 flags);
        /// <summary>
        /// These text helpers take strings and return an Int32 that this class does not interpret.
        /// Where a result is the address of a native string, AVBcs reads it.
        /// </summary>
        [DllImport("avb32.dll", EntryPoint = "AVBcenter", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBcenter(string Lstr, string Fl);
        [DllImport("avb32.dll", EntryPoint = "AVBdateform", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBdateform(string Df);
        [DllImport("avb32.dll", EntryPoint = "AVBedit", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBedit(string num, string Ustr, string Curr);
        [DllImport("avb32.dll", EntryPoint = "AVBfselect", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBfselect(string Path, string Pattern, string title);
        [DllImport("avb32.dll", EntryPoint = "AVBicase", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBicase(string Istr);
        [DllImport("avb32.dll", EntryPoint = "AVBljust", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBljust(string Lstr, string Fl);
        [DllImport("avb32.dll", EntryPoint = "AVBpicture", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBpicture(string src, string Ustr, Int16 Rjust);
        [DllImport("avb32.dll", EntryPoint = "AVBrjust", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBrjust(string Lstr, string Fl);
        [DllImport("avb32.dll", EntryPoint = "AVBroundstub", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBroundstub(string num, Int16 Rby);
        [DllImport("avb32.dll", EntryPoint = "AVBunedit", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _AVBunedit(string Dstr);
        [DllImport("avb32.dll", EntryPoint = "AVBimpages", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _AVBimpages();
        /// <summary>
        /// Lives in afh32.dll rather than avb32.dll, but calls to it through filemaint use the same
        /// SyncLock.
        /// </summary>
        [DllImport("afh32.dll", EntryPoint = "filemaint", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _filemaint(Int16 op, string dname, string fname, string iname, string title, Int16 flags, string LOGFILE);
        /// <summary>
        /// Kernel32 string routines that take a native string address as Int32. lstrlen counts the
        /// bytes up to the terminating zero, and _AVBcs uses that count to size its copy.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "lstrcpy", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int32 _lstrcpy(String Str1, Int32 Str2);
        [DllImport("Kernel32", EntryPoint = "lstrlen", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 _lstrlen(Int32 Str1);
        #endregion
        #region Private Functions
        /// <summary>
        /// Upper-cases FidName, asks the native side for the item address and converts that address
        /// to text. A null FidName throws NullReferenceException before any native call.
        /// </summary>
        private static string _AVBfiditem(string FidName, short FileNum, int Index)
        { return _AVBcs(_AVBfiditemstub(FidName.ToUpper(), FileNum, Index)); }
        /// <summary>
        /// Reads the null-terminated native string at Ptr in three steps: lstrlen gives its byte
        /// count, Marshal.Copy copies exactly those bytes, and Encoding.Default decodes them, which
        /// leaves out the terminator. For example, a native string holding the 3 bytes of ABC
        /// followed by a zero gives z = 3, a 3-byte array and the result "ABC". Ptr must stay valid
        /// for the whole call. Because Ptr is an Int32, the address must fit in 32 bits.
        /// </summary>
        private static string _AVBcs(Int32 Ptr)
        {
            // An empty native string gives z = 0, an empty byte array, a zero-length copy and an
            // empty result.
            int z = lstrlen(Ptr);
            byte[] b = new byte[z];

            // new IntPtr(Int32) widens the 32-bit value into the pointer-sized type that
            // Marshal.Copy needs.
            IntPtr p = new IntPtr(Ptr);
            Marshal.Copy(p, b, 0, z);
            // Encoding.Default decides how each byte maps to a character. It must match the code
            // page the native library wrote in, or bytes above 127 decode to other characters.
            string tmp = Encoding.Default.GetString(b);
            return tmp;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Stored value only. Every get and set takes SyncLock, so it waits while another thread is
        /// inside a native call through this class.
        /// </summary>
        public static Int16 mAVB
        {
            get { lock (SyncLock) { return _mAVB; } }
            set { lock (SyncLock) { _mAVB = value; } }
        }
        public static string mAVBdf
        {
            get { lock (SyncLock) { return _mAVBdf; } }
            set { lock (SyncLock) { _mAVBdf = value; } }
        }
        /// <summary>
        /// Stored as a byte, so the range is 0 to 255, and incrementing 255 in an unchecked context
        /// gives 0. The get and the set lock separately, so mAVBCnt++ is two locked steps, and
        /// another thread can assign a value between them.
        /// </summary>
        public static byte mAVBCnt
        {
            get { lock (SyncLock) { return _mAVBCnt; } }
            set { lock (SyncLock) { _mAVBCnt = value; } }
        }
        public static string mWindowName
        {
            get { lock (SyncLock) { return _mWindowName; } }
            set { lock (SyncLock) { _mWindowName = value; } }
        }
        /// <summary>
        /// Only holds the path. filemaint takes its log path as its own argument rather than
        /// reading this property.
        /// </summary>
        public static string mLogFile
        {
            get { lock (SyncLock) { return _mLogFile; } }
            set { lock (SyncLock) { _mLogFile = value; } }
        }
        /// <summary>
        /// Same locking pattern as the other settings. The initial value comes from _mLogLevel.
        /// </summary>
        public static APGLOGLEVEL mLogLevel
        {
            get { lock (SyncLock) { return _mLogLevel; } }
            set { lock (SyncLock) { _mLogLevel = value; } }
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Each public function below holds SyncLock only while its one native call runs. In a
        /// sequence of calls on one file number, another thread's calls through this class can slip
        /// in between the steps.
        /// </summary>
        public static void AVBautosecure(Int16 asNum)
        {
            lock (SyncLock) { _AVBautosecure(asNum); }
        }

        public static Int16 AVBbackspace(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBbackspace(fileNum); }
        }

        public static Int16 AVBclose(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBclose(fileNum); }
        }


        /// <summary>
        /// avbnum is passed through as given. The wrapper keeps no record of which file numbers
        /// were open.
        /// </summary>
        public static Int16 AVBcloseall(Int16 avbnum)
        {
            lock (SyncLock) { return _AVBcloseall(avbnum); }
        }

        public static Int16 AVBcopy(Int16 fileNum1, Int16 fileNum2)
        {
            lock (SyncLock) { return _AVBcopy(fileNum1, fileNum2); }
        }

        /// <summary>
        /// fidName goes to the native side exactly as given, without the upper-casing that AVBfput
        /// and AVBfiditem apply.
        /// </summary>
        public static Int32 AVBcopyfid(string fidName, Int16 fileNum)
        {
            lock (SyncLock) { return _AVBcopyfid(fidName, fileNum); }
        }

        public static void AVBcopyfput(string dstr, string fidName, Int16 fileNum)
        {
            lock (SyncLock) { _AVBcopyfput(dstr, fidName, fileNum); }
        }

        /// <summary>
        /// Returns nothing, so a caller needing a status must ask the native side separately, for
        /// example through AVBerr.
        /// </summary>
        public static void AVBdatafree(Int16 avb)
        {
            lock (SyncLock) { _AVBdatafree(avb); }
        }

        /// <summary>
        /// The Int32 result is returned untouched. If it is the address of a native string, pass it
        /// to AVBcs while it is still valid.
        /// </summary>
        public static Int32 AVBdataget(Int16 avb, Int16 idx)
        {
            lock (SyncLock) { return _AVBdataget(avb, idx); }
        }

        public static void AVBdataput(Int16 avb, Int16 idx, string s)
        {
            lock (SyncLock) { _AVBdataput(avb, idx, s); }
        }

        /// <summary>
        /// estr is sent as an ANSI copy. A null estr goes across as a null pointer.
        /// </summary>
        public static Int16 AVBencrypt(Int16 fileNum, string estr)
        {
            lock (SyncLock) { return _AVBencrypt(fileNum, estr); }
        }

        public static Int16 AVBeof(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBeof(fileNum); }
        }

        /// <summary>
        /// Returns the native Int16 unchanged. The wrapper neither throws nor logs on any value.
        /// </summary>
        public static Int16 AVBerr(Int16 avbnum)
        {
            lock (SyncLock) { return _AVBerr(avbnum); }
        }

        public static Int32 AVBfid(Int16 fileNum, Int16 offset, Int32 index)
        {
            lock (SyncLock) { return _AVBfid(fileNum, offset, index); }
        }

        /// <summary>
        /// Returns the raw address without converting it. AVBfiditem upper-cases the name and
        /// converts the address in one locked step, and this method does neither.
        /// </summary>
        public static Int32 AVBfiditemstub(string fidName, Int16 fileNum, Int32 index)
        {
            lock (SyncLock) { return _AVBfiditemstub(fidName, fileNum, index); }
        }

        public static Int16 AVBfidoffset(string fidName, Int16 fileNum)
        {
            lock (SyncLock) { return _AVBfidoffset(fidName, fileNum); }
        }

        /// <summary>
        /// nregs must be allocated by the caller before the call. A null array is passed as a null
        /// pointer.
        /// </summary>
        public static Int16 AVBgetfiletype(Int16 fileNum, double[] nregs)
        {
            lock (SyncLock) { return _AVBgetfiletype(fileNum, nregs); }
        }

        public static Int16 AVBfirstrec(Int16 fileNum, Int16 keyNum)
        {
            lock (SyncLock) { return _AVBfirstrec(fileNum, keyNum); }
        }

        public static void AVBfoput(string dstr, Int16 offset, Int16 fileNum, Int32 index, Int16 modif)
        {
            lock (SyncLock) { _AVBfoput(dstr, offset, fileNum, index, modif); }
        }

        /// <summary>
        /// Upper-cases fidName before the call, so "abc" and "ABC" reach the native side the same.
        /// A null fidName throws NullReferenceException inside the lock, and the lock statement
        /// still releases SyncLock.
        /// </summary>
        public static void AVBfput(string dstr, string fidName, Int16 fileNum, Int32 index, Int16 modif)
        {
            lock (SyncLock) { _AVBfput(dstr, fidName.ToUpper(), fileNum, index, modif); }
        }

        public static Int16 AVBfree(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBfree(fileNum); }
        }

        /// <summary>
        /// Dstr is filled in place. Create it with a capacity of at least length, such as new
        /// StringBuilder(80) for a length of 80, and read its contents after the call returns.
        /// </summary>
        public static Int16 AVBget(StringBuilder Dstr, Int16 fileNum, Int16 length)
        {
            lock (SyncLock) { return _AVBget(Dstr, fileNum, length); }
        }

        /// <summary>
        /// hstr is an in-only ANSI copy, so nothing the native side writes into it comes back to
        /// the caller.
        /// </summary>
        public static Int16 AVBgetfiles(Int16 avbnum, string hstr)
        {
            lock (SyncLock) { return _AVBgetfiles(avbnum, hstr); }
        }

        public static Int16 AVBhost(Int16 avbnum, string hstr)
        {
            lock (SyncLock) { return _AVBhost(avbnum, hstr); }
        }

        /// <summary>
        /// startup is passed through unchanged. This class stores nothing about whether
        /// initialization has happened.
        /// </summary>
        public static Int16 AVBinit(Int16 startup)
        {
            lock (SyncLock) { return _AVBinit(startup); }
        }

        public static Int16 AVBismemo(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBismemo(fileNum); }
        }

        public static Int16 AVBisopen(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBisopen(fileNum); }
        }

        /// <summary>
        /// dstr goes in as an ANSI copy and prc as a 16-bit value. The Int32 result is returned as
        /// the native side produced it.
        /// </summary>
        public static Int32 AVBjdpack(string dstr, Int16 prc)
        {
            lock (SyncLock) { return _AVBjdpack(dstr, prc); }
        }

        public static Int32 AVBjdunpack(Int32 pakd, Int16 prc)
        {
            lock (SyncLock) { return _AVBjdunpack(pakd, prc); }
        }

        public static Int16 AVBkey(Int16 fileNum, Int16 keyNum, Int16 desc)
        {
            lock (SyncLock) { return _AVBkey(fileNum, keyNum, desc); }
        }

        public static Int16 AVBlastrec(Int16 fileNum, Int16 keyNum)
        {
            lock (SyncLock) { return _AVBlastrec(fileNum, keyNum); }
        }

        /// <summary>
        /// hret and rret are 32-bit, while most other arguments in this class are 16-bit. Both go
        /// across as given.
        /// </summary>
        public static Int16 AVBlretry(Int32 hret, Int32 rret)
        {
            lock (SyncLock) { return _AVBlretry(hret, rret); }
        }

        /// <summary>
        /// Takes the same dname, fname, iname, fileNum, mode and flags parameters as AVBopen and
        /// AVBopenmake, each sent as given.
        /// </summary>
        public static Int16 AVBmake(string dname, string fname, string iname, Int16 fileNum, Int16 mode, Int16 flags)
        {
            lock (SyncLock) { return _AVBmake(dname, fname, iname, fileNum, mode, flags); }
        }

        public static Int16 AVBnextrec(Int16 fileNum, Int16 keyNum)
        {
            lock (SyncLock) { return _AVBnextrec(fileNum, keyNum); }
        }

        public static Int16 AVBopen(string dname, string fname, string iname, Int16 fileNum, Int16 mode, Int16 flags)
        {
            lock (SyncLock) { return _AVBopen(dname, fname, iname, fileNum, mode, flags); }
        }

        public static Int16 AVBopenmake(string dname, string fname, string iname, Int16 fileNum, Int16 mode, Int16 flags)
        {
            lock (SyncLock) { return _AVBopenmake(dname, fname, iname, fileNum, mode, flags); }
        }

        /// <summary>
        /// thread here is a string argument sent as an ANSI copy. It has no tie to
        /// System.Threading.
        /// </summary>
        public static Int16 AVBposn(Int16 fileNum, string pstr, Int16 keyNum, string thread, Int16 flags)
        {
            lock (SyncLock) { return _AVBposn(fileNum, pstr, keyNum, thread, flags); }
        }

        public static Int16 AVBprevrec(Int16 fileNum, Int16 keyNum)
        {
            lock (SyncLock) { return _AVBprevrec(fileNum, keyNum); }
        }

        /// <summary>
        /// length is passed separately from dstr and is not compared with dstr.Length here.
        /// </summary>
        public static Int16 AVBput(string dstr, Int16 fileNum, Int16 length)
        {
            lock (SyncLock) { return _AVBput(dstr, fileNum, length); }
        }

        public static Int16 AVBputfiles(Int16 avbnum)
        {
            lock (SyncLock) { return _AVBputfiles(avbnum); }
        }

        public static Int16 AVBputnull(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBputnull(fileNum); }
        }

        public static Int16 AVBputtab(Int16 fileNum, Int16 tabval)
        {
            lock (SyncLock) { return _AVBputtab(fileNum, tabval); }
        }

        public static Int16 AVBrclear(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBrclear(fileNum); }
        }

        /// <summary>
        /// flags is a 16-bit value passed as given. The wrapper does not check it.
        /// </summary>
        public static Int16 AVBread(Int16 fileNum, Int16 flags)
        {
            lock (SyncLock) { return _AVBread(fileNum, flags); }
        }

        public static Int16 AVBrestart(Int16 fileNum, Int16 dptr)
        {
            lock (SyncLock) { return _AVBrestart(fileNum, dptr); }
        }

        public static Int16 AVBrlock(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBrlock(fileNum); }
        }

        /// <summary>
        /// nocase is a 16-bit value passed as given. dstr is sent as an ANSI copy.
        /// </summary>
        public static Int16 AVBrsear(Int16 fileNum, string dstr, Int16 nocase)
        {
            lock (SyncLock) { return _AVBrsear(fileNum, dstr, nocase); }
        }

        public static Int16 AVBrunlock(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBrunlock(fileNum); }
        }

        public static Int16 AVBsecure(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBsecure(fileNum); }
        }

        /// <summary>
        /// Takes AVBopen's parameters plus key and tmpnew. key is sent as an ANSI copy like the
        /// other strings.
        /// </summary>
        public static Int16 AVBtmpidx(string dname, string fname, string iname, Int16 fileNum, Int16 mode, Int16 flags, string key, Int16 tmpnew)
        {
            lock (SyncLock) { return _AVBtmpidx(dname, fname, iname, fileNum, mode, flags, key, tmpnew); }
        }

        public static Int16 AVBtmpread(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBtmpread(fileNum); }
        }

        public static Int16 AVBtmpwrite(Int16 fileNum)
        {
            lock (SyncLock) { return _AVBtmpwrite(fileNum); }
        }

        public static Int16 AVBwrite(Int16 fileNum, Int16 lfs, Int16 flags)
        {
            lock (SyncLock) { return _AVBwrite(fileNum, lfs, flags); }
        }

        public static Int32 AVBcenter(string lstr, string fl)
        {
            lock (SyncLock) { return _AVBcenter(lstr, fl); }
        }

        public static Int32 AVBdateform(string df)
        {
            lock (SyncLock) { return _AVBdateform(df); }
        }

        public static Int32 AVBedit(string num, string ustr, string curr)
        {
            lock (SyncLock) { return _AVBedit(num, ustr, curr); }
        }

        /// <summary>
        /// Path, Pattern and title go across as ANSI copies. The Int32 result is returned
        /// untouched, and AVBcs reads it where it is a native string address.
        /// </summary>
        public static Int32 AVBfselect(string Path, string Pattern, string title)
        {
            lock (SyncLock) { return _AVBfselect(Path, Pattern, title); }
        }

        public static Int32 AVBicase(string istr)
        {
            lock (SyncLock) { return _AVBicase(istr); }
        }

        public static Int32 AVBljust(string lstr, string fl)
        {
            lock (SyncLock) { return _AVBljust(lstr, fl); }
        }

        /// <summary>
        /// rjust is a 16-bit value, unlike the string parameters of the other text helpers. All
        /// arguments are sent as given.
        /// </summary>
        public static Int32 AVBpicture(string src, string ustr, Int16 rjust)
        {
            lock (SyncLock) { return _AVBpicture(src, ustr, rjust); }
        }

        public static Int32 AVBrjust(string lstr, string fl)
        {
            lock (SyncLock) { return _AVBrjust(lstr, fl); }
        }

        /// <summary>
        /// num goes across as text and rby as a 16-bit value. The Int32 result is not converted
        /// here.
        /// </summary>
        public static Int32 AVBroundstub(string num, Int16 rby)
        {
            lock (SyncLock) { return _AVBroundstub(num, rby); }
        }

        public static Int32 AVBunedit(string dstr)
        {
            lock (SyncLock) { return _AVBunedit(dstr); }
        }

        /// <summary>
        /// Takes no arguments but still locks, so it cannot run while another thread is inside the
        /// native code through this class.
        /// </summary>
        public static Int16 AVBimpages()
        {
            lock (SyncLock) { return _AVBimpages(); }
        }

        /// <summary>
        /// Enters afh32.dll under the same SyncLock as the avb32.dll wrappers, so calls through
        /// this class never run code from both libraries at once.
        /// </summary>
        public static Int16 filemaint(Int16 op, string dname, string fname, string iname, string title, Int16 flags, string logfile)
        {
            lock (SyncLock) { return _filemaint(op, dname, fname, iname, title, flags, logfile); }
        }

        /// <summary>
        /// Private wrapper over Kernel32 lstrcpy that locks like the public wrappers.
        /// </summary>
        private static Int32 lstrcpy(String str1, Int32 str2)
        {
            lock (SyncLock) { return _lstrcpy(str1, str2); }
        }

        /// <summary>
        /// Returns the byte length of the ANSI string at the Int32 address, not counting the
        /// terminating zero, as an Int16. This is the count _AVBcs uses to size its buffer.
        /// </summary>
        private static Int16 lstrlen(Int32 str1)
        {
            lock (SyncLock)
            {
                return _lstrlen(str1);
            }
        }

        #endregion

        #region Added Public Functions


        /// <summary>
        /// Upper-cases FidName, fetches the native item address and reads it as text while holding
        /// SyncLock. No other thread's call through this class can run between the fetch and the
        /// read. For example, FidName "abc" is sent as "ABC". A null FidName throws
        /// NullReferenceException before the native call.
        /// </summary>
        public static string AVBfiditem(string FidName, Int16 FileNum, Int32 Index)
        {
            lock (SyncLock)
            {
                // _AVBcs takes the lock again through lstrlen, and the reentrant lock lets the
                // same thread through.
                return _AVBcs(_AVBfiditemstub(FidName.ToUpper(), FileNum, Index));
            }

        }

        /// <summary>
        /// Public entry to the string reader for addresses returned by other calls here. ptr must
        /// still point at a null-terminated native string when this runs, and the whole
        /// measure-and-copy happens under SyncLock.
        /// </summary>
        public static string AVBcs(Int32 ptr)
        {
            lock (SyncLock)
            {
                return _AVBcs(ptr);
            }

        }
        #endregion
    }
}
