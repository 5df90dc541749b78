using lorreBex.dataStruct;
using quadaLio.dataStruct;
using evleLor.dataStruct;
using evleLor.tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using static System.Net.WebRequestMethods;
using File = System.IO.File;

namespace evleLor.forms
{
    public partial class asyncLedgerUploadForm : Form
    {
        /// <summary>
        /// Ledger server address and port taken from the row and used only to build the sslTool.
        /// </summary>
        private string m_WORKIP = null;
        private int m_WORKPORT;

        private const int SW_MINIMIZED = 6; // 트레이로 최소화 상태
        private const int SW_HIDE = 0;      // 숨김 상태(트레이X)
        private const int SW_SHOW = 5;      // 정상 상태

        [DllImport("user32.dll")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Reading this.Handle creates the window handle so ShowWindow can hide the form
        /// immediately.
        /// </summary>
        public asyncLedgerUploadForm(tbSqlStruct _sqlData)
        {
            m_WORKIP = _sqlData.NP_WORKIP;
            m_WORKPORT = (int)_sqlData.NP_WORKPORT;

            //프로그램 시작시 Visibility:false
            ShowWindow(this.Handle, SW_HIDE);
        }

        //return -1 : 실패
        //return 0 : 파일 없음
        //return 1 : 성공
        public int asyncLedgerUpload()
        {
            quadaLioControllTool lrSupControll = new quadaLioControllTool();
            cmdData cmdInfo = new cmdData();
            lorreBexTool linkTool = new lorreBexTool();
            sslTool ssl = null;

            try
            {
                //IPC 통신은 q.append("cmd", "registry query"); q.append("registryKey", "EDW"); jsonStr : {"appPropertyData":"#appPropertyData","registryKey":"api_url"}

                ipcStruct ipcInfo = new ipcStruct();
                ipcTool m_ipcTool = new ipcTool();

                ipcInfo.cmd = "registry query";
                ipcInfo.registryKey = "EDW";

                // The reply to the "EDW" registry query is passed as the last sslTool argument.
                string calledIp = m_ipcTool.sendMessage(ipcInfo);

                //Ledger Transper 접속 진행
                ssl = new sslTool(m_WORKIP,
                                  m_WORKPORT,
                                  "lrLedgerTransperSvr",
                                  Program.g_appPropertyData,
                                  Program.g_lorreBexCertPath,
                                  Program.g_lorreBexCertPath,
                                  "lrLedgerTransperSvr.crt",
                                  Program.g_appPropertyData + ".pfx",
                                  calledIp);

                // The connection is opened before the record list is loaded, so an empty list
                // still connects.
                ssl.autoConnect();

                //5. 분산원장 업로드
                byte[] tempByte;
                //분산원장 파일들을 리스트 불러온다.
                List<blockRaiStruct_str> list = lrSupControll.getRaihStructList();
                Program.g_lorreBexLogger.WriteLine("분산원장 업로드 시작 /  개수 : " + list.Count);

                // With no records no message is sent and the method ends with 0.
                if (list.Count > 0)
                {
                    string resultStr = string.Empty;
                    string recvStr = string.Empty;

                    cmdData recvCmd = null;

                    // Any failure during the exchange returns -1 from here, without reaching the
                    // outer catch's message.
                    try
                    {
                        //파일이 있음을 서버에 알림
                        cmdInfo = new cmdData();
                        // Opening handshake: send "ledgerUpload", wait for acceptance, then send
                        // the record count as decimal text. With three records "3" is sent, and
                        // the server then expects exactly three record exchanges.
                        cmdInfo.cmd = "ledgerUpload";
                        ssl.LrSslSendSync(cmdInfo); //1-1. ledgerUpload 전송
                        Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmdInfo.cmd);
                        Program.g_lorreBexLogger.WriteLine("분산원장 업로드 요청 ledgerUpload ");

                        //서버가 요청수락을 기다림
                        recvCmd = ssl.LrSslReadSync<cmdData>(); // 1-2. 요청수락 수신 대기
                        Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + recvCmd.cmd);
                        resultStr = recvCmd.cmd;
                        Program.g_lorreBexLogger.WriteLine("저작권 체인 수신 개수 요청 수신 : " + resultStr);

                        //업로드할 저작권 체인 개수를 서버에 알림
                        cmdInfo = new cmdData();
                        cmdInfo.cmd = list.Count.ToString();

                        //1-3. 저작권 체인 개수를 알림
                        ssl.LrSslSendSync<cmdData>(cmdInfo);
                        Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmdInfo.cmd);
                        Program.g_lorreBexLogger.WriteLine("분산원장 업로드 개수 전송 : " + list.Count);

                        Program.g_lorreBexLogger.WriteLine("--------------------------------------------------------");

                        //업로드할 분산원장 수만큼 반복
                        foreach (blockRaiStruct_str raihInfo in list)
                        {
                            Program.g_lorreBexLogger.WriteLine("저작권 체인 요청 수신 대기...");

                            //2-1. 서버가 요청중인 체인 요청을 수락함. : 저작권 체인 업로드 시작 알림
                            recvCmd = ssl.LrSslReadSync<cmdData>();
                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + recvCmd.cmd);
                            resultStr = recvCmd.cmd;
                            Program.g_lorreBexLogger.WriteLine("저작권 체인 요청 수신 : " + resultStr);

                            //2-2. 저작권 체인을 전송한다.
                            cmdInfo = new cmdData();
                            cmdInfo.cmd = raihInfo.copyrightHash;

                            //2-3. client가 저작권 체인을 전송함
                            ssl.LrSslSendSync(cmdInfo);
                            Program.g_lorreBexLogger.WriteLine("저작권 체인 전송 : " + raihInfo.copyrightHash);
                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmdInfo.cmd);

                            //신규 트랜잭션 크기 요청 수신
                            recvCmd = ssl.LrSslReadSync<cmdData>();
                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + recvCmd.cmd);
                            resultStr = recvCmd.cmd;
                            Program.g_lorreBexLogger.WriteLine("신규 트랜잭션 크기 요청 수신 : " + resultStr);

                            //own 파일 크기 전송
                            string resultData = lrSupControll.getOwnHistory(raihInfo.dataName);
                            // The bytes sent below are UTF-8, so the announced size is their byte
                            // count, not the character count; two Hangul characters count as 6.
                            int resultDataSize = System.Text.Encoding.UTF8.GetByteCount(resultData);

                            cmdInfo = new cmdData();
                            cmdInfo.cmd = resultDataSize.ToString();
                            ssl.LrSslSendSync(cmdInfo);
                            Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmdInfo.cmd);
                            Program.g_lorreBexLogger.WriteLine("own 파일 사이즈 : " + resultDataSize);

                            // With size 0 only "0" is sent and the loop moves on without waiting,
                            // so the server must skip the record too.
                            if (resultDataSize > 0)
                            {
                                //3-1. 서버 수락 수신 대기
                                recvCmd = ssl.LrSslReadSync<cmdData>();
                                Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + recvCmd.cmd);

                                //3-2. own_file 전송
                                tempByte = new byte[resultDataSize];
                                // GetBytes replaces the preallocated array; its length equals
                                // resultDataSize because both come from the same UTF-8 text.
                                tempByte = System.Text.Encoding.UTF8.GetBytes(resultData);
                                // The history goes as raw bytes, not wrapped in cmdData like every
                                // other message.
                                ssl.LrSslSendSync(tempByte, 0, tempByte.Length);
                                Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmdInfo.cmd);
                                Program.g_lorreBexLogger.WriteLine("신규 트랜잭션 요청 전송 완료 ");

                                //3-3. 전송완료 수신
                                recvCmd = ssl.LrSslReadSync<cmdData>();
                                Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + recvCmd.cmd);
                                recvStr = recvCmd.cmd;
                                Program.g_lorreBexLogger.WriteLine("트랜잭선 수신 완료를 수신 : " + recvStr);

                                cmdInfo = new cmdData();
                                cmdInfo.cmd = "ledgerInsertGo";
                                ssl.LrSslSendSync(cmdInfo);
                                Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmdInfo.cmd);

                                recvCmd = ssl.LrSslReadSync<cmdData>();
                                Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + recvCmd.cmd);
                                recvStr = recvCmd.cmd;
                                Program.g_lorreBexLogger.WriteLine("ledgerInsertSuccess 수신 : " + recvStr);

                                cmdInfo = new cmdData();
                                cmdInfo.cmd = "nextLedger";
                                ssl.LrSslSendSync(cmdInfo);
                                Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== S : " + cmdInfo.cmd);
                            }
                            else
                            {
                                Program.g_lorreBexLogger.WriteLine("업로드 할 분산 원장 없음. continue");
                                Program.g_lorreBexLogger.WriteLine("--------------------------------------------------------");
                            }
                            Program.g_lorreBexLogger.WriteLine("--------------------------------------------------------");
                        }

                        //종료 전 확인 메시지
                        recvCmd = ssl.LrSslReadSync<cmdData>();
                        Program.g_lorreBexLogger.WriteLine("===[loSvrDebugLog]=== R : " + recvCmd.cmd);
                        Program.g_lorreBexLogger.WriteLine("================================================");
                        return 1;

                    }catch(Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("분산원장 업로드 실패 " + ex.Message + ex.StackTrace);
                        return -1;
                    }
                }

            }
            catch (Exception ex)
            {
                // Covers failures in the IPC query, connection setup and record loading.
                Program.g_lorreBexLogger.WriteLine("원장 동기화 통신에 실패했습니다. 잠시 후 재시도 하거나 링크라이를 재시작하여야 합니다.");
                Program.g_lorreBexLogger.WriteLine("Login 서버 데이터 수신 실패 " + ex.Message + ex.StackTrace);
                return -1;
            }
            // Reached only when the record list was empty.
            return 0;
        }
    }
}
