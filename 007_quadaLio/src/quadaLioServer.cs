using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using lorreBex.dataStruct;
using quadaLio.dataStruct;
using quadaLio.tool;

namespace quadaLio
{
    /// <summary>
    /// 지원툴 서버 : 127.0.0.1:5117
    /// 모든 요청은 ipcStruct(cmd) 로 시작하고, 이후 cmd 별 절차로 주고 받는다.
    /// 연결마다 스레드 하나 (lorreBex sendInput 은 연결을 연 채로 두번째 연결을 연다)
    /// </summary>
    partial class quadaLioServer
    {
        public const int SERVER_PORT = 5117;

        private TcpListener m_listener;

        /// <summary>
        /// 대기 시작 후 연결을 받을 때마다 처리 스레드를 만든다. (반환하지 않음)
        /// </summary>
        public void Start()
        {
            m_listener = new TcpListener(IPAddress.Loopback, SERVER_PORT);
            m_listener.Start();
            Program.g_lorreBexLogger.WriteLine("[quadaLioServer] 127.0.0.1:" + SERVER_PORT + " 대기 시작");

            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[quadaLioServer] 대기 종료 : " + e.Message);
                    return;
                }

                Thread clientThread = new Thread(new ParameterizedThreadStart(clientProc));
                clientThread.IsBackground = true;
                clientThread.Start(client);
            }
        }

        private void clientProc(object state)
        {
            TcpClient client = (TcpClient)state;
            string cmd = string.Empty;

            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    // tcpPingTest 는 접속만 하고 끊는다.
                    byte[] head = readExact(stream, Marshal.SizeOf(typeof(ipcStruct)));
                    if (head == null)
                    {
                        return;
                    }

                    ipcStruct request = structConvertTool.ByteToStruct<ipcStruct>(head);
                    cmd = request.cmd;
                    Program.g_lorreBexLogger.WriteLine("[quadaLioServer] cmd : " + cmd);

                    switch (cmd)
                    {
                        case "query": query(stream); break;

                        case "fileInputDataCall": fileInputDataCall(stream); break;
                        case "input":
                        case "inputInfo":
                        case "recallFileinput": input(stream, cmd); break;
                        case "folderInput": folderInput(stream); break;
                        case "dupNameCheck": dupNameCheck(stream); break;
                        case "fileoverlap": fileoverlap(stream); break;
                        case "insertFileTable": insertFileTable(stream); break;
                        case "deleteHeader": deleteHeader(stream); break;
                        case "deleteFile": deleteFile(stream); break;
                        case "decrpytFile": cryptFile(stream, false); break;
                        case "encryptFile": cryptFile(stream, true); break;
                        case "fileExport": fileExport(stream); break;

                        case "upload": upload(stream, "t02", true); break;
                        case "uploadDirect": upload(stream, "t05", true); break;
                        case "recallUpload": upload(stream, "u03", true); break;
                        case "exportUpload": upload(stream, "u35", true); break;
                        case "download": upload(stream, "t04", false); break;
                        case "raihStruct": raihStruct(stream); break;
                        case "blockhistory": blockhistory(stream); break;
                        case "ownHistory": ownHistory(stream); break;
                        case "updateBlockHistory": updateBlockHistory(stream); break;
                        case "replaceBlockHistory": replaceBlockHistory(stream); break;
                        case "getFileCopyright": getFileCopyright(stream); break;
                        case "copyright": copyright(stream); break;
                        case "blockHeaderHistory": blockHeaderHistory(stream); break;

                        case "asyncCore": asyncCore(stream); break;
                        case "clipboardPID": clipboardPID(stream); break;

                        case "run":
                        case "imgFileRun":
                        case "pdfFileRun": run(stream, cmd); break;
                        case "runExport": runExport(stream); break;
                        case "fileInfo": fileInfo(stream); break;

                        case "getfileauthority": getfileauthority(stream); break;
                        case "updateFileAuth": updateFileAuth(stream); break;
                        case "getSupportExtension": getSupportExtension(stream); break;
                        case "getVhdStorage": getVhdStorage(stream); break;
                        case "smartContactLoad": smartContactLoad(stream); break;
                        case "smartContactModify":
                        case "copyrightEdit": smartContactModify(stream); break;
                        case "preventRedist": preventRedist(stream); break;
                        case "showMessage": showMessage(stream); break;
                        case "getFileIcons": getFileIcons(stream); break;
                        case "getInfoGuard": getInfoGuard(stream); break;

                        case "checkMasterKey": checkMasterKey(stream); break;
                        case "userInitialSetting": userInitialSetting(stream); break;
                        case "fileAccessKeyLoad": fileAccessKeyLoad(stream); break;
                        case "userPWHashComparison": userPWHashComparison(stream); break;
                        case "userPWChange": userPWChange(stream); break;
                        case "userTextintegrity": userTextintegrity(stream); break;
                        case "userConfDecryption": userConfDecryption(stream); break;
                        case "userConfChangeEncryption": userConfChangeEncryption(stream); break;

                        default:
                            Program.g_lorreBexLogger.WriteLine("[quadaLioServer] 알 수 없는 cmd : " + cmd);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[quadaLioServer][" + cmd + "] 오류 : " + e.Message + e.StackTrace);
            }
        }

        #region 송수신

        /// <summary>
        /// size 바이트를 모두 읽는다. 그 전에 연결이 끊기면 null.
        /// </summary>
        static byte[] readExact(NetworkStream stream, int size)
        {
            byte[] buffer = new byte[size];
            int totalRead = 0;
            while (totalRead < size)
            {
                int read = stream.Read(buffer, totalRead, size - totalRead);
                if (read <= 0)
                {
                    return null;
                }
                totalRead += read;
            }
            return buffer;
        }

        static T readStruct<T>(NetworkStream stream) where T : class
        {
            byte[] buffer = readExact(stream, Marshal.SizeOf(typeof(T)));
            if (buffer == null)
            {
                throw new IOException(typeof(T).Name + " 수신 중 연결 종료");
            }
            return structConvertTool.ByteToStruct<T>(buffer);
        }

        /// <summary>
        /// 상대가 한번에 보낸 문자열 (길이 정보 없음, UTF-8)
        /// </summary>
        static string readText(NetworkStream stream)
        {
            byte[] buffer = new byte[8192];
            int read = stream.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                throw new IOException("문자열 수신 중 연결 종료");
            }
            return Encoding.UTF8.GetString(buffer, 0, read).TrimEnd('\0');
        }

        /// <summary>
        /// 연결이 끊길 때까지 읽는다.
        /// </summary>
        static byte[] readToEnd(NetworkStream stream)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] buffer = new byte[8192];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        static void writeBytes(NetworkStream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }

        static void writeText(NetworkStream stream, string text)
        {
            writeBytes(stream, Encoding.UTF8.GetBytes(text));
        }

        static void writeStruct(NetworkStream stream, object data)
        {
            writeBytes(stream, structConvertTool.StructToByte(data));
        }

        #endregion

        #region 보안 디스크 경로

        static string recvPath(string subPath)
        {
            return pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\" + subPath);
        }

        static string headerDir
        {
            get { return recvPath(@"p_Header\"); }
        }

        static string dataDir(string fileNameCode)
        {
            return recvPath(@"p_Data\" + fileNameCode + @".rai\");
        }

        static string tmpDir
        {
            get
            {
                string path = recvPath(@"p_Tmp\quadaLioServer\");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        #endregion
    }
}
