/*
 * Bundles a port, a type flag (default true), a timeout (default 10000) and an active address.
 */
namespace quadaLio.dataStruct
{
    class configStruct
    {
        public int servletPort;
        public bool servletType = true;
        public int servletTimeOut = 10000;
        public string svrIpActive = string.Empty;
    }
}
