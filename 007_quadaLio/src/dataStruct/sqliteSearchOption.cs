namespace quadaLio.dataStruct
{
    /// <summary>
    /// tbSqlStruct.searchOption values beyond the common 1 (= filter by the given fields).
    /// FI_DI_IDX_FILENAME: updateFI_SERVER_REGISTER also moves the file to FI_DI_IDX.
    /// </summary>
    static class sqliteSearchOption
    {
        public const int FI_DI_IDX_FILENAME = 2;
    }
}
