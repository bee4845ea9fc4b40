using System.Runtime.InteropServices;

namespace Safe.Veltario.Common
{
    #region PUBLIC ENUMS

    // File type structure
    [StructLayout(LayoutKind.Sequential)]
    public struct AVBFILETYPE
    {
        public int FILETYPE;
        public int NUMBEROFKEYS;
        public int CURRENTKEY;
        public int RECORDLENGTH;
        public int NUMBEROFRECORDS;
        public int CURRENTRECORD;
    }
    // File mode constants
    public enum AVBFILEMODES // as int
    {
        AVBSEQOUT = 0,
        AVBSEQIN = 1,
        AVBRANDOM = 2,
        AVBINDEXED = 3,
        AVBSDFOUT = 4,
        AVBSDFIN = 5,
        AVBINPUT = 6,
        AVBINPUTOUTPUT = 7,
        AVBFM_INPUT1 = AVBINPUT,
        AVBFM_IOUPDATE1 = AVBINPUTOUTPUT,
        AREAD = AVBINPUT
    }
    // File flags
    public enum AVBFILEFLAGS // as int
    {
        /// <summary>
        /// Flag values sit above the low bits, so they can be OR-ed with a file mode value without
        /// clashing.
        /// </summary>
        AVBLOCKED = 0x1000,	/* file is open in lock mode */
        AVBREADONLY = 0x2000,	/* file is in exclusive read mode */
        AVBUNBUFF = 0x4000, /* file is in unbuffered mode */
        AVBNOCR = 0x8000,      /* file is in no crlf mode */
        NONE = 0,
        AVBFF_NONE = NONE
    }
    // Positioning options
    public enum AVBPOSNFLAGS // as int
    {
        PARTIAL = 0x8,
        EXACT = 0x100,
        DESCENDING = 0x400,
        AVBGENERIC = 0x0,
        AVBPF_GE = AVBGENERIC,
        AVBDIRECT = EXACT,
        AVBPF_FIRST = 0x1
    }
    // Reading/writing options
    public enum AVBREADWRITEFLAGS // as int
    {
        NOADVANCE = 0x200,
        /// <summary>
        /// ADVANCE is zero, so it is the default when NOADVANCE is not set and cannot be tested
        /// with a bitwise AND.
        /// </summary>
        ADVANCE = 0x0,
        AVBEXCLUSIVE = 0x10,
        AVBRW_SINGLELOCK = 0x20,
        AVBRW_LOCKREAD = 0x40
    }
    // Date packing units
    public enum AVBJDUNITS
    {
        AVB_JD_DEFAULT = 0,
        AVB_JD_TIME = 512
    }

    #endregion

    #region EVENT DELEGATE

    public delegate void ApogeeFileOpenedEvent(ApogeeFile apogeeFile);
    public delegate void ApogeeFileClosedEvent(ApogeeFile apogeeFile);

    #endregion

}
