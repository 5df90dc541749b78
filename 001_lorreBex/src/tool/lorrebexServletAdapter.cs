/*
 * Reads the local machine's network identity. GetMACAddressByIP asks WMI's
 * Win32_NetworkAdapterConfiguration for IP-enabled adapters and returns the MAC of the adapter
 * whose first IP address equals the trimmed target. GetLocalIPByHostName resolves this host's name
 * through DNS and keeps an IPv4 address from the result.
 */
using System;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;

namespace lorreBex.tool
{
    class lorrebexServletAdapter
    {
        // macAddress 얻기
        public string GetMACAddressByIP(string targetIp)
        {

            try
            {

                ManagementObjectSearcher query = new ManagementObjectSearcher("select * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled='TRUE'");

                ManagementObjectCollection queryCollection = query.Get();

                bool findFlag = false;

                foreach (ManagementObject mo in queryCollection)
                {

                    if (mo["IPAddress"] != null)
                    {
                        // Only address[0] is compared, so an adapter holding the target as a
                        // second address is not matched.
                        string[] address = (string[])mo["IPAddress"];

                        if (!address[0].Equals("") && address[0].Equals(targetIp.Trim()))
                        {
                            findFlag = true;
                        }

                        if (findFlag)
                        {

                            if (mo["macaddress"] == null || mo["macaddress"].Equals(""))
                            {
                                continue;
                            }

                            return (string)mo["macaddress"];
                        }

                        findFlag = false;
                    }

                }

                // An empty string means the query ran but no adapter matched.
                return "";
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[경고]  사용자 식별을 위한 MAC 획득 실패. 가상 OS 등에서 MAC 접근을 거부함. " + e.Message);
                // The exception path returns this fixed text instead of "", so a caller can tell a
                // failed WMI query from a missing match.
                return "00:00:00:00:00:00";
            }

        }

        // 호스트 네임 으로 로컬아이피 주소 얻기
        public string GetLocalIPByHostName()
        {
            // The host name lookup sits outside the try, so an exception from it reaches the
            // caller.
            string hostName = Dns.GetHostName(); // 현재 페이지의main pc의 name 받아오기
            string localIP = string.Empty;
            try
            {
                foreach (IPAddress ip in Dns.GetHostEntry(hostName).AddressList)
                {
                    // "InterNetwork" is the AddressFamily name for IPv4. The loop overwrites
                    // localIP on each match, so the last IPv4 address in AddressList is returned.
                    // The result is empty when there is none or the lookup throws.
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        localIP = ip.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[정보] OS 보안 레벨에 의하여 로컬 IP 획득실패 ." + ex.Message);
            }
            return localIP;            
        }

    }
}
