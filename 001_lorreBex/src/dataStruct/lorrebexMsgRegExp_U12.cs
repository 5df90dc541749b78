using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// The byte layout is identical to lorrebexMsgRegExp_U11: same fields, order and sizes, 5812
    /// bytes with the default ANSI char set. Pack = 1 inserts no gap before the int fields, so
    /// their offsets are plain sums of the preceding buffer sizes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public class lorrebexMsgRegExp_U12
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]      // 80x8
        public string USER_COPYRIGHT_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]      // 64x8
        public string USER_COPYRIGHT_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]      // 8x8
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]      // 64x8
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]      // 8x8
        public string USER_COPYRIGHT_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]      // 64x8
        public string USER_COPYRIGHT_DP_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]      // 80x8
        public string USER_LOGIN_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]      // 64x8
        public string USER_LOGIN_AU_NAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]      // 8x8
        public string USER_LOGIN_COMPANY_CODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]      // 64x8
        public string USER_LOGIN_CO_COMPANY = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]      // 8x8
        public string USER_LOGIN_DP_CD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]      // 64x8
        public string USER_LOGIN_DP_NAME = string.Empty;
        
        /// <summary>
        /// Starts at offset 4736. The 8-slot buffer keeps at most 7 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;
        
        /*  executing repository&directory. 0-디렉토리, 1-파일, 2-리파지토리. 사용자 로그인 세션 시작 여부 추적 및 동일 세션 정보 반복 저장 여부 확인 용으로 사용*/
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND = 0;
        /// <summary>
        /// Begins at offset 4780. Values over 1023 characters are truncated, so a long full folder
        /// path loses its tail.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty; //	변경된 파일 명 : FILE_COPYRIGHT가 변경된 파일 중 일부일 경우 변경된 파일명, 전체 변경일 경우 FOLDER 의 Full String

        
        /// <summary>
        /// Offset 5804. In the U13 to U16 records FILE_COPYRIGHT occupies this slot instead.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT = 0; /*  1-Modified node,  2-Item Delete , 3-Item Actions - U11.. U16까지 호환 추적시 반드시 3으로 전송해야 됨!*/
        /*  U10 - SVN(master/service) - 저장소&디렉토리 자체 생성,복사, 쿼리,이동 같이 단순
                    U11 - SVN(master/service) - 파일 생성,쿼리,이동
                    U12 - SVN(master/service) - 파일 내용의 변경
                    U13 - SVN(master/service) - 파일의 복사본 생성
                    U14 - SVN(master/service) - 파일의 복사본 변경
                    U15 - SVN(master/service) - be dominant file for tracer, Connect file <-> file 
                    U16 - SVN(master/service) - be dominant file for tracer, Rename file <-> new file name
         */
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COMMEND = 0;
        
    }
}
