namespace lorreBex.dataStruct
{
    /// <summary>
    /// One file to send (or recall or export) for one recipient, queued in-process to
    /// asyncSendClient, which turns it into an lrTransCallbackData request.
    /// </summary>
    public class lrUploadTransData
    {
        public string recvUserName = string.Empty;
        public string fileNameCode = string.Empty;
        public string fileName = string.Empty;
        public string AgentsendVersion = string.Empty;
    }
}
