/*
 * Defines a message record with a fixed layout for native marshalling. Field order, Pack = 1 and
 * each MarshalAs attribute together fix the byte image, so the class works as a wire format. Ten
 * user blocks of identical shape come first, followed by integer codes and file details. Strings
 * are fixed-length ByValTStr buffers, and numbers are four-byte I4 or eight-byte I8 values. Every
 * string field starts as string.Empty and every number as zero, so a new instance carries no null
 * strings.
 */
using System;
using System.Runtime.InteropServices;


namespace quadaLio.dataStruct
{
    /// <summary>
    /// Serializable affects only .NET serialization; the native image comes from StructLayout and
    /// MarshalAs. Pack = 1 removes padding, so each offset is the plain sum of the sizes of the
    /// fields before it. Adding, removing, reordering or resizing one field shifts every later
    /// offset.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp
    {
        /// <summary>
        /// Under the layout's default Ansi character set, a ByValTStr takes SizeConst bytes and
        /// keeps its last slot for the terminator. EDW_ID therefore fills offsets 0 to 127 and
        /// carries at most 127 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string EDW_ID = string.Empty; //문서암호화 ID

        /// <summary>
        /// Each of the ten user blocks repeats this six-field shape of 640 + 512 + 64 + 512 + 64 +
        /// 512 = 2304 bytes. Block k, counting this FROM block as 0, starts at 128 + k × 2304.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)] public string USER_FROM_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_FROM_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_FROM_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_FROM_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_FROM_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_FROM_DP_NAME = string.Empty;

        /// <summary>
        /// TO block, k = 1, at offset 2432.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)] public string USER_TO_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_TO_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_TO_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_TO_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_TO_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_TO_DP_NAME = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)] public string USER_COPYRIGHT_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_COPYRIGHT_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_COPYRIGHT_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_COPYRIGHT_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_COPYRIGHT_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_COPYRIGHT_DP_NAME = string.Empty;

        /// <summary>
        /// LOGIN block, k = 3, at offset 7040.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)] public string USER_LOGIN_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_LOGIN_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_LOGIN_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_LOGIN_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_LOGIN_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_LOGIN_DP_NAME = string.Empty;

        /// <summary>
        /// RELAY_REQ block, k = 4, at offset 9344.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)] public string USER_RELAY_REQ_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_RELAY_REQ_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_RELAY_REQ_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_RELAY_REQ_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_RELAY_REQ_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_RELAY_REQ_DP_NAME = string.Empty;

        /// <summary>
        /// RELAY_APPR block, k = 5, at offset 11648.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)] public string USER_RELAY_APPR_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_RELAY_APPR_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_RELAY_APPR_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_RELAY_APPR_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_RELAY_APPR_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_RELAY_APPR_DP_NAME = string.Empty;

        /// <summary>
        /// RELAY_RCV block, k = 6, at offset 13952.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)] public string USER_RELAY_RCV_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_RELAY_RCV_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_RELAY_RCV_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_RELAY_RCV_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_RELAY_RCV_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_RELAY_RCV_DP_NAME = string.Empty;


        /// <summary>
        /// EXPORT_REQ block, k = 7, at offset 16256.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)] public string USER_EXPORT_REQ_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_EXPORT_REQ_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_EXPORT_REQ_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_EXPORT_REQ_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_EXPORT_REQ_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_EXPORT_REQ_DP_NAME = string.Empty;

        /// <summary>
        /// EXPORT_APPR block, k = 8, at offset 18560.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)] public string USER_EXPORT_APPR_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_EXPORT_APPR_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_EXPORT_APPR_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_EXPORT_APPR_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_EXPORT_APPR_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_EXPORT_APPR_DP_NAME = string.Empty;

        /// <summary>
        /// EXPORT_RCV block, k = 9, at offset 20864; the ten blocks end at 23168.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)] public string USER_EXPORT_RCV_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_EXPORT_RCV_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_EXPORT_RCV_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_EXPORT_RCV_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string USER_EXPORT_RCV_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string USER_EXPORT_RCV_DP_NAME = string.Empty;

        /// <summary>
        /// Integers start at offset 128 + 10 × 2304 = 23168. Each I4 is four bytes, so these three
        /// fill 23168 to 23179.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)] public int FILE_ACT; //파일 연동처리 ID : LIK_Enum_FileActKind
        [MarshalAs(UnmanagedType.I4)] public int FILE_STATE; //파일 보안처리 상태 (0/1)
        [MarshalAs(UnmanagedType.I4)] public int FILE_COMMEND; //결재/반출 추가사항(단말 처리 확인용)

        /// <summary>
        /// These four I4 codes sit at 23180 to 23195. The enums named in the trailing comments are
        /// plain ints here, so marshalling passes any value through unchecked.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)] public int FILE_CDS_ACT; //파일 CDS 처리 ID : LIK_Enum_SourcedActKind
        [MarshalAs(UnmanagedType.I4)] public int FILE_EXPORT_ACT; //반출처리 상태 ID
        [MarshalAs(UnmanagedType.I4)] public int FILE_APPRO_TYPE; //결재선(0:후결,1:선결)
        [MarshalAs(UnmanagedType.I4)] public int FILE_SEUC_ACT; //파일 보안처리 ID : LIK_Enum_SecuActKind
        /// <summary>
        /// This 1024-byte buffer starts at offset 23196, and a message longer than 1023 characters
        /// arrives cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)] public string FILE_SECU_RESULT = string.Empty; //파일 보안처리 결과 메시지
        [MarshalAs(UnmanagedType.I4)] public int FILE_SECU_RESULT_CNT; //파일 보안처리 결과 건수

        //[기본]
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string MESSAGE_DATE = string.Empty;
        /// <summary>
        /// The 32-byte MESSAGE_DATE before this field sits at 24224, so CODE_KIND lands at 24256
        /// and these four I4 fields fill 24256 to 24271.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)] public int CODE_KIND; //특성코드[LIK_Enum_CodeAttrib]
        [MarshalAs(UnmanagedType.I4)] public int FILE_SECU_LEVEL; //특성등급(0~4)
        [MarshalAs(UnmanagedType.I4)] public int FILE_SHARE_METHOD; //반출방법
        [MarshalAs(UnmanagedType.I4)] public int FILE_SHARE_ACT; //반출행위
        /// <summary>
        /// A 64-byte buffer holds at most 63 characters, enough for the 32-digit sample in the
        /// trailing comment.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string HINT_TRANJACTION_ID_START = string.Empty; //트랜젝션 ID (20180502201022512346872012122012)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string HINT_TRANJACTION_ID_END = string.Empty; //트랜젝션 ID (이전트랜잭션)
        /// <summary>
        /// A name or path longer than 1023 characters is truncated by this 1024-byte buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)] public string FILE_NAME = string.Empty; //파일 명
        /// <summary>
        /// A long is marshalled as I8, all eight bytes, so file sizes above the 32-bit range
        /// arrive intact.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)] public long FILE_SIZE; //파일 크기(bytes)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string FILE_RQL_REQ_ID = string.Empty;

        //[기본*]
        [MarshalAs(UnmanagedType.I8)] public long FILE_CLASSIFICATION;
        /// <summary>
        /// Approver, drafter and registration date each get a 256-byte buffer. FILE_REGDATE is
        /// text, so its format is whatever the sender writes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string FILE_APPROVER = string.Empty; //결재자
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string FILE_DRAFTER = string.Empty; //기안자
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string FILE_REGDATE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string FILE_REASON = string.Empty; //반출사유
        /// <summary>
        /// Only 8 bytes, so at most 7 characters survive marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)] public string MESSAGE_CODE = string.Empty; //등급이 적용!
        [MarshalAs(UnmanagedType.I4)] public int FILE_COPYRIGHT; //저작권
        /// <summary>
        /// This field shares its trailing comment with HINT_TRANJACTION_ID_END but is 256 bytes
        /// long, not 64.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string HINT_PRE_TRANJACTION_ID = string.Empty; //트랜젝션 ID (이전트랜잭션)
        [MarshalAs(UnmanagedType.I4)] public int HINT_SHARE_FILE_LEVEL; //반출요청할 파일 등급

        /// <summary>
        /// The 128-byte buffer limits the process name to 127 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string FILE_RUN_PROC = string.Empty; //실행프로세스명
        [MarshalAs(UnmanagedType.I4)] public int USER_UAC_LEVEL; //요청자 UAC 레벨
        /// <summary>
        /// Last field; with Pack = 1 the record ends right after these 256 bytes, with no trailing
        /// padding.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string AGENT_SEND_VERSION = string.Empty;   // 에이전트 버전

        /// <summary>
        /// Marshal.PtrToStructure with a Type argument needs a public parameterless constructor to
        /// create this class. The field initializers run before the marshalled data overwrites
        /// them.
        /// </summary>
        public lorrebexMsgRegExp() { }
    };

}
