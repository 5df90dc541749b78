using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace lorreBexStubs
{
    /// <summary>
    /// What the stand-in servers keep between runs (dataDir/store.json): accounts made by the sign-up, EDW IDs,
    /// the tokens the servers hand out, files waiting for their recipient, copyright hashes and the client
    /// certificates issued. Every change is written at once.
    /// </summary>
    public class stubStore
    {
        public class account
        {
            public string AU_ID = string.Empty;
            public string PW_HASH = string.Empty;       // Base64(SHA-256(UTF-8 password)), as 001 sends a password change
            public string EDW_ID = string.Empty;
            public string MAC = string.Empty;
            public string IP = string.Empty;
            public string PUBLIC_KEY = string.Empty;
            public string NAME = string.Empty;
            public bool MAIL_CONFIRMED;
            public string CONFIRM_TOKEN = string.Empty;
            public string AUTOLOGIN_HASH = string.Empty;
        }

        public class token
        {
            public string KIND = string.Empty;      // session, upload, download
            public string AU_ID = string.Empty;
            public string EDW_ID = string.Empty;
            public string CODE = string.Empty;
            public string PEER = string.Empty;
            public string TRANSFER = string.Empty;  // send, recall
            public DateTime EXPIRES;
        }

        public class delivery
        {
            public string TRANSFER = string.Empty;  // send, recall
            public string SENDER = string.Empty;
            public string RECIPIENT = string.Empty;
            public string CODE = string.Empty;
            public string FILENAME = string.Empty;
            public string HEADER_FILE = string.Empty;
            public string DATA_FILE = string.Empty;
            public bool DOWNLOADED;
        }

        public Dictionary<string, account> accounts = new Dictionary<string, account>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> edwMacs = new Dictionary<string, string>();
        public Dictionary<string, token> tokens = new Dictionary<string, token>();
        public List<delivery> deliveries = new List<delivery>();
        public Dictionary<string, string> copyrights = new Dictionary<string, string>();
        public Dictionary<string, string> clientCerts = new Dictionary<string, string>();
        public long accountVersion;
        public long sequence;

        [JsonIgnore]
        private string m_path;

        public static stubStore load(string path)
        {
            stubStore store = File.Exists(path) ? JsonConvert.DeserializeObject<stubStore>(File.ReadAllText(path)) : new stubStore();
            store.m_path = path;
            return store;
        }

        public void save()
        {
            lock (this)
            {
                File.WriteAllText(m_path, JsonConvert.SerializeObject(this, Formatting.Indented));
            }
        }

        public List<account> accountList()
        {
            lock (this)
            {
                return accounts.Values.ToList();
            }
        }

        public account findAccount(string id)
        {
            lock (this)
            {
                account acc;
                return id != null && accounts.TryGetValue(id.Trim(), out acc) ? acc : null;
            }
        }

        /// <summary>
        /// Makes a new random token (Base64, as the clients decode it) for the given use.
        /// </summary>
        public string issueToken(token info)
        {
            byte[] raw = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(raw);
            }
            string value = Convert.ToBase64String(raw);
            info.EXPIRES = DateTime.Now.AddHours(1);
            lock (this)
            {
                foreach (string old in tokens.Where(t => t.Value.EXPIRES < DateTime.Now).Select(t => t.Key).ToList())
                {
                    tokens.Remove(old);
                }
                tokens[value] = info;
            }
            save();
            return value;
        }

        /// <summary>
        /// Returns the token's record when it exists, is of the kind asked and has not expired; a session
        /// token is used up by the check.
        /// </summary>
        public token checkToken(string value, string kind)
        {
            lock (this)
            {
                token info;
                if (string.IsNullOrEmpty(value) || !tokens.TryGetValue(value, out info) || info.KIND != kind || info.EXPIRES < DateTime.Now)
                {
                    return null;
                }
                if (kind == "session")
                {
                    tokens.Remove(value);
                }
                return info;
            }
        }

        public void dropToken(string value)
        {
            lock (this)
            {
                tokens.Remove(value);
            }
            save();
        }

        /// <summary>
        /// A new EDW ID, bound to the MAC given (none yet when empty).
        /// </summary>
        public string newEdwId(string mac, string AU_ID)
        {
            lock (this)
            {
                string edwId = "EDW" + sha256(mac + "|" + AU_ID + "|" + next() + "|" + DateTime.Now.Ticks).Substring(0, 16).ToUpperInvariant();
                edwMacs[edwId] = mac;
                return edwId;
            }
        }

        public long next()
        {
            lock (this)
            {
                return ++sequence;
            }
        }

        public static string passwordHash(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password)));
            }
        }

        public static string sha256(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
