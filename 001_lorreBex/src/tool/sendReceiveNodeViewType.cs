namespace lorreBex.tool {
    /// <summary>
    /// sendReceiveNodeViewType: 보낸 파일 처리 UI 유형
    /// </summary>
    public enum sendReceiveNodeViewType : uint {
        // 처리 없음
        None = 0x00,
        // 전송 대상 파일
        sendFile = 0x01,
        // 전송 대상 사용자
        sendFileUser = 0x02,
        // 수신 대상 파일
        receiveFile = 0x03,
        // 수신 대상 사용자
        receiveFileUser = 0x04,
        // 파일 추적 정보
        traceFile = 0x05,
        // 서명 정보 추적 정보
        CRTRACE = 0x06,
        // 시험 표시 형태
        Test = 0x400
    }
}
