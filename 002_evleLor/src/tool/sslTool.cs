using System;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using lorreBex.dataStruct;
using evleLor.dataStruct;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using quadaLio.tool;

namespace evleLor.tool
{
    class sslTool
    {
        private static readonly object _lock = new object();    //싱글톤 Lock Object
        private static sslTool _instance = null;                //싱글톤 생성 변수

        private SslStream m_sslStream = null;
        private TcpClient m_socket = null;

        private string cfg_svrIp = null;
        private int cfg_svrPort = 8081;
        private string m_serverCN = null;
        private string m_AU_ID = null;
        private string m_EDW_ID = null;

        private string m_crtFilePath = null;
        private string m_crtFileName = null;
        private string m_pfxFilePath = null;
        private string m_pfxFileName = null;

        private string m_nodeName = null;

        public sslTool(string cfg_svrIp, int cfg_svrPort, string serverCN, string AU_ID, string crtFilePath, string pfxFilePath, string crtFileName, string pfxFileName, string EDW_ID)
        {
            this.cfg_svrIp = cfg_svrIp;
            this.cfg_svrPort = cfg_svrPort;
            this.m_serverCN = serverCN;
            this.m_AU_ID = AU_ID;
            this.m_EDW_ID = EDW_ID;
            this.m_crtFilePath = crtFilePath;
            this.m_pfxFilePath = pfxFilePath;
            this.m_crtFileName = crtFileName;
            this.m_pfxFileName = pfxFileName;

            if (this.cfg_svrIp.Equals("203.0.113.10"))
            {
                this.m_nodeName = "node.kr.corp.example";
            }
            else if (this.cfg_svrIp.Equals("172.16.202.2"))
            {
                this.m_nodeName = "corp.example";
            }
            else
            {
                this.m_nodeName = AU_ID.Split('@')[1];
            }


        }

        /// <summary>
        /// 사내 인증서 교환
        /// </summary>
        /// <param name="tmp_crtFullPath"></param>
        /// <param name="tmp_pfxFullPath"></param>
        /// <returns>
        ///     -1 : 인증서 만료로 인한 재발급 요청
        ///     0 : 실패
        ///     1 : CRT 파일이 없는 경우
        ///     2 : CRT 파일만 있는 경우
        /// </returns>
        private int setAuthenticate(string tmp_crtFullPath, string tmp_pfxFullPath)
        {
            int setAuthentResult = 0;

            try
            {
                //CRT 파일이 없는 경우
                if (!File.Exists(tmp_crtFullPath))
                {
                    this.m_sslStream.AuthenticateAsClient(this.m_serverCN, null, SslProtocols.Tls12, false);
                    Console.WriteLine(this.m_sslStream.IsAuthenticated);
                    return setAuthentResult = 1;
                }
                //PFX 파일이 없는 경우
                else if (!File.Exists(tmp_pfxFullPath))
                {
                    this.m_sslStream.AuthenticateAsClient(this.m_serverCN, null, SslProtocols.Tls12, false);
                    Console.WriteLine(this.m_sslStream.IsAuthenticated);
                    return setAuthentResult = 2;
                }
                else
                {
                    X509Certificate2 cert = new X509Certificate2(tmp_pfxFullPath, m_AU_ID + this.m_EDW_ID);                        //insert AU_ID, EDW_ID

                    X509CertificateCollection certs = new X509CertificateCollection { cert };
                    this.m_sslStream.AuthenticateAsClient(this.m_serverCN, certs, SslProtocols.Tls12, false);
                }

            }
            catch (ArgumentNullException ane)
            {
                setAuthentResult = -1;
                Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 서버 접속 ArgumentNullException 오류 발생 : " + ane.Message + ane.InnerException);
            }
            catch (ObjectDisposedException ode)
            {
                setAuthentResult = -1;
                Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 서버 접속 ObjectDisposedException 오류 발생 : " + ode.Message + ode.InnerException);
            }
            catch (InvalidOperationException ioe)
            {
                setAuthentResult = -1;
                Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 서버 접속 InvalidOperationException 오류 발생 : " + ioe.Message + ioe.InnerException);
            }
            catch (AuthenticationException ae)
            {
                setAuthentResult = -1;
                if (ae.InnerException != null && ae.InnerException.Message.Contains("받은 인증서가 만료되었습니다"))
                {
                    Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 인증서가 만료되어 재발급을 진행하겠습니다.");

                    if (File.Exists(tmp_crtFullPath))
                    {
                        File.Delete(tmp_crtFullPath);
                        Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 만료된 인증서 삭제를 진행하겠습니다.");
                        DelCertificate(tmp_pfxFullPath, m_AU_ID + m_EDW_ID);

                        return setAuthentResult = -1;
                    }
                }
                else
                {
                    Program.g_lorreBexLogger.WriteLine("[setAuthenticate 서버 접속 AuthenticationException 오류 발생 : " + ae.Message + ae.InnerException);
                }
            }
            catch (Exception e)
            {
                setAuthentResult = -1;
                Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 서버 접속 Exception 오류 발생 : " + e.Message + e.InnerException);
            }


            return setAuthentResult;
        }

        /// <summary>
        /// SRV 인증서 교환
        /// </summary>
        /// <param name="tmp_crtFullPath"></param>
        /// <param name="tmp_pfxFullPath"></param>
        /// <returns>
        ///     -1 : 인증서 만료로 인한 재발급 요청
        ///     0 : 실패
        ///     1 : CRT 파일이 없는 경우
        /// </returns>
        private int setAuthenticateSrv(string tmp_crtFullPath, string tmp_pfxFullPath)
        {
            int setAuthentResult = 0;

            try
            {
                //CRT 파일이 없는 경우
                if (!File.Exists(tmp_crtFullPath))
                {
                    this.m_sslStream.AuthenticateAsClient(this.m_serverCN, null, SslProtocols.Tls12, false);
                    Console.WriteLine(this.m_sslStream.IsAuthenticated);
                    return setAuthentResult = 1;
                }
                else
                {
                    this.m_sslStream.AuthenticateAsClient(this.m_serverCN, null, SslProtocols.Tls12, false);
                }

            }
            catch (ArgumentNullException ane)
            {
                setAuthentResult = -1;
                Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 서버 접속 ArgumentNullException 오류 발생 : " + ane.Message + ane.InnerException);
            }
            catch (ObjectDisposedException ode)
            {
                setAuthentResult = -1;
                Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 서버 접속 ObjectDisposedException 오류 발생 : " + ode.Message + ode.InnerException);
            }
            catch (InvalidOperationException ioe)
            {
                setAuthentResult = -1;
                Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 서버 접속 InvalidOperationException 오류 발생 : " + ioe.Message + ioe.InnerException);
            }
            catch (AuthenticationException ae)
            {
                setAuthentResult = -1;
                if (ae.InnerException != null && ae.InnerException.Message.Contains("받은 인증서가 만료되었습니다"))
                {
                    Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 인증서가 만료되어 재발급을 진행하겠습니다.");

                    if (File.Exists(tmp_crtFullPath))
                    {
                        File.Delete(tmp_crtFullPath);
                        Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 만료된 인증서 삭제를 진행하겠습니다.");
                        DelCertificate(tmp_pfxFullPath, m_AU_ID + m_EDW_ID);

                        return setAuthentResult = -1;
                    }
                }
                else
                {
                    Program.g_lorreBexLogger.WriteLine("[setAuthenticate 서버 접속 AuthenticationException 오류 발생 : " + ae.Message + ae.InnerException);
                }
            }
            catch (Exception e)
            {
                setAuthentResult = -1;
                Program.g_lorreBexLogger.WriteLine("[setAuthenticate] 서버 접속 Exception 오류 발생 : " + e.Message + e.InnerException);
            }


            return setAuthentResult;
        }

        /// <summary>
        /// 인증서 교환 시작
        /// </summary>
        /// <returns>
        /// -1 : 인증서 만료로 인한 재발급 요청
        /// 0 : 성공
        /// 1:  crt, pfx 파일 없음, 서버 cert download 진행, client pfx 생성 진행
        /// 2 : crt 만 있는 경우(cert만 받아는 경우)
        /// </returns>
        public int startCertProtocol()
        {
            int tmp_authenResult = 0;
            int nResult = 0;

            string tmp_crtFullPath = m_crtFilePath+"/"+m_nodeName + "_" + m_crtFileName;
            string tmp_pfxFullPath = m_pfxFilePath+"/"+m_nodeName + "_" + m_pfxFileName;

            Program.g_lorreBexLogger.WriteLine("tmp_crtFullPath:" + tmp_crtFullPath);
            Program.g_lorreBexLogger.WriteLine("tmp_pfxFullPath:" + tmp_pfxFullPath);
            try
            {
                //인증서 요청
                if (this.m_crtFileName == "lrLoginSvr.crt")
                {
                    this.m_socket = new TcpClient(this.cfg_svrIp, this.cfg_svrPort);
                    this.m_sslStream = new SslStream(this.m_socket.GetStream(), false, new RemoteCertificateValidationCallback(validateCertificate), null);
                    
                }
                else
                {
                    this.m_socket = new TcpClient(this.cfg_svrIp, this.cfg_svrPort);
                    this.m_sslStream = new SslStream(m_socket.GetStream(), false, new RemoteCertificateValidationCallback(validateCertificate), null);
                    
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[connectToSvr] 커넥션 오류:" + e.ToString());
                nResult = -1;
            }



            lrCertInfo sendData = new lrCertInfo();
            lrCertInfo recvData = new lrCertInfo();
            cmdData cmd = new cmdData();
            cmdData cmdReply = null;

           
            sendData.AU_ID = m_AU_ID;
            sendData.EDW_ID = this.m_EDW_ID;
            sendData.NODE_NAME = this.m_nodeName;
            if (nResult == -1)
            {
                return nResult;
            }
            tmp_authenResult = setAuthenticate(tmp_crtFullPath, tmp_pfxFullPath);

            if (tmp_authenResult == 1)
            {
                sendData.SVR_CERT = "REISSUE";
                sendData.CLI_PFX = "REISSUE";
                sendData.CONNECT_TYPE = "CLI";

                this.LrSslSendSync(sendData);
                Program.g_lorreBexLogger.WriteLine("AU_ID : " + sendData.AU_ID);
                Program.g_lorreBexLogger.WriteLine("SVR_CERT : " + sendData.SVR_CERT);
                Program.g_lorreBexLogger.WriteLine("CLI_PFX : " + sendData.CLI_PFX);

                int nFileSize = 0;
                byte[] bCertCheckData = null;

                cmdReply = this.LrSslReadSync<cmdData>();
                Program.g_lorreBexLogger.WriteLine("루트 인증서  File Size 수신 : " + cmdReply.cmd);

                nFileSize = int.Parse(cmdReply.cmd);
                cmd.cmd = cmdReply.cmd;

                this.LrSslSendSync(cmd);
                Program.g_lorreBexLogger.WriteLine("루트 인증서  File Size 발송 : " + cmd.cmd);

                for (int j = 0; j < nFileSize; j++)
                {
                    lrCertCheck download_list = new lrCertCheck();  //data struct 초기화

                    bCertCheckData = new byte[1024];
                    bCertCheckData = new byte[Marshal.SizeOf<lrCertCheck>()];
                    bCertCheckData = this.LrSslReadSync(0, bCertCheckData.Length);

                    lrCertCheckData transDownloadCert = lrCertCheckData.convertTransData(bCertCheckData.ByteToStruct<lrCertCheck>());
                    Program.g_lorreBexLogger.WriteLine("CERT_NAME : " + transDownloadCert.CERT_NAME);
                    Program.g_lorreBexLogger.WriteLine("CERT_SIZE : " + transDownloadCert.CERT_SIZE);
                    Program.g_lorreBexLogger.WriteLine("CERT_RESULT : " + transDownloadCert.CERT_RESULT);



                    //대상 서버에 인증서가 없는 경우
                    if (!System.IO.File.Exists(m_crtFilePath+"/" + transDownloadCert.CERT_NAME))
                    {
                        lrCertCheck send_list = new lrCertCheck();
                        send_list.CERT_NAME = transDownloadCert.CERT_NAME;
                        send_list.CERT_SIZE = transDownloadCert.CERT_SIZE;
                        send_list.CERT_RESULT = "DOWNLOAD";

                        this.LrSslSendSync(send_list);
                        Program.g_lorreBexLogger.WriteLine("lrCertCheck 발송");

                        string strFileName = Path.GetFileName(transDownloadCert.CERT_NAME);
                        int nInFileSize = int.Parse(transDownloadCert.CERT_SIZE);
                        byte[] downloadCertData = new byte[nInFileSize];
                        int offset = 0;

                        downloadCertData = this.LrSslReadFileSync(offset, downloadCertData.Length, nInFileSize);

                        using (System.IO.FileStream fs = new System.IO.FileStream(pathTool.MapPath(m_crtFilePath+@"\" + strFileName), System.IO.FileMode.Create))
                        {
                            fs.Write(downloadCertData, 0, nInFileSize);
                            Program.g_lorreBexLogger.WriteLine(strFileName + " 파일 생성");
                        }

                        AddCertificate(pathTool.MapPath(m_crtFilePath+@"\" + strFileName), null);

                        cmd.cmd = "end";
                        this.LrSslSendSync(cmd);
                        Program.g_lorreBexLogger.WriteLine("EDW 서버 파일명 데이터 발송 : " + cmd.cmd);
                    }
                    else
                    {
                        lrCertCheck send_list = new lrCertCheck();
                        send_list.CERT_NAME = transDownloadCert.CERT_NAME;
                        send_list.CERT_SIZE = transDownloadCert.CERT_SIZE;
                        send_list.CERT_RESULT = "EXIST";

                        this.LrSslSendSync(send_list);
                        Program.g_lorreBexLogger.WriteLine("lrCertCheck 발송");
                    }
                }


                if (this.m_sslStream != null)
                {
                    this.m_sslStream.Close();
                    this.m_sslStream = null;
                }
                if (this.m_socket != null)
                {
                    this.m_socket.Close();
                    this.m_socket = null;
                }

                nResult = tmp_authenResult;
            }
            else if (tmp_authenResult == 2)
            {
                sendData.SVR_CERT = "CHECK";
                sendData.CLI_PFX = "REISSUE";
                sendData.CONNECT_TYPE = "CLI";

                this.LrSslSendSync(sendData);
                Program.g_lorreBexLogger.WriteLine("AU_ID : " + sendData.AU_ID);
                Program.g_lorreBexLogger.WriteLine("SVR_CERT : " + sendData.SVR_CERT);
                Program.g_lorreBexLogger.WriteLine("CLI_PFX : " + sendData.CLI_PFX);

                int nFileSize = 0;
                byte[] bCertCheckData = null;

                lrCertCheck download_list = new lrCertCheck();

                bCertCheckData = new byte[1024];
                bCertCheckData = new byte[Marshal.SizeOf<lrCertCheck>()];
                bCertCheckData = this.LrSslReadSync(0, bCertCheckData.Length);                

                lrCertCheckData transDownloadCert = lrCertCheckData.convertTransData(bCertCheckData.ByteToStruct<lrCertCheck>());
                Program.g_lorreBexLogger.WriteLine("CERT_NAME : " + transDownloadCert.CERT_NAME);
                Program.g_lorreBexLogger.WriteLine("CERT_SIZE : " + transDownloadCert.CERT_SIZE);
                Program.g_lorreBexLogger.WriteLine("CERT_RESULT : " + transDownloadCert.CERT_RESULT);


                lrCertCheck send_list = new lrCertCheck();

                send_list.CERT_NAME = transDownloadCert.CERT_NAME;
                send_list.CERT_SIZE = transDownloadCert.CERT_SIZE;
                send_list.CERT_RESULT = "DOWNLOAD";

                this.LrSslSendSync(send_list);
                Program.g_lorreBexLogger.WriteLine("lrCertCheck 발송");

                string strFileName = Path.GetFileName(transDownloadCert.CERT_NAME);
                int nInFileSize = int.Parse(transDownloadCert.CERT_SIZE);
                byte[] downloadCertData = new byte[nInFileSize];
                int offset = 0;

                downloadCertData = this.LrSslReadFileSync(offset, downloadCertData.Length, nInFileSize);

                using (System.IO.FileStream fs = new System.IO.FileStream(pathTool.MapPath(m_crtFilePath+@"\" + strFileName), System.IO.FileMode.Create))
                {
                    fs.Write(downloadCertData, 0, nInFileSize);
                    Program.g_lorreBexLogger.WriteLine(strFileName + " 파일 생성");
                }

                AddCertificate(pathTool.MapPath(m_crtFilePath+@"\" + strFileName), m_AU_ID + this.m_EDW_ID);

                cmd.cmd = "end";
                this.LrSslSendSync(cmd);
                Program.g_lorreBexLogger.WriteLine("EDW 서버 파일명 데이터 발송 : " + cmd.cmd);

                recvData = this.LrSslReadSync<lrCertInfo>();
                Program.g_lorreBexLogger.WriteLine("인증 결과 : " + recvData.message);

                if (this.m_sslStream != null)
                {
                    this.m_sslStream.Close();
                    this.m_sslStream = null;
                }
                if (this.m_socket != null)
                {
                    this.m_socket.Close();
                    this.m_socket = null;
                }

                nResult = tmp_authenResult;
            }

            else if (tmp_authenResult == -1)
            {
                nResult = tmp_authenResult;
            }
            else
            {
                sendData.SVR_CERT = "CHECK";
                sendData.CLI_PFX = "CHECK";
                sendData.CONNECT_TYPE = "CLI";

                this.LrSslSendSync(sendData);
                Program.g_lorreBexLogger.WriteLine("AU_ID : " + sendData.AU_ID);
                Program.g_lorreBexLogger.WriteLine("SVR_CERT : " + sendData.SVR_CERT);
                Program.g_lorreBexLogger.WriteLine("CLI_PFX : " + sendData.CLI_PFX);

                recvData = this.LrSslReadSync<lrCertInfo>();
                Program.g_lorreBexLogger.WriteLine("인증 결과 : " + recvData.message);

                nResult = tmp_authenResult;
            }

            return nResult;

        }

        public int startCertProtocolNoPFX()
        {
            int tmp_authenResult = 0;
            int nResult = 0;

            string tmp_crtFullPath = m_crtFilePath+"/"+m_nodeName + "_" + m_crtFileName;
            string tmp_pfxFullPath = m_pfxFilePath+"/"+m_nodeName + "_" + m_pfxFileName;

            Program.g_lorreBexLogger.WriteLine("tmp_crtFullPath:" + tmp_crtFullPath);
            Program.g_lorreBexLogger.WriteLine("tmp_pfxFullPath:" + tmp_pfxFullPath);
            try
            {
                //인증서 요청
                if (this.m_crtFileName == "lrLoginSvr.crt")
                {
                    this.m_socket = new TcpClient(this.cfg_svrIp, this.cfg_svrPort);
                    this.m_sslStream = new SslStream(this.m_socket.GetStream(), false, new RemoteCertificateValidationCallback(validateCertificate), null);
                    
                }
                else
                {
                    this.m_socket = new TcpClient(this.cfg_svrIp, this.cfg_svrPort);
                    this.m_sslStream = new SslStream(m_socket.GetStream(), false, new RemoteCertificateValidationCallback(validateCertificate), null);
                    
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[connectToSvr] 커넥션 오류:" + e.ToString());
                nResult = -1;
            }



            lrCertInfo sendData = new lrCertInfo();
            lrCertInfo recvData = new lrCertInfo();
            cmdData cmd = new cmdData();
            cmdData cmdReply = null;

           
            sendData.AU_ID = m_AU_ID;
            sendData.EDW_ID = this.m_EDW_ID;
            sendData.NODE_NAME = this.m_nodeName;
            if (nResult == -1)
            {
                return nResult;
            }
            tmp_authenResult = setAuthenticateSrv(tmp_crtFullPath, tmp_pfxFullPath);

            if (tmp_authenResult == 1)
            {
                sendData.SVR_CERT = "REISSUE";
                sendData.CLI_PFX = "REISSUE";
                sendData.CONNECT_TYPE = "CLI";

                this.LrSslSendSync(sendData);
                Program.g_lorreBexLogger.WriteLine("AU_ID : " + sendData.AU_ID);
                Program.g_lorreBexLogger.WriteLine("SVR_CERT : " + sendData.SVR_CERT);
                Program.g_lorreBexLogger.WriteLine("CLI_PFX : " + sendData.CLI_PFX);

                int nFileSize = 0;
                byte[] bCertCheckData = null;

                cmdReply = this.LrSslReadSync<cmdData>();
                Program.g_lorreBexLogger.WriteLine("루트 인증서  File Size 수신 : " + cmdReply.cmd);

                nFileSize = int.Parse(cmdReply.cmd);
                cmd.cmd = cmdReply.cmd;

                this.LrSslSendSync(cmd);
                Program.g_lorreBexLogger.WriteLine("루트 인증서  File Size 발송 : " + cmd.cmd);

                for (int j = 0; j < nFileSize; j++)
                {
                    lrCertCheck download_list = new lrCertCheck();  //data struct 초기화

                    bCertCheckData = new byte[1024];
                    bCertCheckData = new byte[Marshal.SizeOf<lrCertCheck>()];
                    bCertCheckData = this.LrSslReadSync(0, bCertCheckData.Length);

                    lrCertCheckData transDownloadCert = lrCertCheckData.convertTransData(bCertCheckData.ByteToStruct<lrCertCheck>());
                    Program.g_lorreBexLogger.WriteLine("CERT_NAME : " + transDownloadCert.CERT_NAME);
                    Program.g_lorreBexLogger.WriteLine("CERT_SIZE : " + transDownloadCert.CERT_SIZE);
                    Program.g_lorreBexLogger.WriteLine("CERT_RESULT : " + transDownloadCert.CERT_RESULT);



                    //대상 서버에 인증서가 없는 경우
                    if (!System.IO.File.Exists(m_crtFilePath+"/" + transDownloadCert.CERT_NAME))
                    {
                        lrCertCheck send_list = new lrCertCheck();
                        send_list.CERT_NAME = transDownloadCert.CERT_NAME;
                        send_list.CERT_SIZE = transDownloadCert.CERT_SIZE;
                        send_list.CERT_RESULT = "DOWNLOAD";

                        this.LrSslSendSync(send_list);
                        Program.g_lorreBexLogger.WriteLine("lrCertCheck 발송");

                        string strFileName = Path.GetFileName(transDownloadCert.CERT_NAME);
                        int nInFileSize = int.Parse(transDownloadCert.CERT_SIZE);
                        byte[] downloadCertData = new byte[nInFileSize];
                        int offset = 0;

                        downloadCertData = this.LrSslReadFileSync(offset, downloadCertData.Length, nInFileSize);

                        using (System.IO.FileStream fs = new System.IO.FileStream(pathTool.MapPath(m_crtFilePath+@"\" + strFileName), System.IO.FileMode.Create))
                        {
                            fs.Write(downloadCertData, 0, nInFileSize);
                            Program.g_lorreBexLogger.WriteLine(strFileName + " 파일 생성");
                        }

                        AddCertificate(pathTool.MapPath(m_crtFilePath+@"\" + strFileName), null);

                        cmd.cmd = "end";
                        this.LrSslSendSync(cmd);
                        Program.g_lorreBexLogger.WriteLine("서버 파일명 데이터 발송 : " + cmd.cmd);
                    }
                    else
                    {
                        lrCertCheck send_list = new lrCertCheck();
                        send_list.CERT_NAME = transDownloadCert.CERT_NAME;
                        send_list.CERT_SIZE = transDownloadCert.CERT_SIZE;
                        send_list.CERT_RESULT = "EXIST";

                        this.LrSslSendSync(send_list);
                        Program.g_lorreBexLogger.WriteLine("lrCertCheck 발송");
                    }
                }


                if (this.m_sslStream != null)
                {
                    this.m_sslStream.Close();
                    this.m_sslStream = null;
                }
                if (this.m_socket != null)
                {
                    this.m_socket.Close();
                    this.m_socket = null;
                }

                nResult = tmp_authenResult;
            }
             else
            {
                sendData.SVR_CERT = "CHECK";
                sendData.CLI_PFX = "CHECK";
                sendData.CONNECT_TYPE = "CLI";

                this.LrSslSendSync(sendData);
                Program.g_lorreBexLogger.WriteLine("AU_ID : " + sendData.AU_ID);
                Program.g_lorreBexLogger.WriteLine("SVR_CERT : " + sendData.SVR_CERT);
                Program.g_lorreBexLogger.WriteLine("CLI_PFX : " + sendData.CLI_PFX);

                recvData = this.LrSslReadSync<lrCertInfo>();
                Program.g_lorreBexLogger.WriteLine("인증 결과 : " + recvData.message);

                nResult = tmp_authenResult;
            }

            return nResult;

        }

        public bool lorreBexSslAuthenticate(TcpClient socket, string CN)
        {
            this.m_sslStream = new SslStream(socket.GetStream(), false, new RemoteCertificateValidationCallback(validateCertificate), null);

            try
            {
                this.m_sslStream.AuthenticateAsClient(CN);
            }
            catch (AuthenticationException e)
            {
                Program.g_lorreBexLogger.WriteLine("[lorreBexSslAuthenticate] 인증오류:" + e.ToString());
                this.m_sslStream = null;
                return false;
            }

            return true;
        }


        public int autoConnect()
        {
            int nResult = 0;
            for (int i = 0; i < 5; i++)
            {
                nResult = startCertProtocol();
                if (nResult == 0)
                {
                    break;
                }
            }
            return nResult;
        }

        public int autoConnectSrvCert()
        {
            int nResult = 0;
            for (int i = 0; i < 5; i++)
            {
                nResult = startCertProtocolNoPFX();
                if (nResult == 0)
                {
                    break;
                }
            }
            return nResult;
        }

        public async Task<Boolean> LrSslSend<T>(T msg) where T : class
        {
            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return false;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return false;
                }


                byte[] bMsg = msg.StructToByte();
                await this.m_sslStream.WriteAsync(bMsg, 0, bMsg.Length);
                return true;
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (IOException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업이 실패했습니다. : " + ioe.Message);
            }
            catch (NotSupportedException ns)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업을 진행 중입니다 : " + ns.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] Stream 개체가 닫힌 상태입니다 : " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return false;
        }

        public async Task<Boolean> LrSslSend(string msg)
        {
            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return false;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return false;
                }

                byte[] bMsg = System.Text.UTF8Encoding.UTF8.GetBytes(msg);
                await this.m_sslStream.WriteAsync(bMsg, 0, bMsg.Length);
                return true;
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (IOException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업이 실패했습니다. : " + ioe.Message);
            }
            catch (NotSupportedException ns)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업을 진행 중입니다 : " + ns.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] Stream 개체가 닫힌 상태입니다 : " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return false;
        }

        public async Task<bool> LrSslSend(byte[] msg, int offset)
        {
            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return false;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return false;
                }



                await this.m_sslStream.WriteAsync(msg, offset, msg.Length);

                return true;
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (IOException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업이 실패했습니다. : " + ioe.Message);
            }
            catch (NotSupportedException ns)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업을 진행 중입니다 : " + ns.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] Stream 개체가 닫힌 상태입니다 : " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return false;
        }

        public async Task<T> LrSslRead<T>() where T : class
        {

            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return null;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return null;
                }

                byte[] tmp_bytes = new byte[Marshal.SizeOf<T>()];


                await this.m_sslStream.ReadAsync(tmp_bytes, 0, tmp_bytes.Length);

                return tmp_bytes.ByteToStruct<T>();
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (ArgumentOutOfRangeException aoe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 또는 count가 음수입니다. : " + aoe.Message);
            }
            catch (ArgumentException ae)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 및 count의 합계가 버퍼 길이보다 큽니다. : " + ae.Message);
            }
            catch (NotSupportedException ne)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림이 읽기를 지원하지 않습니다. : " + ne.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림을 현재 이전 읽기 작업에서 사용 중입니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return null;
        }

        public async Task<byte[]> LrSslRead(int offset, int length)
        {

            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return null;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return null;
                }

                byte[] tmp_bytes = new byte[length];


                await this.m_sslStream.ReadAsync(tmp_bytes, offset, tmp_bytes.Length);

                return tmp_bytes;
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (ArgumentOutOfRangeException aoe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 또는 count가 음수입니다. : " + aoe.Message);
            }
            catch (ArgumentException ae)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 및 count의 합계가 버퍼 길이보다 큽니다. : " + ae.Message);
            }
            catch (NotSupportedException ne)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림이 읽기를 지원하지 않습니다. : " + ne.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림을 현재 이전 읽기 작업에서 사용 중입니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return null;
        }

        public async Task<byte[]> LrSslReadFile(int offset, int length, int downloadFileSize)
        {

            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return null;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return null;
                }

                byte[] tmp_bytes = new byte[length];
                var bytesLeft = downloadFileSize;

                while (bytesLeft > 0)
                {
                    var read = await this.m_sslStream.ReadAsync(tmp_bytes, offset, Math.Min(bytesLeft, tmp_bytes.Length - offset));
                    if (read == 0)
                    {
                        break;
                    }
                    offset += read;
                    bytesLeft -= read;
                }

                return tmp_bytes;
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (ArgumentOutOfRangeException aoe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 또는 count가 음수입니다. : " + aoe.Message);
            }
            catch (ArgumentException ae)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 및 count의 합계가 버퍼 길이보다 큽니다. : " + ae.Message);
            }
            catch (NotSupportedException ne)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림이 읽기를 지원하지 않습니다. : " + ne.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림을 현재 이전 읽기 작업에서 사용 중입니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return null;
        }

        public void lrBeginRead(byte[] buffer, int offset, int size, AsyncCallback asyncCallback, object state)
        {
            try
            {
                this.m_sslStream.BeginRead(buffer, offset, size, asyncCallback, state);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[lrBeginRead] error : " + ex.Message);
            }
        }

        public int lrEndRead(IAsyncResult asyncResult)
        {
            int nResult = 0;
            try
            {
                nResult = this.m_sslStream.EndRead(asyncResult);
            }
            catch (Exception ex)
            {

                Program.g_lorreBexLogger.WriteLine("[lrEndRead] error : " + ex.Message);
                return nResult;

            }

            return nResult;
        }

        public Boolean LrSslSendSync<T>(T msg) where T : class
        {
            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return false;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return false;
                }


                byte[] bMsg = msg.StructToByte();
                this.m_sslStream.Write(bMsg, 0, bMsg.Length);
                return true;
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (IOException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업이 실패했습니다. : " + ioe.Message);
            }
            catch (NotSupportedException ns)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업을 진행 중입니다 : " + ns.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] Stream 개체가 닫힌 상태입니다 : " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return false;
        }

        public Boolean LrSslSendSync(string msg)
        {
            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return false;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return false;
                }

                byte[] bMsg = System.Text.UTF8Encoding.UTF8.GetBytes(msg);
                this.m_sslStream.Write(bMsg, 0, bMsg.Length);
                return true;
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (IOException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업이 실패했습니다. : " + ioe.Message);
            }
            catch (NotSupportedException ns)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업을 진행 중입니다 : " + ns.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] Stream 개체가 닫힌 상태입니다 : " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return false;
        }

        public Boolean LrSslSendSync(byte[] msg, int offset)
        {
            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return false;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return false;
                }



                this.m_sslStream.Write(msg, offset, msg.Length);
                return true;
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (IOException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업이 실패했습니다. : " + ioe.Message);
            }
            catch (NotSupportedException ns)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업을 진행 중입니다 : " + ns.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] Stream 개체가 닫힌 상태입니다 : " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return false;
        }

        /// <summary>
        /// Writes count bytes of msg from offset: the form the upload forms call to send a file
        /// in chunks.
        /// </summary>
        public Boolean LrSslSendSync(byte[] msg, int offset, int count)
        {
            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return false;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return false;
                }

                this.m_sslStream.Write(msg, offset, count);
                return true;
            }
            catch (IOException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 쓰기 작업이 실패했습니다. : " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return false;
        }

        public T LrSslReadSync<T>() where T : class
        {

            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return null;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return null;
                }

                byte[] tmp_bytes = new byte[Marshal.SizeOf<T>()];


                this.m_sslStream.Read(tmp_bytes, 0, tmp_bytes.Length);

                return tmp_bytes.ByteToStruct<T>();
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (ArgumentOutOfRangeException aoe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 또는 count가 음수입니다. : " + aoe.Message);
            }
            catch (ArgumentException ae)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 및 count의 합계가 버퍼 길이보다 큽니다. : " + ae.Message);
            }
            catch (NotSupportedException ne)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림이 읽기를 지원하지 않습니다. : " + ne.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림을 현재 이전 읽기 작업에서 사용 중입니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return null;
        }

        public byte[] LrSslReadSync(int offset, int length)
        {

            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return null;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return null;
                }

                byte[] tmp_bytes = new byte[length];


                this.m_sslStream.Read(tmp_bytes, offset, tmp_bytes.Length);

                return tmp_bytes;
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (ArgumentOutOfRangeException aoe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 또는 count가 음수입니다. : " + aoe.Message);
            }
            catch (ArgumentException ae)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 및 count의 합계가 버퍼 길이보다 큽니다. : " + ae.Message);
            }
            catch (NotSupportedException ne)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림이 읽기를 지원하지 않습니다. : " + ne.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림을 현재 이전 읽기 작업에서 사용 중입니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return null;
        }

        public byte[] LrSslReadFileSync(int offset, int length, int downloadFileSize)
        {

            try
            {
                if (this.m_sslStream == null)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream null");
                    return null;
                }
                if (this.m_sslStream.IsAuthenticated != true)
                {
                    Program.g_lorreBexLogger.WriteLine("[SSL Read] stream 인증 실패");
                    return null;
                }

                int bytesLeft = downloadFileSize;
                var buffer = new byte[downloadFileSize];
                int totalRead = 0;

                while (bytesLeft > 0)
                {
                    var read = this.m_sslStream.Read(buffer, totalRead, Math.Min(bytesLeft, 4096)); // Read up to 4KB at a time
                    if (read == 0)
                    {
                        // end of stream / socket was closed
                        throw new IOException("SSL stream closed unexpectedly");
                    }
                    totalRead += read;
                    bytesLeft -= read;
                }

                return buffer;
            }
            catch (ArgumentNullException ane)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 내부 버퍼가 null 상태입니다. : " + ane.Message);
            }
            catch (ArgumentOutOfRangeException aoe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 또는 count가 음수입니다. : " + aoe.Message);
            }
            catch (ArgumentException ae)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] offset 및 count의 합계가 버퍼 길이보다 큽니다. : " + ae.Message);
            }
            catch (NotSupportedException ne)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림이 읽기를 지원하지 않습니다. : " + ne.Message);
            }
            catch (ObjectDisposedException ode)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 인증이 수행되지 않았습니다: " + ode.Message);
            }
            catch (InvalidOperationException ioe)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] 스트림을 현재 이전 읽기 작업에서 사용 중입니다: " + ioe.Message);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SSL Send] " + ex.Message);
                throw ex;
            }

            return null;
        }

        //X509Certificate 인증 모듈
        private static bool validateCertificate(object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors)
            {
                if (chain.ChainStatus.Length == 1)
                {
                    var chainElement = chain.ChainStatus[0];

                    if (chainElement.Status == X509ChainStatusFlags.RevocationStatusUnknown)
                        return true;
                }
            }
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        private static string AddCertificate(string certUrl, string password)
        {
            try
            {
                ipcTool itcs = new ipcTool();
                ipcStruct ipcData = new ipcStruct();
                
                ipcData.cmd = "addCertInstall";
                ipcData.certUrl = certUrl;
                ipcData.certPwd = password;
                itcs.sendMessage(ipcData);

                Console.WriteLine("Installed: " + certUrl);
            }
            finally
            {
                if (File.Exists(certUrl))
                {
                    try
                    {
                        File.Decrypt(certUrl);
                    }
                    catch (PlatformNotSupportedException)
                    {
                        // No EFS here (Mono): the file was never encrypted.
                    }
                }
            }

            return certUrl;
        }

        private static string DelCertificate(string certUrl, string password)
        {
            ipcTool itcs = new ipcTool();
            ipcStruct ipcData = new ipcStruct();

            ipcData.cmd = "delCertInstall";
            ipcData.certUrl = certUrl;
            ipcData.certPwd = password;
            itcs.sendMessage(ipcData);

            return certUrl;
        }

        private static void InstallCertificate(StoreLocation storeLocation, StoreName storeName, string certFilePath, string password)
        {
            X509Certificate2 certificate;

            if (password != null)
                certificate = new X509Certificate2(certFilePath, password);
            else
                certificate = new X509Certificate2(X509Certificate.CreateFromCertFile(certFilePath));

            var store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.ReadWrite);

            store.Add(certificate);
            store.Close();
        }

        public void Dispose()
        {
            this.m_sslStream?.Close();
        }
    }
}
