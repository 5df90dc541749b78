using System.Net.Sockets;
using lorreBex.dataStruct;
using System.Text;
using Newtonsoft.Json;
using System;

namespace lorreBex.tool
{
    class smartContractTool
    {
        public COPYRIGHTAUTH smartContactLoader(string _fileNameCode)
        {
            COPYRIGHTAUTH cc = new COPYRIGHTAUTH();
            try
            {
                // The using blocks close the connection when the exchange ends, returns early or
                // throws.
                using (TcpClient sendClient = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream networkStream = sendClient.GetStream())
                {
                    byte[] m_cmdStruct_byte = structConvertTool.StructToByte(new ipcStruct { appPropertyData = Program.g_appPropertyData, cmd = "smartContactLoad" });
                    networkStream.Write(m_cmdStruct_byte, 0, m_cmdStruct_byte.Length);
                    int nbytes = 0;
                    byte[] buffer = new byte[1024];
                    // A single Read of up to 1024 bytes must hold exactly ready. The comparison is
                    // case-sensitive, so extra bytes or a reply split across reads end the call
                    // with the empty result.
                    nbytes = networkStream.Read(buffer, 0, buffer.Length);
                    string msg = Encoding.UTF8.GetString(buffer, 0, nbytes);
                    Program.g_lorreBexLogger.WriteLine("[getCopyright] readystring : " + msg);
                    if (msg.Equals("ready") == false)
                    {
                        return cc;
                    }

                    m_cmdStruct_byte = structConvertTool.StructToByte(new ipcStruct { FI_FILENAMECODE = _fileNameCode });
                    networkStream.Write(m_cmdStruct_byte, 0, m_cmdStruct_byte.Length);
                    nbytes = 0;
                    buffer = new byte[1024];
                    nbytes = networkStream.Read(buffer, 0, buffer.Length);
                    // The reply is decimal text giving the body length in bytes, for example 1532.
                    // Non-numeric text makes Convert.ToInt32 throw, and the catch turns that into
                    // the empty result.
                    int tmp_jsonSize = Convert.ToInt32(Encoding.UTF8.GetString(buffer, 0, nbytes));
                    Program.g_lorreBexLogger.WriteLine("[getCopyright] tmp_jsonSize : " + tmp_jsonSize);

                    if (tmp_jsonSize == 0)
                    {
                        return cc;
                    }
                    m_cmdStruct_byte = new byte[1024];
                    // This ready tells the peer to send the body; it replaces the 1024-byte array
                    // allocated just before.
                    m_cmdStruct_byte = Encoding.UTF8.GetBytes("ready");
                    networkStream.Write(m_cmdStruct_byte, 0, m_cmdStruct_byte.Length);

                    nbytes = 0;
                    // The buffer is sized to the announced length. Reads repeat until it is
                    // filled or the stream ends, and the parse below only sees what arrived.
                    buffer = new byte[tmp_jsonSize];
                    int offset = 0;
                    while (offset < buffer.Length)
                    {
                        nbytes = networkStream.Read(buffer, offset, buffer.Length - offset);
                        if (nbytes == 0)
                        {
                            break;
                        }
                        offset += nbytes;
                    }
                    string tmp_jsonString = Encoding.UTF8.GetString(buffer, 0, offset);
                    Program.g_lorreBexLogger.WriteLine("[getCopyright] jsonString : " + tmp_jsonString);

                    // The peer can send text starting with error in place of JSON, which returns
                    // the empty result.
                    if (tmp_jsonString.StartsWith("error"))
                    {
                        return cc;
                    }
                    cc = JsonConvert.DeserializeObject<lorreBex.dataStruct.COPYRIGHTAUTH>(tmp_jsonString);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[getCopyright] 실패 : " + ex.Message + ex.StackTrace);
            }
            return cc;
        }
        /// <summary>
        /// The steps are: command and ready check, file name code, one reply that is only logged,
        /// the byte count of the edited text, another logged reply, the text itself, and finally
        /// the last reply, which is returned as received.
        /// </summary>
        public string smartContactModify(string _fileNameCode , string editedCopyright)
        {
            string responseString = string.Empty;
            try
            {
                using (TcpClient sendClient = new TcpClient("127.0.0.1", 5117))
                using (NetworkStream networkStream = sendClient.GetStream())
                {
                    byte[] m_cmdStruct_byte = structConvertTool.StructToByte(new ipcStruct { appPropertyData= Program.g_appPropertyData, cmd = "smartContactModify" });
                    networkStream.Write(m_cmdStruct_byte, 0, m_cmdStruct_byte.Length);
                    int nbytes = 0;
                    byte[] buffer = new byte[1024];
                    nbytes = networkStream.Read(buffer, 0, buffer.Length);
                    string msg = Encoding.UTF8.GetString(buffer, 0, nbytes);
                    Program.g_lorreBexLogger.WriteLine("[smartContactModify] readystring : " + msg);
                    if (msg.Equals("ready") == false)
                    {
                        return "error";
                    }

                    m_cmdStruct_byte = structConvertTool.StructToByte(new ipcStruct { FI_FILENAMECODE = _fileNameCode });
                    networkStream.Write(m_cmdStruct_byte, 0, m_cmdStruct_byte.Length);

                    nbytes = 0;
                    buffer = new byte[1024];
                    // This reply is logged but not checked; the exchange goes on whatever it says.
                    nbytes = networkStream.Read(buffer, 0, buffer.Length);
                    msg = Encoding.UTF8.GetString(buffer, 0, nbytes);
                    Program.g_lorreBexLogger.WriteLine("[smartContactModify] giveMeCopyrightSize : " + msg);

                    m_cmdStruct_byte = new byte[1024];
                    // The announced size is the string's UTF-8 byte count. For example, "가나"
                    // announces 6, matching the 6 bytes sent.
                    m_cmdStruct_byte = Encoding.UTF8.GetBytes(Encoding.UTF8.GetByteCount(editedCopyright).ToString());
                    networkStream.Write(m_cmdStruct_byte, 0, m_cmdStruct_byte.Length);

                    nbytes = 0;
                    buffer = new byte[1024];
                    nbytes = networkStream.Read(buffer, 0, buffer.Length);
                    msg = Encoding.UTF8.GetString(buffer, 0, nbytes);
                    Program.g_lorreBexLogger.WriteLine("[smartContactModify] giveMeCopyright : " + msg);

                    m_cmdStruct_byte = new byte[editedCopyright.Length];
                    m_cmdStruct_byte = Encoding.UTF8.GetBytes(editedCopyright);
                    // Sends the UTF-8 bytes of the text, the same count announced above; the array
                    // of editedCopyright.Length is replaced by GetBytes.
                    networkStream.Write(m_cmdStruct_byte, 0, m_cmdStruct_byte.Length);

                    nbytes = 0;
                    buffer = new byte[1024];
                    nbytes = networkStream.Read(buffer, 0, buffer.Length);
                    msg = Encoding.UTF8.GetString(buffer, 0, nbytes);
                    // Up to 1024 bytes of the final reply are returned unparsed.
                    responseString = msg;
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[smartContactModify] 실패 : " + ex.Message + ex.StackTrace);
                // This is the same error string as a failed ready check, so a caller cannot tell
                // the two cases apart from the result.
                responseString = "error";
            }
            return responseString;
        }  

        /// <summary>
        /// The body is empty, so the call returns without doing anything; smartContactView is the
        /// same.
        /// </summary>
        public void smartContactSave(string _fileNameCode)
        {

        }
        public void smartContactView(string _fileNameCode)
        {
            
        }
        
    }
}
