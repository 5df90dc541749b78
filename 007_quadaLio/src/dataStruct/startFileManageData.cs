/*
 * Carries Pid, fileName, fileNameCode and a long readOnly, each starting at 0 or empty.
 */
namespace quadaLio.dataStruct
{
    internal class startFileManageData
    {
        public int Pid = 0;
        public string fileName = string.Empty;
        public string fileNameCode = string.Empty;
        public long readOnly = 0;
    }
}
