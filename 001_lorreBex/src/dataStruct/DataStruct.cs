/*
 * Declares seven marshalable classes, each describing one fixed-size ANSI record exchanged with
 * native memory. lorrebexMsgRegExp_U3, U4, U5, U6 and U9 share one 5808-byte layout. U7 and U8
 * insert a 2304-byte recipient block before the file fields, which makes them 8112 bytes. Every
 * class uses sequential layout with Pack = 1, so each field's offset is the running sum of the
 * earlier field sizes in declaration order, and reordering or resizing a field moves every field
 * after it. The classes share no code or state, so a layout change must be repeated in each copy.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct
{
    /// <summary>
    /// Marshals as one contiguous 5808-byte block: 128 for EDW_ID, two 2304-byte user blocks, 8 +
    /// 32 for the message strings, 4 for CODE_KIND, 1024 for FILE_NAME and 4 for FILE_ACT. Because
    /// it is a class with StructLayout, Marshal.StructureToPtr and PtrToStructure can copy it to
    /// and from unmanaged memory, and Marshal.SizeOf reports that total. [Serializable] affects
    /// only .NET serialization, not these bytes.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public class lorrebexMsgRegExp_U3
    {
        // ── UMsgOpen 区块 ──
        // 公司信息 (ByValTStr, ANSI)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;                    // 128 文件版本ID (EDWID)

        /// <summary>
        /// The creator block starts at offset 128, right after EDW_ID. Pack = 1 leaves no gaps, so
        /// its six strings take 640 + 512 + 64 + 512 + 64 + 512 = 2304 bytes and end at 2432.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;      // 640 创建者用户名ID
        /// <summary>
        /// This buffer is 64 * 8 = 512 bytes at offset 768. A ByValTStr buffer keeps room for its
        /// terminating null, so at most 511 bytes of ANSI text survive marshaling, and a longer
        /// value is cut off.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;    // 512 创建者姓名
        /// <summary>
        /// 32 * 2 = 64 bytes at offset 1280. Characters that need several bytes in the ANSI code
        /// page use that many bytes of this buffer, so fewer of them fit than the count suggests.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty; // 64 创建者公司社员权编码
        /// <summary>
        /// Runs from 1344 to 1856.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty; // 512 创建者公司名
        /// <summary>
        /// This 64-byte code sits at 1856. The updater block below repeats the creator block's
        /// sizes in the same order, so both blocks are 2304 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;      // 64 创建者主分配部门社员权编码
        /// <summary>
        /// The last creator field, from 1920 to 2432.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;    // 512 创建者部门组织名
        /// <summary>
        /// The updater block begins at 2432, mirrors the creator block's six sizes and ends at
        /// 4736.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;          // 640 更新者用户名ID
        /// <summary>
        /// 512 bytes at 3072.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_AU_NAME = string.Empty;        // 512 更新者姓名
        /// <summary>
        /// 64 bytes at 3584.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_COMPANY_CODE = string.Empty;   // 64 更新者公司社员权编码
        /// <summary>
        /// 512 bytes at 3648.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;     // 512 更新者公司名
        /// <summary>
        /// 64 bytes at 4160.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_DP_CD = string.Empty;          // 64 更新者主分配部门社员权编码
        /// <summary>
        /// Ends the updater block at 4224 + 512 = 4736, which is where MESSAGE_CODE begins.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_DP_NAME = string.Empty;        // 512 更新者部门组织名
        // 电文公共属性
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4 * 2)]
        public string MESSAGE_CODE = string.Empty;              // 8 电文识别标志
        /// <summary>
        /// MESSAGE_CODE above fills 4736 to 4744 (4 * 2 = 8 bytes), and this 16 * 2 = 32-byte
        /// string follows at 4744. The field takes whatever text the caller supplies, and no date
        /// type or format is enforced here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16 * 2)]
        public string MESSAGE_DATE = string.Empty;              // 32 电文发送日期
        /// <summary>
        /// Marshals as a 4-byte signed integer at offset 4776. Pack = 1 would allow an unaligned
        /// int, but the sizes before it sum to a multiple of 4, so it lands aligned anyway.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;                                   // 文书类型
        // 文件信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;                 // 1024 文件路径
        /// <summary>
        /// FILE_NAME spans 4780 to 5804, so this final int sits at 5804 and brings the record to
        /// 5808 bytes. The _U4, _U5 and _U6 classes hold FILE_ACT at the same offset, and _U9 holds
        /// FILE_COMMEND there.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;                                    // 文件操作种类
    }

    /// <summary>
    /// Byte-for-byte the same 5808-byte layout as lorrebexMsgRegExp_U3, but a separate type. A
    /// change to one class does not carry over to the others. The native side sees only the layout,
    /// never which of these classes filled it.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public class lorrebexMsgRegExp_U4
    {
        // ── UMsgOpen 区块 — same structure as U3 ──
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;                    // 128 文件版本ID (EDWID)

        /// <summary>
        /// Offsets match lorrebexMsgRegExp_U3 field for field: the ID occupies 0 to 128 and the
        /// creator strings run from 128 to 2432.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;      // 640 创建者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;    // 512 创建者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty; // 64 创建者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty; // 512 创建者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;      // 64 创建者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;    // 512 创建者部门组织名
        /// <summary>
        /// The updater strings start at 2432 here too. A size typed differently from U3 would shift
        /// every later offset without any compile-time error.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;          // 640 更新者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_AU_NAME = string.Empty;        // 512 更新者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_COMPANY_CODE = string.Empty;   // 64 更新者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;     // 512 更新者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_DP_CD = string.Empty;          // 64 更新者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_DP_NAME = string.Empty;        // 512 更新者部门组织名
        // 电文公共属性
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4 * 2)]
        public string MESSAGE_CODE = string.Empty;              // 8 电文识别标志
        /// <summary>
        /// Under LayoutKind.Sequential, declared order is the marshaled order. Swapping
        /// MESSAGE_CODE and MESSAGE_DATE would move 32 bytes and put this class out of step with
        /// lorrebexMsgRegExp_U3.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16 * 2)]
        public string MESSAGE_DATE = string.Empty;              // 32 电文发送日期
        /// <summary>
        /// An int field left unset stays 0, so the record carries 0 at offset 4776 unless the
        /// caller assigns a value.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;                                   // 文书类型
        // 文件信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;                 // 1024 文件路径
        /// <summary>
        /// FILE_ACT fills the last four bytes, 5804 to 5808.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;                                    // 文件操作种类
    }
    /// <summary>
    /// Same 5808-byte layout as lorrebexMsgRegExp_U3. This copy has to be kept in step with the
    /// others by hand.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public class lorrebexMsgRegExp_U5
    {
        // ── UMsgOpen 区块 — same structure as U3 ──
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;                    // 128 文件版本ID (EDWID)
        /// <summary>
        /// The field initializers set every string to empty. An instance created with new and only
        /// partly filled therefore still marshals each unset buffer as a zero-length string.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;      // 640 创建者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;    // 512 创建者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty; // 64 创建者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty; // 512 创建者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;      // 64 创建者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;    // 512 创建者部门组织名
        /// <summary>
        /// The updater block at 2432 to 4736, sized as in lorrebexMsgRegExp_U3.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;          // 640 更新者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_AU_NAME = string.Empty;        // 512 更新者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_COMPANY_CODE = string.Empty;   // 64 更新者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;     // 512 更新者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_DP_CD = string.Empty;          // 64 更新者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_DP_NAME = string.Empty;        // 512 更新者部门组织名
        // 电文公共属性
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4 * 2)]
        public string MESSAGE_CODE = string.Empty;              // 8 电文识别标志
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16 * 2)]
        public string MESSAGE_DATE = string.Empty;              // 32 电文发送日期
        /// <summary>
        /// CODE_KIND at 4776, the same offset as in the other 5808-byte classes.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;                                   // 文书类型
        // 文件信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;                 // 1024 文件路径
        /// <summary>
        /// The closing int at 5804.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;                                    // 文件操作种类
    }

    /// <summary>
    /// Same 5808-byte layout as lorrebexMsgRegExp_U3. This copy has to be kept in step with the
    /// others by hand.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public class lorrebexMsgRegExp_U6
    {
        // ── UMsgOpen 区块 — same structure as U3 ──
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;                    // 128 文件版本ID (EDWID)
        /// <summary>
        /// Same offsets as lorrebexMsgRegExp_U3: the creator block fills 128 to 2432.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;      // 640 创建者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;    // 512 创建者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty; // 64 创建者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty; // 512 创建者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;      // 64 创建者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;    // 512 创建者部门组织名
        /// <summary>
        /// The updater block, 2432 to 4736.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;          // 640 更新者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_AU_NAME = string.Empty;        // 512 更新者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_COMPANY_CODE = string.Empty;   // 64 更新者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;     // 512 更新者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_DP_CD = string.Empty;          // 64 更新者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_DP_NAME = string.Empty;        // 512 更新者部门组织名
        // 电文公共属性
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4 * 2)]
        public string MESSAGE_CODE = string.Empty;              // 8 电文识别标志
        /// <summary>
        /// MESSAGE_DATE at 4744, 32 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16 * 2)]
        public string MESSAGE_DATE = string.Empty;              // 32 电文发送日期
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;                                   // 文书类型
        // 文件信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;                 // 1024 文件路径
        /// <summary>
        /// The last four bytes, 5804 to 5808.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_ACT;                                    // 文件操作种类
    }

    /// <summary>
    /// Keeps the common 4780-byte prefix (EDW_ID, the creator and updater blocks, the message
    /// strings and CODE_KIND) and adds a 2304-byte recipient block, then FILE_NAME and
    /// FILE_COMMEND, for 4780 + 2304 + 1024 + 4 = 8112 bytes. Because the recipient block comes
    /// before FILE_NAME, the file fields sit at 7084 and 8108 rather than at 4780 and 5804. The two
    /// layouts therefore cannot stand in for each other.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public class lorrebexMsgRegExp_U7
    {
        // ── UMsgOpen 区块 — same structure as U3 ──
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;                    // 128 文件版本ID (EDWID)
        /// <summary>
        /// The creator block, 128 to 2432, as in lorrebexMsgRegExp_U3.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;      // 640 创建者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;    // 512 创建者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty; // 64 创建者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty; // 512 创建者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;      // 64 创建者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;    // 512 创建者部门组织名
        /// <summary>
        /// The updater block, 2432 to 4736.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;          // 640 更新者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_AU_NAME = string.Empty;        // 512 更新者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_COMPANY_CODE = string.Empty;   // 64 更新者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;     // 512 更新者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_DP_CD = string.Empty;          // 64 更新者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_DP_NAME = string.Empty;        // 512 更新者部门组织名
        // 电文公共属性
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4 * 2)]
        public string MESSAGE_CODE = string.Empty;              // 8 电文识别标志
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16 * 2)]
        public string MESSAGE_DATE = string.Empty;              // 32 电文发送日期
        /// <summary>
        /// CODE_KIND stays at 4776, so the first 4780 bytes read the same as in
        /// lorrebexMsgRegExp_U3 and only the tail differs.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;                                   // 文书类型

        // ── UMsgSend 区块 ──
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_TO_AU_ID = string.Empty;             // 640 送付对象用户名ID
        /// <summary>
        /// USER_TO_AU_ID above starts at 4780. This name follows at 5420, in the same size order as
        /// the creator and updater blocks.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_TO_AU_NAME = string.Empty;           // 512 送付对象姓名
        /// <summary>
        /// 64 bytes at 5932.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_TO_COMPANY_CODE = string.Empty;      // 64 送付对象公司社员权编码
        /// <summary>
        /// 512 bytes at 5996.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_TO_CO_COMPANY = string.Empty;        // 512 送付对象公司名
        /// <summary>
        /// 64 bytes at 6508.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_TO_DP_CD = string.Empty;             // 64 送付对象主分配部门社员权编码
        /// <summary>
        /// Runs from 6572 to 7084 and closes the 2304-byte recipient block.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_TO_DP_NAME = string.Empty;           // 512 送付对象部门组织名
        // 文件信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;                 // 1024 文件路径
        /// <summary>
        /// FILE_NAME covers 7084 to 8108, so this int occupies the last four bytes, 8108 to 8112.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COMMEND;                                // 文件操作种类
    }

    /// <summary>
    /// Same 8112-byte layout as lorrebexMsgRegExp_U7, recipient block included. Keep the two in step
    /// by hand.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public class lorrebexMsgRegExp_U8
    {
        // ── UMsgOpen 区块 — same structure as U3 ──
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;                    // 128 文件版本ID (EDWID)
        /// <summary>
        /// The prefix is identical to lorrebexMsgRegExp_U7: creator strings from 128 to 2432.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;      // 640 创建者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;    // 512 创建者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty; // 64 创建者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty; // 512 创建者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;      // 64 创建者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;    // 512 创建者部门组织名
        /// <summary>
        /// The updater block, 2432 to 4736.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;          // 640 更新者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_AU_NAME = string.Empty;        // 512 更新者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_COMPANY_CODE = string.Empty;   // 64 更新者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;     // 512 更新者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_DP_CD = string.Empty;          // 64 更新者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_DP_NAME = string.Empty;        // 512 更新者部门组织名
        // 电文公共属性
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4 * 2)]
        public string MESSAGE_CODE = string.Empty;              // 8 电文识别标志
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16 * 2)]
        public string MESSAGE_DATE = string.Empty;              // 32 电文发送日期
        /// <summary>
        /// CODE_KIND at 4776, followed directly by the recipient block at 4780.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;                                   // 文书类型

        // ── UMsgSend 区块 ──
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_TO_AU_ID = string.Empty;             // 640 送付对象用户名ID
        /// <summary>
        /// The recipient block is laid out as in lorrebexMsgRegExp_U7. Adding or resizing a field
        /// here without the same change there would make their 8112-byte records disagree.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_TO_AU_NAME = string.Empty;           // 512 送付对象姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_TO_COMPANY_CODE = string.Empty;      // 64 送付对象公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_TO_CO_COMPANY = string.Empty;        // 512 送付对象公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_TO_DP_CD = string.Empty;             // 64 送付对象主分配部门社员权编码
        /// <summary>
        /// The last recipient field, 6572 to 7084, after which FILE_NAME begins.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_TO_DP_NAME = string.Empty;           // 512 送付对象部门组织名
        // 文件信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;                 // 1024 文件路径
        /// <summary>
        /// This int sits at 8108, as in lorrebexMsgRegExp_U7.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COMMEND;                                // 文件操作种类
    }

    /// <summary>
    /// Same 5808-byte layout as lorrebexMsgRegExp_U3, with the final int at 5804 named FILE_COMMEND
    /// instead of FILE_ACT. Field names never reach the marshaled bytes, so the different name
    /// changes nothing in memory. There is no recipient block, so despite sharing FILE_COMMEND with
    /// lorrebexMsgRegExp_U7, its FILE_NAME sits at 4780, not 7084.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public class lorrebexMsgRegExp_U9
    {
        // ── UMsgOpen 区块 — same structure as U3 ──
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string EDW_ID = string.Empty;                    // 128 文件版本ID (EDWID)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_COPYRIGHT_AU_ID = string.Empty;      // 640 创建者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_AU_NAME = string.Empty;    // 512 创建者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_COMPANY_CODE = string.Empty; // 64 创建者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_CO_COMPANY = string.Empty; // 512 创建者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_COPYRIGHT_DP_CD = string.Empty;      // 64 创建者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_COPYRIGHT_DP_NAME = string.Empty;    // 512 创建者部门组织名
        /// <summary>
        /// The updater block at 2432, unchanged from U3.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 640)]
        public string USER_LOGIN_AU_ID = string.Empty;          // 640 更新者用户名ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_AU_NAME = string.Empty;        // 512 更新者姓名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_COMPANY_CODE = string.Empty;   // 64 更新者公司社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_CO_COMPANY = string.Empty;     // 512 更新者公司名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 * 2)]
        public string USER_LOGIN_DP_CD = string.Empty;          // 64 更新者主分配部门社员权编码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 * 8)]
        public string USER_LOGIN_DP_NAME = string.Empty;        // 512 更新者部门组织名
        // 电文公共属性
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4 * 2)]
        public string MESSAGE_CODE = string.Empty;              // 8 电文识别标志
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16 * 2)]
        public string MESSAGE_DATE = string.Empty;              // 32 电文发送日期
        /// <summary>
        /// A 4-byte int at 4776.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int CODE_KIND;                                   // 文书类型
        // 文件信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FILE_NAME = string.Empty;                 // 1024 文件路径
        /// <summary>
        /// Four bytes at 5804, ending the record at 5808.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int FILE_COMMEND;                                // 文件操作种类
    }
}
