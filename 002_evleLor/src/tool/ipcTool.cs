/*
 * Sends `ipcStruct` commands to local processes over TCP and returns their replies. Each public
 * method opens its own loopback connection and converts the struct to bytes with
 * `structConvertTool.StructToByte`, then writes it and reads the answer. The answer comes back as
 * a trimmed string, as an `lrTransData` struct, or as a payload fetched through a size-then-ready
 * handshake. Failures are written to `Program.g_lorreBexLogger` and end with an empty string or
 * null. No state is kept between calls.
 */
using lorreBex.dataStruct;
using evleLor.dataStruct;
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace evleLor.tool
{
    class ipcTool
    {
        public string sendMessage(ipcStruct cmdData)
        {
            string m_result = string.Empty;

            try
            {
                TcpClient clnt = new TcpClient("127.0.0.1", 5250);
                using (NetworkStream stream = clnt.GetStream())
                {
                    byte[] sendMsg = structConvertTool.StructToByte(cmdData);
                  

                    if (sendMsg == null)
                    {
                        Program.g_lorreBexLogger.WriteLine("IPC 메시지 변환에 실패했습니다. sendMsg == null");
                        return m_result;
                    }

                    stream.Write(sendMsg, 0, sendMsg.Length);

                    byte[] recvMsg = new byte[1024];
                    int r_size = stream.Read(recvMsg, 0, recvMsg.Length);
                    // The whole 1024-byte buffer is decoded, not just `r_size` bytes, so bytes
                    // past the reply stay zero; the `Trim('\0')` at the return removes them.
                    m_result = Encoding.UTF8.GetString(recvMsg, 0, recvMsg.Length); //전송결과
                }

                if (clnt != null)
                    clnt.Close();


            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("sendMessage 실패 : " + ex.Message);

            }

            // On the failure paths `m_result` is still empty, so trimming yields "".
            return m_result.Trim('\0');
        }

        /// <summary>
        /// The exchange runs in this order: send the request, read the payload length as text, send
        /// "ready", then read exactly that many bytes. It then sends "ready" again and reads a
        /// final status, which is only logged; the payload is what is returned.
        /// </summary>
        public string sendTakeTransaction(ipcStruct cmdData)
        {
            string m_result = string.Empty;

            try
            {
                TcpClient clnt = new TcpClient("127.0.0.1", 5250);
                using (NetworkStream stream = clnt.GetStream())
                {
                    byte[] sendMsg = structConvertTool.StructToByte(cmdData);

                    if (sendMsg == null)
                    {
                        Program.g_lorreBexLogger.WriteLine("IPC 메시지 변환에 실패했습니다. sendMsg == null");
                        return m_result;
                    }

                    stream.Write(sendMsg, 0, sendMsg.Length);

                    //데이터 크기 먼저 받고, ready보내서 진행하자.
                    byte[] recvMsg = new byte[1024];
                    int r_size = 0;


                    r_size = 0;
                    recvMsg = new byte[1024];
                    r_size = stream.Read(recvMsg, 0, recvMsg.Length);
                    // The length arrives as decimal UTF-8 text, for example "2500" becomes 2500.
                    // Non-numeric text throws a FormatException, which the catch below logs, and
                    // the method returns "".
                    int d_size = Convert.ToInt32(Encoding.UTF8.GetString(recvMsg, 0, r_size)); //전송결과
                    Program.g_lorreBexLogger.WriteLine("[sendTakeTransaction] 수신 원장 사이즈 : " + d_size.ToString());
                    // A zero or negative length ends the call before any "ready" is sent.
                    if (d_size <= 0)
                    {
                        return "";
                    }

                    sendMsg = new byte[1024];
                    sendMsg = System.Text.Encoding.UTF8.GetBytes("ready");
                    stream.Write(sendMsg, 0, sendMsg.Length);
                    Program.g_lorreBexLogger.WriteLine("[sendTakeTransaction] ready 전송");



                    //데이터 받아온다.
                    r_size = 0;
                    byte[] chunk = new byte[1024];
                    using (MemoryStream received = new MemoryStream())
                    {
                        // Each Read is capped at the bytes still owed, so it never consumes past
                        // the payload. For example, with `d_size` 2500 the reads take 1024, 1024
                        // and then 452 bytes. A zero-byte Read means the peer closed, so the loop
                        // stops with only the bytes actually received.
                        while (r_size < d_size)
                        {
                            int n = stream.Read(chunk, 0, Math.Min(chunk.Length, d_size - r_size));
                            if (n == 0)
                                break;
                            received.Write(chunk, 0, n);
                            r_size += n;
                        }
                        recvMsg = received.ToArray();
                    }
                    // `recvMsg` now holds exactly the received bytes, so `r_size` matches its
                    // length.
                    string m_trans = Encoding.UTF8.GetString(recvMsg, 0, r_size); //전송결과
                    Program.g_lorreBexLogger.WriteLine("[sendTakeTransaction] 원장 데이터 : " + m_trans);
                    // A payload beginning with "error" counts as failure, and the second "ready"
                    // is not sent.
                    if (m_trans.StartsWith("error"))
                    {
                        return "";
                    }


                    sendMsg = new byte[1024];
                    sendMsg = System.Text.Encoding.UTF8.GetBytes("ready");
                    stream.Write(sendMsg, 0, sendMsg.Length);
                    Program.g_lorreBexLogger.WriteLine("[sendTakeTransaction] ready 전송");

                    r_size = 0;
                    recvMsg = new byte[1024];
                    r_size = stream.Read(recvMsg, 0, recvMsg.Length);
                    string m_rec = Encoding.UTF8.GetString(recvMsg, 0, r_size); //전송결과
                    Program.g_lorreBexLogger.WriteLine("[sendTakeTransaction] m_result : " + m_rec);




                    // The returned value is the payload `m_trans`, not the status text `m_rec`.
                    m_result = m_trans;
                }

                if (clnt != null)
                    clnt.Close();


            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("sendMessage 실패 : " + ex.Message);

            }

            return m_result.Trim('\0');
        }
        

        /**
         *	링크로이 IPC 응답용
        */
        public lrTransData sendMessageTransData(ipcStruct cmdData)
        {
            // This stays null, and is returned as null, when conversion fails or an exception
            // occurs.
            lrTransData m_lrTransData = null;
            try
            {
                TcpClient clnt = new TcpClient("127.0.0.1", 5250);
                using (NetworkStream stream = clnt.GetStream())
                {
                    byte[] sendMsg = structConvertTool.StructToByte(cmdData);

                    if (sendMsg == null)
                    {
                        Program.g_lorreBexLogger.WriteLine("IPC 메시지 변환에 실패했습니다. sendMsg == null");
                        return null;
                    }

                    stream.Write(sendMsg, 0, sendMsg.Length);

                    // The buffer is sized to the marshalled size of `lrTransData`, and a single
                    // Read fills it. Any bytes the Read does not fill stay zero before
                    // `ByteToStruct` converts the buffer.
                    byte[] recvMsg = new byte[System.Runtime.InteropServices.Marshal.SizeOf(typeof(lrTransData))];
                    int r_size = stream.Read(recvMsg, 0, recvMsg.Length);
                    m_lrTransData = structConvertTool.ByteToStruct<lrTransData>(recvMsg); //전송결과
                }

                if (clnt != null)
                    clnt.Close();


            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("sendMessage 실패 : " + ex.Message);
                // Unlike the string-returning methods, this one signals failure with null.
                return null;
            }

            return m_lrTransData;
        }

        /**
         * ipc 환경설정 : Send
         */
        public string sendMessageTolorrebex(ipcStruct cmdData)
        {
            string m_result = string.Empty;

            try
            {
                TcpClient clnt = new TcpClient("127.0.0.1", 4885);
                using (NetworkStream stream = clnt.GetStream())
                {
                    byte[] sendMsg = structConvertTool.StructToByte(cmdData);


                    if (sendMsg == null)
                    {
                        Program.g_lorreBexLogger.WriteLine("IPC 메시지 변환에 실패했습니다. sendMsg == null");
                        return m_result;
                    }

                    stream.Write(sendMsg, 0, sendMsg.Length);

                    byte[] recvMsg = new byte[1024];
                    int r_size = stream.Read(recvMsg, 0, recvMsg.Length);
                    // As in `sendMessage`, the zero padding left in the full buffer is removed by
                    // the `Trim('\0')` at the return.
                    m_result = Encoding.UTF8.GetString(recvMsg, 0, recvMsg.Length); //전송결과
                }

                if (clnt != null)
                    clnt.Close();


            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("sendMessage 실패 : " + ex.Message);

            }

            return m_result.Trim('\0');
        }

        
    }
}
