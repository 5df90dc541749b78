using System.Runtime.InteropServices;

namespace quadaLio.dataStruct
{
    // [結果連携登録]メッセージ
    // 謄本の場合は、連携先の申込アカウントに応じて、結果連携登録、結果連携送信登録の何れか一方のメッセージで受ける。
    [System.Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class lorrebexMsgRegExp_U8
    {

        // 001 EDW ID
        // 128 EDW_ID () (128)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;

        // 002 ユーザID（著作権者）
        // 640 USER_COPYRIGHT_AU_ID ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;

        // 003 ユーザ名（著作権者）
        // 512 USER_COPYRIGHT_AU_NAME ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;

        // 004 会社コード（著作権者）
        // 64 USER_COPYRIGHT_COMPANY_CODE ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty;

        // 005 会社名（著作権者）
        // 512 USER_COPYRIGHT_CO_COMPANY ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty;

        // 006 部署コード（著作権者）
        // 64 USER_COPYRIGHT_DP_CD ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;

        // 007 部署名（著作権者）
        // 512 USER_COPYRIGHT_DP_NAME ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;

        // 008 ユーザID（ログイン利用者）
        // 640 USER_LOGIN_AU_ID ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;

        // 009 ユーザ名（ログイン利用者）
        // 512 USER_LOGIN_AU_NAME ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_AU_NAME = string.Empty;

        // 010 会社コード（ログイン利用者）
        // 64 USER_LOGIN_COMPANY_CODE ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_LOGIN_COMPANY_CODE = string.Empty;

        // 011 会社名（ログイン利用者）
        // 512 USER_LOGIN_CO_COMPANY ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;

        // 012 部署コード（ログイン利用者）
        // 64 USER_LOGIN_DP_CD ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_LOGIN_DP_CD = string.Empty;

        // 013 部署名（ログイン利用者）
        // 512 USER_LOGIN_DP_NAME ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_LOGIN_DP_NAME = string.Empty;

        // 014 メッセージ種別
        // 8 MESSAGE_CODE ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string MESSAGE_CODE = string.Empty;

        // 015 メッセージ生成日時
        // 32 MESSAGE_DATE ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string MESSAGE_DATE = string.Empty;

        // 016 謄抄本区分[0:謄本, 1:抄本]
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;

        // 017 送信先ユーザID
        // 640 USER_TO_AU_ID ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_TO_AU_ID = string.Empty;

        // 018 送信先ユーザ名
        // 512 USER_TO_AU_NAME ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_TO_AU_NAME = string.Empty;

        // 019 送信先会社コード
        // 64 USER_TO_COMPANY_CODE ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_TO_COMPANY_CODE = string.Empty;

        // 020 送信先会社名
        // 512 USER_TO_CO_COMPANY ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_TO_CO_COMPANY = string.Empty;

        // 021 送信先部署コード
        // 64 USER_TO_DP_CD ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string USER_TO_DP_CD = string.Empty;

        // 022 送信先部署名
        // 512 USER_TO_DP_NAME ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string USER_TO_DP_NAME = string.Empty;

        // 023 ファイルパス
        // 1024 FILE_NAME ()
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;

        // 024 [送信処理][0:未送信, 1:送信済み]
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COMMEND;
    }
}
