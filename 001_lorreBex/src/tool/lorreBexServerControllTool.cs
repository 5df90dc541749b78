/*
 * Runs the client side of four synchronous request/reply exchanges over sslTool: obtaining or
 * confirming the EDW ID, fetching server addresses and a token from the front server, checking for
 * and downloading an upgrade package, and logging in. Each exchange is a fixed lockstep of sends
 * and reads, so every step must match the server's order or later reads pick up the wrong message.
 * State passes between the methods through m_preTokenHexDataHash and Program globals.
 * edwSvrConnect sets Program.g_EDW_ID, and frontSvrConnect stores the login and upgrade addresses
 * and the token that loginSvrConnect and upgradeSvrConnect read later.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using lorreBex.dataStruct;
using callaVex.DataStruct;

namespace lorreBex.tool
{
    /// <summary>
    /// Keep one instance across the exchanges, because the token carried in the field below is only
    /// seen by later calls on the same object.
    /// </summary>
    class lorreBexServerControllTool
    {
        /// <summary>
        /// Token hash from the latest reply that carried one. It is set by frontSvrConnect or by
        /// the no-upgrade branch of upgradeSvrConnect, and sent as-is to the upgrade and login
        /// servers.
        /// </summary>
        string m_preTokenHexDataHash = string.Empty;

        /// <summary>
        /// Returns "goUpgrade" after a package is saved and the setup request file is written.
        /// Returns "SUCCESS" when the server offered no upgrade and a new token was stored. Returns
        /// "FAIL" when the token is rejected, the file name is unusable, or any exception is
        /// thrown.
        /// </summary>
        public string upgradeSvrConnect()
        {
            ipcTool ipcTool = new ipcTool();
            sslTool sslStream = null;

            try
            {
                cmdData cmd = new cmdData();

                @Program.g_lorreBexLogger.WriteLine("[upgradeSvrConnect] SSL 연결 시도");
                // upgradeSvr 연결 설정
                sslStream = new sslTool(@Program.g_cfg_upgradeSvrIp,
                                                                @Program.g_cfg_upgradeSvrPort,
                                                               "lrUpgradeSvr",
                                                                @Program.g_appPropertyData, @Program.g_lorreBexCertPath, @Program.g_lorreBexCertPath,
                                                                "lrUpgradeSvr.crt", @Program.g_appPropertyData + ".pfx", Program.g_EDW_ID);

                @Program.g_lorreBexLogger.WriteLine("[upgradeSvrConnect] SSL 연결 완료");
                // Server 인증서 있는지 체크 후 없으면 연결 시도
                sslStream.autoConnectSrvCert();

                // The first read is the server's greeting; its content is only logged, never
                // checked.
                cmdData svrData = sslStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 데이터 수신 : " + svrData.cmd);

                lrUpgradeData lru = new lrUpgradeData();
                lru.EDW_ID = @Program.g_EDW_ID;
                // Sends whatever token this instance last received; until one arrives the field
                // keeps its initial value.
                lru.tokenHexDataHash = m_preTokenHexDataHash;
                sslStream.LrSslSendSync<lrUpgradeData>(lru);
                @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 데이터 발송 1 : EDW_ID" + lru.EDW_ID);
                @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 데이터 발송 2 : tokenHexDataHash");

                svrData = sslStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 데이터 수신 : " + svrData.cmd);
                // Any reply other than TOKENOK ends the exchange here; the finally block still
                // disposes the stream.
                if(svrData.cmd != "TOKENOK")
                {
                    return "FAIL";
                }

                cmd.cmd = "upgrade";
                sslStream.LrSslSendSync<cmdData>(cmd);
                @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 데이터 발송 : " + cmd.cmd);

                // The reply is only logged; the next send supplies Program.g_userUpgradeVersion
                // whatever the server asked for.
                svrData = sslStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 GIVEMEVERSION 데이터 수신 : " + svrData.cmd);

                cmd.cmd = @Program.g_userUpgradeVersion;
                sslStream.LrSslSendSync<cmdData>(cmd);
                @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 Agent Version 발송 : " + cmd.cmd);

                svrData = sslStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 데이터 수신 : " + svrData.cmd);

                // After goUpgrade the server sends version, size and name, one at a time, and each
                // must be acknowledged with OK before the next one is read.
                if (svrData.cmd == "goUpgrade")
                {
                    cmd.cmd = "OK";
                    sslStream.LrSslSendSync<cmdData>(cmd);
                    @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 OK 발송 : " + cmd.cmd);

                    svrData = sslStream.LrSslReadSync<cmdData>();
                    @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 Agent Version 수신 : " + svrData.cmd);

                    cmd.cmd = "OK";
                    sslStream.LrSslSendSync<cmdData>(cmd);
                    @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 OK 발송 : " + cmd.cmd);

                    svrData = sslStream.LrSslReadSync<cmdData>();
                    @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 File Size 수신 : " + svrData.cmd);
                    // A size that is not a whole number makes int.Parse throw, which the catch
                    // turns into a message box and FAIL.
                    int fileSize = int.Parse(svrData.cmd);

                    cmd.cmd = "OK";
                    sslStream.LrSslSendSync<cmdData>(cmd);
                    @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 OK 발송 : " + cmd.cmd);

                    svrData = sslStream.LrSslReadSync<cmdData>();
                    @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 File Name 수신 : " + svrData.cmd);
                    var fileName = svrData.cmd;
                    // Accepts only a bare file name. GetFileName strips any directory part, so a
                    // reply like sub\setup.exe differs from its own result and is rejected, as are
                    // "." and "..". This keeps the written file inside the update folder.
                    if (string.IsNullOrEmpty(fileName) || fileName != System.IO.Path.GetFileName(fileName) || fileName == "." || fileName == "..")
                    {
                        @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 잘못된 File Name 수신 : " + fileName);
                        return "FAIL";
                    }

                    cmd.cmd = "OK";
                    sslStream.LrSslSendSync<cmdData>(cmd);
                    @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 서버 OK 발송 : " + cmd.cmd);

                    // The buffer is sized from the announced length and then replaced by the array
                    // LrSslReadFileSync returns. The write below takes fileSize bytes from that
                    // returned array.
                    byte[] fileData = new byte[fileSize];
                    int offset = 0;
                    fileData = sslStream.LrSslReadFileSync(offset, fileData.Length, fileSize);

                    // FileMode.Create overwrites an existing file with the same name in the update
                    // folder.
                    using (System.IO.FileStream fs = new System.IO.FileStream(@Program.g_lorreBexUpdateFilePath + "\\" + fileName, System.IO.FileMode.Create))
                    {
                        // 읽어 들인 Byte[] 데이터를 파일 스트림 하여 파일 에 기록 한다. 
                        fs.Write(fileData, 0, fileSize);
                        @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] 업데이트 설치 파일 생성 경로 : " + fileName);
                    }

                    // 자원 정리
                    if (sslStream != null) { sslStream.Dispose(); }

                    // The driveoff IPC message is sent only after the package is on disk and the
                    // stream is closed, and before the request file is created.
                    lorreBex.dataStruct.ipcStruct sndmsg = new lorreBex.dataStruct.ipcStruct();
                    sndmsg.cmd = "driveoff";

                    ipcTool.sendMessage(sndmsg);

                    // The request file holds the full path of the saved package and is written
                    // last, so it only appears once the package file exists.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@Program.g_lorreBexUpdateFilePath + "\\lorreBex-setup.req"))
                    {
                        sw.Write(@Program.g_lorreBexUpdateFilePath + "\\" + fileName);
                        @Program.g_lorreBexLogger.WriteLine($"lorreBex-setup.req 파일 생성");
                    }

                    return "goUpgrade";
                }
                else
                {
                    // Any reply other than goUpgrade means no upgrade. The client asks for a new
                    // token, which arrives as a raw fixed-size struct rather than as a cmdData.
                    cmd.cmd = "giveMeToken";
                    sslStream.LrSslSendSync<cmdData>(cmd);

                    // Reads exactly Marshal.SizeOf(lrUpgradeData) bytes, so this struct's layout
                    // must match the server's byte for byte.
                    byte[] b = new byte[Marshal.SizeOf(typeof(lrUpgradeData))];
                    b = sslStream.LrSslReadSync(0, b.Length);
                    
                    var EDW_T = lrUpgradeTransData.convertTransData(structConvertTool.ByteToStruct<lrUpgradeData>(b));
                    m_preTokenHexDataHash = EDW_T.tokenHexDataHash;
                    @Program.g_lorreBexLogger.WriteLine($"[upgradeSvrConnect] m_preTokenHexDataHash 수신\n");

                    // Convert.FromBase64String throws FormatException when the token is not valid
                    // Base64; the catch then returns FAIL.
                    byte[] exchangeBytes = Convert.FromBase64String(EDW_T.tokenHexDataHash);
                    System.Text.Encoding.UTF8.GetString(exchangeBytes);

                    lorreBex.dataStruct.ipcStruct ipcMsg = new lorreBex.dataStruct.ipcStruct();
                    // Saves the new token under lastTokenHex through the IPC registry save
                    // command.
                    ipcMsg.cmd = "registry save";
                    ipcMsg.appPropertyData = "";
                    ipcMsg.registryKey = "lastTokenHex";
                    ipcMsg.registryValue = m_preTokenHexDataHash;

                    ipcTool.sendMessage(ipcMsg);

                    @Program.g_lorreBexLogger.WriteLine($"\nlrUpgradeSvr 통신종료11\n");
                }
            }
            catch (Exception e)
            {
                // Any exception from connecting, parsing or writing ends here. DefaultDesktopOnly
                // shows the box on the default desktop.
                System.Windows.Forms.MessageBox.Show("upgrade 서버 접속 오류 발생 : " + e.Message, "링크라이", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                return "FAIL";
            }
            finally
            {
                // 자원 정리
                if (sslStream != null) { sslStream.Dispose(); }
            }
            // Only the no-upgrade branch reaches this point, after the token has been saved.
            return "SUCCESS";
        }
        //--------------------------------------------------------------
        // 기능     : front server data 교환 함수 -> 2023-07-13 개선
        //--------------------------------------------------------------
        public string frontSvrConnect()
        {
            // Returns SUCCESS once the login and upgrade server addresses and the token are
            // stored. Returns FAIL if the OTP is rejected or any exception is thrown.
            sslTool sslStream = null;
            ipcTool ipcTool = new ipcTool();

            try
            {
                
                cmdData cmd = new cmdData();
                cmdData svrData = null;

                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] SSL 연결 시도");
                
                // front server 연결
                sslStream = new sslTool(@Program.g_cfg_frontSvrIp,
                                                            @Program.g_cfg_frontSvrPort,
                                                           "lrFrontSvr",
                                                            @Program.g_appPropertyData, @Program.g_lorreBexCertPath, @Program.g_lorreBexCertPath,
                                                            "lrFrontSvr.crt", @Program.g_appPropertyData + ".pfx", Program.g_EDW_ID);

                //-----------------------------
                // Server 인증서 있는지 체크 후 없으면 연결 시도
                //-----------------------------
                sslStream.autoConnectSrvCert();

                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] SSL 연결 완료");

                // Sends the EDW ID and then the agent version, reading one reply after each.
                cmd.cmd = Program.g_EDW_ID;
                sslStream.LrSslSendSync<cmdData>(cmd);
                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] 서버 데이터 발송 : " + cmd.cmd);

                svrData = sslStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] 서버 데이터 수신 : " + svrData.cmd);

                cmd.cmd = Program.g_agentVersion;
                sslStream.LrSslSendSync<cmdData>(cmd);
                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] AgentVersion : " + cmd.cmd);

                svrData = sslStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] 서버 데이터 수신 : " + svrData.cmd);


                // When the server asks for an OTP, the client answers with
                // Program.g_appPropertyData. An unKnownAccess reply ends the exchange with FAIL.
                if (svrData.cmd == "giveMeOTP")
                {
                    cmd.cmd = @Program.g_appPropertyData;
                    sslStream.LrSslSendSync<cmdData>(cmd);
                    @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] OTP 전송 : " + cmd.cmd);

                    svrData = sslStream.LrSslReadSync<cmdData>();
                    @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] OTP 전송 결과 수신 : " + svrData.cmd);

                    if (svrData.cmd == "unKnownAccess")
                    {
                        MessageBox.Show("입력하신 정보가 맞지 않습니다.\n 입력한 내용을 확인하신 후 다시 시도해 주세요", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        return "FAIL";
                    }
                   
                }
                // 사용자 id 재 정의
                if (Regex.IsMatch(svrData.cmd, "@"))
                {
                    // A reply containing @ replaces Program.g_appPropertyData. Later connections
                    // use that value as the user identity and to build the .pfx file name.
                    @Program.g_appPropertyData = svrData.cmd;                   
                }


                cmd.cmd = "giveMeToken";
                sslStream.LrSslSendSync<cmdData>(cmd);
                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] 서버 데이터 발송 : " + cmd.cmd);


                // The token reply is a raw lrFrontData struct, read at its marshalled size.
                byte[] b = new byte[Marshal.SizeOf(typeof(lrFrontData))];
                b = sslStream.LrSslReadSync(0, b.Length);

                var lrftData = lrFrontTransData.convertTransData(structConvertTool.ByteToStruct<lrFrontData>(b));
                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] lrUpgradeSvr_IP - " + lrftData.lrUpgradeSvr_IP);
                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] lrLoginSvr_IP - " + lrftData.lrLoginSvr_IP);
                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] tokenHexDataHash(enc) 수신");





                // These addresses override the configured ones for the login and upgrade
                // connections made later in this process. The token is kept in the field for those
                // calls.
                @Program.g_cfg_loginSvrIp = lrftData.lrLoginSvr_IP;
                @Program.g_cfg_upgradeSvrIp = lrftData.lrUpgradeSvr_IP;
                m_preTokenHexDataHash = lrftData.tokenHexDataHash;
                

                @Program.g_lorreBexLogger.WriteLine($"[frontSvrConnect] SSL 연결 종료");

                // 로그인 서버 ip 레지스트리 등록
                ipcStruct registryStruct1 = new ipcStruct();
                // Each address is persisted with its own registry save IPC message, so both can be
                // read back on a later start.
                registryStruct1.cmd = "registry save";
                registryStruct1.appPropertyData = "";
                registryStruct1.registryKey = "loginSvrIp";
                registryStruct1.registryValue = @Program.g_cfg_loginSvrIp;
                ipcTool.sendMessage(registryStruct1);

                // 업그레이드 서버 ip 레지스트리 등록
                ipcStruct registryStruct2 = new ipcStruct();
                registryStruct2.cmd = "registry save";
                registryStruct2.appPropertyData = "";
                registryStruct2.registryKey = "upgradeSvrIp";
                registryStruct2.registryValue = @Program.g_cfg_upgradeSvrIp;
                ipcTool.sendMessage(registryStruct2);



            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("[frontSvrConnect] 서버 접속 오류 발생 : " + e.Message, "링크라이", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                // Any failure in connecting, reading the struct or sending IPC shows the box above
                // and returns FAIL.
                return "FAIL";
            }
            finally
            {
                // 자원 정리
                if (sslStream != null) { sslStream.Dispose(); }

            }
            // SUCCESS is also returned when the server never asked for an OTP.
            return "SUCCESS";
        }
        //------------------------------------------------------------------------------
        // 기능     : login server EDW ID 채번 함수 -> 2023-07-13 개선
        // EDW ID가 없을 경우 맥어드레스를 로그인 서버에 전달하여 저장 및 저장된 
        // EDW ID 가져옴. EDW ID가 있는 경우 ID와 MAC 가 일치하는지 체크 진행
        //------------------------------------------------------------------------------
        public string edwSvrConnect()
        {
            // Returns the ID the server sends back, also kept in Program.g_EDW_ID, or FAIL on any
            // exception.
            lorrebexServletAdapter lorreBexAdapter = new lorrebexServletAdapter();
            // SSL STREAM
            sslTool sslStream = null;
            // IPC 
            ipcTool ipcTool = new ipcTool();


            // EDW ID READ
            ipcStruct ipcIpcStruct = new ipcStruct();
            ipcIpcStruct.cmd = "registry query";
            ipcIpcStruct.registryKey = "EDW";
            // Whatever sendMessage returns becomes Program.g_EDW_ID, including a "none Msg" reply.
            // That value is also passed into the sslTool constructor below.
            Program.g_EDW_ID = ipcTool.sendMessage(ipcIpcStruct);


            // IP ADDR
            var localIp = lorreBexAdapter.GetLocalIPByHostName();

            // MAC ADDR
            var localMac = "00:00:00:00:00:00";

            // The placeholder is overwritten unconditionally by the lookup result for the local
            // IP.
            localMac = lorreBexAdapter.GetMACAddressByIP(localIp);

            try
            {
                // 구조체 선언
                lrEdwSvrPacketData lrEdwSvr = new lrEdwSvrPacketData();

                @Program.g_lorreBexLogger.WriteLine($"[edwSvrConnect] SSL 연결 시도");
                // xdr Server 연결 설정
                sslStream = new sslTool(@Program.g_cfg_edwSvrIp,
                                                            @Program.g_cfg_edwSvrPort,
                                                           "lrEdwSvr",
                                                            @Program.g_appPropertyData, @Program.g_lorreBexCertPath, @Program.g_lorreBexCertPath,
                                                            "lrEdwSvr.crt", @Program.g_appPropertyData + ".pfx", @Program.g_EDW_ID);
                @Program.g_lorreBexLogger.WriteLine($"[edwSvrConnect] SSL 연결 완료");
                // 인증서 획득 후 연결
                sslStream.autoConnectSrvCert();


                //---------------------------------------------
                // edw id 서버 에서 자동 생성
                //---------------------------------------------           
                if (@Program.g_EDW_ID != "none Msg")
                {
                    // When the registry query answered "none Msg", EDW_ID stays at the struct's
                    // default and the packet goes out without an ID.
                    lrEdwSvr.EDW_ID = @Program.g_EDW_ID;
                    
                }
                lrEdwSvr.EDW_MAC = localMac;
                lrEdwSvr.AU_ID = @Program.g_appPropertyData;
                
                
                // The packet is sent as a struct, and the reply is read back as the same struct
                // type at its marshalled size.
                sslStream.LrSslSendSync<lrEdwSvrPacketData>(lrEdwSvr);


                @Program.g_lorreBexLogger.WriteLine($"[edwSvrConnect] EDW_ID 전송 값 : " + lrEdwSvr.EDW_ID);


                @Program.g_lorreBexLogger.WriteLine($"[edwSvrConnect] EDW_MAC 전송 값 : " + lrEdwSvr.EDW_MAC);


                //---------------------------------------------
                // edw id 서버 에서 자동 생성
                //---------------------------------------------           
                byte[] b = new byte[Marshal.SizeOf(typeof(lrEdwSvrPacketData))];
                b = sslStream.LrSslReadSync(0, b.Length);

                var EDW_T = lrEdwSvrPacketTransData.convertTransData(structConvertTool.ByteToStruct<lrEdwSvrPacketData>(b));
                // The server's ID replaces the global even when a stored one was already present.
                @Program.g_EDW_ID = EDW_T.EDW_ID;

                @Program.g_lorreBexLogger.WriteLine($"[edwSvrConnect] EDW_ID 수신 값: " + EDW_T.EDW_ID);

                @Program.g_lorreBexLogger.WriteLine($"[edwSvrConnect] EDW_MAC 수신 값: " + EDW_T.EDW_MAC);


            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("[edwSvrConnect] 서버 접속 오류 발생 : " + e.Message, "링크라이", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                return "FAIL";
            }
            finally
            {
                // 자원 정리
                if (sslStream != null) { sslStream.Dispose(); }

            }
            return Program.g_EDW_ID;
        }
        //--------------------------------------------------------------
        // 기능     : login server 로그인 = 값교환 SSL -> 2023-07-13 개선
        //--------------------------------------------------------------
        public int loginSvrConnect(string m_password)
        {
           
            // Return codes: 1 after login on IDMAILOK; -1 for NOID; -2 when the password is not
            // PWOK; -3 when the ID code is IDOK; -4 on an exception; -5 when the user declines the
            // duplicate-login prompt; 0 for any other ID code. An ipMacFail reply ends the process
            // instead of returning.
            string idValidCode = string.Empty ;
            
            lorrebexServletAdapter lorreBexAdapter = new lorrebexServletAdapter();
            // IP ADDR
            var localIp = lorreBexAdapter.GetLocalIPByHostName();
            // MAC ADDR
            var localMac = "00:00:00:00:00:00";
            localMac = lorreBexAdapter.GetMACAddressByIP(localIp);
            
            try
            {
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] 서버 IP:{@Program.g_cfg_loginSvrIp} Port:{@Program.g_cfg_LoginSvrPort}");

                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] SSL 연결 시도");
                // Login Server 연결 설정
                Program.g_loginSSLStream = new sslTool(@Program.g_cfg_loginSvrIp,
                                                                                            @Program.g_cfg_LoginSvrPort,
                                                                                           "lrLoginSvr",
                                                                                            @Program.g_appPropertyData, @Program.g_lorreBexCertPath, @Program.g_lorreBexCertPath,
                                                                                            "lrLoginSvr.crt", @Program.g_appPropertyData + ".pfx", @Program.g_EDW_ID);
                // Uses autoConnect rather than autoConnectSrvCert. The stream is kept in
                // Program.g_loginSSLStream and never disposed here, so the connection outlives
                // this method.
                Program.g_loginSSLStream.autoConnect();
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] SSL 연결 완료");

                // 구조체 선언
                cmdData cmd = new cmdData();
                cmdData svrData = null;

                // Opens with the fixed command formally and only logs the reply.
                cmd.cmd = "formally";
                Program.g_loginSSLStream.LrSslSendSync<cmdData>(cmd);
                @Program.g_lorreBexLogger.WriteLine($"Login 서버 데이터 발송 :  AgentVersion " + cmd.cmd);

                svrData = Program.g_loginSSLStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"Login 서버 데이터 수신 : " + svrData.cmd);


                // last TokenData
                lrLoginData lrLoginReg = new lrLoginData();
                lrLoginReg.EDW_ID = Program.g_EDW_ID;
                // Carries the token stored by frontSvrConnect, or by the upgrade exchange if that
                // ran later.
                lrLoginReg.tokenHexDataHash = m_preTokenHexDataHash;
                
                
                Program.g_loginSSLStream.LrSslSendSync<lrLoginData>(lrLoginReg);
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] 서버 데이터 발송 1 : EDW_ID" + lrLoginReg.EDW_ID);
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] 서버 데이터 발송 2 : tokenHexDataHash");

                svrData = Program.g_loginSSLStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] 서버 데이터 수신 : " + svrData.cmd);
                //---------------------------------------------
                // 사용자 ID 전달
                //---------------------------------------------
                cmd.cmd = @Program.g_appPropertyData;
                Program.g_loginSSLStream.LrSslSendSync<cmdData>(cmd);
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] 서버 ID 발송 : " + cmd.cmd);

                svrData = Program.g_loginSSLStream.LrSslReadSync<cmdData>();
                // The ID verdict is saved because it only decides the result after the password
                // step.
                idValidCode = svrData.cmd;
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] 서버 ID 검증 내역 수신 : " + svrData.cmd);

                // ID 계정 정보 없음 출력 
                if (svrData.cmd.Equals("NOID"))
                {
                    return -1;
                }

                //---------------------------------------------
                // IP 발송
                //---------------------------------------------
                cmd.cmd = localIp;
                // IP and MAC are sent as separate messages, each answered before the next is sent.
                Program.g_loginSSLStream.LrSslSendSync<cmdData>(cmd);
                
                svrData = Program.g_loginSSLStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] 서버 giveMeMac 수신 : " + svrData.cmd);

                //---------------------------------------------
                // MAC 발송
                //---------------------------------------------
                cmd.cmd = localMac;
                Program.g_loginSSLStream.LrSslSendSync<cmdData>(cmd);
                
                svrData = Program.g_loginSSLStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] 서버 ip/mac 허용 유무 : " + svrData.cmd);

                // 접속 계정과 IP 가 일치하지 않는 경우
                if (svrData.cmd == "ipMacFail")
                {
                    System.Windows.Forms.MessageBox.Show(" 현재 허용되지 않은 IP/MAC 주소에서의 접속 시도로 인해 로그인이 차단되었습니다. 정상적인 이용을 위해 올바른 네트워크 환경에서 접속하여 주시기 바랍니다. ", "링크라이", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);

                   // Exit(0) terminates the whole process at once, so the caller never receives a
                   // return code on this path.
                   System.Environment.Exit(0);
                }

                cmd.cmd = m_password;
                // The password travels as the cmd field of a plain cmdData over the SSL stream.
                Program.g_loginSSLStream.LrSslSendSync<cmdData>(cmd);

                svrData = Program.g_loginSSLStream.LrSslReadSync<cmdData>();
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] 서버 PW 검증내역 수신 : " + svrData.cmd);

                if (!svrData.cmd.Equals("PWOK"))
                {
                    return -2;
                }


                // ID 정보 이상 출력 
                if (idValidCode.Equals("IDOK"))
                {
                    // With IDOK the method returns -3 here, even though the password was accepted.
                    return -3;
                }

                if (idValidCode.Equals("IDMAILOK"))
                {
                    // With IDMAILOK the server sends one more message. OK is echoed back; any
                    // other reply is treated as a duplicate login and the user chooses whether to
                    // continue.
                    svrData = Program.g_loginSSLStream.LrSslReadSync<cmdData>();                   
                    if (svrData.cmd.Equals("OK"))
                    {
                        cmd.cmd = "OK";
                        Program.g_loginSSLStream.LrSslSendSync<cmdData>(cmd);
                    }
                    else
                    {
                        DialogResult dlgresult = MessageBox.Show("중복 로그인, 강제 로그아웃하고,현재 기기에서 로그인 하시겠습니까? ", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgresult == DialogResult.Yes)
                        {
                            cmd.cmd = "OK";
                            Program.g_loginSSLStream.LrSslSendSync<cmdData>(cmd);

                        }
                        else if (dlgresult == DialogResult.No) //사용자가 yes를 누르지 않을 경우 exit
                        {
                            cmd.cmd = "NO";
                            Program.g_loginSSLStream.LrSslSendSync<cmdData>(cmd);
                            // Declining sends NO so the server is told before the method returns
                            // -5.
                            return -5;
                        }
                    }


                    // 로그인 완료 후 정보 리로드 요청
                    lrTransCallbackData lrTransData = new lrTransCallbackData();
                    // Seven request messages follow, sent back to back without reading any reply
                    // in between.
                    lrTransData.cmd = "confSynchronization";
                    lrTransData.type = "request";

                    Program.g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(lrTransData);
                    @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] confSynchronization 전송 완료");

                    lrTransData = new lrTransCallbackData();
                    lrTransData.cmd = "reFileDownload";
                    lrTransData.type = "request";

                    Program.g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(lrTransData);
                    @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] reFileDownload 전송 완료");

                    lrTransData = new lrTransCallbackData();
                    lrTransData.cmd = "reFileRecallDownload";
                    lrTransData.type = "request";

                    Program.g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(lrTransData);
                    @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] reFileRecallDownload 전송 완료");


                    // fileRemove, fileExportDownload and approvalResult reuse one object by
                    // overwriting cmd and type, so each send carries the values set just before
                    // it.
                    lrTransData.cmd = "fileRemove";
                    lrTransData.type = "request";


                    Program.g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(lrTransData);
                    @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] fileRemove 전송 완료");

                    lrTransData.cmd = "fileExportDownload";
                    lrTransData.type = "request";

                    Program.g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(lrTransData);
                    @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] fileExportDownload 전송 완료");

                    lrTransData.cmd = "approvalResult";
                    lrTransData.type = "request";

                    Program.g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(lrTransData);
                    @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] approvalResult 전송 완료");

                    lrTransData = new lrTransCallbackData();
                    lrTransData.cmd = "fileRecallMsg";
                    lrTransData.type = "request";

                    Program.g_loginSSLStream.LrSslSendSync<lrTransCallbackData>(lrTransData);
                    @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] fileRecallMsg 전송 완료");

                    

                    // Only the IDMAILOK path reaches a successful 1.
                    return 1;
                }

                // Reached when the password was accepted but the ID code was neither IDOK nor
                // IDMAILOK; the method then returns 0.
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] SSL 통신 종료");
               

            }
            catch (Exception e)
            {
                @Program.g_lorreBexLogger.WriteLine($"[loginSvrConnect] 통신 실패 : " + e.Message);
                // Any exception here is only logged, with no message box, and becomes -4.
                return -4;
            }
            return 0;
        }
       

    }
}
