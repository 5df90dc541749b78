using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    // published data //

    // published data 01 : lorrebexMsgRegExp //
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp
    {
	    /// <summary>
	    /// The field order and every SizeConst set the marshalled byte layout, with Pack 1 so there
	    /// is no padding. Reordering fields or changing sizes breaks compatibility with any peer
	    /// that exchanges this message.
	    /// </summary>
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
	    public string EDW_ID = string.Empty; ///< WALLNET COMMON / 必須 / EDWID

	    /// <summary>
	    /// ByValTStr fields are fixed-length buffers, and longer strings are cut off when
	    /// marshalled. This one is (32+32)*10, which is 640 characters.
	    /// </summary>
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32 +32 )*10)]
	    public string USER_FROM_AU_ID = string.Empty; ///< メッセージ発信者 / 必須 / WALLNETユーザ名

	    /// <summary>
	    /// Name fields are (64+192)*2, which is 512 characters. The character set is not specified,
	    /// so the marshaller's default decides the byte count per character.
	    /// </summary>
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_FROM_AU_NAME = string.Empty; ///< メッセージ発信者 / 必須 / WALLNETユーザ名称

	    /// <summary>
	    /// Code fields are 64 characters. ByValTStr keeps space for a terminating null, so at most
	    /// 63 characters survive.
	    /// </summary>
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_FROM_COMPANY_CODE = string.Empty; ///< メッセージ発信者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_FROM_CO_COMPANY = string.Empty; ///< メッセージ発信者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_FROM_DP_CD = string.Empty; ///< メッセージ発信者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_FROM_DP_NAME = string.Empty; ///< メッセージ発信者 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_TO_AU_ID = string.Empty; ///< メッセージ宛先 / 必須 / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_TO_AU_NAME = string.Empty; ///< メッセージ宛先 / 必須 / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_TO_COMPANY_CODE = string.Empty; ///< メッセージ宛先 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_TO_CO_COMPANY = string.Empty; ///< メッセージ宛先 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_TO_DP_CD = string.Empty; ///< メッセージ宛先 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_TO_DP_NAME = string.Empty; ///< メッセージ宛先 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_COPYRIGHT_AU_ID = string.Empty; ///< ファイル著作者 / 必須 / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty; ///< ファイル著作者 / 必須 / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_COPYRIGHT_COMPANY_CODE = string.Empty; ///< ファイル著作者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty; ///< ファイル著作者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_COPYRIGHT_DP_CD = string.Empty; ///< ファイル著作者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty; ///< ファイル著作者 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_LOGIN_AU_ID = string.Empty; ///< ログイン者 / 必須 / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_LOGIN_AU_NAME = string.Empty; ///< ログイン者 / 必須 / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_LOGIN_COMPANY_CODE = string.Empty; ///< ログイン者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_LOGIN_CO_COMPANY = string.Empty; ///< ログイン者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_LOGIN_DP_CD = string.Empty; ///< ログイン者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_LOGIN_DP_NAME = string.Empty; ///< ログイン者 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_RELAY_REQ_AU_ID = string.Empty; ///< 中継申請者 / 条件あり / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_RELAY_REQ_AU_NAME = string.Empty; ///< 中継申請者 / 条件あり / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_RELAY_REQ_COMPANY_CODE = string.Empty; ///< 中継申請者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_RELAY_REQ_CO_COMPANY = string.Empty; ///< 中継申請者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_RELAY_REQ_DP_CD = string.Empty; ///< 中継申請者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_RELAY_REQ_DP_NAME = string.Empty; ///< 中継申請者 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_RELAY_APPR_AU_ID = string.Empty; ///< 中継承認者 / 条件あり / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_RELAY_APPR_AU_NAME = string.Empty; ///< 中継承認者 / 条件あり / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_RELAY_APPR_COMPANY_CODE = string.Empty; ///< 中継承認者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_RELAY_APPR_CO_COMPANY = string.Empty; ///< 中継承認者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_RELAY_APPR_DP_CD = string.Empty; ///< 中継承認者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_RELAY_APPR_DP_NAME = string.Empty; ///< 中継承認者 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_RELAY_RCV_AU_ID = string.Empty; ///< 中継受領者 / 条件あり / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_RELAY_RCV_AU_NAME = string.Empty; ///< 中継受領者 / 条件あり / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_RELAY_RCV_COMPANY_CODE = string.Empty; ///< 中継受領者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_RELAY_RCV_CO_COMPANY = string.Empty; ///< 中継受領者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_RELAY_RCV_DP_CD = string.Empty; ///< 中継受領者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_RELAY_RCV_DP_NAME = string.Empty; ///< 中継受領者 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_EXPORT_REQ_AU_ID = string.Empty; ///< 配付申請者 / 条件あり / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_EXPORT_REQ_AU_NAME = string.Empty; ///< 配付申請者 / 条件あり / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_EXPORT_REQ_COMPANY_CODE = string.Empty; ///< 配付申請者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_EXPORT_REQ_CO_COMPANY = string.Empty; ///< 配付申請者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_EXPORT_REQ_DP_CD = string.Empty; ///< 配付申請者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_EXPORT_REQ_DP_NAME = string.Empty; ///< 配付申請者 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_EXPORT_APPR_AU_ID = string.Empty; ///< 配付承認者 / 条件あり / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_EXPORT_APPR_AU_NAME = string.Empty; ///< 配付承認者 / 条件あり / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_EXPORT_APPR_COMPANY_CODE = string.Empty; ///< 配付承認者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_EXPORT_APPR_CO_COMPANY = string.Empty; ///< 配付承認者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_EXPORT_APPR_DP_CD = string.Empty; ///< 配付承認者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_EXPORT_APPR_DP_NAME = string.Empty; ///< 配付承認者 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_EXPORT_RCV_AU_ID = string.Empty; ///< 配付受領者 / 条件あり / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_EXPORT_RCV_AU_NAME = string.Empty; ///< 配付受領者 / 条件あり / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_EXPORT_RCV_COMPANY_CODE = string.Empty; ///< 配付受領者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_EXPORT_RCV_CO_COMPANY = string.Empty; ///< 配付受領者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_EXPORT_RCV_DP_CD = string.Empty; ///< 配付受領者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_EXPORT_RCV_DP_NAME = string.Empty; ///< 配付受領者 / 条件あり / 部門名称

		/*WALLNET COMMON*/
        [MarshalAs(UnmanagedType.I4)]
	    public int FILE_ACT; ///< 各アクセス可否属性 / なし

		/*WALLNET COMMON*/
        [MarshalAs(UnmanagedType.I4)]
	    public int FILE_COMMEND; ///< ファイル種別(0:WALLNET or 1:WALLNET FS) / 条件あり

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_CDS_ACT; ///< CDS判定結果 / 条件あり

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_EXPORT_ACT; ///< 配付配布判定結果 / 条件あり

        [MarshalAs(UnmanagedType.I4)]
	    public int FILE_APPRO_TYPE; ///< 承認種別 / 条件あり

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SEUC_ACT; ///< SEDUC判定結果 / 条件あり

	    /// <summary>
	    /// This holds 32*32, which is 1024 characters, of detail text. Its count field follows
	    /// separately and is not derived from the string.
	    /// </summary>
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32*32)]
        public string FILE_SECU_RESULT = string.Empty; ///< SEDUC判定詳細

	    [MarshalAs(UnmanagedType.I4)]
        public int FILE_SECU_RESULT_CNT; ///< SEDUC判定結果件数

		/*WALLNET COMMON*/
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	    public string MESSAGE_DATE = string.Empty; ///< 認証種アタックメッセージ送信時刻 / なし

        [MarshalAs(UnmanagedType.I4)]
	    public int CODE_KIND; ///< 承認区分 / 条件あり

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SECU_LEVEL; ///< 機密レベル / 条件あり / 1:社外秘 2:社内限り 3:部内秘 4:部課限り

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SHARE_METHOD; ///< 共有方式 / 条件あり / 1:中継 2:配付

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_SHARE_ACT; ///< 共有配布許可 / 条件あり / 0:許可無し 1:許可あり

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string HINT_TRANJACTION_ID_START = string.Empty; ///< 共有開始のトランザクションID / 条件あり

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string HINT_TRANJACTION_ID_END = string.Empty; ///< 共有終了のトランザクションID / 条件あり

        /// <summary>
        /// File names longer than the buffer, less the terminator, are cut off without an error.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty; ///< ファイル名 / 必須

	    /// <summary>
	    /// This is 8 characters wide, so at most 7 survive marshalling. Identifiers longer than
	    /// that are cut off.
	    /// </summary>
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
	    public string MESSAGE_CODE = string.Empty; ///< トレンジャクションID / なし

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COPYRIGHT; ///< 著作権種別 / 必須 / 0のとき著作権情報未付与

	    /// <summary>
	    /// This is 256 characters, wider than the 64-character start and end transaction fields
	    /// above.
	    /// </summary>
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
	    public string HINT_PRE_TRANJACTION_ID = string.Empty; ///< 前回（中継時）のトランザクションID / 条件あり

        [MarshalAs(UnmanagedType.I4)]
        public int HINT_SHARE_FILE_LEVEL; ///< 共有機密レベル / 条件あり / 1:社外秘 2:社内限り 3:部内秘 4:部課限り

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string FILE_RUN_PROC = string.Empty; ///< ファイルを開くアプリケーション / なし

        [MarshalAs(UnmanagedType.I4)]
	    public int USER_UAC_LEVEL; ///< ログインユーザのユーザアカウン制御管理者実効レベル / なし

    }
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_C1
    {
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
	    public string EDW_ID = string.Empty; ///< WALLNET COMMON / 必須 / EDWID

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32 +32 )*10)]
	    public string USER_COPYRIGHT_AU_ID = string.Empty; ///< ファイル著作者 / 必須 / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty; ///< ファイル著作者 / 必須 / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_COPYRIGHT_COMPANY_CODE = string.Empty; ///< ファイル著作者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty; ///< ファイル著作者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_COPYRIGHT_DP_CD = string.Empty; ///< ファイル著作者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty; ///< ファイル著作者 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_LOGIN_AU_ID = string.Empty; ///< ログイン者 / 必須 / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_LOGIN_AU_NAME = string.Empty; ///< ログイン者 / 必須 / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_LOGIN_COMPANY_CODE = string.Empty; ///< ログイン者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_LOGIN_CO_COMPANY = string.Empty; ///< ログイン者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_LOGIN_DP_CD = string.Empty; ///< ログイン者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_LOGIN_DP_NAME = string.Empty; ///< ログイン者 / 条件あり / 部門名称

		/*WALLNET COMMON*/
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
	    public string MESSAGE_CODE = string.Empty; ///< トレンジャクションID / なし

		/*WALLNET COMMON*/
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	    public string MESSAGE_DATE = string.Empty; ///< 認証種アタックメッセージ送信時刻 / なし

        /// <summary>
        /// In this layout CODE_KIND comes before FILE_ACT, and FILE_NAME is always last.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
	    public int CODE_KIND; ///< 承認区分 / 条件あり

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT; ///< 各アクセス可否属性 / なし

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty; ///< ファイル名 / 必須

    }
    /// <summary>
    /// Has the same leading blocks as lorrebexMsgRegExp_C1, then adds FILE_COMMEND before FILE_ACT.
    /// C1 and C2 differ in size, so the receiver must know which one is coming.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_C2
    {
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
	    public string EDW_ID = string.Empty; ///< WALLNET COMMON / 必須 / EDWID

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32 +32 )*10)]
	    public string USER_COPYRIGHT_AU_ID = string.Empty; ///< ファイル著作者 / 必須 / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty; ///< ファイル著作者 / 必須 / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_COPYRIGHT_COMPANY_CODE = string.Empty; ///< ファイル著作者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty; ///< ファイル著作者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_COPYRIGHT_DP_CD = string.Empty; ///< ファイル著作者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty; ///< ファイル著作者 / 条件あり / 部門名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (32+32)*10)]
	    public string USER_LOGIN_AU_ID = string.Empty; ///< ログイン者 / 必須 / WALLNETユーザ名

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_LOGIN_AU_NAME = string.Empty; ///< ログイン者 / 必須 / WALLNETユーザ名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_LOGIN_COMPANY_CODE = string.Empty; ///< ログイン者 / 条件あり / 会社コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_LOGIN_CO_COMPANY = string.Empty; ///< ログイン者 / 条件あり / 会社名称

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	    public string USER_LOGIN_DP_CD = string.Empty; ///< ログイン者 / 条件あり / 部課コード

	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (64+192)*2)]
        public string USER_LOGIN_DP_NAME = string.Empty; ///< ログイン者 / 条件あり / 部門名称

		/*WALLNET COMMON*/
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
	    public string MESSAGE_CODE = string.Empty; ///< トレンジャクションID / なし

		/*WALLNET COMMON*/
	    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	    public string MESSAGE_DATE = string.Empty; ///< 認証種アタックメッセージ送信時刻 / なし

        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND; ///< 承認区分 / 条件あり

        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COMMEND; ///< ファイル種別(0:WALLNET or 1:WALLNET FS) / 条件あり

        /// <summary>
        /// Here FILE_ACT is documented as the distribution decision result, which is not the
        /// meaning it has in the other two layouts.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT; ///< 配付配布判定結果 / 条件あり

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty; ///< ファイル名 / 必須

    }
}
