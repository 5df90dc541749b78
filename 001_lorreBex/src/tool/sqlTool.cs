using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using lorreBex.dataStruct;

namespace lorreBex.tool
{
    /// <summary>
    /// Has no fields, and every method opens and closes its own TcpClient, so calls share no state
    /// through an instance.
    /// </summary>
    class sqlTool
    {
        // 데이터베이스에 쿼리 요청
        public List<tbSqlStruct> sendQuery(dataStruct.tbSqlStruct _tbSqlData, string searchKeyword = "")
        {            
            // Filled only once the whole payload loop has run; it is then handed to
            // deserializeData after the try block.
            string returnXmlStr = string.Empty;
            // Connection, write, read and size-parsing failures are logged and turned into a null
            // return. Deserialization runs after this try, so its exception reaches the caller
            // instead.
            try
            {                
                    // The constructor connects synchronously and throws a SocketException if
                    // nothing listens on the port; the catch below turns that into null.
                    TcpClient client = new TcpClient("127.0.0.1", 5117);
                    // 2. 커넥션 제어 메시지 전송
                    using (NetworkStream stream = client.GetStream())
                    {
                       // The first message carries only the command "query" and the application
                       // property data; the query itself follows only after the server answers
                       // "ready".
                       ipcStruct _filedata = new ipcStruct();
                        _filedata.appPropertyData = Program.g_appPropertyData;
                        _filedata.cmd = "query";

                        // StructToByte produces the wire form of the struct, and it is written in
                        // a single Write call.
                        byte[] buffer = dataStruct.structConvertTool.StructToByte(_filedata);
                        stream.Write(buffer, 0, buffer.Length);

                        int recvLen = 0;
                        buffer = new byte[1024];
                        // A single Read of up to 1024 bytes is taken as the whole reply. Equals is
                        // an exact, case-sensitive comparison, so extra bytes in the same read
                        // also fail the check.
                        recvLen = stream.Read(buffer, 0, buffer.Length);

                        string recvData = Encoding.UTF8.GetString(buffer, 0, recvLen);
                        if (!recvData.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("bas access " + recvData);
                            return null;
                        }

                        buffer = new byte[1024];
                        // The query struct is the second message. Its queryType decides whether
                        // the keyword steps below take place.
                        buffer = dataStruct.structConvertTool.StructToByte(_tbSqlData);
                        stream.Write(buffer, 0, buffer.Length);

                        // Only these two LIKE query types carry a keyword. It is sent in three
                        // steps, each gated by a "ready": the raw character count, the Base64
                        // length, then the Base64 text itself.
                        if (_tbSqlData.queryType == "searchTB_FILENAMEWhereLike" || _tbSqlData.queryType == "searchTB_DI_DIRNAMEWhereLike")
                        {
                            buffer = new byte[1024];
                            recvLen = stream.Read(buffer, 0, buffer.Length);

                            recvData = Encoding.UTF8.GetString(buffer, 0, recvLen);
                            if (!recvData.Equals("ready"))
                            {
                                Program.g_lorreBexLogger.WriteLine("bas access " + recvData);
                                return null;
                            }
                            // Counts UTF-16 characters of the raw keyword and sends them as
                            // decimal text. For example, "abc" sends "3", and an empty keyword
                            // sends "0".
                            string keywordLength = searchKeyword.Length.ToString();
                            buffer = Encoding.UTF8.GetBytes(keywordLength);
                            stream.Write(buffer, 0, buffer.Length);

                            Program.g_lorreBexLogger.WriteLine("[KeywordSize]:" + keywordLength);

                            buffer = new byte[1024];
                            recvLen = stream.Read(buffer, 0, buffer.Length);

                            recvData = Encoding.UTF8.GetString(buffer, 0, recvLen);
                            if (!recvData.Equals("ready"))
                            {
                                Program.g_lorreBexLogger.WriteLine("bas access " + recvData);
                                return null;
                            }

                            // Base64 of the keyword's UTF-8 bytes. For "abc" (3 bytes) this is
                            // "YWJj", so "4" is announced; a 4-byte input would give 8 characters
                            // because Base64 pads to multiples of 4.
                            var encodedKeyword = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(searchKeyword));
                            string encodedKeywordLength = encodedKeyword.Length.ToString();
                            buffer = Encoding.UTF8.GetBytes(encodedKeywordLength);
                            stream.Write(buffer, 0, buffer.Length);

                            Program.g_lorreBexLogger.WriteLine("[encodeKeywordSize]:" + encodedKeywordLength);

                            buffer = new byte[1024];
                            recvLen = stream.Read(buffer, 0, buffer.Length);

                            recvData = Encoding.UTF8.GetString(buffer, 0, recvLen);
                            if (!recvData.Equals("ready"))
                            {
                                Program.g_lorreBexLogger.WriteLine("bas access " + recvData);
                                return null;
                            }
                            // Rebuilds the same Base64 text announced above. Base64 characters are
                            // ASCII, so the UTF-8 byte count written equals the length sent in the
                            // previous step.
                            buffer = new byte[1024];
                            buffer = System.Text.Encoding.UTF8.GetBytes(searchKeyword);
                            encodedKeyword = Convert.ToBase64String(buffer);
                            buffer = Encoding.UTF8.GetBytes(encodedKeyword);
                            stream.Write(buffer, 0, buffer.Length);

                            Program.g_lorreBexLogger.WriteLine("[searchKeyword]:" + encodedKeyword);
                        }


                        // The server answers with the payload size as decimal text, which
                        // Convert.ToUInt64 parses. Text that is not a number throws, and the outer
                        // catch turns that into null.
                        buffer = new byte[1024];
                        int _recvLen = stream.Read(buffer, 0, buffer.Length);
                        UInt64 fileSize = Convert.ToUInt64(Encoding.UTF8.GetString(buffer, 0, buffer.Length));


                        // Sending "ready" tells the server to start streaming the payload of the
                        // announced size.
                        buffer = new byte[1024];
                        buffer = System.Text.Encoding.UTF8.GetBytes("ready");
                        stream.Write(buffer, 0, buffer.Length);
                        
                        #region 3. 파일 정보 발송 + 사이즈
                        // The receive buffer is exactly the announced size, and totalNum counts
                        // down the bytes still expected.
                        buffer = new byte[fileSize];
                        int totalNum = (int)fileSize;
                        int totalRead = 0;
                        int blockSize = 1024;

                        // Reads in blocks of at most 1024 bytes, shrinking the last request to
                        // what remains. For 2500 bytes with full reads, the requests are 1024,
                        // 1024 and 452, at offsets 0, 1024 and 2048. Read may return fewer bytes,
                        // so totalRead and totalNum follow the actual counts.
                        while (totalNum > 0)
                        {
                            if (blockSize > totalNum)
                            {
                                blockSize = totalNum;
                            }
                            int read = stream.Read(buffer, totalRead, blockSize);
                            // A read of 0 means the peer closed the connection. The loop stops,
                            // and the unfilled tail of the buffer stays zero.
                            if (read <= 0)
                            {
                                break;
                            }

                            totalRead += read;
                            totalNum -= read;

                        }
                        // Decodes the payload as UTF-16 little-endian (Encoding.Unicode), the same
                        // encoding deserializeData uses to turn it back into bytes.
                        returnXmlStr = System.Text.Encoding.Unicode.GetString(buffer, 0, buffer.Length);
                        #endregion
                    }
                client.Close();

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("sendMessage 실패 : " + e.Message);
                return null;
            }
            // Any XML error here is thrown by deserializeData rather than converted to null.
            return deserializeData(returnXmlStr);           
        }

        // Input
        public int sendInput(string sendFileName, string sendFileDir, string copyRightHash, string fileHash, int m_super_DI_IDX, out JObject m_lastTransData)
        {
            // Declared outside the try so the finally block can close the connection on every
            // path, including the -1 returns from inside the using block.
            TcpClient tclnt = null;
            lorreBexTool lorrebexTool = new lorreBexTool();
            // An out parameter must be assigned before any return. Starting with an empty JObject
            // means callers get a non-null object even on failure.
            m_lastTransData = new JObject();
            Program.g_lorreBexLogger.WriteLine("[sendInput] sendFileName : " + sendFileName);
            Program.g_lorreBexLogger.WriteLine("[sendInput] sendFileDir : " + sendFileDir);
            Program.g_lorreBexLogger.WriteLine("[sendInput] copyRightHash : " + copyRightHash);
            Program.g_lorreBexLogger.WriteLine("[sendInput] fileHash : " + fileHash);
            try
            {
                tclnt = new TcpClient("127.0.0.1", 5117);

                // 2. 커넥션 제어 메시지 전송
                using (NetworkStream stream = tclnt.GetStream())
                {
                    // 1. 연결 요청
                    ipcStruct _filedata = new ipcStruct();
                    _filedata.appPropertyData = Program.g_appPropertyData;
                    // The command is "recallFileinput" only when sendFileDir exactly equals "R:\"
                    // + g_recvTmpPath + "\p_Tmp". For example, with g_recvTmpPath "x" it must be
                    // "R:\x\p_Tmp". The comparison is ordinal, so a different letter case or a
                    // trailing backslash selects "input".
                    if (sendFileDir == "R:\\" + Program.g_recvTmpPath + "\\p_Tmp")
                    {
                        _filedata.cmd = "recallFileinput";
                    }
                    else {

                        _filedata.cmd = "input";
                    }

                    byte[] sendBuffer = dataStruct.structConvertTool.StructToByte(_filedata);

                    // 데이터 전송
                    stream.Write(sendBuffer, 0, sendBuffer.Length);
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 1. 연결 요청 : " + _filedata.cmd);
                    // 데이터 수신

                    int recvLen = 0;


                    // 3. 연결 확인
                    byte[] buffer = new byte[1024];
                    // As in sendQuery, one read must be exactly "ready"; any other answer ends the
                    // call with -1.
                    recvLen = stream.Read(buffer, 0, buffer.Length);

                    string recvData = Encoding.UTF8.GetString(buffer, 0, recvLen);

                    Program.g_lorreBexLogger.WriteLine("[sendInput] 2. 연결 확인 : " + recvData);
                    if (!recvData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("bas access " + recvData);
                        return -1;
                    }

                    // 데이터베이스에 입력될 파일의 정보를 얻는다.
                    quadaLioControllTool lorrebexWorkFlow = new quadaLioControllTool();
                    // Supplies the file name, full path and size of sendFileName. The other fields
                    // come from the arguments and the Program globals.
                    ipcStruct _asset_filedata = lorrebexWorkFlow.fileInputDataCall(sendFileName);

                    _filedata.FI_FILENAME = _asset_filedata.FI_FILENAME;
                    _filedata.FI_DI_IDX = m_super_DI_IDX.ToString();
                    // Builds a timestamp code followed by GetRandCharset(10). In the format, "hh"
                    // is the 12-hour field and "fff" gives milliseconds, so 15:05:09.123 on a day
                    // appears as ...030509123.
                    _filedata.FI_FILENAMECODE = DateTime.Now.ToString("yyyyMMddhhmmssfff") + lorrebexTool.GetRandCharset(10);
                    _filedata.fileFullPath = _asset_filedata.fileFullPath;
                    _filedata.EDW_ID = Program.g_EDW_ID;
                    _filedata.FI_COPYRIGHTHASH = copyRightHash;
                    _filedata.fileHash = fileHash;
                    _filedata.FI_FILESIZE = _asset_filedata.FI_FILESIZE;
                    // The same Program.g_appPropertyData is sent both here and in appPropertyData.
                    _filedata.FI_COPYRIGHT_ID = Program.g_appPropertyData;
                    _filedata.FI_SERVER_REGISTER = "0";

                    // Reuses _filedata, so the cmd and appPropertyData from the first message are
                    // sent again with the file details.
                    sendBuffer = dataStruct.structConvertTool.StructToByte(_filedata);

                    // 데이터 전송
                    stream.Write(sendBuffer, 0, sendBuffer.Length);
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 3. 파일 정보 발송 : " + _filedata.FI_FILENAME);
                    // 데이터 수신                   


                    buffer = new byte[1024];
                    // The server must confirm it is ready to receive the file bytes; otherwise the
                    // call returns -1 before any file content is sent.
                    recvLen = stream.Read(buffer, 0, buffer.Length);
                    recvData = Encoding.UTF8.GetString(buffer, 0, recvLen);
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 4. 수신 준비 확인 : " + recvData);
                    if (!recvData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("수신 확인 실패 " + recvData);
                        return -1;
                    }

                    // 파일 송신
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 5. 파일 전송 시작");
                    // Only "input" streams the file content; "recallFileinput" sends the two bytes
                    // "OK" in its place.
                    if (_filedata.cmd == "input")
                    {                    

                        try
                        {
                            // FileShare.None asks for exclusive access. If another handle has the
                            // file open, the IOException is caught below and 0 is returned.
                            using (FileStream fs = new FileStream(sendFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                            {
                                
                                using (BinaryReader reader = new BinaryReader(fs))
                                {
                                    int _sendLen = 1024;

                                    byte[] file_sendBuffer = new byte[_sendLen];
                                    // The file length comes from FileInfo and is cast to int. Each
                                    // pass seeks to index, so the chunk for a 2500-byte file is
                                    // read from offsets 0, 1024 and 2048 with sizes 1024, 1024 and
                                    // 452.
                                    int fileLen = (int)new FileInfo(sendFileName).Length;

                                    int index = 0;
                                    while (fileLen > 0)
                                    {
                                        file_sendBuffer = new byte[_sendLen];

                                        if (fileLen < _sendLen)
                                        {
                                            _sendLen = fileLen;
                                        }
                                        reader.BaseStream.Seek(index, SeekOrigin.Begin);
                                        reader.Read(file_sendBuffer, 0, _sendLen);


                                        stream.Write(file_sendBuffer, 0, _sendLen);
                                        // Flushes after every chunk, so each chunk is pushed to
                                        // the socket before the next one is read from disk.
                                        stream.Flush();

                                        index += _sendLen;
                                        fileLen -= _sendLen;

                                        float b = ((float)index / file_sendBuffer.Length);
                                    }

                                }
                            }

                        }

                        catch (Exception e)
                        {
                            Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 실패 : " + e.Message);
                            return 0;
                        }
                    }
                    else {
                        // For the recall command, the two UTF-8 bytes "OK" take the place of the
                        // file content.
                        buffer = new byte[1024];
                        buffer = Encoding.UTF8.GetBytes("OK");
                        stream.Write(buffer, 0, buffer.Length);
                    }
                    #region 6. 파일 전송 완료 확인 수신
                    // The reply is read until Read returns 0, that is until the server closes its
                    // side. The server must therefore close the connection after sending its JSON,
                    // or this loop waits.
                    sendBuffer = new byte[1024];
                    
                    // 파일 전송 완료 확인 수신
                    System.Text.StringBuilder jsonResponse = new System.Text.StringBuilder();

                    // 응답 본문 읽기
                    while ((recvLen = stream.Read(sendBuffer, 0, sendBuffer.Length)) > 0)
                    {
                        jsonResponse.Append(Encoding.UTF8.GetString(sendBuffer, 0, recvLen));
                    }

                    // A parse failure is written only to the console. m_lastTransData then stays
                    // the empty JObject, whose text "{}" has no "error", so the call goes on to
                    // return 1.
                    try
                    {
                        // 파싱된 데이터를 사용
                        m_lastTransData = JObject.Parse(jsonResponse.ToString());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error parsing JSON: " + ex.Message);
                    }
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 6. 파일 수신 확인 : " + m_lastTransData);
                    #endregion
                    // A substring test on the whole serialized JSON, so "error" appearing in any
                    // key or value returns 0.
                    if (m_lastTransData.ToString().Contains("error"))
                    {
                        Program.g_lorreBexLogger.WriteLine("수신 확인 실패 " + m_lastTransData);
                        return 0;
                    }
                }             
            }
            catch (Exception e)
            {
                // Socket, stream and file failures return 0, while handshake mismatches inside the
                // block return -1.
                Program.g_lorreBexLogger.WriteLine("sendMessage 실패 : " + e.Message);
                return 0;
            }
            finally
            {
                // tclnt is null only if the constructor threw, so every connection that was opened
                // is closed here.
                if (tclnt != null)
                {
                    tclnt.Close();
                }
            }
            // Refreshes the main view only on the success path, after the connection has been
            // closed.
            Program.g_updateMainView.Invoke();
            return 1;
        }
        /// <summary>
        /// Follows the same exchange as sendInput with a fixed "inputInfo" command. sendFileDir is
        /// only logged, and the file bytes are always streamed. Reply parsing and the -1/0/1 return
        /// codes are the same.
        /// </summary>
        public int sendInputInfo(string sendFileName, string sendFileDir, string copyRightHash, string fileHash, int m_super_DI_IDX, out JObject m_lastTransData)
        {

            // Kept outside the try so the finally block can close it after an early return.
            TcpClient tclnt = null;
            lorreBexTool lorrebexTool = new lorreBexTool();
            m_lastTransData = new JObject();
            Program.g_lorreBexLogger.WriteLine("[sendInputInfo] sendFileName : " + sendFileName);
            Program.g_lorreBexLogger.WriteLine("[sendInputInfo] sendFileDir : " + sendFileDir);
            Program.g_lorreBexLogger.WriteLine("[sendInputInfo] copyRightHash : " + copyRightHash);
            Program.g_lorreBexLogger.WriteLine("[sendInputInfo] fileHash : " + fileHash);   
            try
            {
                tclnt = new TcpClient("127.0.0.1", 5117);

                // 2. 커넥션 제어 메시지 전송
                using (NetworkStream stream = tclnt.GetStream())
                {
                    // 1. 연결 요청
                    ipcStruct _filedata = new ipcStruct();
                    _filedata.appPropertyData = Program.g_appPropertyData;
                    // The command does not depend on sendFileDir, unlike sendInput and
                    // dupSendInput.
                    _filedata.cmd = "inputInfo";

                    byte[] sendBuffer = dataStruct.structConvertTool.StructToByte(_filedata);

                    // 데이터 전송
                    stream.Write(sendBuffer, 0, sendBuffer.Length);
                    Program.g_lorreBexLogger.WriteLine("[sendInputInfo] 1. 연결 요청 : " + _filedata.cmd);
                    // 데이터 수신

                    int recvLen = 0;


                    // 3. 연결 확인
                    byte[] buffer = new byte[1024];
                    recvLen = stream.Read(buffer, 0, buffer.Length);

                    string recvData = Encoding.UTF8.GetString(buffer, 0, recvLen);

                    Program.g_lorreBexLogger.WriteLine("[sendInputInfo] 2. 연결 확인 : " + recvData);
                    // A missing "ready" at the start returns -1, before any file details are sent.
                    if (!recvData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("bas access " + recvData);
                        return -1;
                    }

                    // 데이터베이스에 입력될 파일의 정보를 얻는다.
                    quadaLioControllTool lorrebexWorkFlow = new quadaLioControllTool();
                    ipcStruct _asset_filedata = lorrebexWorkFlow.fileInputDataCall(sendFileName);

                    // Fills the same fields as sendInput, with the file name taken from
                    // fileInputDataCall.
                    _filedata.FI_FILENAME = _asset_filedata.FI_FILENAME;
                    _filedata.FI_DI_IDX = m_super_DI_IDX.ToString();
                    _filedata.FI_FILENAMECODE = DateTime.Now.ToString("yyyyMMddhhmmssfff") + lorrebexTool.GetRandCharset(10);
                    _filedata.fileFullPath = _asset_filedata.fileFullPath;
                    _filedata.EDW_ID = Program.g_EDW_ID;
                    _filedata.FI_COPYRIGHTHASH = copyRightHash;
                    _filedata.fileHash = fileHash;
                    _filedata.FI_FILESIZE = _asset_filedata.FI_FILESIZE;
                    _filedata.FI_COPYRIGHT_ID = Program.g_appPropertyData;
                    _filedata.FI_SERVER_REGISTER = "0";


                    sendBuffer = dataStruct.structConvertTool.StructToByte(_filedata);

                    // 데이터 전송
                    stream.Write(sendBuffer, 0, sendBuffer.Length);
                    Program.g_lorreBexLogger.WriteLine("[sendInputInfo] 3. 파일 정보 발송 : " + _filedata.FI_FILENAME);
                    // 데이터 수신                   


                    buffer = new byte[1024];
                    recvLen = stream.Read(buffer, 0, buffer.Length);
                    recvData = Encoding.UTF8.GetString(buffer, 0, recvLen);
                    Program.g_lorreBexLogger.WriteLine("[sendInputInfo] 4. 수신 준비 확인 : " + recvData);
                    // The server must be ready for the file bytes; otherwise the call returns -1.
                    if (!recvData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("수신 확인 실패 " + recvData);
                        return -1;
                    }

                    // 파일 송신
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 5. 파일 전송 시작");

                    try
                    {
                        // Same exclusive open and 1024-byte seek-and-send loop as sendInput; any
                        // file error returns 0.
                        using (FileStream fs = new FileStream(sendFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                        {

                            using (BinaryReader reader = new BinaryReader(fs))
                            {
                                int _sendLen = 1024;

                                byte[] file_sendBuffer = new byte[_sendLen];
                                int fileLen = (int)new FileInfo(sendFileName).Length;

                                int index = 0;
                                while (fileLen > 0)
                                {
                                    file_sendBuffer = new byte[_sendLen];

                                    if (fileLen < _sendLen)
                                    {
                                        _sendLen = fileLen;
                                    }
                                    reader.BaseStream.Seek(index, SeekOrigin.Begin);
                                    reader.Read(file_sendBuffer, 0, _sendLen);


                                    stream.Write(file_sendBuffer, 0, _sendLen);
                                    stream.Flush();

                                    index += _sendLen;
                                    fileLen -= _sendLen;

                                    float b = ((float)index / file_sendBuffer.Length);
                                }

                            }
                        }

                    }
                    catch (Exception e)
                    {
                        Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 실패 : " + e.Message);
                        return 0;
                    }
                    #region 6. 파일 전송 완료 확인 수신
                    // Collects the reply until the server closes the connection, then parses it as
                    // JSON as in sendInput.
                    sendBuffer = new byte[1024];

                    // 파일 전송 완료 확인 수신
                    System.Text.StringBuilder jsonResponse = new System.Text.StringBuilder();

                    // 응답 본문 읽기
                    while ((recvLen = stream.Read(sendBuffer, 0, sendBuffer.Length)) > 0)
                    {
                        jsonResponse.Append(Encoding.UTF8.GetString(sendBuffer, 0, recvLen));
                    }

                    // A parse failure leaves m_lastTransData as the empty JObject and goes only to
                    // the console.
                    try
                    {
                        // 파싱된 데이터를 사용
                        m_lastTransData = JObject.Parse(jsonResponse.ToString());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error parsing JSON: " + ex.Message);
                    }
                    Program.g_lorreBexLogger.WriteLine("[sendInputInfo] 6. 파일 수신 확인 : " + m_lastTransData);
                    #endregion
                    // Any "error" substring in the JSON text makes the call return 0 instead of 1.
                    if (m_lastTransData.ToString().Contains("error"))
                    {
                        Program.g_lorreBexLogger.WriteLine("수신 확인 실패 " + m_lastTransData);
                        return 0;
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("sendMessage 실패 : " + e.Message);
                return 0;
            }
            finally
            {
                // Closes the connection on every path once the constructor has succeeded.
                if (tclnt != null)
                {
                    tclnt.Close();
                }
            }
            // Invoked only when the whole exchange succeeded.
            Program.g_updateMainView.Invoke();
            return 1;
        }

        /// <summary>
        /// Same as sendInput, except FI_FILENAME is m_changeName. The path and size still come from
        /// the real file at sendFileName. Its log lines carry the "[sendInput]" prefix.
        /// </summary>
        public int dupSendInput(string sendFileName, string sendFileDir, string copyRightHash, string fileHash, int m_super_DI_IDX, string m_changeName, out JObject m_lastTransData)
        {
            TcpClient tclnt = null;
            lorreBexTool lorrebexTool = new lorreBexTool();
            m_lastTransData = new JObject();
            Program.g_lorreBexLogger.WriteLine("[sendInput] sendFileName : " + sendFileName);
            Program.g_lorreBexLogger.WriteLine("[sendInput] sendFileDir : " + sendFileDir);
            Program.g_lorreBexLogger.WriteLine("[sendInput] copyRightHash : " + copyRightHash);
            Program.g_lorreBexLogger.WriteLine("[sendInput] fileHash : " + fileHash);
            try
            {
                // Connects to the same local port. A connection failure is caught below and
                // returns 0.
                tclnt = new TcpClient("127.0.0.1", 5117);

                // 2. 커넥션 제어 메시지 전송
                using (NetworkStream stream = tclnt.GetStream())
                {
                    // 1. 연결 요청
                    ipcStruct _filedata = new ipcStruct();
                    _filedata.appPropertyData = Program.g_appPropertyData;
                    // Same exact ordinal directory comparison as sendInput; only an exact match
                    // selects "recallFileinput".
                    if (sendFileDir == "R:\\" + Program.g_recvTmpPath + "\\p_Tmp")
                    {
                        _filedata.cmd = "recallFileinput";
                    }
                    else
                    {

                        _filedata.cmd = "input";
                    }

                    byte[] sendBuffer = dataStruct.structConvertTool.StructToByte(_filedata);

                    // 데이터 전송
                    stream.Write(sendBuffer, 0, sendBuffer.Length);
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 1. 연결 요청 : " + _filedata.cmd);
                    // 데이터 수신

                    int recvLen = 0;


                    // 3. 연결 확인
                    byte[] buffer = new byte[1024];
                    recvLen = stream.Read(buffer, 0, buffer.Length);

                    string recvData = Encoding.UTF8.GetString(buffer, 0, recvLen);

                    Program.g_lorreBexLogger.WriteLine("[sendInput] 2. 연결 확인 : " + recvData);
                    // Any first reply other than "ready" returns -1.
                    if (!recvData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("bas access " + recvData);
                        return -1;
                    }

                    // 데이터베이스에 입력될 파일의 정보를 얻는다.
                    quadaLioControllTool lorrebexWorkFlow = new quadaLioControllTool();
                    ipcStruct _asset_filedata = lorrebexWorkFlow.fileInputDataCall(sendFileName);

                    // The name sent to the server is the caller's m_changeName, not the name from
                    // fileInputDataCall; the other fields are built as in sendInput.
                    _filedata.FI_FILENAME = m_changeName;
                    _filedata.FI_DI_IDX = m_super_DI_IDX.ToString();
                    _filedata.FI_FILENAMECODE = DateTime.Now.ToString("yyyyMMddhhmmssfff") + lorrebexTool.GetRandCharset(10);
                    _filedata.fileFullPath = _asset_filedata.fileFullPath;
                    _filedata.EDW_ID = Program.g_EDW_ID;
                    _filedata.FI_COPYRIGHTHASH = copyRightHash;
                    _filedata.fileHash = fileHash;
                    _filedata.FI_FILESIZE = _asset_filedata.FI_FILESIZE;
                    _filedata.FI_COPYRIGHT_ID = Program.g_appPropertyData;
                    _filedata.FI_SERVER_REGISTER = "0";

                    sendBuffer = dataStruct.structConvertTool.StructToByte(_filedata);

                    // 데이터 전송
                    stream.Write(sendBuffer, 0, sendBuffer.Length);
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 3. 파일 정보 발송 : " + _filedata.FI_FILENAME);
                    // 데이터 수신                   


                    buffer = new byte[1024];
                    recvLen = stream.Read(buffer, 0, buffer.Length);
                    recvData = Encoding.UTF8.GetString(buffer, 0, recvLen);
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 4. 수신 준비 확인 : " + recvData);
                    // The server must confirm it is ready to receive the file bytes; otherwise the
                    // call returns -1.
                    if (!recvData.Equals("ready"))
                    {
                        Program.g_lorreBexLogger.WriteLine("수신 확인 실패 " + recvData);
                        return -1;
                    }

                    // 파일 송신
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 5. 파일 전송 시작");
                    // Only "input" streams the file; the recall command sends "OK" instead.
                    if (_filedata.cmd == "input")
                    {

                        try
                        {
                            // Exclusive open and chunked sending as in sendInput.
                            using (FileStream fs = new FileStream(sendFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                            {

                                using (BinaryReader reader = new BinaryReader(fs))
                                {
                                    int _sendLen = 1024;

                                    byte[] file_sendBuffer = new byte[_sendLen];
                                    int fileLen = (int)new FileInfo(sendFileName).Length;

                                    int index = 0;
                                    while (fileLen > 0)
                                    {
                                        file_sendBuffer = new byte[_sendLen];

                                        if (fileLen < _sendLen)
                                        {
                                            _sendLen = fileLen;
                                        }
                                        reader.BaseStream.Seek(index, SeekOrigin.Begin);
                                        reader.Read(file_sendBuffer, 0, _sendLen);


                                        stream.Write(file_sendBuffer, 0, _sendLen);
                                        stream.Flush();

                                        index += _sendLen;
                                        fileLen -= _sendLen;

                                        float b = ((float)index / file_sendBuffer.Length);
                                    }

                                }
                            }

                        }

                        catch (Exception e)
                        {
                            Program.g_lorreBexLogger.WriteLine("u5. 파일 전송 실패 : " + e.Message);
                            return 0;
                        }
                    }
                    else
                    {
                        buffer = new byte[1024];
                        buffer = Encoding.UTF8.GetBytes("OK");
                        stream.Write(buffer, 0, buffer.Length);
                    }
                    #region 6. 파일 전송 완료 확인 수신
                    // Reads the reply until the server closes the connection, then parses it as
                    // JSON.
                    sendBuffer = new byte[1024];

                    // 파일 전송 완료 확인 수신
                    System.Text.StringBuilder jsonResponse = new System.Text.StringBuilder();

                    // 응답 본문 읽기
                    while ((recvLen = stream.Read(sendBuffer, 0, sendBuffer.Length)) > 0)
                    {
                        jsonResponse.Append(Encoding.UTF8.GetString(sendBuffer, 0, recvLen));
                    }

                    try
                    {
                        // 파싱된 데이터를 사용
                        m_lastTransData = JObject.Parse(jsonResponse.ToString());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error parsing JSON: " + ex.Message);
                    }
                    Program.g_lorreBexLogger.WriteLine("[sendInput] 6. 파일 수신 확인 : " + m_lastTransData);
                    #endregion
                    // The same "error" substring test decides between 0 and 1.
                    if (m_lastTransData.ToString().Contains("error"))
                    {
                        Program.g_lorreBexLogger.WriteLine("수신 확인 실패 " + m_lastTransData);
                        return 0;
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("sendMessage 실패 : " + e.Message);
                return 0;
            }
            finally
            {
                // Closes the connection on every path once the constructor has succeeded.
                if (tclnt != null)
                {
                    tclnt.Close();
                }
            }
            Program.g_updateMainView.Invoke();
            return 1;
        }

        #region [xml 역직렬화]
        /// <summary>
        /// Turns the XML text received by sendQuery into a list of tbSqlStruct, or throws.
        /// </summary>
        private List<tbSqlStruct> deserializeData(string xmlStr)
        {
            try
            {
                xmlStr.Replace("\r\n", "");

                // The serializer reads a list of tbSqlStruct, so the root element must match the
                // one XmlSerializer uses for that list type.
                XmlSerializer ser_des = new XmlSerializer(typeof(List<tbSqlStruct>));
                // Re-encodes the string as UTF-16, matching the decoding in sendQuery.
                // DtdProcessing.Prohibit makes a document that contains a DOCTYPE fail with an
                // XmlException, and a null resolver means no external resources are fetched.
                using (MemoryStream memStream_des = new MemoryStream(Encoding.Unicode.GetBytes(xmlStr)))
                using (XmlReader xmlReader_des = XmlReader.Create(memStream_des, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    List<tbSqlStruct> desializeData = (List<tbSqlStruct>)ser_des.Deserialize(xmlReader_des);
                    return desializeData;
                }
            }
            catch (Exception e)
            {
                // Every failure is logged and then thrown again as a plain Exception carrying the
                // original message. A caller of sendQuery therefore receives an exception, not
                // null, for XML it cannot read.
                Program.g_lorreBexLogger.WriteLine("Deserialize 에러 : " + e.Message);

                List<tbSqlStruct> errorproc = new List<tbSqlStruct>();
                tbSqlStruct errorItem = new tbSqlStruct();
                errorItem.returnVal = -2000;
                errorproc.Add(errorItem);
                throw new Exception("XML 파싱 에러  발생: " + e.Message);
            }
        }
        #endregion
    }
}
