namespace callaVex.DataStruct
{
    public class InitConfig
    {
        /// <summary>
        /// Values are stored exactly as passed. Ports stay strings and are not parsed or checked
        /// here.
        /// </summary>
        public InitConfig(string _userMail, string _fullnodeIP, string _fullnodePort, string _adminIP, string _adminPort)
        {
            USERMAIL = _userMail;
            FULLNODEIP = _fullnodeIP;
            FULLNODEPORT = _fullnodePort;
            ADMINIP = _adminIP;
            ADMINPORT = _adminPort;
        }

        public string USERMAIL { get; }
        public string FULLNODEIP { get; }
        public string FULLNODEPORT { get; }
        public string ADMINIP { get; }
        public string ADMINPORT { get; }

    }
}
