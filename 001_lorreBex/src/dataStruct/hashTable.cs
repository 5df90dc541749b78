namespace lorreBex.dataStruct {
    /// <summary>
    /// blockRaiStruct_info: 블록체인 데이터 구조의 각 필드의 크기(바이트 단위)를 정의하는 상수입니다.
    /// 각 필드는 저작권 정보, 데이터 크기, 해시, 레벨 정보 등을 포함하며, 블록의 구조적 무결성을 유지합니다.
    /// </summary>
    internal static class blockRaiStruct_info {
        // 저작권 정보가 저장되는 공간의 크기.
        public const int copyrightInfo_length = 640;

        public const int copyrightHash_length = 64;

        // 소유자 ID의 크기.
        public const int edwid_length = 64;

        // 파일 크기가 저장되는 공간의 크기.
        public const int dataSize_length = 8;

        // 파일 이름의 크기.
        public const int dataName_length = 1024;

        // 파일 해시값의 크기.
        public const int dataHash_length = 64;

        // 파일 이름 코드의 크기.
        public const int dataNameCode_length = 64;

        // 블록의 헤더 해시값의 크기.
        public const int headerHash_length = 8;

        // nonce 값의 크기.
        public const int nonce_length = 8;

        // 레벨 정보의 크기.
        public const int level_length = 8;

        // 브로드캐스트 키의 크기.
        public const int broadcastkey_length = 128;

        public const int copyrightAuthSize_length = 8;

        /// <summary>
        /// Byte size of the block history size field, also 8 bytes. Changing any length here
        /// changes the byte layout of the block structure these constants describe.
        /// </summary>
        public const int blockHistorySize_length = 8;

        /// <summary>
        /// Byte size of the block hash field, 64 bytes. Note that the header hash field above is
        /// only 8 bytes.
        /// </summary>
        public const int blockHash_length = 64;
    }

    /// <summary>
    /// loServSignal: 클라이언트-서버 통신 과정에서 사용하는 신호 값(바이트 타입).
    /// </summary>
    public enum loServSignal : byte {
        // 로그인 요청
        login = 0x01,
        // 회원가입 요청
        register = 0x02,
        // 파일 크기와 파일 이름 코드 입력 요청
        fileInput = 0x03,
        // 파일 데이터 업로드 요청
        fileUpload = 0x04,
        // 파일 다운로드 요청
        fileDownload = 0x05,
        // 파일 재다운로드 요청
        reFileDownload = 0x06,
        // 회수 파일 재다운로드 요청
        reFileRecallDownload = 0x07,
        // ledgerUpload 요청 신호 값
        ledgerUpload = 0x08,
        // ledgerDownload 요청 신호 값
        ledgerDownload = 0x09,
        // lastLedgerUpload 요청 신호 값
        lastLedgerUpload = 0x0A,
        // fileRemove 요청 신호 값
        fileRemove = 0x0B,
        // fileRemoveCall 요청 신호 값
        fileRemoveCall = 0x0C,
        // logOut 요청 신호 값
        logOut = 0x0D,
        // exportFile 요청 신호 값
        exportFile = 0x0E,
        // exportFileDownload 요청 신호 값
        exportFileDownload = 0x0F,
        // 설정 동기화 요청 신호 값
        confSynchronization = 0x10,
        // 비밀번호 변경 요청 신호 값
        userPasswordChange = 0x11,
        // 단일 블록 다운로드 요청 신호 값
        ledgerDownloadOne = 0x12,
        // 파일 회수 정보 삽입 요청 신호 값
        fileRecallMsg = 0x13,
        // 파일 회수 정보 업로드 요청 신호 값
        fileRecallUpload = 0x14,
        // 파일 제작자 정보 삽입 요청 신호 값
        fileInputInfo = 0x15,
        // 파일 정보 작성을 생략하고 파일을 업로드하는 요청.
        fileUploadDirect = 0x16
    }
}
