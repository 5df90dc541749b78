namespace evleLor.dataStruct
{
    #region blockチェーン関連
    #region block情報
    /// <summary>
    /// block情報
    /// </summary>
    static class blockRaiStruct_info
    {
        /// <summary>著作権情報サイズ</summary>
        public const int copyrightInfo_length = 640;
        /// <summary>著作権情報ハッシュサイズ</summary>
        public const int copyrightHash_length = 64;
        /// <summary>著作者のEDWC ID</summary>
        public const int edwid_length = 64;
        /// <summary>管理下ファイルサイズ</summary>
        public const int dataSize_length = 8;
        /// <summary>ファイル名</summary>
        public const int dataName_length = 1024;
        /// <summary>ファイルハッシュ</summary>
        public const int dataHash_length = 64;
        /// <summary>ファイル名ハッシュ</summary>
        public const int dataNameCode_length = 64;
        /// <summary>ファイルハッシュハッシュ</summary>
        public const int headerHash_length = 8;
        /// <summary>nonce</summary>
        public const int nonce_length = 8;
        /// <summary>レベル</summary>
        public const int level_length = 8;
        /// <summary>ブロック生成者の公開鍵</summary>
        public const int broadcastkey_length = 128;
        /// <summary>copyrightPermssの総数値</summary>
        public const int copyrightAuthSize_length = 8;
        /// <summary>ブロックリンクサイズ</summary>
        public const int blockHistorySize_length = 8;
        /// <summary>ブロックハッシュ</summary>
        public const int blockHash_length = 64;
    }
    #endregion
    #endregion
}
