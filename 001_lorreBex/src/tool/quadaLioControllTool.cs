using lorreBex.dataStruct;
using lorreBex.log;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using quadaLio.dataStruct;

namespace lorreBex.tool
{
    /// <summary>
    /// The class has no fields. Each method builds its own TcpClient and NetworkStream inside using
    /// blocks, so calls don't affect one another and instances can be created freely. The only
    /// shared inputs are Program globals such as g_appPropertyData, g_lorreBexLogger,
    /// g_blockCodeConf, g_EDW_ID and g_curDirPath.
    /// </summary>
    internal class quadaLioControllTool
    {
        /// <summary>
        /// Reads until the announced size has come or the service closes, as sqlTool.sendQuery does.
        /// </summary>
        private static int readAnnounced(NetworkStream networkStream, byte[] buffer)
        {
            // totalRead is both the count returned and the write offset, so each Read continues
            // where the previous one stopped.
            int totalRead = 0;
            // A zero-length buffer skips the loop and returns 0 at once; callers whose size parse
            // fell back to 0 therefore decode an empty string.
            while (totalRead < buffer.Length)
            {
                // Read may return fewer bytes than asked, for example 1460 of 5000 when data
                // arrives in segments, so each call requests only the bytes still missing.
                int read = networkStream.Read(buffer, totalRead, buffer.Length - totalRead);
                // A return of 0 means the service closed its side. Stopping here leaves the tail
                // of the buffer as zeros, which is why callers decode only the returned count.
                if (read <= 0)
                {
                    break;
                }
                totalRead += read;
            }
            // Equals buffer.Length when everything arrived and is smaller only when the stream
            // ended early.
            return totalRead;
        }

        /// <summary>
        /// 파일 식별 코드를 통한 파일 히스토리 조회
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        public Dictionary<string, string> getBlockHistory(string _FI_FILENAMECODE)
        {

            // Filled one entry per transaction. Every failure path either returns it before
            // anything is added or clears it, so callers get the whole history or nothing.
            Dictionary<string, string> transactionsList = new Dictionary<string, string>();
            try
            {
                // A fresh connection per call; the using blocks also dispose the stream and socket
                // on each early return below.
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        // The opening header carries only the command and
                        // Program.g_appPropertyData; the file code follows in a second struct once
                        // the service answers.
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "blockhistory",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // The token is expected to arrive in this one Read. If it is split or
                        // joined with other bytes, the exact comparison below fails and the empty
                        // dictionary is returned.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // Equals is exact and case-sensitive, so "ready" followed by a NUL or a
                        // newline counts as a refusal.
                        if (!readstring.Equals("ready"))
                        {
                            return transactionsList;
                        }
                        // A separate ipcStruct with only FI_FILENAMECODE set; its other fields are
                        // sent with their defaults.
                        ipcStruct ipcData_recv = new ipcStruct();
                        ipcData_recv.FI_FILENAMECODE = _FI_FILENAMECODE;

                        serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(ipcData_recv);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        // The size arrives as decimal text. Non-numeric or empty text makes
                        // Convert.ToInt32 throw, and a negative number fails at the buffer
                        // allocation below; both cases end in the outer catch with an empty
                        // dictionary.
                        var jsonSize = Convert.ToInt32(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        // Zero means nothing to send. The method returns before the second
                        // "ready", so the payload step never starts.
                        if (jsonSize == 0)
                        {
                            return transactionsList;
                        }


                        serializedStructure2 = new byte[1024];
                        // The second "ready" tells the service to start sending the announced
                        // payload. The 1024-byte array on the line above is replaced, so only the
                        // five encoded bytes are written.
                        serializedStructure2 = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        // The buffer is sized exactly to the announced length and read until it
                        // is full (or the service closes); only bytesRead bytes are decoded.
                        buffer1 = new byte[jsonSize];
                        bytesRead = readAnnounced(networkStream, buffer1);
                        var jsonString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        // The service reports a failure by sending text starting with "error"
                        // instead of JSON; such a reply counts as no history.
                        if (jsonString.StartsWith("error"))
                        {
                            return transactionsList;
                        }
                        // Removes every platform newline (CRLF on Windows) from the whole text
                        // before it is logged and parsed; a lone LF is left in place.
                        jsonString = jsonString.Replace(Environment.NewLine, string.Empty);
                        // The full JSON is logged on every successful read, so large histories
                        // produce long log lines.
                        Program.g_lorreBexLogger.WriteLine("[getBlockHistory][jsonString] : " + jsonString);
                        try
                        {
                            // The "transactions" value is serialized again and reparsed as a
                            // JArray. If the key is absent the indexer gives null and ToString
                            // throws, and the catch below turns that into an empty result.
                            JArray transactions = JArray.Parse(JObject.Parse(jsonString)["transactions"].ToString());

                            // One decoder instance serves the Base64 fields of every transaction.
                            CryptionTool tool = new CryptionTool();
                            // Appended to each key so that transactions sharing a datetime still
                            // get distinct keys; Dictionary.Add would throw on a duplicate.
                            int index = 0;
                            // Iterate through the transactions
                            foreach (JObject transaction in transactions.Children<JObject>())
                            {
                                // Every field starts empty, so a placeholder whose field is
                                // missing from the transaction is replaced by nothing rather than
                                // left in the text.
                                string cmd = string.Empty;
                                string from = string.Empty;
                                string to = string.Empty;
                                string user = string.Empty;
                                string filename = string.Empty;
                                string fromfilename = string.Empty;
                                string tofilename = string.Empty;
                                string runas = string.Empty;
                                string spot = string.Empty;
                                string manual = string.Empty;

                                // Each optional field is read only when present; the null checks
                                // keep a missing key from throwing here.
                                if (transaction["code"] != null)
                                {
                                    cmd = transaction["code"].ToString();
                                }
                                if (transaction["from"] != null)
                                {
                                    from = transaction["from"].ToString();
                                }
                                if (transaction["to"] != null)
                                {
                                    to = transaction["to"].ToString();
                                }
                                if (transaction["user"] != null)
                                {
                                    user = transaction["user"].ToString();
                                }
                                if (transaction["filename"] != null)
                                {
                                    // The three file name fields arrive Base64-encoded and are
                                    // decoded; all other fields are used as sent.
                                    filename = tool.Base64Decode(transaction["filename"].ToString());
                                }
                                if (transaction["fromfilename"] != null)
                                {
                                    fromfilename = tool.Base64Decode(transaction["fromfilename"].ToString());
                                }
                                if (transaction["tofilename"] != null)
                                {
                                    tofilename = tool.Base64Decode(transaction["tofilename"].ToString());
                                }
                                if (transaction["runas"] != null)
                                {
                                    runas = transaction["runas"].ToString();
                                }
                                if (transaction["spot"] != null)
                                {
                                    spot = transaction["spot"].ToString();
                                }
                                if (transaction["manual"] != null)
                                {
                                    manual = transaction["manual"].ToString();
                                }
                                string curCode;
                                // Looks up the display template for the code in
                                // Program.g_blockCodeConf. This line indexes "code" without a null
                                // check, so a transaction lacking it throws and the catch clears
                                // the whole result. A missing entry or a null template gives
                                // "unknown (<code>)", for example "unknown (x99)" for code x99.
                                if (!Program.g_blockCodeConf.TryGetValue(transaction["code"].ToString(), out curCode) || curCode == null)
                                {
                                    curCode = "unknown (" + transaction["code"].ToString() + ")";
                                }
                                // Placeholders are replaced one after another in this fixed order,
                                // and text inserted by an earlier replacement is searched by the
                                // later ones. A decoded filename containing "{runas}" would
                                // therefore have that part replaced by the runas value.
                                curCode = curCode.Replace("{code}", cmd);
                                curCode = curCode.Replace("{from}", from);
                                curCode = curCode.Replace("{to}", to);
                                curCode = curCode.Replace("{user}", user);
                                curCode = curCode.Replace("{filename}", filename);
                                curCode = curCode.Replace("{fromfilename}", fromfilename);
                                curCode = curCode.Replace("{tofilename}", tofilename);
                                curCode = curCode.Replace("{runas}", runas);
                                curCode = curCode.Replace("{spot}", spot);
                                curCode = curCode.Replace("{manual}", manual);
                                // Logs the same key and text that go into the dictionary, with the
                                // datetime written in front.
                                Program.g_lorreBexLogger.WriteLine(transaction["datetime"].ToString() + "_" + index + " " + string.Format("{0} {1}", transaction["datetime"].ToString(), curCode));
                                // The key is "<datetime>_<index>" and the value is
                                // "[<datetime>]\r\n<text>\r\n". Two transactions at datetime T get
                                // the keys "T_0" and "T_1". A transaction without "datetime"
                                // throws here and clears the result.
                                transactionsList.Add(transaction["datetime"].ToString() + "_" + index, string.Format("[{0}]\r\n{1}\r\n", transaction["datetime"].ToString(), curCode));
                                // index counts every transaction added, so it always equals the
                                // dictionary's count and never restarts for a new datetime.
                                index++;
                            }
                        }
                        catch (Exception _EX)
                        {
                            // The JSON is logged again so the failing text sits next to the
                            // exception details.
                            Program.g_lorreBexLogger.WriteLine("[getBlockHistory][jsonString] = " + jsonString);
                            Program.g_lorreBexLogger.WriteLine("json 파싱 실패 : " + _EX.Message + _EX.StackTrace);
                            // Drops entries added before the failing transaction, keeping the
                            // result all or nothing.
                            transactionsList.Clear();
                        }
                    }
                    // Reached only on the path that completed the stream block; the using block
                    // would close the client anyway.
                    if (client != null)
                        client.Close();
                }

            }
            catch (Exception _EX)
            {
                // Connection errors, protocol errors and size-parsing errors all arrive here.
                Program.g_lorreBexLogger.WriteLine("getBlockHistory 실패 : " + _EX.Message + _EX.StackTrace);
                transactionsList.Clear();
            }
            // Empty on any failure; otherwise one entry per transaction in the order the service
            // listed them.
            return transactionsList;
        }
        /// <summary>
        /// 공유받은 유저에 대한 파일 히스토리를 조회
        /// 
        /// =파일식별코드 받는다
        /// u02 파일 공유 t02 파일 공유대상
        /// u02 : from : 파일 소유자, to : 공유 대상, user : 실행자, filename, fromfilename, tofilename
        /// u03 : 공유 취소 : 위에 to에 대한 건을 remove 함
        /// 취소당한 애 : 제거
        /// u11, r22 :사용자가 열람하면 (공유 추가안함)
        /// u12 :사용자 del
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        public List<string> getFileUserBlockHistory(string _FI_FILENAMECODE, string blockHistoryType)
        {
            // The running set of users who currently hold a share of the file, rebuilt by
            // replaying the history from its start.
            List<string> transactionsList = new List<string>();
            List<string> transactionsListToCopyright = new List<string>();
            try
            {
                // Not used by this method.
                string returnString = string.Empty;

                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "blockhistory",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // The same "blockhistory" handshake as getBlockHistory: header, "ready",
                        // file code, decimal size, "ready", then the payload.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // A missing or different token returns the empty list without reading
                        // further.
                        if (!readstring.Equals("ready"))
                        {
                            return transactionsList;
                        }

                        ipcStruct ipcData_recv = new ipcStruct();
                        ipcData_recv.FI_FILENAMECODE = _FI_FILENAMECODE;
                        serializedStructure = structConvertTool.StructToByte<ipcStruct>(ipcData_recv);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        // Non-numeric or empty size text throws here and ends in the outer catch,
                        // which logs the error and returns the list while it is still empty.
                        var jsonSize = Convert.ToInt32(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        if (jsonSize == 0)
                        {
                            return transactionsList;
                        }


                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        // Sized from the announced byte count; readAnnounced fills it unless the
                        // service closes early.
                        buffer1 = new byte[jsonSize];
                        bytesRead = readAnnounced(networkStream, buffer1);
                        var jsonString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // A reply starting with "error" counts as no history.
                        if (jsonString.StartsWith("error"))
                        {
                            return transactionsList;
                        }
                        jsonString = jsonString.Replace(Environment.NewLine, string.Empty);
                        Program.g_lorreBexLogger.WriteLine("[getFileUserBlockHistory][jsonString] : " + jsonString);
                        try
                        {
                            JArray transactions = JArray.Parse(JObject.Parse(jsonString)["transactions"].ToString());

                            // Events are applied in array order, so the result depends on that
                            // order. "t02 to=A, t02 to=B, u11 to=A" leaves [B], while "u11 to=A,
                            // t02 to=A" leaves [A].
                            foreach (JObject transaction in transactions.Children<JObject>().ToList())
                            {
                                string cmd = string.Empty;
                                string to = string.Empty;
                                string user = string.Empty;
                                string from = string.Empty;

                                // A missing key leaves the field empty, and an empty name can then
                                // be added or removed like any other.
                                if (transaction["code"] != null)
                                {
                                    cmd = transaction["code"].ToString();
                                }

                                if (transaction["to"] != null)
                                {
                                    to = transaction["to"].ToString();
                                }

                                if (transaction["user"] != null)
                                {
                                    user = transaction["user"].ToString();
                                }
                                if (transaction["from"] != null)
                                {
                                    from = transaction["from"].ToString();
                                }

                                // t02 and t05 both add the "to" user. The Contains guard keeps
                                // each name at most once, so a single later Remove takes it out
                                // completely.
                                if (cmd == "t02" && !transactionsList.Contains(to))
                                {
                                    transactionsList.Add(to);
                                }
                                else if (cmd == "t05" && !transactionsList.Contains(to))//80329 add
                                {
                                    transactionsList.Add(to);
                                }
                                else if (cmd == "u11" && transactionsList.Contains(to))
                                {
                                    transactionsList.Remove(to);
                                }
                                else if (cmd == "u12" && transactionsList.Contains(from))
                                {
                                    transactionsList.Remove(from);
                                }
                                else if (cmd == "u03" && transactionsList.Contains(user))
                                {
                                    transactionsList.Remove(user);
                                }
                                else if (cmd == "c01" || cmd == "r25")
                                {
                                    if (blockHistoryType == "copyright")
                                    {
                                        // c01 contributes its "user" field and r25 its "from"
                                        // field.
                                        if (cmd == "c01")
                                        {
                                            transactionsListToCopyright.Add(user);
                                        }
                                        else
                                        {
                                            transactionsListToCopyright.Add(from);
                                        }
                                        return transactionsListToCopyright;
                                    }
                                }

                            }

                        }
                        catch (Exception _EX)
                        {
                            // Unlike getBlockHistory, a parse failure keeps whatever the list
                            // already holds, so the result of a partial replay can be returned.
                            Program.g_lorreBexLogger.WriteLine("[getFileUserBlockHistory][jsonString] = " + jsonString);
                            Program.g_lorreBexLogger.WriteLine("json 파싱 실패 : " + _EX.Message + _EX.StackTrace);
                        }

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                // The list is not cleared here either; names added before the failure stay in the
                // result.
                Program.g_lorreBexLogger.WriteLine("getFileUserBlockHistory 실패 : " + _EX.Message + _EX.StackTrace);
            }

            return transactionsList;
        }
        /// <summary>
        /// 파일 식별코드를 통한 저작권 정보 수정 요청
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        internal string editCopyrightAuth(string _FI_FILENAMECODE, string _FI_FILENAME, string editedCopyright)
        {
            // Assigned only after the last read, so an empty return means the exchange did not
            // reach its end.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "copyrightEdit",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[editCopyrightAuth] readystring : " + readstring);
                        // Only this first token is checked; the later replies are logged but never
                        // compared.
                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }
                        // The file code and the file name travel together in one struct.
                        ipcStruct ipcData_recv = new ipcStruct();
                        ipcData_recv.FI_FILENAMECODE = _FI_FILENAMECODE;
                        ipcData_recv.FI_FILENAME = _FI_FILENAME;
                        serializedStructure = structConvertTool.StructToByte<ipcStruct>(ipcData_recv);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        // The service's reply to the struct is logged and otherwise ignored before
                        // the size is sent.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[editCopyrightAuth] giveMeCopyrightSize : " + readstring);

                        serializedStructure = new byte[1024];
                        // The announced size is the UTF-8 byte count of the text sent below.
                        serializedStructure = Encoding.UTF8.GetBytes(Encoding.UTF8.GetByteCount(editedCopyright).ToString());
                        // For example "가A" is two characters but four UTF-8 bytes, so "4" is sent,
                        // which matches the bytes written further down.
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        // Acknowledgement of the size; it is only logged.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[editCopyrightAuth] giveMeCopyright : " + readstring);

                        serializedStructure = new byte[editedCopyright.Length];
                        // The array of editedCopyright.Length bytes allocated just above is
                        // replaced. What is written is the full UTF-8 encoding, whose length
                        // equals the announced count.
                        serializedStructure = Encoding.UTF8.GetBytes(editedCopyright);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        // The final single read is returned as it is, whatever the service sends.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        returnString = readstring;

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                // returnString is still empty here, because it is assigned only after the last
                // read.
                Program.g_lorreBexLogger.WriteLine("[editCopyrightAuth] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 파일경로로 파일이 등록되었는지 확인 데이터 받기
        /// </summary>
        /// <param name="selectFile"></param>
        /// <returns></returns>
        public ipcStruct fileInputDataCall(string selectFile)
        {
            // Returned as a default ipcStruct if anything fails before the reply is converted.
            ipcStruct ipcData = new ipcStruct();
            try
            {
                // Not used by this method.
                string returnString = string.Empty;

                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "fileInputDataCall",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // The first reply is read to keep the exchange in step, but its content is
                        // not checked.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        serializedStructure = new byte[1024];
                        // The path goes out as raw UTF-8 with no length prefix or terminator, so
                        // the service has to take it from a single read.
                        serializedStructure = Encoding.UTF8.GetBytes(selectFile);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        // Sized to the marshalled size of ipcStruct so that one reply covers the
                        // whole struct layout.
                        buffer1 = new byte[Marshal.SizeOf(typeof(ipcStruct))];
                        // A single Read; if fewer bytes arrive, the rest of the buffer stays zero
                        // when it is converted.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);

                        // Converts the buffer back into the struct that the service filled in for
                        // the file; the following lines log the main fields.
                        ipcData = structConvertTool.ByteToStruct<ipcStruct>(buffer1);
                        Program.g_lorreBexLogger.WriteLine("[fileInputDataCall][Name] : " + ipcData.FI_FILENAME);
                        Program.g_lorreBexLogger.WriteLine("[fileInputDataCall][FullName] : " + ipcData.fileFullPath);
                        Program.g_lorreBexLogger.WriteLine("[fileInputDataCall][Directory] : " + ipcData.applicationPath);
                        Program.g_lorreBexLogger.WriteLine("[fileInputDataCall][fileHash] : " + ipcData.fileHash);
                        Program.g_lorreBexLogger.WriteLine("[fileInputDataCall][Length] : " + ipcData.FI_FILESIZE);


                    }
                    if (client != null)
                        client.Close();
                }

            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("fileInputDataCall 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return ipcData;
        }
        /// <summary>
        /// 지원툴에 파일 히스토리 조회 요청
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        public string getBlockHistory_noParse(string _FI_FILENAMECODE)
        {


            // Holds the raw history JSON for callers that parse it themselves.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "blockhistory",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // Same handshake as getBlockHistory. Every failure below returns "" rather
                        // than null.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (!readstring.Equals("ready"))
                        {
                            return "";
                        }
                        ipcStruct ipcData_recv = new ipcStruct();
                        ipcData_recv.FI_FILENAMECODE = _FI_FILENAMECODE;

                        serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(ipcData_recv);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        // Non-numeric size text throws, and the catch returns "".
                        var jsonSize = Convert.ToInt32(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        if (jsonSize == 0)
                        {
                            return "";
                        }


                        serializedStructure2 = new byte[1024];
                        serializedStructure2 = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[jsonSize];
                        // The payload can be shorter than announced only if the service closes
                        // early; only the bytes received are decoded.
                        bytesRead = readAnnounced(networkStream, buffer1);
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        // A reply starting with "error" becomes "", the same value as no history.
                        if (returnString.StartsWith("error"))
                        {
                            return "";
                        }
                        // CRLF pairs are removed; otherwise the JSON is returned unparsed and
                        // unchecked.
                        returnString = returnString.Replace(Environment.NewLine, string.Empty);


                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[getBlockHistory_noParse] 오류 " + _EX.Message + _EX.StackTrace);
                // Returns "" explicitly, so a partly filled returnString is discarded on
                // exception.
                return "";
            }

            return returnString;
        }
        /// <summary>
        /// 지원툴에 원장 등록 요청
        /// </summary>
        /// <param name="m_ipcStruct"></param>
        /// <param name="m_lastTransData"></param>
        public void uploadFileFromFI_FILENAMECODE(ipcStruct m_ipcStruct, out JObject m_lastTransData)
        {
            // Assigned before the try so that the out parameter holds an empty JObject on every
            // path, including a failed connection.
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "upload",
                        }); ;
                        // "upload" header.
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        // Only its cmd field is set, further down.
                        cmdData cmddata = new cmdData();
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        string readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][readyString]1 : " + readstring);
                        // Anything other than "ready" means a refusal; the method returns with the
                        // empty JObject.
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 1");
                            return;
                        }

                        // The second message is a tbSqlStruct rather than an ipcStruct, carrying
                        // the file code and NP_AGENT_SEND_VERSION.
                        serializedStructure2 = structConvertTool.StructToByte<tbSqlStruct>(new tbSqlStruct
                        {
                            FI_FILENAMECODE = m_ipcStruct.FI_FILENAMECODE,
                            NP_AGENT_SEND_VERSION = m_ipcStruct.NP_AGENT_SEND_VERSION
                        });
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        // This acknowledgement is logged but not checked, so the next message goes
                        // out whatever the service answered.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][readyString]2 : " + readstring);
                        cmddata.cmd = m_ipcStruct.NP_RCP_AU_ID;//blockhash라서  cmd에 넣어서 보냄.... 위에 ipstrucut를 사용해도 cmd가 없어서 그럼


                        // The cmdData is the last message the client sends; from here on it only
                        // reads.
                        serializedStructure2 = structConvertTool.StructToByte<cmdData>(cmddata);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        buffer1 = new byte[1024];
                        StringBuilder lastTransData = new StringBuilder();
                        // The reply has no size prefix. The loop reads 1024-byte chunks until Read
                        // returns 0, so it ends only when the service closes the connection. An
                        // open but silent connection keeps Read blocking.
                        while ((bytesRead = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                        {
                            lastTransData.Append(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        }
                        try
                        {
                            // A parse failure goes to the console only, not to g_lorreBexLogger,
                            // and leaves the empty JObject.
                            m_lastTransData = JObject.Parse(lastTransData.ToString());
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error parsing JSON: " + ex.Message);
                        }

                        // JObject.ToString formats the object as indented JSON for the log; an
                        // empty object shows as "{}".
                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][m_lastTransData] : " + m_lastTransData);
                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 2");
                            return;
                        }
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                // After a connection or protocol error the out parameter is still the empty
                // JObject assigned at the start.
                Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE] 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
        /// <summary>
        /// 지원툴에 다이렉트 원장 등록 요청
        /// </summary>
        /// <param name="ipcData_recv"></param>
        /// <param name="m_lastTransData"></param>
        public void uploadDirectFileFromFI_FILENAMECODE(ipcStruct ipcData_recv, out JObject m_lastTransData)
        {
            // Same dialogue as uploadFileFromFI_FILENAMECODE; only the command word differs
            // ("uploadDirect").
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "uploadDirect",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        cmdData cmddata = new cmdData();
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        string readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // Log lines reuse the uploadFileFromFI_FILENAMECODE tag, so entries from
                        // both methods look alike in the log.
                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][readyString]1 : " + readstring);
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 1");
                            return;
                        }

                        // The file code and NP_AGENT_SEND_VERSION are taken from the caller's
                        // struct.
                        serializedStructure2 = structConvertTool.StructToByte<tbSqlStruct>(new tbSqlStruct
                        {
                            FI_FILENAMECODE = ipcData_recv.FI_FILENAMECODE,
                            NP_AGENT_SEND_VERSION = ipcData_recv.NP_AGENT_SEND_VERSION
                        });
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        // Acknowledgement that is only logged.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][readyString]2 : " + readstring);
                        cmddata.cmd = ipcData_recv.NP_RCP_AU_ID;//blockhash라서  cmd에 넣어서 보냄.... 위에 ipstrucut를 사용해도 cmd가 없어서 그럼


                        serializedStructure2 = structConvertTool.StructToByte<cmdData>(cmddata);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        buffer1 = new byte[1024];
                        StringBuilder lastTransData = new StringBuilder();
                        // Reads until the service closes its side, as in the plain upload.
                        while ((bytesRead = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                        {
                            lastTransData.Append(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        }
                        try
                        {
                            m_lastTransData = JObject.Parse(lastTransData.ToString());
                        }
                        catch (Exception ex)
                        {
                            // A parse failure reaches only the console; the out value stays the
                            // empty JObject.
                            Console.WriteLine("Error parsing JSON: " + ex.Message);
                        }

                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][m_lastTransData] : " + m_lastTransData);
                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 2");
                            return;
                        }
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE] 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
        /// <summary>
        /// 지원툴에 원장 등록 요청 (회수)
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <param name="_RCP_AU_ID"></param>
        /// <param name="m_lastTransData"></param>
        public void uploadRecallFileFromFI_FILENAMECODE(string _FI_FILENAMECODE, string _RCP_AU_ID, out JObject m_lastTransData)
        {
            // Assigned up front, so callers get an empty JObject on any failure.
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "recallUpload",
                        }); ;
                        // "recallUpload" header; apart from the command word, the dialogue matches
                        // the other upload methods.
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        cmdData cmddata = new cmdData();
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        string readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[uploadRecallFileFromFI_FILENAMECODE][readyString]1 : " + readstring);
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 1");
                            return;
                        }

                        // Only FI_FILENAMECODE is set. NP_AGENT_SEND_VERSION and every other field
                        // are sent with default values.
                        serializedStructure2 = structConvertTool.StructToByte<tbSqlStruct>(new tbSqlStruct
                        {
                            FI_FILENAMECODE = _FI_FILENAMECODE,
                        });
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[uploadRecallFileFromFI_FILENAMECODE][readyString]2 : " + readstring);
                        cmddata.cmd = _RCP_AU_ID;//blockhash라서  cmd에 넣어서 보냄.... 위에 ipstrucut를 사용해도 cmd가 없어서 그럼


                        // The caller's _RCP_AU_ID goes out in cmdData as the last outgoing
                        // message.
                        serializedStructure2 = structConvertTool.StructToByte<cmdData>(cmddata);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        buffer1 = new byte[1024];
                        StringBuilder lastTransData = new StringBuilder();
                        // The loop ends only when the service closes the connection.
                        while ((bytesRead = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                        {
                            lastTransData.Append(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        }
                        try
                        {
                            m_lastTransData = JObject.Parse(lastTransData.ToString());
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error parsing JSON: " + ex.Message);
                        }

                        // Logged under the uploadFileFromFI_FILENAMECODE tag.
                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][m_lastTransData] : " + m_lastTransData);
                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 2");
                            return;
                        }
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[uploadRecallFileFromFI_FILENAMECODE] 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
        /// <summary>
        /// 지원툴에 원장 등록 요청 (추출)
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <param name="_RCP_AU_ID"></param>
        /// <param name="m_lastTransData"></param>
        public void uploadExportFileFromFI_FILENAMECODE(string _FI_FILENAMECODE, string _RCP_AU_ID, out JObject m_lastTransData)
        {
            // Same as the recall upload apart from the "exportUpload" command word.
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "exportUpload",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        cmdData cmddata = new cmdData();
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        string readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[uploadExportFileFromFI_FILENAMECODE][readyString]1 : " + readstring);
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 1");
                            return;
                        }

                        // Only the file code is filled in.
                        serializedStructure2 = structConvertTool.StructToByte<tbSqlStruct>(new tbSqlStruct
                        {
                            FI_FILENAMECODE = _FI_FILENAMECODE,
                        });
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[uploadExportFileFromFI_FILENAMECODE][readyString]2 : " + readstring);
                        cmddata.cmd = _RCP_AU_ID;//blockhash라서  cmd에 넣어서 보냄.... 위에 ipstrucut를 사용해도 cmd가 없어서 그럼


                        // _RCP_AU_ID is sent last, in cmdData.cmd.
                        serializedStructure2 = structConvertTool.StructToByte<cmdData>(cmddata);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        buffer1 = new byte[1024];
                        StringBuilder lastTransData = new StringBuilder();
                        // Reads until the service closes the connection.
                        while ((bytesRead = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                        {
                            lastTransData.Append(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        }
                        try
                        {
                            m_lastTransData = JObject.Parse(lastTransData.ToString());
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error parsing JSON: " + ex.Message);
                        }

                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][m_lastTransData] : " + m_lastTransData);
                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 2");
                            return;
                        }
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                // Logged under the recall method's tag.
                Program.g_lorreBexLogger.WriteLine("[uploadRecallFileFromFI_FILENAMECODE] 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
        /// <summary>
        /// 지원툴에 파일 실행 요청
        /// </summary>
        /// <param name="_FI_IDX"></param>
        public void runFileFromFI_IDX(string _FI_IDX, out JObject m_lastTransData)
        {
            // The empty JObject stays in place if the service refuses, the connection fails or the
            // reply isn't JSON.
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "run",
                        }); ;
                        // "run" header.
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // Only this token is checked before the index is sent.
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runFileFromFI_IDX]파일 실행 실패 1");
                            return;
                        }
                        tbSqlStruct tbSqlData = new tbSqlStruct();
                        // If the text doesn't parse as a long, for example "12a" or "", TryParse
                        // sets FI_IDX to 0 and the request still goes out with index 0.
                        long.TryParse(_FI_IDX, out tbSqlData.FI_IDX);


                        // The whole tbSqlStruct is sent with only FI_IDX set.
                        serializedStructure2 = structConvertTool.StructToByte<tbSqlStruct>(tbSqlData);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        buffer1 = new byte[1024];
                        StringBuilder lastTransData = new StringBuilder();
                        // The JSON answer is read until the service closes the connection.
                        while ((bytesRead = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                        {
                            lastTransData.Append(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        }
                        try
                        {
                            m_lastTransData = JObject.Parse(lastTransData.ToString());
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error parsing JSON: " + ex.Message);
                        }

                        // The reply is logged here; the image and PDF variants skip this log line.
                        Program.g_lorreBexLogger.WriteLine("[runFileFromFI_IDX][m_lastTransData] : " + m_lastTransData);
                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runFileFromFI_IDX]파일 실행 실패 2");
                            return;
                        }

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[runFileFromFI_IDX] 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
        /// <summary>
        /// 지원툴에 파일 실행 요청
        /// </summary>
        /// <param name="_FI_IDX"></param>
        public void runImgFileFromFI_IDX(string _FI_IDX, out JObject m_lastTransData)
        {
            // Same dialogue as runFileFromFI_IDX with the command "imgFileRun".
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "imgFileRun",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runImgFileFromFI_IDX]파일 실행 실패 1");
                            return;
                        }
                        tbSqlStruct tbSqlData = new tbSqlStruct();
                        // Text that doesn't parse again becomes index 0.
                        long.TryParse(_FI_IDX, out tbSqlData.FI_IDX);


                        serializedStructure2 = structConvertTool.StructToByte<tbSqlStruct>(tbSqlData);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        buffer1 = new byte[1024];
                        StringBuilder lastTransData = new StringBuilder();
                        // Reads until the service closes the connection.
                        while ((bytesRead = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                        {
                            lastTransData.Append(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        }
                        try
                        {
                            m_lastTransData = JObject.Parse(lastTransData.ToString());
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error parsing JSON: " + ex.Message);
                        }

                        // In this variant only the failure message is logged, not the reply
                        // itself.
                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runImgFileFromFI_IDX]파일 실행 실패 2");
                            return;
                        }

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[runImgFileFromFI_IDX] 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
        /// <summary>
        /// 지원툴에 파일 실행 요청
        /// </summary>
        /// <param name="_FI_IDX"></param>
        public void runPdfFileFromFI_IDX(string _FI_IDX, out JObject m_lastTransData)
        {
            // Same dialogue as runFileFromFI_IDX with the command "pdfFileRun".
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "pdfFileRun",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runPdfFileFromFI_IDX]파일 실행 실패 1");
                            return;
                        }
                        tbSqlStruct tbSqlData = new tbSqlStruct();
                        // Text that doesn't parse becomes index 0.
                        long.TryParse(_FI_IDX, out tbSqlData.FI_IDX);


                        serializedStructure2 = structConvertTool.StructToByte<tbSqlStruct>(tbSqlData);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        buffer1 = new byte[1024];
                        StringBuilder lastTransData = new StringBuilder();
                        // Reads until the service closes the connection.
                        while ((bytesRead = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                        {
                            lastTransData.Append(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        }
                        try
                        {
                            m_lastTransData = JObject.Parse(lastTransData.ToString());
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error parsing JSON: " + ex.Message);
                        }

                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runPdfFileFromFI_IDX]파일 실행 실패 2");
                            return;
                        }

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[runPdfFileFromFI_IDX] 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
        /// <summary>
        /// 지원툴에 다운받은 파일 실행 요청
        /// </summary>
        /// <param name="_filePath"></param>
        public void runExportFile(string _filePath, string _fileNameCode)
        {
            // There is no result value; success and failure show only in the log.
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "runExport",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // The first reply must be exactly "ready".
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runExportFile]파일 실행 실패 1");
                            return;
                        }
                        serializedStructure2 = new byte[1024];
                        // The path goes out as raw UTF-8 with no length prefix or terminator.
                        serializedStructure2 = Encoding.UTF8.GetBytes(_filePath);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        readstring = string.Empty;
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // This acknowledgement is "Ok" in exactly this casing; "OK" or "ok" counts
                        // as failure and the file code is never sent.
                        if (!readstring.Equals("Ok"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runExportFile]파일 실행 실패 2");
                            return;
                        }

                        serializedStructure2 = new byte[1024];
                        serializedStructure2 = Encoding.UTF8.GetBytes(_fileNameCode);
                        // The file code is the last message. No reply is read before the
                        // connection closes.
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[runExportFile] 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
        /// <summary>
        /// 지원툴에 파일 정보 가져오기 요청 (회수로 변경)
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        public string fileInfoFI_FILENAMECODE(string _FI_FILENAMECODE, string _FI_FILENAME)
        {
            // Stays empty unless the service answers "OK" to the file code.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "fileInfo",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // The first reply is read but not checked.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        serializedStructure = new byte[1024];
                        // The file code goes out as raw UTF-8.
                        serializedStructure = Encoding.UTF8.GetBytes(_FI_FILENAMECODE);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readed = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        // Exact match on "OK"; any other answer skips the rest and returns "".
                        if (readed == "OK")
                        {
                            serializedStructure = new byte[1024];
                            // The file name is sent only after that acknowledgement.
                            serializedStructure = Encoding.UTF8.GetBytes(_FI_FILENAME);
                            networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                            buffer1 = new byte[1024];

                            StringBuilder builder = new StringBuilder();

                            // No size is announced for this reply; it is collected until the
                            // service closes the connection.
                            while ((bytesRead = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                            {
                                builder.Append(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                            }

                            returnString = builder.ToString();
                        }
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                // Only the exception message is logged here, without the stack trace.
                Program.g_lorreBexLogger.WriteLine("[fileInfoFI_FILENAMECODE]파일 정보 가져오기 실패 : " + _EX.Message);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 블록 구조 목록 요청
        /// </summary>
        /// <returns></returns>
        public List<blockRaiStruct_str> getRaihStructList()
        {
            // Entries are appended as each round completes, so after an exception the items
            // gathered before it are still returned.
            List<blockRaiStruct_str> returnList = new List<blockRaiStruct_str>();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "raihStruct",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // The first reply is the number of entries, as decimal text.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        string returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // "0" ends the call at once with an empty list.
                        if (returnString.Equals("0"))
                        {
                            return returnList;
                        }
                        int count = 0;
                        // Non-numeric text leaves count at 0, so the loop doesn't run and the list
                        // comes back empty.
                        int.TryParse(returnString, out count);

                        // The client runs exactly count rounds. Each round is a fixed exchange of
                        // "ready1" to "ready5", with one reply after each token.
                        for (int i = 0; i < count; i++)
                        {
                            serializedStructure = new byte[1024];
                            // "ready1" asks for the next file code.
                            serializedStructure = Encoding.UTF8.GetBytes("ready1");
                            networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                            bytesRead = 0;
                            buffer1 = new byte[1024];
                            bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                            string fileNameCode = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                            // "nofile" skips this entry and starts the next round without sending
                            // "ready2". The skipped round still counts toward count, so with count
                            // 3 and one "nofile" the list holds 2 entries.
                            if (fileNameCode.Equals("nofile"))
                            {
                                Program.g_lorreBexLogger.WriteLine("[getRaihStructList] 파일이 존재하지 않아 동기화 대상에서 제외함");
                                continue;
                            }

                            serializedStructure = new byte[1024];
                            // "ready2" asks for the size of this entry's history text.
                            serializedStructure = Encoding.UTF8.GetBytes("ready2");
                            networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                            bytesRead = 0;
                            buffer1 = new byte[1024];
                            bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                            var blockHistorySize = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                            int blockHistoryIntSize = 0;
                            // A non-numeric size gives 0, which skips the history transfer and
                            // stores an empty history.
                            int.TryParse(blockHistorySize, out blockHistoryIntSize);

                            string transString = string.Empty;
                            // "ready3" and the payload are exchanged only for a positive size.
                            // When the size is 0 the client goes straight to "ready4".
                            if (blockHistoryIntSize > 0)
                            {
                                serializedStructure = new byte[1024];
                                serializedStructure = Encoding.UTF8.GetBytes("ready3");
                                networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                                bytesRead = 0;
                                // Exactly the announced byte count, filled by readAnnounced.
                                buffer1 = new byte[blockHistoryIntSize];
                                bytesRead = readAnnounced(networkStream, buffer1);
                                transString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                            }


                            serializedStructure = new byte[1024];
                            // "ready4" is sent whether or not a history was transferred.
                            serializedStructure = Encoding.UTF8.GetBytes("ready4");
                            networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                            buffer1 = new byte[1024];
                            // The reply is read into a 1024-byte buffer and converted as a
                            // cmdData.
                            bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                            var copyrighSize = structConvertTool.ByteToStruct<cmdData>(buffer1);
                            string endHash = copyrighSize.cmd;

                            serializedStructure = new byte[1024];
                            serializedStructure = Encoding.UTF8.GetBytes("ready5");
                            networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                            buffer1 = new byte[1024];
                            bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                            var copyrightString = structConvertTool.ByteToStruct<cmdData>(buffer1);
                            string returnCopyright = copyrightString.cmd;

                            blockRaiStruct_str curBlock = new blockRaiStruct_str();
                            curBlock.copyrightInfo = returnCopyright;
                            curBlock.blockHistory = transString;
                            curBlock.copyrightHash = endHash;
                            curBlock.dataNameCode = fileNameCode;
                            returnList.Add(curBlock);

                        }

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[getRaihStructList] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnList;
        }
        /// <summary>
        /// 지원툴에 파일 저작권 해시 요청
        /// </summary>
        /// <param name="m_fileNameCode"></param>
        /// <returns></returns>
        public string getFileCopyright(string m_fileNameCode)
        {
            // Holds the hash on success and "" otherwise.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "getFileCopyright",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        string readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // This command answers with lowercase "ok" instead of "ready"; anything
                        // else returns "".
                        if (!readstring.Equals("ok"))
                        {
                            return returnString;
                        }


                        serializedStructure = new byte[1024];
                        // The file code goes out as raw UTF-8.
                        serializedStructure = Encoding.UTF8.GetBytes(m_fileNameCode);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        string blockHistorySize = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("blockHistorySize 수신 " + blockHistorySize);
                        int blockHistoryIntSize = 0;
                        // A non-numeric size gives 0, which skips the history transfer.
                        int.TryParse(blockHistorySize, out blockHistoryIntSize);

                        string transString = string.Empty;
                        // Same step as in getRaihStructList: "ready3", then exactly the announced
                        // bytes.
                        if (blockHistoryIntSize > 0)
                        {
                            serializedStructure = new byte[1024];
                            serializedStructure = Encoding.UTF8.GetBytes("ready3");
                            networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                            bytesRead = 0;
                            buffer1 = new byte[blockHistoryIntSize];
                            bytesRead = readAnnounced(networkStream, buffer1);
                            // The history is read so that the next step lines up, but it is not
                            // part of the result.
                            transString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        }


                        serializedStructure = new byte[1024];
                        // "ready4" requests the hash, which comes back inside a cmdData.
                        serializedStructure = Encoding.UTF8.GetBytes("ready4");
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var copyrighSize = structConvertTool.ByteToStruct<cmdData>(buffer1);
                        string endHash = copyrighSize.cmd;
                        // Only the cmd field of that cmdData is returned.
                        returnString = endHash;

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[getRaihStructList] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 파일 식별코드를 통한 소유자 여부 체크
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        public string getOwnHistory(string _FI_FILENAMECODE)
        {

            // Stays "" unless a payload arrives and is not exactly "0".
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "ownHistory",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // The first reply is read but not checked.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        serializedStructure2 = new byte[1024];
                        serializedStructure2 = Encoding.UTF8.GetBytes(_FI_FILENAMECODE);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);


                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var jsonSize = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        int intJsonSize = 0;
                        // The size arrives as decimal text; a non-number gives 0.
                        int.TryParse(jsonSize, out intJsonSize);
                        // A size of zero, whether announced or the result of a failed parse,
                        // returns "" before the payload is requested.
                        if (intJsonSize == 0)
                        {
                            return "";
                        }
                        serializedStructure2 = new byte[1024];
                        // For this command the go-ahead token is "getBlockHistory" instead of
                        // "ready".
                        serializedStructure2 = Encoding.UTF8.GetBytes("getBlockHistory");
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        buffer1 = new byte[intJsonSize];
                        // Reads up to the announced byte count; it gets fewer only if the service
                        // closes early.
                        bytesRead = readAnnounced(networkStream, buffer1);
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        // A payload of exactly "0" is also returned as "", so callers see the same
                        // empty value in both cases.
                        if (returnString.Equals("0"))
                        {
                            return "";
                        }

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[getOwnHistory] 실패 : " + _EX.Message + _EX.StackTrace);
            }

            return returnString;
        }
        /// <summary>
        /// 블록 히스토리 교체 요청
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <param name="_preBlockHash"></param>
        /// <param name="_blockHash"></param>
        /// <param name="_blockHistory"></param>
        /// <returns></returns>
        public int replaceBlockHistory(string _FI_FILENAMECODE, string _preBlockHash, string _blockHash, string _blockHistory)
        {

            // Returns 1 when the dialogue completes, -2 when the new history is empty and -1 after
            // any exception.
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "replaceBlockHistory",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        //수신 와 [native] ready
                        serializedStructure = new byte[Marshal.SizeOf(typeof(cmdData))];
                        // Every reply in this dialogue is a fixed-size cmdData, read with one Read
                        // into exactly Marshal.SizeOf(cmdData) bytes.
                        networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                        // The service's ready message is decoded but not checked.
                        cmdData cmddata = structConvertTool.ByteToStruct<cmdData>(serializedStructure);


                        // Each value travels in its own cmdData and is answered by one cmdData
                        // acknowledgement.
                        serializedStructure = structConvertTool.StructToByte<cmdData>(new cmdData
                        {
                            cmd = _FI_FILENAMECODE
                        });
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        serializedStructure = new byte[Marshal.SizeOf(typeof(cmdData))];
                        networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                        // The echoed file code is not compared with the one that was sent.
                        string fileNameCode = structConvertTool.ByteToStruct<cmdData>(serializedStructure).cmd;

                        serializedStructure = structConvertTool.StructToByte<cmdData>(new cmdData
                        {
                            cmd = _preBlockHash
                        });
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        // Logs the previous hash as the caller passed it.
                        Program.g_lorreBexLogger.WriteLine("_preBlockHash : " + _preBlockHash);
                        serializedStructure = new byte[Marshal.SizeOf(typeof(cmdData))];
                        networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                        // The acknowledgements are decoded into locals that never reach the
                        // result.
                        string preBlockHash = structConvertTool.ByteToStruct<cmdData>(serializedStructure).cmd;

                        serializedStructure = structConvertTool.StructToByte<cmdData>(new cmdData
                        {
                            cmd = _blockHash
                        });
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        Program.g_lorreBexLogger.WriteLine("_blockHash : " + _blockHash);
                        serializedStructure = new byte[Marshal.SizeOf(typeof(cmdData))];
                        networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                        string blockHash = structConvertTool.ByteToStruct<cmdData>(serializedStructure).cmd;


                        // The announced size is the UTF-8 byte count written at the end.
                        int blockHistorySize = Encoding.UTF8.GetByteCount(_blockHistory);
                        // The size goes out as decimal text inside a cmdData, so the service
                        // learns the byte count before the bytes.
                        serializedStructure = structConvertTool.StructToByte<cmdData>(new cmdData
                        {
                            cmd = blockHistorySize.ToString()
                        });
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        // Logs the character count, which can differ from the announced byte
                        // count: "가" is 1 character but 3 UTF-8 bytes.
                        Program.g_lorreBexLogger.WriteLine("_blockHistory.Length.ToString() : " + _blockHistory.Length.ToString());
                        // For an empty history the size "0" has already been sent. The method
                        // stops here without reading an acknowledgement and returns -2.
                        if (blockHistorySize == 0)
                        {
                            Program.g_lorreBexLogger.WriteLine("[replaceBlockHistory] blockHistorySize 0");
                            return -2;
                        }
                        serializedStructure = new byte[Marshal.SizeOf(typeof(cmdData))];
                        // Acknowledgement of the size, read before the raw bytes go out.
                        networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                        string bstring = structConvertTool.ByteToStruct<cmdData>(serializedStructure).cmd;

                        serializedStructure = new byte[blockHistorySize];
                        // The bytes written are the full UTF-8 encoding whose length was
                        // announced; the allocation on the line above is replaced.
                        serializedStructure = Encoding.UTF8.GetBytes(_blockHistory);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                    }
                    if (client != null)
                        client.Close();
                    // 1 means every write was issued. The acknowledgements are not checked, so 1
                    // does not show that the service accepted the new history.
                    return 1;
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[replaceBlockHistory] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return -1;
        }
        /// <summary>
        /// 지원툴에 원장 수정 요청
        /// </summary>
        /// <param name="transBlock"></param>
        /// <returns></returns>
        public int updateBlockHistory(transBlockStruct transBlock, out JObject m_lastTransData)
        {
            // Stays empty if the reply isn't valid JSON, because the catch around the parse is
            // empty.
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "updateBlockHistory",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        //수신 와 [native] ready
                        serializedStructure = new byte[Marshal.SizeOf(typeof(cmdData))];
                        // cnt holds the byte count of each read but is not checked, so a short
                        // read is converted as it is.
                        int cnt = networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                        // The ready reply is decoded but not inspected.
                        cmdData cmddata = structConvertTool.ByteToStruct<cmdData>(serializedStructure);


                        // The file code from transBlock.td_filenamecode goes first, inside a
                        // cmdData.
                        serializedStructure = structConvertTool.StructToByte<cmdData>(new cmdData
                        {
                            cmd = transBlock.td_filenamecode
                        });
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        serializedStructure = new byte[Marshal.SizeOf(typeof(cmdData))];
                        cnt = networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                        // Acknowledgement that is also not inspected.
                        cmddata = structConvertTool.ByteToStruct<cmdData>(serializedStructure);


                        // Then the whole transBlockStruct, marshalled, goes out in one write.
                        serializedStructure = structConvertTool.StructToByte<transBlockStruct>(transBlock);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        //m_lastTransData is json
                        byte[] buffer1 = new byte[1024];
                        StringBuilder lastTransData = new StringBuilder();
                        // The reply is collected until the service closes the connection.
                        while ((cnt = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                        {
                            lastTransData.Append(Encoding.UTF8.GetString(buffer1, 0, cnt));
                        }
                        try
                        {
                            // A parse failure is swallowed without a log entry, leaving the empty
                            // JObject.
                            m_lastTransData = JObject.Parse(lastTransData.ToString());
                        }
                        catch (Exception)
                        {

                        }

                    }
                    if (client != null)
                        client.Close();
                    // Returns 1 whenever no exception occurred, even if the JSON reply couldn't be
                    // parsed; -1 comes only from the outer catch.
                    return 1;
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[updateBlockHistory] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return -1;
        }
        /// <summary>
        /// 지원툴에 헤더파일 삭제 요청
        /// </summary>
        /// <param name="_headerFileName"></param>
        /// <returns></returns>
        public int deleteHeader(string _headerFileName)
        {
            // Returns 1 when the exchange completes, whether or not the service answered "OK"; -1
            // only after an exception.
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "deleteHeader",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // The first reply is read but not checked.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        serializedStructure = new byte[1024];
                        // The header file name goes out as raw UTF-8.
                        serializedStructure = Encoding.UTF8.GetBytes(_headerFileName);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var jsonString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // An answer other than "OK" is logged, but the method still returns 1.
                        if (!jsonString.Equals("OK"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[deleteHeader] 헤더파일 삭제 실패 " + _headerFileName);
                        }

                    }
                    if (client != null)
                        client.Close();
                    return 1;
                }

            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("deleteHeader 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return -1;
        }
        /// <summary>
        /// 지원툴에 파일 삭제 요청
        /// </summary>
        /// <param name="_headerFileName"></param>
        /// <returns></returns>
        public int deleteFile(string _headerFileName, string _headerFileDelete)
        {
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        // This is the only header here that also carries
                        // Program.g_appPropertyDataHash.
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            appPropertyDataHash = Program.g_appPropertyDataHash,
                            cmd = "deleteFile",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // The first reply is not checked.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes(_headerFileName);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        // The reply to the file name is read but ignored before the second value
                        // goes out.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var jsonString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        serializedStructure = new byte[1024];
                        // _headerFileDelete is sent as raw UTF-8 after the file name.
                        serializedStructure = Encoding.UTF8.GetBytes(_headerFileDelete);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        jsonString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        // Only the final reply is compared with "OK"; a mismatch is logged, but
                        // the method still returns 1.
                        if (!jsonString.Equals("OK"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[deleteFile] 헤더파일 삭제 실패 " + _headerFileName);
                        }


                    }
                    if (client != null)
                        client.Close();
                    return 1;
                }

            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[deleteFile] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return -1;
        }
        /// <summary>
        /// 지원툴 기동 확인
        /// </summary>
        /// <param name="_tcpIp"></param>
        /// <param name="_tcpPort"></param>
        /// <returns></returns>
        public int tcpPingTest(string _tcpIp, int _tcpPort, int limitCycle)
        {
            // A limitCycle of 0 or less makes no attempt and returns -1 at once.
            for (int i = 0; i < limitCycle; i++)
            {
                try
                {
                    // A successful connect is the whole test. Nothing is sent, and the using block
                    // closes the connection as 1 is returned.
                    using (TcpClient client = new TcpClient(_tcpIp, _tcpPort))
                    {
                        //1이면  정상기동
                        return 1;
                    }
                }
                catch
                {

                }
                //2초 대기
                Thread.Sleep(2000);
            }
            // Reached only after limitCycle failed attempts. The sleep also follows the last
            // attempt, so limitCycle 3 means three connects and three two-second sleeps, at least
            // 6 seconds.
            return -1;
        }
        /// <summary>
        /// 지원툴에 원장 정보 요청
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        public string getCopyright(string _FI_FILENAMECODE)
        {
            // Holds the JSON text on success and "" otherwise.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "copyright",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        String readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[getCopyright] readystring : " + readstring);

                        // Only "ready" lets the request continue.
                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }

                        // The second struct carries only FI_FILENAMECODE, without appPropertyData.
                        serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            FI_FILENAMECODE = _FI_FILENAMECODE
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);


                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        //전송 date size랑
                        int tmp_jsonSize = Convert.ToInt32(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        Program.g_lorreBexLogger.WriteLine("[getCopyright] tmp_jsonSize : " + tmp_jsonSize);


                        // Non-numeric size text has already thrown above and gone to the outer
                        // catch. A zero size returns "" without sending the go-ahead.
                        if (tmp_jsonSize == 0)
                        {
                            return returnString;
                        }


                        //[delphi] ready 전송
                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);


                        bytesRead = 0;
                        buffer1 = new byte[tmp_jsonSize];
                        // Exactly the announced bytes, unless the service closes early.
                        bytesRead = readAnnounced(networkStream, buffer1);
                        //jsonString
                        var jsonString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[getCopyright] jsonString : " + jsonString);
                        // A reply starting with "error" becomes "".
                        if (jsonString.StartsWith("error"))
                        {
                            return returnString;
                        }
                        // Unlike getBlockHistory_noParse, newlines are kept in the returned JSON.
                        returnString = jsonString;
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[getCopyright] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 클립보드 prcoess pid 전송
        /// </summary>
        /// <param name="cilpboardPID"></param>
        public void sendClipboardPid(uint cilpboardPID)
        {
            // The process id travels as decimal text; for example 4321 becomes "4321".
            string clipboard = cilpboardPID.ToString();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "clipboardPID",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        // Only "ready" continues; otherwise the pid is not sent.
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("연결 실패");
                            return;
                        }

                        serializedStructure = new byte[1024];
                        // Raw UTF-8 with no terminator.
                        serializedStructure = Encoding.UTF8.GetBytes(clipboard);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var jsonString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);


                        // "finish" is the completion token; anything else is logged as a failure.
                        // No value is returned either way.
                        if (!jsonString.Equals("finish"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[sendClipboardPid]클립보드 정보 수신 실패");
                            return;
                        }

                    }
                    if (client != null)
                        client.Close();
                }

            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[sendClipboardPid]클립보드 프로세스 정보 전송 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
        /// <summary>
        /// 지원툴 헤더 히스토리 조회 요청
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        public string blockHeaderHistroy(string _FI_FILENAMECODE)
        {
            // The service's single final answer is returned unchecked, including any error text.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "blockHeaderHistory",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // The first reply is read but not checked.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        string readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);


                        // A second struct carrying only the file code.
                        serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            FI_FILENAMECODE = _FI_FILENAMECODE
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);


                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        // One Read of at most 1024 bytes, so the result is only what that single
                        // read delivers.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[blockHeaderHistroy] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴 비동기 프로세스 실행 요청
        /// </summary>
        /// <param name="Task"></param>
        public void startAyncCoreProc(string Task)
        {
            // Nothing is read after the task struct is written, so the caller learns nothing about
            // the outcome except connection failures in the log.
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "asyncCore",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // Only "ready" lets the task be sent.
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[startAyncCoreProc]supportSrv 연결 실패");
                            return;
                        }
                        // The task word travels in the cmd field of a second ipcStruct, together
                        // with Program.g_lorreBexEdition; appPropertyData is not repeated.
                        serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            cmd = Task,//eg update delete
                            lorreBexEdition = Program.g_lorreBexEdition
                        });
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[startAyncCoreProc]asyccore 실행 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
        /// <summary>
        /// 지원툴에 파일명 중복 체크 요청
        /// </summary>
        /// <param name="m_FileName"></param>
        /// <param name="m_superFI_DI_IDX"></param>
        /// <returns></returns>
        public string fileOverlapChk(string m_FileName, string m_superFI_DI_IDX)
        {

            // Returned with NUL characters trimmed from both ends.
            string returnString = string.Empty;
            try
            {
                // The only method here whose TcpClient is not in a using block; on the normal path
                // it is closed by the Close call after the stream block.
                TcpClient client = new TcpClient("127.0.0.1", 5117);


                using (NetworkStream networkStream = client.GetStream())
                {
                    //파일 체크
                    byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                    {
                        appPropertyData = Program.g_appPropertyData,
                        cmd = "dupNameCheck",
                    }); ;
                    networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                    int bytesRead = 0;
                    byte[] buffer1 = new byte[1024];
                    // The first reply is read but not checked.
                    bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                    var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                    // The display name and the parent folder index travel together in one
                    // ipcStruct.
                    serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                    {
                        FI_FILENAME_VIEW = m_FileName,
                        FI_DI_IDX = m_superFI_DI_IDX,
                    });
                    networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                    bytesRead = 0;
                    buffer1 = new byte[1024];
                    // One Read of at most 1024 bytes forms the answer.
                    bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                    returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                }
                if (client != null)
                    client.Close();
            }
            catch (Exception _EX)
            {
                // Only the exception message is logged.
                Program.g_lorreBexLogger.WriteLine("[fileOverlapChk] sendMessage 실패 : " + _EX.Message);
            }
            // Trim removes NUL padding at both ends, so "dup\0\0" becomes "dup"; the empty string
            // left by a failure stays empty.
            return returnString.Trim('\0');
        }
        /// <summary>
        /// 지원툴에 서명정보 아이콘 정보 요청
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Icon> getFileIcons()
        {
            // Keys are the identifiers the service sends and values are the icons; entries added
            // before an exception are kept.
            Dictionary<string, Icon> resultData = new Dictionary<string, Icon>();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "getFileIcons",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        // Every control message here is a fixed-size cmdData, read with one Read
                        // of Marshal.SizeOf(cmdData) bytes.
                        serializedStructure = new byte[Marshal.SizeOf(typeof(cmdData))];
                        networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                        cmdData cmdcountData = structConvertTool.ByteToStruct<cmdData>(serializedStructure);
                        // int.Parse throws on non-numeric text, which ends in the catch with an
                        // empty dictionary.
                        var readFI_COUNT = int.Parse(cmdcountData.cmd);

                        // An empty cmdData serves as the acknowledgement after each step.
                        serializedStructure = structConvertTool.StructToByte<cmdData>(new cmdData
                        {
                            cmd = ""
                        });
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        // Each round reads the key, acknowledges it, reads the icon bytes and
                        // acknowledges again.
                        for (int i = 0; i < readFI_COUNT; i++)
                        {
                            serializedStructure = new byte[Marshal.SizeOf(typeof(cmdData))];
                            networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                            cmdData serveridx = structConvertTool.ByteToStruct<cmdData>(serializedStructure);
                            // The cmd field names the icon and becomes its dictionary key.
                            string serverKey = serveridx.cmd;

                            serializedStructure = structConvertTool.StructToByte<cmdData>(new cmdData
                            {
                                cmd = ""
                            });
                            networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                            // The icon data is read with one Read into a fixed 766-byte buffer;
                            // any bytes that read doesn't deliver stay zero.
                            serializedStructure = new byte[766];
                            networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                            using (var memoryStream = new MemoryStream(serializedStructure))
                            {
                                // Dictionary.Add throws on a repeated key, which ends the loop in
                                // the catch; icons already added stay in the returned dictionary.
                                resultData.Add(serverKey, new Icon(memoryStream));
                            }


                            serializedStructure = structConvertTool.StructToByte<cmdData>(new cmdData
                            {
                                cmd = ""
                            });
                            networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        }
                        //끝의 정지신호 받기
                        serializedStructure = new byte[Marshal.SizeOf(typeof(cmdData))];
                        // The closing message is read and discarded.
                        networkStream.Read(serializedStructure, 0, serializedStructure.Length);
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[getFileIcons] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return resultData;
        }
        /// <summary>
        /// 지원툴 파일 추출 요청
        /// </summary>
        /// <param name="selectFile"></param>
        /// <returns></returns>
        public ipcStruct fileExport(string selectFile, string filenameCode, string targetPath, string check)
        {
            // Returned unchanged: none of the replies are copied into it, so callers always
            // receive a default ipcStruct.
            ipcStruct ipcData = new ipcStruct();
            try
            {
                // Not used by this method.
                string returnString = string.Empty;
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "fileExport",
                        });
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // The first reply is read but not checked.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        //시작 선언 보내고
                        serializedStructure = new byte[1024];
                        // The check value opens the sequence. selectFile, filenameCode and
                        // targetPath follow, each answered by one reply.
                        serializedStructure = Encoding.UTF8.GetBytes(check);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[Marshal.SizeOf(typeof(ipcStruct))];
                        // Each reply buffer has ipcStruct's marshalled size, but every reply
                        // before the last is discarded.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);


                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes(selectFile);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[Marshal.SizeOf(typeof(ipcStruct))];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);


                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes(filenameCode);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[Marshal.SizeOf(typeof(ipcStruct))];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);

                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes(targetPath);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        buffer1 = new byte[Marshal.SizeOf(typeof(ipcStruct))];
                        // The reply to targetPath decides whether the overwrite question is asked.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var temp = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // Exact match on "already". GetString uses only the bytes read, so the
                        // larger buffer adds no padding here.
                        if (temp == "already")
                        {
                            // The modal MessageBox runs on the calling thread while the connection
                            // stays open; the answer is sent only after the user closes the box.
                            DialogResult result = MessageBox.Show("해당 파일은 이미 존재합니다. 덮어씌우겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            // Yes sends "yes" and No sends "no"; nothing more is read before the
                            // connection closes.
                            if (result == DialogResult.Yes)
                            {
                                serializedStructure = new byte[1024];
                                serializedStructure = Encoding.UTF8.GetBytes("yes");
                                networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                            }
                            else if (result == DialogResult.No)
                            {
                                serializedStructure = new byte[1024];
                                serializedStructure = Encoding.UTF8.GetBytes("no");
                                networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                            }
                        }

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("fileExportMove 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return ipcData;
        }
        /// <summary>
        /// 지원툴 결재 조회
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        public int getBlockHistoryCheckAprvResult(string _FI_FILENAMECODE)
        {
            int returnValue = 0; //0 : 결제 필요 , 1 : 결재완료, 2: 결재 반려
            try
            {
                // Not used by this method.
                string returnString = string.Empty;

                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "blockhistory",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (!readstring.Equals("ready"))
                        {
                            // -1 marks a failed exchange and is kept apart from the 0, 1 and 2
                            // outcomes. A refused token, a zero size, an "error" reply, a JSON
                            // failure and any exception all give -1.
                            return -1;
                        }
                        ipcStruct ipcData_recv = new ipcStruct();
                        ipcData_recv.FI_FILENAMECODE = _FI_FILENAMECODE;

                        serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(ipcData_recv);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        // A non-numeric size throws, and the outer catch returns -1.
                        var jsonSize = Convert.ToInt32(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        if (jsonSize == 0)
                        {
                            return -1;
                        }


                        serializedStructure2 = new byte[1024];
                        serializedStructure2 = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[jsonSize];
                        bytesRead = readAnnounced(networkStream, buffer1);
                        var jsonString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        if (jsonString.StartsWith("error"))
                        {
                            return -1;
                        }
                        jsonString = jsonString.Replace(Environment.NewLine, string.Empty);
                        Program.g_lorreBexLogger.WriteLine("[getBlockHistoryCheckAprvResult][jsonString] : " + jsonString);
                        try
                        {
                            // Keeps the codes of r27 and r28 transactions in array order and takes
                            // the last one, so the latest of the two decides. [r27, u11, r28]
                            // gives r28 and so 2, while [r28, r27] gives 1.
                            string codeString = JArray.Parse(JObject.Parse(jsonString)["transactions"].ToString()).Children<JObject>()
                                .Where(tr => tr["code"].Value<string>() == "r27" || tr["code"].Value<string>() == "r28")
                                .Select(code => code["code"].Value<string>())
                                .LastOrDefault();

                            // If neither r27 nor r28 occurs, returnValue stays 0.
                            if(codeString != null)
                            {
                                if(codeString == "r27")
                                {
                                    returnValue = 1;
                                }
                                else if(codeString == "r28")
                                {
                                    returnValue = 2;
                                }
                            }

                        }
                        catch (Exception _EX)
                        {
                            Program.g_lorreBexLogger.WriteLine("[getBlockHistoryCheckAprvResult][jsonString] = " + jsonString);
                            Program.g_lorreBexLogger.WriteLine("json 파싱 실패 : " + _EX.Message + _EX.StackTrace);
                            return -1;
                        }

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("getBlockHistoryCheckAprvResult 실패 : " + _EX.Message + _EX.StackTrace);
                return -1;
            }
            return returnValue;
        }
        /// <summary>
        /// 지원툴에 등록된 보안볼트 저장소 경로 받기
        /// </summary>
        /// <returns></returns>
        public string getVhdStorage()
        {

            // Holds the single reply that is read, unchecked.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "getVhdStorage",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        // Reset below before any use.
                        int bytesRead = 0;

                        serializedStructure = new byte[1024];
                        // "ready" follows the header straight away, without a read in between, so
                        // the two writes go out back to back.
                        serializedStructure = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        // One Read of up to 1024 bytes is the whole answer.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);




                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[getVhdStorage] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 지원확장자 정보 받기
        /// </summary>
        /// <returns></returns>
        public string getSupportExtension()
        {

            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "getSupportExtension",
                        });
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;


                        // As in getVhdStorage, "ready" follows the header without a read in
                        // between.
                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        // Decodes the whole 1024-byte buffer rather than only bytesRead, so
                        // unfilled zero bytes become NUL characters; the Trim below removes them.
                        var jsonSizestring = Encoding.UTF8.GetString(buffer1, 0, buffer1.Length);
                        var m_defaultFileAuthSize = 0;
                        // Example: "57" followed by 1022 zero bytes decodes as "57" plus NULs,
                        // trims to "57" and parses to 57. Non-numeric text gives 0.
                        int.TryParse(jsonSizestring.Trim('\0'), out m_defaultFileAuthSize);
                        // Logged under the InfoGuard size label.
                        Program.g_lorreBexLogger.WriteLine("[m_InfoGuardSize]:" + m_defaultFileAuthSize);

                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes("ready");
                        // The second "ready" asks for the announced payload.
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        // With size 0 the buffer is empty, readAnnounced returns 0 without
                        // reading, and the result is "".
                        buffer1 = new byte[m_defaultFileAuthSize];
                        bytesRead = readAnnounced(networkStream, buffer1);

                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);




                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[getSupportExtension] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 파일 유출주의 권한을 가져옴
        /// </summary>
        /// <returns></returns>
        public string getfileAuth()
        {
            // Same dialogue as getSupportExtension, with the "getfileauthority" command.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "getfileauthority",
                        });
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;


                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        // The whole buffer is decoded, and its NUL padding is trimmed before
                        // parsing.
                        var jsonSizestring = Encoding.UTF8.GetString(buffer1, 0, buffer1.Length);
                        var m_defaultFileAuthSize = 0;
                        int.TryParse(jsonSizestring.Trim('\0'), out m_defaultFileAuthSize);
                        Program.g_lorreBexLogger.WriteLine("[getfileAuth]:" + m_defaultFileAuthSize);

                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        // A size of 0 gives an empty result without any read.
                        buffer1 = new byte[m_defaultFileAuthSize];
                        bytesRead = readAnnounced(networkStream, buffer1);

                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);




                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[getfileAuth] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 파일 유출주의 권한 변경 요청
        /// </summary>
        /// <param name="m_newfileAuth"></param>
        /// <returns></returns>
        public string updatefileAuth(string m_newfileAuth)
        {
            // Holds the byte count of each read.
            int cnt = 0;
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "updateFileAuth",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);


                        cnt = 0;
                        byte[] buffer1 = new byte[1024];
                        cnt = networkStream.Read(buffer1, 0, buffer1.Length);

                        // Only a first reply of exactly "ready" starts the update; anything else
                        // returns "".
                        if (Encoding.UTF8.GetString(buffer1, 0, cnt).Equals("ready"))
                        {
                            //프로바이더로부터 수신 준비 [native] ready
                            int m_defaultFileAuthLength = Encoding.UTF8.GetBytes(m_newfileAuth).Length;
                            // m_defaultFileAuthLength is the UTF-8 byte count, for example 4 for
                            // "가A", and is sent as decimal text.
                            serializedStructure = new byte[1024];
                            serializedStructure = Encoding.UTF8.GetBytes(m_defaultFileAuthLength.ToString());
                            Program.g_lorreBexLogger.WriteLine("[getfileauthorityProc] getfileauthorityProc : " + m_defaultFileAuthLength);
                            networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                            //[native]수신 완료 Ok
                            cnt = 0;
                            buffer1 = new byte[1024];
                            cnt = networkStream.Read(buffer1, 0, buffer1.Length);
                            string m_readyFileAuth = Encoding.UTF8.GetString(buffer1, 0, cnt);
                            // A reply other than "ready" is logged, but the new value is still
                            // sent.
                            if (!m_readyFileAuth.Equals("ready"))
                            {
                                Program.g_lorreBexLogger.WriteLine("[updatefileAuth] ready 수신 실패 " + m_readyFileAuth);
                            }


                            serializedStructure = new byte[m_defaultFileAuthLength];
                            // Exactly the bytes whose count was announced; the array allocated on
                            // the line above is replaced.
                            serializedStructure = Encoding.UTF8.GetBytes(m_newfileAuth);
                            networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                            //[native]수신 완료 Ok
                            cnt = 0;
                            buffer1 = new byte[1024];
                            cnt = networkStream.Read(buffer1, 0, buffer1.Length);
                            // The final reply is returned as it is.
                            returnString = Encoding.UTF8.GetString(buffer1, 0, cnt);
                        }
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[getfileAuth] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 서명정보 요청
        /// </summary>
        /// <param name="m_selectFI_IDX"></param>
        /// <returns></returns>
        public string InfoGuard(string m_selectFI_IDX)
        {

            // Holds the payload text, or "" on failure.
            string returnString = string.Empty;
            try
            {
                // Not used by this method.
                string tempStr = string.Empty;
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "getInfoGuard",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        //수신준비 확인
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);



                        // A refusal is only logged; unlike most methods here, the request carries
                        // on.
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[InfoGuard] ready 수신 실패. 전송 취소 " + readstring);
                        }


                        tbSqlStruct tbSqlData = new tbSqlStruct();
                        // Text that doesn't parse becomes index 0 and is still sent.
                        long.TryParse(m_selectFI_IDX, out tbSqlData.FI_IDX);


                        serializedStructure = structConvertTool.StructToByte<tbSqlStruct>(tbSqlData);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        // The whole buffer is decoded and its NUL padding trimmed before parsing,
                        // as in getSupportExtension.
                        var jsonSizestring = Encoding.UTF8.GetString(buffer1, 0, buffer1.Length);
                        var m_InfoGuardSize = 0;
                        int.TryParse(jsonSizestring.Trim('\0'), out m_InfoGuardSize);
                        Program.g_lorreBexLogger.WriteLine("[m_InfoGuardSize]:" + m_InfoGuardSize);

                        serializedStructure = new byte[1024];
                        serializedStructure = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        bytesRead = 0;
                        // A size of 0 leads to an empty result.
                        buffer1 = new byte[m_InfoGuardSize];
                        bytesRead = readAnnounced(networkStream, buffer1);

                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);




                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("InfoGuard 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 마스터키 유무 체크
        /// </summary>
        /// <returns></returns>
        public string checkMasterKey()
        {
            // The reply to "giveMeCheck" is returned unchecked; "" means a refusal or a failure.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "checkMasterKey",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        //수신준비 확인
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);



                        // Only "ready" continues.
                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }


                        serializedStructure = new byte[1024];
                        // "giveMeCheck" asks the service for its answer.
                        serializedStructure = Encoding.UTF8.GetBytes("giveMeCheck");
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[checkMasterKey] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 사용자 초기설정 요청
        /// </summary>
        /// <returns></returns>
        public string userInitialSetting(byte[] passwordHash)
        {
            // Holds the service's single reply to the hash, or "".
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "userInitialSetting",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        //수신준비 확인
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);


                        // Only "ready" lets the hash go out.
                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }
                        // The caller's bytes are written as they are, with no length prefix. A
                        // null array makes Write throw ArgumentNullException, which the catch
                        // logs.
                        networkStream.Write(passwordHash, 0, passwordHash.Length);


                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                // Logged under the createMasterKey tag.
                Program.g_lorreBexLogger.WriteLine("[createMasterKey] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 파일 유출관리 접근킷 로드 요청
        /// </summary>
        /// <returns></returns>
        public string fileAccessKeyLoad(byte[] passwordHash)
        {
            // Same dialogue as userInitialSetting, with the "fileAccessKeyLoad" command.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "fileAccessKeyLoad",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        //수신준비 확인
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);


                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }
                        // Raw bytes with no prefix.
                        networkStream.Write(passwordHash, 0, passwordHash.Length);


                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[createMasterKey] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 설정파일 암호화요청
        /// </summary>
        /// <returns></returns>
        public string userConfChangeEncryption(string userConfData, byte[] passwordHash)
        {
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        // This method and the four user-config methods after it add
                        // Program.g_curDirPath as applicationPath in the header.
                        var ipcData = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "userConfChangeEncryption",
                            applicationPath = Program.g_curDirPath,
                        }); ;
                        // Replaced by the encoded config text before it is used.
                        var bytedata = new byte[1024];
                        networkStream.Write(ipcData, 0, ipcData.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }
                        // The raw hash bytes follow "ready".
                        networkStream.Write(passwordHash, 0, passwordHash.Length);


                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var recvMsg = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // The service has to answer "OK" to the hash before the config text goes
                        // out; otherwise "" is returned and no text is sent.
                        if (!recvMsg.Equals("OK"))
                        {
                            return returnString;
                        }

                        // The config text goes out as UTF-8 with no length prefix.
                        bytedata = Encoding.UTF8.GetBytes(userConfData);
                        networkStream.Write(bytedata, 0, bytedata.Length);


                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        // The final reply is the result.
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // Here Close runs inside the stream block; the using blocks then dispose
                        // both objects.
                        if (client != null)
                            client.Close();
                    }
                }

            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[userConfChangeEncryption] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 설정파일 복호화요청
        /// </summary>
        /// <returns></returns>
        public string userConfDecryption(byte[] passwordHash)
        {
            // Same opening as userConfChangeEncryption; the reply to the hash is the result.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        var ipcData = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "userConfDecryption",
                            applicationPath = Program.g_curDirPath,
                        }); ;
                        networkStream.Write(ipcData, 0, ipcData.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // Only "ready" lets the hash go out.
                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }
                        networkStream.Write(passwordHash, 0, passwordHash.Length);
                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        // One Read of up to 1024 bytes.
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (client != null)
                            client.Close();
                    }
                }

            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[userConfDecryption] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 설정파일 비번대조 요청
        /// </summary>
        /// <returns></returns>
        public string userPWHashComparison(byte[] passwordHash)
        {
            // The service's single reply to the hash is returned as it is; "" means a refusal or a
            // failure.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        var ipcData = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "userPWHashComparison",
                            applicationPath = Program.g_curDirPath,
                        }); ;
                        networkStream.Write(ipcData, 0, ipcData.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }
                        // Raw hash bytes.
                        networkStream.Write(passwordHash, 0, passwordHash.Length);
                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (client != null)
                            client.Close();
                    }
                }

            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[userPWHashComparison] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 설정파일 비번변경 요청
        /// </summary>
        /// <returns></returns>
        public string userPWChange(byte[] passwordHash, byte[] newPasswordHash)
        {
            // Two hashes are sent in turn, each one gated by a "ready".
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        var ipcData = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "userPWChange",
                            applicationPath = Program.g_curDirPath,
                        }); ;
                        networkStream.Write(ipcData, 0, ipcData.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }
                        // The current hash goes first.
                        networkStream.Write(passwordHash, 0, passwordHash.Length);
                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // A second "ready" must follow before the new hash is sent; anything else
                        // returns "" after only the first hash was delivered.
                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }
                        // Raw bytes of the new hash.
                        networkStream.Write(newPasswordHash, 0, newPasswordHash.Length);
                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (client != null)
                            client.Close();
                    }
                }

            }
            catch (Exception _EX)
            {
                // Logged under the userPWHashComparison tag.
                Program.g_lorreBexLogger.WriteLine("[userPWHashComparison] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 설정파일 무결성 체크
        /// </summary>
        /// <returns></returns>
        public string userTextintegrity(byte[] passwordHash)
        {
            // Same pattern as userPWHashComparison: header with applicationPath, "ready", hash,
            // then one reply that is returned.
            string returnString = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        var ipcData = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "userTextintegrity",
                            applicationPath = Program.g_curDirPath,
                        }); ;
                        networkStream.Write(ipcData, 0, ipcData.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        if (!readstring.Equals("ready"))
                        {
                            return returnString;
                        }
                        // Raw hash bytes.
                        networkStream.Write(passwordHash, 0, passwordHash.Length);
                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        returnString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);


                        if (client != null)
                            client.Close();
                    }
                }

            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("[userTextintegrity] 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return returnString;
        }
        /// <summary>
        /// 지원툴에 폴더 등록 요청
        /// </summary>
        /// <returns></returns>
        public ipcStruct folderInput(string m_selectFolderPath, int m_superDI_IDX)
        {
            // A default struct is returned on refusal or failure.
            ipcStruct ipcData = new ipcStruct();
            try
            {
                // Not used by this method.
                string returnString = string.Empty;

                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        //폴더등록
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "folderInput",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        // Only "ready" continues.
                        if (!readstring.Equals("ready"))
                        {
                            return ipcData;
                        }
                        ipcStruct directFolderSend = new ipcStruct();
                        // Replaced by the marshalled struct below.
                        serializedStructure = new byte[1024];
                        // Only the folder path and the parent index are set.
                        directFolderSend.folderFullPath = m_selectFolderPath;
                        directFolderSend.DI_SUPER_IDX = m_superDI_IDX;
                        serializedStructure = structConvertTool.StructToByte<ipcStruct>(directFolderSend);
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        // One Read into a buffer of ipcStruct's marshalled size; bytes not
                        // delivered stay zero.
                        buffer1 = new byte[Marshal.SizeOf(typeof(ipcStruct))];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);

                        // The struct the service sends back; its folder index, parent, level and
                        // name are logged.
                        ipcData = structConvertTool.ByteToStruct<ipcStruct>(buffer1);
                        Program.g_lorreBexLogger.WriteLine("[folderInput][DI_IDX] : " + ipcData.DI_IDX);
                        Program.g_lorreBexLogger.WriteLine("[folderInput][DI_SUPER_IDX] : " + ipcData.DI_SUPER_IDX);
                        Program.g_lorreBexLogger.WriteLine("[folderInput][DI_LEVEL] : " + ipcData.DI_LEVEL);
                        Program.g_lorreBexLogger.WriteLine("[folderInput][DI_DIRNAME] : " + ipcData.DI_DIRNAME);


                    }
                    if (client != null)
                        client.Close();
                }



            }
            catch (Exception _EX)
            {
                // Logged under the fileInputDataCall tag.
                Program.g_lorreBexLogger.WriteLine("fileInputDataCall 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return ipcData;
        }
        /// <summary>
        /// 지원툴에 메시지 조회
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        public Dictionary<string, string> showMessage(string _FI_FILENAMECODE)
        {
            // Empty on any failure; the catch clears it.
            Dictionary<string, string> _result = new Dictionary<string, string>();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "showMessage",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // Same size-announced dialogue as getBlockHistory, with the "showMessage"
                        // command.
                        if (!readstring.Equals("ready"))
                        {
                            return _result;
                        }
                        ipcStruct ipcData_recv = new ipcStruct();
                        ipcData_recv.FI_FILENAMECODE = _FI_FILENAMECODE;

                        serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(ipcData_recv);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        // A non-numeric size throws, and the outer catch clears the result and
                        // returns it.
                        var jsonSize = Convert.ToInt32(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        if (jsonSize == 0)
                        {
                            return _result;
                        }


                        serializedStructure2 = new byte[1024];
                        serializedStructure2 = Encoding.UTF8.GetBytes("ready");
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        // Filled with the announced bytes, unless the service closes early.
                        buffer1 = new byte[jsonSize];
                        bytesRead = readAnnounced(networkStream, buffer1);
                        var jsonString = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        // A reply starting with "error" gives an empty dictionary.
                        if (jsonString.StartsWith("error"))
                        {
                            return _result;
                        }
                        // A JSON object is expected. Text that can't be read as a string-to-string
                        // map throws, and the catch returns an empty dictionary. The literal null
                        // gives a null result.
                        _result = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonString);
                    }
                    if (client != null)
                        client.Close();
                }

            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("showMessage 실패 : " + _EX.Message + _EX.StackTrace);
                _result.Clear();
            }
            return _result;
        }
        /// <summary>
        /// 지원툴에 재배포 방지 메시지 조회
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <returns></returns>
        public string showMessage_preventRedist(string _FI_FILENAMECODE)
        {

            // The single reply is returned as it is.
            string _result = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "preventRedist",
                        }); ;
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // A refusal returns "".
                        if (!readstring.Equals("ready"))
                        {
                            return _result;
                        }
                        ipcStruct ipcData_recv = new ipcStruct();
                        ipcData_recv.FI_FILENAMECODE = _FI_FILENAMECODE;

                        serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(ipcData_recv);
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        // One Read of up to 1024 bytes is the whole answer; this command has no
                        // size step.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        _result = Encoding.UTF8.GetString(buffer1, 0, bytesRead);

                        // Both branches return the same text, so a reply starting with "error"
                        // reaches the caller unchanged.
                        if (_result.StartsWith("error"))
                        {
                            return _result;
                        }
                    }
                    if (client != null)
                        client.Close();
                }

            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("showMessage 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return _result;
        }
        /// <summary>
        /// 지원툴에 원장 등록 요청 (회수)
        /// </summary>
        /// <param name="m_ipcStruct"></param>
        /// <param name="m_lastTransData"></param>
        public void fileRecallInput(ipcStruct m_ipcStruct, out JObject m_lastTransData)
        {
            // Assigned up front, so callers get an empty JObject on any failure.
            m_lastTransData = new JObject();

            // Stays empty if creating the hash throws.
            string copyrightHash = string.Empty;
            string fileHash = string.Empty;
            // Both helpers are created before connecting, so the hash and the random text can be
            // built in the middle of the dialogue.
            CryptionTool cryptionTool = new CryptionTool();
            lorreBexTool lrTool = new lorreBexTool();

            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "recallFileinput",
                        }); ;
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        var readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // Only "ready" continues; otherwise nothing about the file is sent.
                        if (!readstring.Equals("ready"))
                        {
                            return;
                        }

                        try
                        {
                            // The hash input joins the property data, the EDW id, a timestamp,
                            // four characters from GetRandCharset and the file name. The timestamp
                            // and the random part make the input differ between calls. "hh" is the
                            // 12-hour clock.
                            copyrightHash = cryptionTool.GetSHA256OfString
                                (Program.g_appPropertyData + Program.g_EDW_ID + DateTime.Now.ToString("yyyyMMddhhmmssfff") + lrTool.GetRandCharset(4) + m_ipcStruct.FI_FILENAME);
                            // Read after the hash call, so if that call throws, fileHash stays ""
                            // and that empty value is written back into the struct below.
                            fileHash = m_ipcStruct.fileHash;
                        }
                        catch (Exception _Ex)
                        {
                            Program.g_lorreBexLogger.WriteLine("[fileInput] 파일 등록 해쉬 생성 실패 : " + _Ex.Message);

                        }
                        m_ipcStruct.FI_COPYRIGHTHASH = copyrightHash;
                        m_ipcStruct.FI_DI_IDX = "1";//foldersql에서 입력받을 수 없는 참조키를 init folder 생성하지 않고 입력하려고 임의로 준 숫자
                        // A new file code: 17 timestamp digits from "yyyyMMddhhmmssfff", with hh
                        // on the 12-hour clock, followed by GetRandCharset(10). With the same
                        // minutes, seconds and milliseconds, 1 a.m. and 1 p.m. differ only in the
                        // random part.
                        m_ipcStruct.FI_FILENAMECODE = DateTime.Now.ToString("yyyyMMddhhmmssfff") + lrTool.GetRandCharset(10);
                        m_ipcStruct.EDW_ID = Program.g_EDW_ID;
                        m_ipcStruct.fileHash = fileHash;
                        // FI_COPYRIGHT_ID takes Program.g_appPropertyData.
                        m_ipcStruct.FI_COPYRIGHT_ID = Program.g_appPropertyData;
                        // FI_SERVER_REGISTER goes out as "0".
                        m_ipcStruct.FI_SERVER_REGISTER = "0";


                        serializedStructure = structConvertTool.StructToByte<ipcStruct>(m_ipcStruct);
                        // The whole struct with the generated values goes out in one write.
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        Program.g_lorreBexLogger.WriteLine("[sendInput] 3. 파일 정보 발송 : " + m_ipcStruct.FI_FILENAME);
                        buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[sendInput] 4. 수신 준비 확인 : " + readstring);
                        // A second "ready" must come back after the struct; otherwise the method
                        // returns with the empty JObject.
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("수신 확인 실패 " + readstring);
                            return;
                        }

                        serializedStructure = new byte[1024];
                        // "OK" asks for the result, which is then read until the service closes
                        // the connection.
                        serializedStructure = Encoding.UTF8.GetBytes("OK");
                        networkStream.Write(serializedStructure, 0, serializedStructure.Length);

                        buffer1 = new byte[1024];
                        StringBuilder lastTransData = new StringBuilder();
                        while ((bytesRead = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                        {
                            lastTransData.Append(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        }
                        try
                        {
                            m_lastTransData = JObject.Parse(lastTransData.ToString());
                        }
                        catch (Exception ex)
                        {
                            // A parse failure goes only to the console; the out value stays the
                            // empty JObject.
                            Console.WriteLine("Error parsing JSON: " + ex.Message);
                        }


                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                Program.g_lorreBexLogger.WriteLine("fileRecallInput 실패 : " + _EX.Message + _EX.StackTrace);
            }
            return;
        }
        /// <summary>
        /// 지원툴에 파일 다운로드 요청
        /// </summary>
        /// <param name="_FI_FILENAMECODE"></param>
        /// <param name="_RCP_AU_ID"></param>
        /// <param name="m_lastTransData"></param>
        public void downloadFileFromFI_FILENAMECODE(string _FI_FILENAMECODE, string _RCP_AU_ID, out JObject m_lastTransData)
        {
            // Assigned up front, so callers get an empty JObject on any failure.
            m_lastTransData = new JObject();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream networkStream = client.GetStream())
                    {
                        byte[] serializedStructure2 = structConvertTool.StructToByte<ipcStruct>(new ipcStruct
                        {
                            appPropertyData = Program.g_appPropertyData,
                            cmd = "download",
                        });
                        // "download" header; the rest of the dialogue matches
                        // uploadRecallFileFromFI_FILENAMECODE.
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        cmdData cmddata = new cmdData();
                        int bytesRead = 0;
                        byte[] buffer1 = new byte[1024];
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        string readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        // The log tags and failure messages reuse the upload method's text.
                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][readyString]1 : " + readstring);
                        if (!readstring.Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 1");
                            return;
                        }

                        // Only the file code is filled in.
                        serializedStructure2 = structConvertTool.StructToByte<tbSqlStruct>(new tbSqlStruct
                        {
                            FI_FILENAMECODE = _FI_FILENAMECODE,
                        });
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);

                        bytesRead = 0;
                        buffer1 = new byte[1024];
                        // Acknowledgement that is only logged.
                        bytesRead = networkStream.Read(buffer1, 0, buffer1.Length);
                        readstring = Encoding.UTF8.GetString(buffer1, 0, bytesRead);
                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][readyString]2 : " + readstring);
                        cmddata.cmd = _RCP_AU_ID;//blockhash라서  cmd에 넣어서 보냄.... 위에 ipstrucut를 사용해도 cmd가 없어서 그럼


                        serializedStructure2 = structConvertTool.StructToByte<cmdData>(cmddata);
                        // _RCP_AU_ID is sent last.
                        networkStream.Write(serializedStructure2, 0, serializedStructure2.Length);
                        buffer1 = new byte[1024];
                        StringBuilder lastTransData = new StringBuilder();
                        // Reads until the service closes the connection.
                        while ((bytesRead = networkStream.Read(buffer1, 0, buffer1.Length)) > 0)
                        {
                            lastTransData.Append(Encoding.UTF8.GetString(buffer1, 0, bytesRead));
                        }
                        try
                        {
                            m_lastTransData = JObject.Parse(lastTransData.ToString());
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error parsing JSON: " + ex.Message);
                        }

                        Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE][m_lastTransData] : " + m_lastTransData);
                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("분산 원장 업로드 실패 2");
                            return;
                        }
                    }
                    if (client != null)
                        client.Close();
                }
            }
            catch (Exception _EX)
            {
                // After an exception the out parameter is still the empty JObject.
                Program.g_lorreBexLogger.WriteLine("[uploadFileFromFI_FILENAMECODE] 실패 : " + _EX.Message + _EX.StackTrace);
            }
        }
    }

}
