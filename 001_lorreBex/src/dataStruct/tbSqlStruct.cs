/*
 * Defines one flat, fixed-size record that holds a queryType string, a return value, a search
 * option and then columns from many tables side by side, so one instance can be copied to and from
 * a raw byte block by the interop marshaler. The layout is sequential with Pack = 1, so byte
 * offsets follow declaration order with no padding between fields. Each ByValTStr field takes
 * exactly its SizeConst bytes, each I8 field eight bytes and the single I4 field four. Any code
 * that reads this block depends on that order and those sizes, so adding, removing, reordering or
 * resizing a field shifts every later offset.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// Being a class rather than a struct, instances are passed by reference.
    /// Marshal.PtrToStructure builds one through the implicit parameterless constructor, so the
    /// field initializers run before the marshaled bytes overwrite them. Serializable lets the type
    /// also go through formatter-based serialization, which does not use the StructLayout byte
    /// image.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi,Pack = 1)]
    public class tbSqlStruct
    {
        /// <summary>
        /// Three control fields come before the table columns. Worked offsets: queryType covers
        /// bytes 0 to 63, returnVal 64 to 71 and searchOption 72 to 75, so FI_IDX begins at 76.
        /// That is not a multiple of eight, because Pack = 1 adds no padding after the four-byte
        /// field. A ByValTStr buffer keeps room for a terminating null, so queryType holds at most
        /// 63 characters and longer text is cut off when marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string queryType = string.Empty;/// @AGENT | @SERVER | @CLINET
        /// <summary>
        /// There is no initializer, so this starts at 0 until the code or the marshaled bytes set
        /// it.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long returnVal;/// 리턴
        /// <summary>
        /// This is the only four-byte field in the record. Changing it to I8 would move every later
        /// offset by four bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int searchOption = 0;/// 검색옵션 (AGNET만)
        /// <summary>
        /// The FI_ columns start here. FI_FILENAME and FI_FILENAME_VIEW get 1024-byte buffers, four
        /// times most text fields. Traced: FI_FILENAME starts at 84, FI_FILENAME_VIEW at 84 + 1024
        /// = 1108, and FI_FILENAMECODE at 1108 + 1024 = 2132.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long FI_IDX;/// `FI_IDX`   BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_FILENAME = string.Empty;/// `FI_FILENAME`   NVARCHAR(255)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_FILENAME_VIEW = string.Empty;/// `FI_FILENAME_VIEW`    NVARCHAR(255)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_FILENAMECODE = string.Empty;/// `FI_FILENAMECODE`  NVARCHAR(127)
        /// <summary>
        /// This has the same 256-byte size as FI_FILENAMECODE, so a value copied between the two is
        /// truncated by neither or by both alike.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_FILENAMECODE_OLD = string.Empty;/// `FI_FILENAMECODE`  NVARCHAR(127) (AGNET만)
        [MarshalAs(UnmanagedType.I8)]
        public long FI_SIZE;/// `FI_SIZE` BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long FI_DI_IDX;/// `FI_DI_IDX`    BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long FI_DI_IDX_ORG;/// `FI_DI_IDX_ORG`    BIGINT
        /// <summary>
        /// Date text fields in this record use different buffer sizes: 16 bytes here and for
        /// DI_REGDATE, 64 for NP_REGDATE and the FR_ and FS_ times, and 256 for CTR_REGDATE and
        /// others. A value copied from a wider date field into a narrower one can therefore be cut
        /// short; here at most 15 characters survive.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string FI_REGDATE = string.Empty;/// `FI_REGDATE`   NCHAR(14)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_COPYRIGHT_ID = string.Empty;/// `FI_COPYRIGHT_ID` NVARCHAR(127)
        /// <summary>
        /// Columns noted as INT, like this one, are declared long and marshaled as I8. The block
        /// stores them in eight bytes, not four, and every later offset counts them that way.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long FI_USABLE;/// `FI_USABLE`   INT
        [MarshalAs(UnmanagedType.I8)]
        public long FI_SERVER_REGISTER;/// `FI_SERVER_REGISTER`   INT
        /// <summary>
        /// FI_ORG_DATA, FI_ORG_HEADERDATA, FI_DELDATE, FI_RETDATE and FI_SMARTCONTVIEWDATE have no
        /// initializer, unlike most string fields here. They start as null instead of string.Empty,
        /// so code reading them from a newly constructed instance must allow for null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_ORG_DATA;
        /// `FI_ORG_DATA`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_ORG_HEADERDATA;/// `FI_ORG_HEADERDATA`    NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_DELDATE;/// `FI_DELDATE`   NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_RETDATE;/// `FI_RETDATE`   NVARCHAR(127)
        /// <summary>
        /// These are two separate eight-byte counters, each read and written on its own.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long FI_USECOUNT;/// `FI_USECOUNT`  INT
        [MarshalAs(UnmanagedType.I8)]
        public long FI_USEDCOUNT;/// `FI_USEDCOUNT` INT
        [MarshalAs(UnmanagedType.I8)]
        public long FI_SMARTCONTVIEW;/// `FI_SMARTCONTVIEW` INT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_SMARTCONTVIEWDATE;/// `FI_SMARTCONTVIEWDATE`  NVARCHAR(127)
        /// <summary>
        /// The DI_ columns follow. DI_DIRNAME has a 512-byte buffer, so a directory name keeps at
        /// most 511 characters before the marshaler cuts it.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long DI_IDX;/// `DI_IDX`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string DI_DIRNAME = string.Empty;/// `DI_DIRNAME`   NVARCHAR(127)
        [MarshalAs(UnmanagedType.I8)]
        public long DI_SUPER_IDX;/// `DI_SUPER_IDX` BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long DI_SUPER_IDX_ORG;/// `DI_SUPER_IDX_ORG`  BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long DI_ROOT_IDX;/// `DI_ROOT_IDX`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string DI_REGDATE = string.Empty;/// `DI_REGDATE`   NCHAR(14)
        [MarshalAs(UnmanagedType.I8)]
        public long DI_LEVEL;/// `DI_LEVEL` INT
        /// <summary>
        /// The NT_ and then NP_ groups follow. Their numeric fields are all I8, whatever column
        /// type the trailing notes give.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long NT_IDX;/// `NT_IDX`  BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long NT_CODE;/// `NT_CODE`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NT_OWN = string.Empty;/// `NT_OWN`   NVARCHAR(127)
        [MarshalAs(UnmanagedType.I8)]
        public long NT_COUNT;/// `NT_COUNT` INT
        [MarshalAs(UnmanagedType.I8)]
        public long NP_IDX;/// `NP_IDX`  BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long NP_STAT;/// `NP_STAT` INT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_COMMAND = string.Empty;/// `NP_COMMAND`   NVARCHAR(127)
        /// <summary>
        /// NP_REGDATE gets 64 bytes, while FI_REGDATE and DI_REGDATE get only 16.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string NP_REGDATE = string.Empty;/// `NP_REGDATE`   NCHAR(14)
        [MarshalAs(UnmanagedType.I8)]
        public long NP_NT_IDX;/// `NP_NT_IDX`    BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long NP_FI_IDX;/// `NP_FI_IDX`    BIGINT
        /// <summary>
        /// This is 32 bytes, so at most 31 characters are kept. A dotted IPv4 text of up to 15
        /// characters fits; longer text is cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string NP_WORKIP = string.Empty;/// `NP_WORKIP`    NCHAR(14)
        /// <summary>
        /// The port is held in eight bytes, although any port number fits in far fewer.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long NP_WORKPORT;/// `NP_WORKPORT`  INT
        /// <summary>
        /// This is the same 256-byte size as AU_ID, so an id moved between the two is not
        /// shortened.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_AU_ID = string.Empty;/// `NP_AU_ID` NVARCHAR(255)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_RCV_USER_ID = string.Empty;/// `NP_RCV_USER_ID`   NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_RCV_USER_PK = string.Empty;/// `NP_RCV_USER_PK`   NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_EDW_ID = string.Empty;/// `NP_EDW_ID`    NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_TOKEN = string.Empty;/// `NP_TOKEN`    NVARCHAR(127)
        /// <summary>
        /// agentSendVersion in transBlockStruct has the same 256-byte size, so a value moved
        /// between the two records fits without extra truncation.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NP_AGENT_SEND_VERSION = string.Empty;/// `NP_AGENT_SEND_VERSION`    NVARCHAR(127)
        /// <summary>
        /// The CU_ columns follow. The text fields are all 256 bytes (255 characters), and
        /// CU_LEVEL, CU_ISEND, CU_IRECEIVE and CU_FAVORITE are eight-byte integers.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long CU_IDX;/// `CU_IDX`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_NAME = string.Empty;/// `CU_NAME`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_EU_ID = string.Empty;/// `CU_EU_ID`     NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_MAIL = string.Empty;/// `CU_MAIL`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_DEPARTMENT = string.Empty;/// `CU_DEPARTMENT`    NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_DEPARTMENTCODE = string.Empty;/// `CU_DEPARTMENTCODE`    NVARCHAR(127)
        [MarshalAs(UnmanagedType.I8)]
        public long CU_LEVEL;/// `CU_LEVEL` INT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CU_LEVELNAME = string.Empty;/// `CU_LEVELNAME`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.I8)]
        public long CU_ISEND;/// `CU_ISEND`    BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long CU_IRECEIVE;/// `CU_IRECEIVE`  BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long CU_FAVORITE;/// `CU_FAVORITE`  BIGINT
        /// <summary>
        /// Each CG_ name and code has a parent counterpart of the same 256-byte size, so a value
        /// copied from one to the other keeps its length.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long CG_IDX;/// `CG_IDX`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CG_NAME = string.Empty;/// `CG_NAME`  NVARCHAR(255)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CG_PARENT_NAME = string.Empty;/// `CG_PARENT_NAME`   NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CG_CODE = string.Empty;/// `CG_CODE`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CG_PARENT_CODE = string.Empty;/// `CG_PARENT_CODE`   NVARCHAR(127)
        [MarshalAs(UnmanagedType.I8)]
        public long CG_HIDDEN;/// `CG_HIDDEN`    INT
        [MarshalAs(UnmanagedType.I8)]
        public long CG_DEPTH;/// `CG_DEPTH` INT
        /// <summary>
        /// FR_RCV_DEL_DATE, FR_RCV_RETURNE_DATE and FR_DEL_DATE have no initializer and start as
        /// null. Each is a 64-byte buffer holding up to 63 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long FR_IDX;/// `FR_IDX`  BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long FR_CU_IDX;/// `FR_CU_IDX`    BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long FR_FI_IDX;/// `FR_FI_IDX`    BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long FR_RCV_DEL_FILE;/// `FR_RCV_DEL_FILE`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FR_RCV_DEL_DATE;/// `FR_RCV_DEL_DATE`  NVARCHAR(64)
        [MarshalAs(UnmanagedType.I8)]
        public long FR_RCV_RETURN_FILE;/// `FR_RCV_RETURN_FILE`   BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FR_RCV_RETURNE_DATE;/// `FR_RCV_RETURNE_DATE`  NVARCHAR(64)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FR_DEL_DATE;/// `FR_DEL_DATE`  NVARCHAR(64)
        /// <summary>
        /// In the FS_ group, each eight-byte state value is followed by its 64-byte time text:
        /// FS_DEL_FILE by FS_DEL_FILE_TIME, for example, and FS_DEL_SEND_FILE by a start and an end
        /// time. None of these time strings has an initializer, so all start as null.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long FS_IDX;/// `FS_IDX`  BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long FS_CU_IDX;/// `FS_CU_IDX`    BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long FS_FI_IDX;/// `FS_FI_IDX`    BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_SEND_TIME;/// `FS_SEND_TIME` NVARCHAR(64)
        [MarshalAs(UnmanagedType.I8)]
        public long FS_RCV_STATE;/// `FS_RCV_STATE`    BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_RCV_TIME;/// `FS_RCV_TIME`  NVARCHAR(64)
        [MarshalAs(UnmanagedType.I8)]
        public long FS_DEL_FILE;/// `FS_DEL_FILE` BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_DEL_FILE_TIME;/// `FS_DEL_FILE_TIME`    NVARCHAR(64)
        [MarshalAs(UnmanagedType.I8)]
        public long FS_MOD_FILE;/// `FS_MOD_FILE` BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_MOD_FILE_TIME;/// `FS_MOD_FILE_TIME`    NVARCHAR(64)
        [MarshalAs(UnmanagedType.I8)]
        public long FS_RETURN_FILE;/// `FS_RETURN_FILE`   BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_RETURN_FILE_TIME;/// `FS_RETURN_FILE_TIME`  NVARCHAR(64)
        [MarshalAs(UnmanagedType.I8)]
        public long FS_DEL_SEND_FILE;/// `FS_DEL_SEND_FILE` BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_DEL_SEND_FILE_START;/// `FS_DEL_SEND_FILE_START`    NVARCHAR(64)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string FS_DEL_SEND_FILE_END;/// `FS_DEL_SEND_FILE_END` NVARCHAR(64)
        /// <summary>
        /// The RQL_ and RSL_ groups have the same shape: the same types, sizes and order, ending in
        /// a 512-byte reason. RQL_REQ_ID through RQL_REASON also appear in transBlockStruct with
        /// matching types and sizes, though at other offsets.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long RQL_IDX;/// `RQL_IDX` BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long RQL_FI_IDX;/// `RQL_FI_IDX`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_REQ_ID = string.Empty;/// `RQL_REQ_ID`   CHAR(255)
        [MarshalAs(UnmanagedType.I8)]
        public long RQL_CLASSIFICATION;/// `RQL_CLASSIFICATION`   BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_APPROVER = string.Empty;/// `RQL_APPROVER` NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_DRAFTER = string.Empty;/// `RQL_DRAFTER`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RQL_REGDATE = string.Empty;/// `RQL_REGDATE`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.I8)]
        public long RQL_STATE;/// `RQL_STATE`   BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long RQL_ORDER;/// `RQL_ORDER`   INT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string RQL_REASON = string.Empty;/// `RQL_REASON`  NVARCHAR(511)
        /// <summary>
        /// RSL_RQL_REQ_ID has the same 256-byte size as RQL_REQ_ID, so a request id copied into it
        /// is not shortened.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long RSL_IDX;/// `RSL_IDX` BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long RSL_FI_IDX;/// `RSL_FI_IDX`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RSL_RQL_REQ_ID = string.Empty;/// `RSL_RQL_REQ_ID`  CHAR(255)
        [MarshalAs(UnmanagedType.I8)]
        public long RSL_CLASSIFICATION;/// `RSL_CLASSIFICATION`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RSL_APPROVER = string.Empty;/// `RSL_APPROVER` NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RSL_DRAFTER = string.Empty;/// `RSL_DRAFTER`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string RSL_REGDATE = string.Empty;/// `RSL_REGDATE`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.I8)]
        public long RSL_STATE;/// `RSL_STATE`   BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long RSL_ORDER;/// `RSL_ORDER`   INT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string RSL_REASON = string.Empty;/// `RSL_REASON`  NVARCHAR(511)
        /// <summary>
        /// Most CI_ fields are eight-byte integers. CI_RET_DATE and CI_DEL_DATE are 256-byte
        /// strings placed among them, so the integer flags do not form one contiguous run of bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long CI_IDX;/// `CI_IDX`  BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_RQL_IDX;/// `CI_RQL_IDX`  BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_RSL_IDX;/// `CI_RSL_IDX`  BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_REDIST;/// `CI_REDIST`   INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_READONLY;/// `CI_READONLY` INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_RENAME;/// `CI_RENAME`   INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_COPY_INFO;/// `CI_COPY_INFO`    INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_PRINT;/// `CI_PRINT`    INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_SCREEN_WM;/// `CI_SCREEN_WM` INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_SAVEAS;/// `CI_SAVEAS`   INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_EXPORT;/// `CI_EXPORT`   INT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CI_RET_DATE = string.Empty;/// `CI_RET_DATE`  NVARCHAR(256)
        [MarshalAs(UnmanagedType.I8)]
        public long CI_COPY;/// `CI_COPY`     INT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CI_DEL_DATE = string.Empty;/// `CI_DEL_DATE`  NVARCHAR(256)
        [MarshalAs(UnmanagedType.I8)]
        public long CI_PRINT_WM;/// `CI_PRINT_WM` INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_CLIPBOARD;/// `CI_CLIPBOARD`    INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_SIGN;/// `CI_SIGN` INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_USECOUNT;/// `CI_USECOUNT` INT
        [MarshalAs(UnmanagedType.I8)]
        public long CI_USECOUNTSETTING;/// `CI_USECOUNTSETTING`   INT
        /// <summary>
        /// FT_FILENAME has a 1024-byte buffer, the same as FI_FILENAME, so a file name copied
        /// between them keeps the same length limit.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long FT_IDX;/// `FT_IDX`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FT_FILENAME = string.Empty;/// `FT_FILENAME`  NVARCHAR(255)
        [MarshalAs(UnmanagedType.I8)]
        public long FT_FILESIZE;/// `FT_FILESIZE` BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FT_REGDATE = string.Empty;/// `FT_REGDATE`   CHAR(14)
        [MarshalAs(UnmanagedType.I8)]
        public long FT_PRIVATECNT;/// `FT_PRIVATECNT`   INT
        [MarshalAs(UnmanagedType.I8)]
        public long FT_VIRUS_DETECTION;/// `FT_VIRUS_DETECTION`   INT
        [MarshalAs(UnmanagedType.I8)]
        public long FT_FILE_EXTENSION;/// `FT_FILE_EXTENSION`    INT
        [MarshalAs(UnmanagedType.I8)]
        public long FT_APPROVAL_FILE;/// `FT_APPROVAL_FILE`     INT
        [MarshalAs(UnmanagedType.I8)]
        public long FT_RECEIVE_FILE;/// `FT_RECEIVE_FILE`  INT
        [MarshalAs(UnmanagedType.I8)]
        public long FT_SA_IDX;/// `FT_SA_IDX`    BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long FT_RESEND;/// `FT_RESEND`   BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long FT_REQUEST;/// `FT_REQUEST`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FT_APPROVAL_ID = string.Empty;/// `FT_APPROVAL_ID`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FT_APPROVAL_NAME = string.Empty;/// `FT_APPROVAL_NAME` NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FT_RECIPIENT_ID = string.Empty;/// `FT_RECIPIENT_ID` NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FT_RECIPIENT_NAME = string.Empty;/// `FT_RECIPIENT_NAME`   NVARCHAR(127)
        /// <summary>
        /// SA_FT_IDX is a 256-byte string, while FT_IDX is a long. Moving a value between them
        /// needs an explicit conversion.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long SA_IDX;/// `SA_IDX`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string SA_FT_IDX = string.Empty;/// `SA_FT_IDX`    CHAR(127)
        /// <summary>
        /// SA_PRIVATEINFO and SA_VIRUS_DETECTION each reserve 1024 bytes, which keeps up to 1023
        /// characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string SA_PRIVATEINFO = string.Empty;/// `SA_PRIVATEINFO`   NVARCHAR(511)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string SA_VIRUS_DETECTION = string.Empty;/// `SA_VIRUS_DETECTION`   NVARCHAR(511)
        [MarshalAs(UnmanagedType.I8)]
        public long AU_IDX;/// `AU_IDX`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_ID = string.Empty;/// `AU_ID`    NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_MAC = string.Empty;/// `AU_MAC`   NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_PASSWORD = string.Empty;/// `AU_PASSWORD`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_AUTOLOGINPWHASH = string.Empty;/// `AU_AUTOLOGINPWHASH`   NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_AUTOLOGINDATE = string.Empty;/// `AU_AUTOLOGINDATE` NVARCHAR(127)
        [MarshalAs(UnmanagedType.I8)]
        public long AU_AUTOLOGIN;/// `AU_AUTOLOGIN`   INT
        /// <summary>
        /// The CTR_ columns close the record, and CTR_STATE fills its last eight bytes. A field
        /// appended after it changes only the total size, while a field inserted anywhere earlier
        /// shifts every offset after it.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long CTR_IDX;/// `CTR_IDX` BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long CTR_FI_IDX;/// `CTR_FI_IDX`  BIGINT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CTR_COPYRIGHTINFO = string.Empty;/// `CTR_COPYRIGHTINFO`    NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CTR_GROUPID = string.Empty;/// `CTR_GROUPID`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CTR_SUPERID = string.Empty;/// `CTR_SUPERID`  NVARCHAR(127)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CTR_NEXTID = string.Empty;/// `CTR_NEXTID`   NVARCHAR(127)
        [MarshalAs(UnmanagedType.I8)]
        public long CTR_LEVEL;/// `CTR_LEVEL`   INT
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CTR_REGDATE = string.Empty;/// `CTR_REGDATE`  NCHAR(14)
        [MarshalAs(UnmanagedType.I8)]
        public long CTR_ISDEL;/// `CTR_ISDEL`   BIGINT
        [MarshalAs(UnmanagedType.I8)]
        public long CTR_STATE;/// `CTR_STATE`   INT
    }
}
