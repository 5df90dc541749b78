using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

namespace evleLor.tool
{
    class CryptionTool
    {
        public string EncodeTo64(string toEncode)
        {
            byte[] toEncodeAsBytes
                  = System.Text.Encoding.UTF8.GetBytes(toEncode);
            string returnValue
                  = System.Convert.ToBase64String(toEncodeAsBytes);
            return returnValue;
        }
        public string Base64Decode(string base64EncodedData)
        {
            byte[] base64EncodedBytes
                    = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        public string ComputeSHA256Hash(string input)
        {
            using (SHA256Managed sha256 = new SHA256Managed())
            {
                // 입력 문자열을 바이트 배열로 변환
                byte[] bytes = Encoding.UTF8.GetBytes(input);

                // 해시를 계산
                byte[] hash = sha256.ComputeHash(bytes);

                // 해시 값을 문자열 형태로 변환하여 반환
                StringBuilder builder = new StringBuilder();
                foreach (byte b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }

                return builder.ToString();
            }
        }
    }
}
