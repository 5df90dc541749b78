using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace evleLor.tool
{
    class lorreBexTool
    {
        public string getAppdataPath()
        {
            string appdataPath = Path.Combine("C:\\Users\\Public\\Roaming", "lorreBex");
            try
            {
                if (!Directory.Exists(appdataPath))
                {
                    Directory.CreateDirectory(appdataPath);
                }
            }
            catch (Exception)
            {
                // Do Nothing
            }
            return appdataPath;
        }

        public string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        public string RSADecrypt(string getValue, string privateKey)
        {

            Program.g_lorreBexLogger.WriteLine("AES Log getValue: " + getValue);

            var csp = new RSACryptoServiceProvider();

            csp.FromXmlString(privateKey);

            Program.g_lorreBexLogger.WriteLine("1");
            var bytesCypherText = ConvertHexStringToByte(getValue);
            Program.g_lorreBexLogger.WriteLine("2");
            var bytesPlainTextData = csp.Decrypt(bytesCypherText, false);
            Program.g_lorreBexLogger.WriteLine("3");
            var plainTextData = new UTF8Encoding().GetString(bytesPlainTextData, 0, bytesPlainTextData.Length);

            return plainTextData;
        }

        public byte[] ConvertHexStringToByte(string convertString)
        {
            // 주어진 문자열로 byte 길이를 정해서 byte 선언.
            byte[] _byte = new byte[convertString.Length / 2];

            for (int i = 0; i < _byte.Length; i++)
            {
                _byte[i] = Convert.ToByte(convertString.Substring(i * 2, 2), 16);
            }
            return _byte;
        }

        public void AES_Decrypt(string inputFile, string outputFile, byte[] passwordBytes)
        {
            byte[] salt = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };

            RijndaelManaged RMCrypto = new RijndaelManaged();
            RMCrypto.KeySize = 256;
            RMCrypto.BlockSize = 128;
            RMCrypto.Padding = PaddingMode.PKCS7;
            RMCrypto.Mode = CipherMode.CBC;

            var key = new Rfc2898DeriveBytes(passwordBytes, salt, 1000);
            // Key : 32
            // IV : 16

            RMCrypto.Key = key.GetBytes(RMCrypto.KeySize / 8);
            RMCrypto.IV = key.GetBytes(RMCrypto.BlockSize / 8);

            ICryptoTransform cryptoTransform = RMCrypto.CreateDecryptor();

            Program.g_lorreBexLogger.WriteLine("[AES_Decrypt] CreateDecryptorIn :" + cryptoTransform.InputBlockSize);
            Program.g_lorreBexLogger.WriteLine("[AES_Decrypt] CtrateDecryptorOut : " + cryptoTransform.OutputBlockSize);

            try
            {
                FileStream inputFileStream = new FileStream(inputFile, FileMode.Open);
                FileStream outputFileStream = new FileStream(outputFile, FileMode.Create);
                CryptoStream cryptoStream = new CryptoStream(outputFileStream, cryptoTransform, CryptoStreamMode.Write);

                int size = RMCrypto.BlockSize / 8;
                byte[] buffer = new byte[size];

                int count;
                do
                {
                    count = inputFileStream.Read(buffer, 0, size);
                    cryptoStream.Write(buffer, 0, count);
                    Program.g_lorreBexLogger.WriteLine("[AES_Decrypt] count :" + count);
                }
                while (count > 0);

                try
                {
                    inputFileStream.Flush();
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[AES_Decrypt] FlushErr :" + e.Message);
                }

                try
                {
                    inputFileStream.Close();
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[AES_Decrypt] imfs close err " + e.Message);
                }

                try
                {
                    cryptoStream.FlushFinalBlock();
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[AES_Decrypt] FlushFinalBlock err " + e.Message);
                }

                try
                {
                    cryptoStream.Close();
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[AES_Decrypt] cryptoStream close err " + e.Message);
                }

                outputFileStream.Close();

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[AES_Decrypt]오류" + e.Message);

            }

        }



    }
}
