/*
 * Holds connection and account settings: the mail and the fullnode and admin addresses are fixed
 * at construction and read-only, while the five login-provider values can be set afterwards and
 * start empty.
 */
namespace callaVex.DataStruct
{
    public class InitConfig
    {
        /// <summary>
        /// Values are stored exactly as passed, with no null or format check; ports stay strings,
        /// so any conversion to a number happens wherever they are read.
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

        /// <summary>
        /// 네이버 로그인 주소와 앱 정보 : 설정 파일의 naverAuthUrl, naverTokenUrl, naverUserInfoUrl,
        /// naverClientId, naverClientSecret (없으면 빈 값).
        /// </summary>
        public string NAVERAUTHURL { get; set; } = string.Empty;
        public string NAVERTOKENURL { get; set; } = string.Empty;
        public string NAVERUSERINFOURL { get; set; } = string.Empty;
        public string NAVERCLIENTID { get; set; } = string.Empty;
        public string NAVERCLIENTSECRET { get; set; } = string.Empty;

    }
}
