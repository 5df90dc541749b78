using System;
using lorreBex.dataStruct;

namespace lorreBexStubs
{
    /// <summary>
    /// Stands in for the EDW control centre (lrEdwSvr) that 001's lorreBexServerControllTool.edwSvrConnect talks
    /// to: the agent sends lrEdwSvrPacketData {EDW_ID (when it has one), EDW_MAC, AU_ID} and gets the record back
    /// with its EDW ID. A new device gets a new EDW ID bound to its MAC (and, for a known account, its client
    /// certificate for that EDW ID in the cert folder); one the sign-up issued is bound to the MAC
    /// it is first shown with; a known EDW ID is confirmed only from that MAC, an unknown or mismatched one comes
    /// back empty.
    /// </summary>
    public class edwSvrStub : sslSvrBase
    {
        public edwSvrStub(stubHost host) : base(host, "lrEdwSvr", false)
        {
        }

        protected override bool handle(sslConn conn)
        {
            lrEdwSvrPacketData request = conn.read<lrEdwSvrPacketData>();
            stubStore store = m_host.m_store;
            string edwId = request.EDW_ID ?? string.Empty;
            stubStore.account acc = store.findAccount(request.AU_ID);
            bool newDevice = edwId.Length == 0;
            lock (store)
            {
                string mac;
                if (newDevice)
                {
                    edwId = store.newEdwId(request.EDW_MAC, request.AU_ID);
                    if (acc != null)
                    {
                        acc.EDW_ID = edwId;
                    }
                }
                else if (store.edwMacs.TryGetValue(edwId, out mac) && mac.Length == 0)
                {
                    store.edwMacs[edwId] = request.EDW_MAC;
                }
                else if (mac != request.EDW_MAC)
                {
                    Program.g_lorreBexLogger.WriteLine("[lrEdwSvr] refused EDW ID " + edwId + " from MAC " + request.EDW_MAC);
                    edwId = string.Empty;
                }
            }
            store.save();
            if (newDevice && acc != null)
            {
                m_host.m_certs.placeFor(acc.AU_ID, edwId, store);
            }
            conn.write(new lrEdwSvrPacketData { EDW_ID = edwId, EDW_MAC = request.EDW_MAC, AU_ID = request.AU_ID });
            return false;
        }
    }
}
