/*
 * Sends registry commands to a local process over TCP on loopback port 5250. Each public method
 * fills an ipcStruct with a command, key and value, and SendMessage serializes it, writes it and
 * reads one reply. GetEdwValue returns the reply text, and the two save methods ignore it.
 * Failures are logged and give an empty string.
 */
using callaVex.DataStruct;
using System;
using System.Net.Sockets;
using System.Text;
using Mdu_structConvertTool = lorreBex.dataStruct.structConvertTool;

namespace callaVex.Modules
{
    class Mdu_ipcControl
    {
        public string GetEdwValue()
        {
            Program.g_lorreBexLogger.WriteLine("ipc Get 호출");

            ipcStruct i_ipcCmd = new ipcStruct();
            i_ipcCmd.cmd = "registry query";
            i_ipcCmd.appPropertyData = "";
            i_ipcCmd.registryKey = "EDW";

            string _eoypiData = SendMessage(i_ipcCmd);

            return _eoypiData;
        }

        public void PutEdwValue(string _edwID)
        {
            Program.g_lorreBexLogger.WriteLine("ipc Put 호출");

            ipcStruct i_ipcCmd = new ipcStruct();
            i_ipcCmd.cmd = "registry save";
            i_ipcCmd.appPropertyData = "";
            i_ipcCmd.registryKey = "EDW";
            i_ipcCmd.registryValue = _edwID;

            SendMessage(i_ipcCmd);
        }

        public void PutPriKeyValue(string _priKey)
        {
            ipcStruct i_ipcCmd = new ipcStruct();
            i_ipcCmd.cmd = "registry save";
            // The private key is saved with the current user's AU_ID in appPropertyData, while the
            // EDW calls leave it empty.
            i_ipcCmd.appPropertyData = UserDTO.Instance.AU_ID;
            i_ipcCmd.registryKey = "rsaPriKey";
            i_ipcCmd.registryValue = _priKey;

            SendMessage(i_ipcCmd);
        }

        private String SendMessage(ipcStruct cmdData)
        {
            String _ret = String.Empty;

            try
            {
                Program.g_lorreBexLogger.WriteLine("ipc 통신 시작. 루프백:5250");
                NetworkStream _ns;
                TcpClient _tClient = new TcpClient("127.0.0.1", 5250);
                using (_ns = _tClient.GetStream())
                {
                    Program.g_lorreBexLogger.WriteLine("GetStream 통신 성공");
                    // A null result from the struct conversion ends the call before anything is
                    // sent, and the method returns an empty string.
                    byte[] _byteVersion = Mdu_structConvertTool.StructToByte(cmdData);
                    if (_byteVersion == null)
                    {
                        Program.g_lorreBexLogger.WriteLine("메시지 변환 실패(sendMsg null)");
                        return _ret;
                    }
                    _ns.Write(_byteVersion, 0, _byteVersion.Length);

                    Byte[] _recvMsg = new byte[1024];
                    // Only one Read is issued, so at most 1024 bytes of the reply are taken.
                    Int32 _dataSize = _ns.Read(_recvMsg, 0, _recvMsg.Length);
                    Program.g_lorreBexLogger.WriteLine("Read 통신 성공");
                    // The whole buffer is decoded, not just _dataSize bytes. The unused zero bytes
                    // become trailing NUL characters, which the Trim on return strips.
                    _ret = Encoding.UTF8.GetString(_recvMsg, 0, _recvMsg.Length);
                }
                if (_tClient != null)
                {
                    _tClient.Close();
                    Program.g_lorreBexLogger.WriteLine("ipc 통신 종료");
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("ipc 통신 실패 : " + ex.Message);
            }
            return _ret.Trim('\0');
        }
    }
}
