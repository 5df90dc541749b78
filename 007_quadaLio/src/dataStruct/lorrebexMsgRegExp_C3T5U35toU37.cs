namespace quadaLio.dataStruct
{
    /// <summary>
    /// Message classes of the action codes c03, t05, u35, u36 and u37. raiManageTool fills them only
    /// by a JSON copy of lorrebexMsgRegExp, so each carries the common fields unchanged.
    /// </summary>
    public class lorrebexMsgRegExp_C3 : lorrebexMsgRegExp { }

    public class lorrebexMsgRegExp_T5 : lorrebexMsgRegExp { }

    public class lorrebexMsgRegExp_U35 : lorrebexMsgRegExp { }

    public class lorrebexMsgRegExp_U36 : lorrebexMsgRegExp { }

    public class lorrebexMsgRegExp_U37 : lorrebexMsgRegExp { }
}
