using System;
using System.Windows.Forms;

namespace lorreBex.tool {
    /// <summary>
    /// nodeInteractType: 노드 인터랙션 타입 정의
    /// </summary>
    [Flags]
    public enum NodeInteractType : uint {
        // 노드 상호 작용 타입 없음
        None = 0,

        // 노드 요소 활성화
        Element = 1u << 0,

        // 세트 형태 활성화
        Set = 1u << 1,

        // 즐겨찾기 활성화
        IFavorite = 1u << 2,

        // 전송 기능 활성화
        ISend = 1u << 3,

        // 수신 기능 활성화
        IReceive = 1u << 4
    }

    /// <summary>
    /// nodeViewType: 사용자 또는 컨텍스트 형태 정의
    /// </summary>
    public enum NodeViewType : uint {
        // 표시 형태 없음
        None = 0,

        // 일반 사용자 정보 표시 형태
        Contact = 1,

        // 상호작용 사용자 정보 표시 형태
        InteractContact = 2,

        // 시험 표시 형태
        Test = 1024
    }
}
