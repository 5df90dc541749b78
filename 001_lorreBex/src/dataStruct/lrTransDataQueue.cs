/*
 * Groups a file type number, two lrTransData records, a command and two file paths into one plain
 * object that has no marshalling attributes.
 */
namespace lorreBex.dataStruct 
{
    public class lrTransDataQueue
    {
        public int fileType;
        public lrTransData lrTransData;
        public lrTransData lrJsonData;
        public string cmd = string.Empty;

        public string fileFullPath = string.Empty;
        public string jsonFullPath = string.Empty;
    }
}
