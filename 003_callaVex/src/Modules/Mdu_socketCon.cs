using callaVex.DataStruct;
using lorreBex.dataStruct;
using System;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace callaVex.Modules
{
    /// <summary>
    /// 회원가입 서버 통신. front server(설정 파일 frontSvrIp/frontSvrPort → InitConfig FULLNODEIP/FULLNODEPORT)에
    /// SSL로 접속하여 계정을 등록하고, 이 기기의 EDW ID와 암호키를 받는다.
    /// </summary>
    class Mdu_socketCon
    {
        private TcpClient m_socket = null;
        private SslStream m_sslStream = null;

        /// <summary>
        /// 회원가입 요청 : 계정(메일), 암호, 기기 EDW ID, 공개키를 보내고 EDW ID를 받는다.
        /// 성공 시 UserDTO의 EDW_ID, PRIVATE_KEY를 채운다.
        /// </summary>
        /// <returns> 1 : 가입 완료, 0 : 가입 거절 (사용중인 ID, 허용되지 않는 도메인), -1 : 통신 실패 </returns>
        public int Soc_AccountConnect()
        {
            UserDTO userInfo = UserDTO.Instance;
            int ret = -1;

            try
            {
                Program.g_lorreBexLogger.WriteLine("[Soc_AccountConnect] 서버 접속 " + Program.g_Config.FULLNODEIP + ":" + Program.g_Config.FULLNODEPORT);
                m_socket = new TcpClient(Program.g_Config.FULLNODEIP, int.Parse(Program.g_Config.FULLNODEPORT));
                m_sslStream = new SslStream(m_socket.GetStream(), false, new RemoteCertificateValidationCallback(validateCertificate), null);
                m_sslStream.AuthenticateAsClient("lrFrontSvr", null, SslProtocols.Tls12, false);
                Program.g_lorreBexLogger.WriteLine("[Soc_AccountConnect] SSL 연결 완료");

                // 이 기기에 이미 발급된 EDW ID (없으면 빈 값)
                string edwID = new Mdu_ipcControl().GetEdwValue();
                if (edwID.Equals("none Msg"))
                {
                    edwID = string.Empty;
                }

                // 인증서 확인 (가입 전이라 클라이언트 인증서 없음)
                lrCertInfo certInfo = new lrCertInfo();
                certInfo.AU_ID = userInfo.AU_ID;
                certInfo.EDW_ID = edwID;
                certInfo.NODE_NAME = userInfo.AU_ID.Substring(userInfo.AU_ID.IndexOf('@') + 1);
                certInfo.SVR_CERT = "CHECK";
                certInfo.CLI_PFX = "CHECK";
                certInfo.CONNECT_TYPE = "CLI";
                SendData(certInfo);

                certInfo = ReadData<lrCertInfo>();
                Program.g_lorreBexLogger.WriteLine("[Soc_AccountConnect] 인증 결과 : " + certInfo.message);
                if (certInfo.message != "OK")
                {
                    return ret;
                }

                if (SendCmd("register") != "giveMeAccount")
                {
                    return ret;
                }

                // 계정(메일) 확인
                string svrData = SendCmd(userInfo.AU_ID);
                Program.g_lorreBexLogger.WriteLine("[Soc_AccountConnect] ID 검증 결과 : " + svrData);
                if (svrData != "IDOK")
                {
                    // DuplicateID : 이미 가입된 계정, UnavailableDomains : 가입할 수 없는 도메인
                    return ret = 0;
                }

                if (SendCmd(userInfo.AU_PASSWORD) != "giveMeEDW")
                {
                    return ret;
                }

                if (SendCmd(edwID) != "giveMePublicKey")
                {
                    return ret;
                }

                // 암호키 생성 : 공개키는 서버에 등록, 개인키는 설치 완료 시 에이전트에 저장
                string publicKey;
                string privateKey;
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
                {
                    publicKey = rsa.ToXmlString(false);
                    privateKey = rsa.ToXmlString(true);
                }

                svrData = SendCmd(publicKey);
                Program.g_lorreBexLogger.WriteLine("[Soc_AccountConnect] 가입 결과 : " + svrData);
                if (svrData != "registerOK")
                {
                    return ret = 0;
                }

                lrEdwTransData edwData = lrEdwTransData.convertTransData(ReadData<lrEdwData>());
                Program.g_lorreBexLogger.WriteLine("[Soc_AccountConnect] EDW_ID 수신 : " + edwData.EDW_ID);
                if (string.IsNullOrEmpty(edwData.EDW_ID))
                {
                    return ret;
                }

                userInfo.EDW_ID = edwData.EDW_ID;
                userInfo.PRIVATE_KEY = privateKey;
                ret = 1;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[Soc_AccountConnect] 통신 실패 : " + e.Message);
            }
            finally
            {
                // 자원 정리
                if (m_sslStream != null) { m_sslStream.Close(); }
                if (m_socket != null) { m_socket.Close(); }
            }
            return ret;
        }

        /// <summary>
        /// 명령을 보내고 서버 응답 명령을 받는다.
        /// </summary>
        private string SendCmd(string _cmd)
        {
            cmdData cmd = new cmdData();
            cmd.cmd = _cmd;
            SendData(cmd);
            return ReadData<cmdData>().cmd;
        }

        private void SendData(object _data)
        {
            byte[] sendData = structConvertTool.StructToByte(_data);
            m_sslStream.Write(sendData, 0, sendData.Length);
            m_sslStream.Flush();
        }

        /// <summary>
        /// 구조체 크기만큼 모두 읽어서 변환한다.
        /// </summary>
        private T ReadData<T>() where T : class
        {
            byte[] recvData = new byte[Marshal.SizeOf(typeof(T))];
            int offset = 0;
            while (offset < recvData.Length)
            {
                int size = m_sslStream.Read(recvData, offset, recvData.Length - offset);
                if (size == 0)
                {
                    throw new System.IO.EndOfStreamException("서버 연결 종료");
                }
                offset += size;
            }
            return structConvertTool.ByteToStruct<T>(recvData);
        }

        /// <summary>
        /// 서버 인증서 확인 : 에이전트의 서버 접속(001 sslTool.validateCertificate)과 같이 신뢰하는 인증서만 받아들인다.
        /// </summary>
        private static bool validateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
