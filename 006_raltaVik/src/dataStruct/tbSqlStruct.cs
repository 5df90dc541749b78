/*
 * Defines one flat, fixed-layout record that carries a query descriptor (queryType, returnVal,
 * searchOption) together with the columns of many tables, grouped by prefix under banner comments.
 * Every field is marshaled as an 8-byte integer, a 4-byte integer or an inline fixed-size
 * character buffer. Sequential layout with single-byte packing places the fields back to back in
 * declaration order with no padding. Any copy of an instance to or from unmanaged memory therefore
 * depends on the exact order, type and SizeConst of every field. All sections share one instance,
 * so fields of sections nobody sets keep their initial values of zero, empty string or null.
 */
using System;
using System.Runtime.InteropServices;

namespace raltaVik.dataStruct
{
    /// <summary>
    /// [Serializable] only marks the class for .NET runtime serialization; the StructLayout
    /// attribute is what fixes the unmanaged image. Because this is a class, managed code passes
    /// instances by reference, but the marshaler still lays the fields out sequentially. No CharSet
    /// is given, so the default Ansi setting applies and each ByValTStr buffer below is SizeConst
    /// bytes long.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class tbSqlStruct
    {
        /// <summary>
        /// Inline buffer at offset 0. SizeConst includes the terminating null, so at most 63
        /// characters of queryType survive marshaling and a longer value is cut short rather than
        /// rejected.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string queryType = string.Empty;

        /// <summary>
        /// Occupies offsets 64 to 71, directly after the 64-byte queryType buffer; new Int64() is
        /// simply 0, the same as an Int64 field's default.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 returnVal = new Int64();

        /// <summary>
        /// The only 4-byte numeric field, covering offsets 72 to 75. Because Pack = 1 inserts no
        /// padding, FI_IDX starts at 76; under default packing it would be aligned to 80 and every
        /// later offset would shift by 4, so changing Pack or this field's type alters the whole
        /// layout.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int searchOption;

        /***********************************/
        /********** TB_FILEINFO S **********/
        /***********************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 FI_IDX = new Int64();

        /// <summary>
        /// Starts at offset 84 (76 plus 8 for FI_IDX) and spans 1024 bytes, so FI_FILENAME_VIEW
        /// begins at 1108; growing or shrinking this SizeConst moves every field after it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_FILENAME = string.Empty;

        /// <summary>
        /// Same 1024-byte capacity as FI_FILENAME, keeping at most 1023 characters; anything longer
        /// is truncated when the instance is marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_FILENAME_VIEW = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_FILENAMECODE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_FILENAMECODE_OLD = string.Empty;

        /// <summary>
        /// FI_SIZE lands at offset 2644, the sum 84 + 1024 + 1024 + 256 + 256 of the four string
        /// buffers before it, and takes 8 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 FI_SIZE = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FI_DI_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FI_DI_IDX_ORG = new Int64();

        /// <summary>
        /// Only 16 bytes wide, the smallest text buffer in the FI section, so a value longer than
        /// 15 characters loses its tail; a 20-character value keeps only its first 15.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string FI_REGDATE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_COPYRIGHT_ID = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FI_USABLE = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FI_SERVER_REGISTER = new Int64();

        /// <summary>
        /// Unlike most text fields, FI_ORG_DATA, FI_ORG_HEADERDATA, FI_DELDATE, FI_RETDATE and
        /// FI_SMARTCONTVIEWDATE have no initializer and start as null, so managed code reading them
        /// before they are set must allow for null rather than an empty string.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_ORG_DATA;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_ORG_HEADERDATA;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_DELDATE;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_RETDATE;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FI_USECOUNT = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FI_USEDCOUNT = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FI_SMARTCONTVIEW = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_SMARTCONTVIEWDATE;

        /***********************************/
        /********** TB_FILEINFO E **********/
        /***********************************/

        /**************************************/
        /********** TB_FILEDIRINFO S **********/
        /**************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 DI_IDX = new Int64();

        /// <summary>
        /// DI_DIRNAME uses 512 bytes, half the width of the 1024-byte file name buffers, so a
        /// directory name is capped at 511 characters while a file name may reach 1023.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string DI_DIRNAME = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 DI_SUPER_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 DI_SUPER_IDX_ORG = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 DI_ROOT_IDX = new Int64();

        /// <summary>
        /// DI_REGDATE matches FI_REGDATE at 16 bytes, while NP_REGDATE uses 64 and the RQL, RSL, FT
        /// and CTR registration dates use 256; copying a value from one of those wider fields into
        /// this one can lose everything past the fifteenth character.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string DI_REGDATE = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 DI_LEVEL = new Int64();
        /**************************************/
        /********** TB_FILEDIRINFO E **********/
        /**************************************/

        /*********************************/
        /********** TB_NOTIFY S **********/
        /*********************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 NT_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 NT_CODE = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NT_OWN = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 NT_COUNT = new Int64();
        /*********************************/
        /********** TB_NOTIFY E **********/
        /*********************************/

        /*************************************/
        /********** TB_NOTIFY_PROP S *********/
        /*************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 NP_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 NP_STAT = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_COMMAND = string.Empty;

        /// <summary>
        /// NP_REGDATE holds up to 63 characters, wider than the FI and DI registration dates but
        /// narrower than the 256-byte ones later in the record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string NP_REGDATE = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 NP_NT_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 NP_FI_IDX = new Int64();

        /// <summary>
        /// NP_WORKIP is 32 bytes, leaving room for 31 characters, which covers a dotted IPv4
        /// address of at most 15 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string NP_WORKIP = string.Empty;

        /// <summary>
        /// The port is kept as an 8-byte integer although port numbers fit in 16 bits; the field
        /// itself accepts any Int64, so code that needs a port must narrow the value itself.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 NP_WORKPORT = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_AU_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_RCV_USER_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_RCV_USER_PK = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_EDW_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_TOKEN = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_AGENT_SEND_VERSION = string.Empty;
        /*************************************/
        /********** TB_NOTIFY_PROP E *********/
        /*************************************/

        /******************************************/
        /********** TB_COPYRIGHTUSER_INFO S *********/
        /******************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 CU_IDX = new Int64();

        /// <summary>
        /// The CU section stores names, identifiers, mail and department text in equal 256-byte
        /// buffers of up to 255 characters each, interleaved with Int64 values that all marshal as
        /// I8 and start at 0.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_NAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_EU_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_MAIL = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_DEPARTMENT = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_DEPARTMENTCODE = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CU_LEVEL = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_LEVELNAME = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CU_ISEND = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CU_IRECEIVE = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CU_FAVORITE = new Int64();
        /******************************************/
        /********** TB_COPYRIGHTUSER_INFO E *********/
        /******************************************/

        /******************************************/
        /********** TB_COPYRIGHTUSERGROUP S *********/
        /******************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 CG_IDX = new Int64();

        /// <summary>
        /// CG_NAME matches CG_PARENT_NAME in width, and CG_CODE matches CG_PARENT_CODE, so a value
        /// copied between a field and its parent counterpart is never shortened.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CG_NAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CG_PARENT_NAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CG_CODE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CG_PARENT_CODE = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CG_HIDDEN = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CG_DEPTH = new Int64();
        /******************************************/
        /********** TB_COPYRIGHTUSERGROUP E *********/
        /******************************************/

        /********************************************/
        /********** TB_FA_REQUEST_RETURN S **********/
        /********************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 FR_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FR_CU_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FR_FI_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FR_RCV_DEL_FILE = new Int64();

        /// <summary>
        /// FR_RCV_DEL_DATE, FR_RCV_RETURNE_DATE and FR_DEL_DATE are 64-byte buffers left null by
        /// default, unlike the empty-string defaults used for most text fields.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FR_RCV_DEL_DATE;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FR_RCV_RETURN_FILE = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FR_RCV_RETURNE_DATE;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FR_DEL_DATE;
        /********************************************/
        /********** TB_FA_REQUEST_RETURN E **********/
        /********************************************/

        /*****************************************/
        /********** TB_FA_DOC_STATE S ************/
        /*****************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 FS_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FS_CU_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FS_FI_IDX = new Int64();

        /// <summary>
        /// Every time field in the FS section, from FS_SEND_TIME to FS_DEL_SEND_FILE_END, is a
        /// 64-byte string that starts as null, while the Int64 fields between them start at 0.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_SEND_TIME;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FS_RCV_STATE = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_RCV_TIME;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FS_DEL_FILE = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_DEL_FILE_TIME;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FS_MOD_FILE = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_MOD_FILE_TIME;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FS_RETURN_FILE = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_RETURN_FILE_TIME;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FS_DEL_SEND_FILE = new Int64();

        /// <summary>
        /// FS_DEL_SEND_FILE_START and FS_DEL_SEND_FILE_END are two separate 64-byte buffers, so
        /// each keeps up to 63 characters independently.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_DEL_SEND_FILE_START;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_DEL_SEND_FILE_END;
        /*****************************************/
        /********** TB_FA_DOC_STATE E ************/
        /*****************************************/

        /*******************************************/
        /********** TB_REQUEST_DOC_LOG S ***********/
        /*******************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 RQL_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 RQL_FI_IDX = new Int64();

        /// <summary>
        /// RQL_REQ_ID is text of up to 255 characters, not an Int64, so it is compared as a string;
        /// RSL_RQL_REQ_ID has the same 256-byte width, so copying one into the other keeps the full
        /// value.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_REQ_ID = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 RQL_CLASSIFICATION = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_APPROVER = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_DRAFTER = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_REGDATE = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 RQL_STATE = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 RQL_ORDER = new Int64();

        /// <summary>
        /// RQL_REASON is 512 bytes, the widest RQL field, allowing up to 511 characters of free
        /// text.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string RQL_REASON = string.Empty;
        /*******************************************/
        /********** TB_REQUEST_DOC_LOG E ***********/
        /*******************************************/

        /*******************************************/
        /********** TB_RESPONSE_DOC_LOG S **********/
        /*******************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 RSL_IDX = new Int64();

        /// <summary>
        /// The RSL fields repeat the RQL fields in the same order with the same types and widths,
        /// so a value moved between matching fields needs no truncation or conversion.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 RSL_FI_IDX = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RSL_RQL_REQ_ID = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 RSL_CLASSIFICATION = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RSL_APPROVER = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RSL_DRAFTER = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RSL_REGDATE = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 RSL_STATE = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 RSL_ORDER = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string RSL_REASON = string.Empty;
        /*******************************************/
        /********** TB_RESPONSE_DOC_LOG E **********/
        /*******************************************/

        /******************************************/
        /********** TB_CONTROLINFO  S *************/
        /******************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_RQL_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_RSL_IDX = new Int64();

        /// <summary>
        /// Apart from CI_RET_DATE and CI_DEL_DATE, every CI field from here to CI_USECOUNTSETTING
        /// is an Int64 that starts at 0.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_REDIST = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_READONLY = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_RENAME = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_COPY_INFO = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_PRINT = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_SCREEN_WM = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_SAVEAS = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_EXPORT = new Int64();

        /// <summary>
        /// CI_RET_DATE and CI_DEL_DATE are 256-byte buffers, four times the 64 bytes used by the FR
        /// and FS date fields, so a value copied from here into those fields can be cut to 63
        /// characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CI_RET_DATE = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_COPY = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CI_DEL_DATE = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_PRINT_WM = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_CLIPBOARD = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_SIGN = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_USECOUNT = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CI_USECOUNTSETTING = new Int64();
        /******************************************/
        /********** TB_CONTROLINFO  E *************/
        /******************************************/

        /******************************************/
        /********** TB_FILETRANS S ****************/
        /******************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 FT_IDX = new Int64();

        /// <summary>
        /// FT_FILENAME has the same 1024-byte width as FI_FILENAME, so a name copied between them
        /// is not shortened.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FT_FILENAME = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FT_FILESIZE = new Int64();

        /// <summary>
        /// FT_REGDATE is 256 bytes wide, so a value taken from it may not fit the 16-byte
        /// FI_REGDATE or DI_REGDATE.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FT_REGDATE = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FT_PRIVATECNT = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FT_VIRUS_DETECTION = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FT_FILE_EXTENSION = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FT_APPROVAL_FILE = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FT_RECEIVE_FILE = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FT_SA_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FT_RESEND = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 FT_REQUEST = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FT_APPROVAL_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FT_APPROVAL_NAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FT_RECIPIENT_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FT_RECIPIENT_NAME = string.Empty;
        /******************************************/
        /********** TB_FILETRANS E ****************/
        /******************************************/

        /******************************************/
        /********** TB_SECUAPPLY_DOC S ************/
        /******************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 SA_IDX = new Int64();

        /// <summary>
        /// SA_FT_IDX is stored as a 256-byte string, while FT_IDX is an Int64, so code moving a
        /// value between them has to convert between text and number.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string SA_FT_IDX = string.Empty;

        /// <summary>
        /// SA_PRIVATEINFO and SA_VIRUS_DETECTION are 1024-byte buffers, as wide as the file name
        /// fields, each holding up to 1023 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string SA_PRIVATEINFO = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string SA_VIRUS_DETECTION = string.Empty;
        /******************************************/
        /********** TB_SECUAPPLY_DOC E ************/
        /******************************************/

        /******************************************/
        /********** TB_AGENTUSER_INFO S ************/
        /******************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 AU_IDX = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_MAC = string.Empty;

        /// <summary>
        /// AU_PASSWORD and AU_AUTOLOGINPWHASH, like the other AU text fields, are 256-byte inline
        /// buffers holding up to 255 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_PASSWORD = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_AUTOLOGINPWHASH = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_AUTOLOGINDATE = string.Empty;

        /// <summary>
        /// AU_AUTOLOGIN is an Int64 starting at 0, marshaled as I8 like every numeric field after
        /// searchOption.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 AU_AUTOLOGIN = new Int64();
        /******************************************/
        /********** TB_AGENTUSER_INFO E ************/
        /******************************************/

        /***********************************************/
        /********** TB_CONTROLINFO_REAUTH S ************/
        /***********************************************/
        [MarshalAs(UnmanagedType.I8)]
        public Int64 CTR_IDX = new Int64();

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CTR_FI_IDX = new Int64();

        /// <summary>
        /// CTR_COPYRIGHTINFO, CTR_GROUPID, CTR_SUPERID and CTR_NEXTID are all 256-byte text fields,
        /// so these identifiers are held as strings rather than Int64 values.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CTR_COPYRIGHTINFO = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CTR_GROUPID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CTR_SUPERID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CTR_NEXTID = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CTR_LEVEL = new Int64();

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CTR_REGDATE = string.Empty;

        [MarshalAs(UnmanagedType.I8)]
        public Int64 CTR_ISDEL = new Int64();

        /// <summary>
        /// CTR_STATE is the last field. Appending new fields after it leaves every existing offset
        /// unchanged, whereas inserting one anywhere earlier shifts all the fields that follow.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public Int64 CTR_STATE = new Int64();
        /***********************************************/
        /********** TB_CONTROLINFO_REAUTH E ************/
        /***********************************************/

    }
}
