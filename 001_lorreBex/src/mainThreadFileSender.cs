using System;
using lorreBex.tool;

namespace lorreBex {
    /// <summary>
    /// Signature for button click events raised by user controls. The event data travels in
    /// UserControlBtnClickEventArgs.
    /// </summary>
    public delegate void UserControlBtnClickEventHandler(object sender, UserControlBtnClickEventArgs e);

    public delegate void updateMainViewHandler();

    /// <summary>
    /// The handler receives a file name and its file name code as two separate strings.
    /// </summary>
    public delegate void uploadFileHandler(string _filename, string _filenamecode);
}

namespace lorreBex.tool {
    /// <summary>
    /// directoryNodeInteractType: 디렉토리 노드 상호작용 유형을 정의하는 플래그
    /// </summary>
    [Flags]
    public enum directoryNodeInteractType : uint {
        None = 0,         // 상호작용 없음
        /// <summary>
        /// Values are single bits, so several interactions can be combined with bitwise OR.
        /// </summary>
        Element = 1u << 0,   // 요소 상호작용
        Set = 1u << 1,   // 세트 상호작용
        IFavorite = 1u << 2,   // 즐겨찾기 상호작용
        ISend = 1u << 3,   // 전송 가능 여부
        IReceive = 1u << 4,   // 수신 가능 여부
    }

    /// <summary>
    /// directoryNodeViewType: 디렉토리 노드의 전체 표시 형태를 정의
    /// </summary>
    public enum directoryNodeViewType : uint {
        /// <summary>
        /// Values are sequential rather than bits, so only one view mode applies at a time.
        /// </summary>
        None = 0,                  // 출력 없음
        File = 1,                  // 파일만 표시
        InteractFile = 2,          // 상호작용이 가능한 파일만 표시
        Folder = 3,                // 폴더만 표시
        FileAndFolder = 4,         // 파일과 폴더 모두 표시
        SelectFileAndFolder = 5,   // 선택된 항목에 대한 폴더 표시
        SearchFileAndFolder = 6,   // 검색한 항목에 대한 폴더 표시
        Test = 1024,               // 테스트 출력
    }

    /// <summary>
    /// directoryNodeType: 디렉토리 트리 노드의 유형을 정의
    /// </summary>
    public enum directoryNodeType : uint {
        /// <summary>
        /// Values are powers of two, but without the Flags attribute, combined values print as
        /// plain numbers.
        /// </summary>
        None = 0,     // 해당 사항 없음
        Drive = 1,    // 드라이브 노드
        Folder = 2,   // 폴더 노드
        File = 4,     // 파일 노드
    }
}
