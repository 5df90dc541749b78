using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// PC操作完了依頼
    /// PC操作可能完了通知
    /// PC操作完了通知
    /// PC操作不可通知
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_T4
    {
        /// <summary>
        /// EDW_ID
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;

        /// <summary>
        /// コピーライト入力者Au-ID
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;

        /// <summary>
        /// コピーライト入力者氏名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;

        /// <summary>
        /// コピーライト入力者社CD
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty;

        /// <summary>
        /// コピーライト入力者社名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty;

        /// <summary>
        /// コピーライト入力者部署CD
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;

        /// <summary>
        /// コピーライト入力者部署名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;

        /// <summary>
        /// メッセージ通知先者AU-ID
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;

        /// <summary>
        /// メッセージ通知先者氏名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_AU_NAME = string.Empty;

        /// <summary>
        /// メッセージ通知先者社CD
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_LOGIN_COMPANY_CODE = string.Empty;

        /// <summary>
        /// メッセージ通知先者社名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;

        /// <summary>
        /// メッセージ通知先者部署CD
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_LOGIN_DP_CD = string.Empty;

        /// <summary>
        /// メッセージ通知先者部署名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_DP_NAME = string.Empty;

        /// <summary>
        /// メッセージコード
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;

        /// <summary>
        /// メッセージ作成日
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;

        /// <summary>
        /// 符号種別
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND = 0;

        /// <summary>
        /// 操作者Au-ID
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_FROM_AU_ID = string.Empty;

        /// <summary>
        /// 操作者氏名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_FROM_AU_NAME = string.Empty;

        /// <summary>
        /// 操作者社CD
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_FROM_COMPANY_CODE = string.Empty;

        /// <summary>
        /// 操作者社名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_FROM_CO_COMPANY = string.Empty;

        /// <summary>
        /// 操作者部署CD
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_FROM_DP_CD = string.Empty;

        /// <summary>
        /// 操作者部署名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_FROM_DP_NAME = string.Empty;

        /// <summary>
        /// 申請先ユーザAU-ID
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_TO_AU_ID = string.Empty;

        /// <summary>
        /// 申請先ユーザ氏名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_TO_AU_NAME = string.Empty;

        /// <summary>
        /// 申請先ユーザ社CD
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_TO_COMPANY_CODE = string.Empty;

        /// <summary>
        /// 申請先ユーザ社名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_TO_CO_COMPANY = string.Empty;

        /// <summary>
        /// 申請先ユーザ部署CD
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_TO_DP_CD = string.Empty;

        /// <summary>
        /// 申請先ユーザ部署名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_TO_DP_NAME = string.Empty;

        /// <summary>
        /// ファイル名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;

        /// <summary>
        /// ファイル共有実行者
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SHARE_ACT = 0;


    }
}
