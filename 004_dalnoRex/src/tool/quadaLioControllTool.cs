using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using lorreBex.dataStruct;

namespace dalnoRex.tool
{
    class quadaLioControllTool
    {
        /// <summary>
        /// Asks the service to run the file with the given index. m_lastTransData ends as the full
        /// reply text, or empty when the connection fails or the handshake is not "ready"; an
        /// "Error" reply is logged but still returned.
        /// </summary>
        public void runFileFromFI_IDX(string _FI_IDX, out string m_lastTransData)
        {
            // Assigned first so that the out parameter has a value on every path, including the
            // catch.
            m_lastTransData = string.Empty;

            try
            {
                // Opens a new connection on each call; if nothing listens on the port, the
                // constructor throws and the catch logs it.
                using (TcpClient tcpClient = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream netStream = tcpClient.GetStream())
                    {
                        ipcStruct m_ipcStrut = new ipcStruct();
                        m_ipcStrut.appPropertyData = Program.g_appPropertyData;
                        m_ipcStrut.cmd = "run";

                        byte[] ipcByteStruct = structConvertTool.StructToByte(m_ipcStrut);
                        netStream.Write(ipcByteStruct, 0, ipcByteStruct.Length);


                        int nbytes = 0;
                        byte[] buffer = new byte[1024];
                        nbytes = netStream.Read(buffer, 0, buffer.Length);

                        // The whole first read, up to 1024 bytes decoded as UTF-8, must equal
                        // "ready" exactly; extra bytes in the same read make the check fail.
                        if (!Encoding.UTF8.GetString(buffer, 0, nbytes).Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runFileFromFI_IDX]파일 실행 실패 1");
                            return;
                        }

                        tbSqlStruct tsql = new tbSqlStruct();
                        // A non-numeric or out-of-range index leaves FI_IDX at 0, because TryParse
                        // sets its out value to 0 on failure, and that 0 is still sent.
                        long.TryParse(_FI_IDX, out tsql.FI_IDX);

                        ipcByteStruct = structConvertTool.StructToByte(tsql);
                        netStream.Write(ipcByteStruct, 0, ipcByteStruct.Length);


                        buffer = new byte[1024];

                        StringBuilder receivStr = new StringBuilder();
                        // Read returns 0 only when the server closes its side, so the reply ends
                        // when the connection closes; replies longer than 1024 bytes arrive over
                        // several reads and are joined.
                        while ((nbytes = netStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            receivStr.Append(Encoding.UTF8.GetString(buffer, 0, nbytes));
                        }

                        m_lastTransData = receivStr.ToString();

                        // Only an exact "Error" reply is treated as failure; the early return
                        // still leaves the text in m_lastTransData, and the using blocks close the
                        // connection.
                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runFileFromFI_IDX]파일 실행 실패 2");
                            return;
                        }
                    }

                    // Closes the client explicitly once the reply has been read; early returns
                    // skip this line, but the using block still disposes the client.
                    if (tcpClient != null) tcpClient.Close();
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[runFileFromFI_IDX] 실패 : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Performs the same exchange as runFileFromFI_IDX but with cmd "imgFileRun"; the reply
        /// text is returned the same way.
        /// </summary>
        public void runImgFileFromFI_IDX(string _FI_IDX, out string m_lastTransData)
        {
            m_lastTransData = string.Empty;

            try
            {
                using (TcpClient tcpClient = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream netStream = tcpClient.GetStream())
                    {
                        ipcStruct m_ipcStrut = new ipcStruct();
                        m_ipcStrut.appPropertyData = Program.g_appPropertyData;
                        m_ipcStrut.cmd = "imgFileRun";

                        byte[] ipcByteStruct = structConvertTool.StructToByte(m_ipcStrut);
                        netStream.Write(ipcByteStruct, 0, ipcByteStruct.Length);


                        int nbytes = 0;
                        byte[] buffer = new byte[1024];
                        nbytes = netStream.Read(buffer, 0, buffer.Length);

                        if (!Encoding.UTF8.GetString(buffer, 0, nbytes).Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runImgFileFromFI_IDX]파일 실행 실패 1");
                            return;
                        }

                        tbSqlStruct tsql = new tbSqlStruct();
                        long.TryParse(_FI_IDX, out tsql.FI_IDX);

                        ipcByteStruct = structConvertTool.StructToByte(tsql);
                        netStream.Write(ipcByteStruct, 0, ipcByteStruct.Length);


                        buffer = new byte[1024];

                        StringBuilder receivStr = new StringBuilder();
                        // As in the first runner, the reply is complete only once the server
                        // closes the connection.
                        while ((nbytes = netStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            receivStr.Append(Encoding.UTF8.GetString(buffer, 0, nbytes));
                        }

                        m_lastTransData = receivStr.ToString();

                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runImgFileFromFI_IDX]파일 실행 실패 2");
                            return;
                        }
                    }

                    if (tcpClient != null) tcpClient.Close();
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[runImgFileFromFI_IDX] 실패 : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Performs the same exchange again with cmd "pdfFileRun"; only the command and the log tag
        /// differ from the other two runners.
        /// </summary>
        public void runPdfFileFromFI_IDX(string _FI_IDX, out string m_lastTransData)
        {
            m_lastTransData = string.Empty;

            try
            {
                using (TcpClient tcpClient = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream netStream = tcpClient.GetStream())
                    {
                        ipcStruct m_ipcStrut = new ipcStruct();
                        m_ipcStrut.appPropertyData = Program.g_appPropertyData;
                        m_ipcStrut.cmd = "pdfFileRun";

                        byte[] ipcByteStruct = structConvertTool.StructToByte(m_ipcStrut);
                        netStream.Write(ipcByteStruct, 0, ipcByteStruct.Length);


                        int nbytes = 0;
                        byte[] buffer = new byte[1024];
                        nbytes = netStream.Read(buffer, 0, buffer.Length);

                        if (!Encoding.UTF8.GetString(buffer, 0, nbytes).Equals("ready"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runPdfFileFromFI_IDX]파일 실행 실패 1");
                            return;
                        }

                        tbSqlStruct tsql = new tbSqlStruct();
                        long.TryParse(_FI_IDX, out tsql.FI_IDX);

                        ipcByteStruct = structConvertTool.StructToByte(tsql);
                        netStream.Write(ipcByteStruct, 0, ipcByteStruct.Length);


                        buffer = new byte[1024];

                        StringBuilder receivStr = new StringBuilder();
                        while ((nbytes = netStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            receivStr.Append(Encoding.UTF8.GetString(buffer, 0, nbytes));
                        }

                        m_lastTransData = receivStr.ToString();

                        if (m_lastTransData.ToString().Equals("Error"))
                        {
                            Program.g_lorreBexLogger.WriteLine("[runPdfFileFromFI_IDX]파일 실행 실패 2");
                            return;
                        }
                    }

                    if (tcpClient != null) tcpClient.Close();
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[runPdfFileFromFI_IDX] 실패 : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sends the block record in three steps on one connection. Returns 1 when all steps finish
        /// without an exception and -1 otherwise; the return value does not depend on the reply
        /// text, which goes to m_lastTransData.
        /// </summary>
        public int updateBlockHistory(transBlockStruct transBlock, out string m_lastTransData)
        {
            m_lastTransData = string.Empty;

            try
            {
                using (TcpClient tcpClient = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream netStream = tcpClient.GetStream())
                    {
                        ipcStruct m_ipcStrut = new ipcStruct();
                        m_ipcStrut.appPropertyData = Program.g_appPropertyData;
                        m_ipcStrut.cmd = "updateBlockHistory";

                        byte[] ipcByteStruct = structConvertTool.StructToByte(m_ipcStrut);
                        netStream.Write(ipcByteStruct, 0, ipcByteStruct.Length);



                        // This command answers with one cmdData struct instead of a "ready"
                        // string, so exactly its marshalled size is requested.
                        byte[] buffer = new byte[Marshal.SizeOf(typeof(cmdData))];
                        int nbytes = netStream.Read(buffer, 0, buffer.Length);
                        cmdData cmdData = structConvertTool.ByteToStruct<cmdData>(buffer);



                        cmdData cmd = new cmdData();
                        // Second step: the block's file name code travels alone in a cmdData
                        // before the block itself.
                        cmd.cmd = transBlock.td_filenamecode;
                        ipcByteStruct = structConvertTool.StructToByte(cmd);
                        netStream.Write(ipcByteStruct, 0, ipcByteStruct.Length);


                        buffer = new byte[Marshal.SizeOf(typeof(cmdData))];
                        nbytes = netStream.Read(buffer, 0, buffer.Length);
                        cmdData = structConvertTool.ByteToStruct<cmdData>(buffer);



                        // Third step: sends the whole transBlockStruct, marshalled by
                        // structConvertTool, then reads text until the server closes.
                        ipcByteStruct = structConvertTool.StructToByte(transBlock);
                        netStream.Write(ipcByteStruct, 0, ipcByteStruct.Length);


                        buffer = new byte[1024];

                        StringBuilder receivStr = new StringBuilder();
                        while ((nbytes = netStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            receivStr.Append(Encoding.UTF8.GetString(buffer, 0, nbytes));
                        }

                        m_lastTransData = receivStr.ToString();
                    }

                    if (tcpClient != null) tcpClient.Close();
                }

                // Reached only after the using blocks exit normally.
                return 1;
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[updateBlockHistory] 실패 : " + ex.Message + ex.StackTrace);
            }

            // Reached only through the catch, after the failure has been logged.
            return -1;
        }

        /// <summary>
        /// Sends a password hash for the service to compare and returns its answer text; the result
        /// is empty if the connection fails or the service does not reply "ready".
        /// </summary>
        public string userPWHashComparison(byte[] passwordHash)
        {
            string result = string.Empty;

            try
            {
                using (TcpClient tcpClient = new TcpClient("127.0.0.1", 5117))
                {
                    using (NetworkStream netStream = tcpClient.GetStream())
                    {
                        ipcStruct m_ipcStrut = new ipcStruct();
                        m_ipcStrut.appPropertyData = Program.g_appPropertyData;
                        // Only this request also carries the application's startup folder, taken
                        // from Program.g_curDirPath.
                        m_ipcStrut.applicationPath = Program.g_curDirPath;
                        m_ipcStrut.cmd = "userPWHashComparison";

                        byte[] ipcByteStruct = structConvertTool.StructToByte(m_ipcStrut);
                        netStream.Write(ipcByteStruct, 0, ipcByteStruct.Length);


                        int nbytes = 0;
                        byte[] buffer = new byte[1024];
                        nbytes = netStream.Read(buffer, 0, buffer.Length);

                        if (!Encoding.UTF8.GetString(buffer, 0, nbytes).Equals("ready"))
                        {
                            return result;
                        }

                        // The hash goes out as raw bytes with no struct wrapper or length prefix,
                        // so its length is whatever the caller passed, for example 32 bytes for a
                        // SHA-256 digest from CryptionTool.
                        netStream.Write(passwordHash, 0, passwordHash.Length);


                        nbytes = 0;
                        buffer = new byte[1024];
                        // Unlike the file runners, this uses a single read: at most 1024 bytes are
                        // taken as the answer, and the connection is not read to its end.
                        nbytes = netStream.Read(buffer, 0, buffer.Length);

                        result = Encoding.UTF8.GetString(buffer, 0, nbytes);

                        if (tcpClient != null) tcpClient.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[userPWHashComparison] 실패 : " + ex.Message + ex.StackTrace);
            }

            return result;
        }
    }
}
