namespace evleLor
{
    /// <summary>
    /// 処理状況コード
    /// </summary>
    public enum StateCode
    {
        /// <summary>未取得</summary>
        NONE = 1,

        /// <summary>開始</summary>
        STARTED = 2,

        /// <summary>終了</summary>
        ENDED = 3,

        /// <summary>処理中 (Program.Main marks the claimed row; quadaLio's queues count it as running)</summary>
        PROCESS = 2,

        /// <summary>処理済</summary>
        END = 3
    }
    /// <summary>
    /// タスクコード
    /// </summary>
    public enum TaskCode
    {
        /// <summary>ファイルダウンロード</summary>
        fileDownload = 11,

        /// <summary>ファイルアップロード</summary>
        fileUpload = 12,

        /// <summary>ファイルアップロード（直接送信）</summary>
        fileUploadDirect = 13,

        /// <summary>台帳ダウンロード(全件)</summary>
        ledgerDownload = 21,

        /// <summary>台帳アップロード</summary>
        ledgerUpload = 22,

        /// <summary>台帳アップロード（最終送信）</summary>
        lastledgerUpload = 23,

        /// <summary>呼出しファイルアップロード</summary>
        fileRecallUpload = 24,

        /// <summary>呼出しファイルダウンロード</summary>
        fileRecallDownload = 25,

        /// <summary>書出ファイルアップロード</summary>
        fileExportUpload = 26,

        /// <summary>書出ファイルダウンロード</summary>
        fileExportDownload = 27,

        /// <summary>台帳ダウンロード(1件)</summary>
        ledgerDownloadOne = 28,

        /// <summary>設定情報同期</summary>
        confSynchronization = 31,
    }
}
