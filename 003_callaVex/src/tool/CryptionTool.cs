/*
 * Decrypts an AES-256 file with a fixed key and IV and writes the recovered text to a plain file,
 * returning 0 on success or -1 after logging any failure. It reads the decrypted bytes as UTF-16
 * text, the same encoding the encryptor in callaVexTool uses before encrypting.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace callaVex.tool
{
    class CryptionTool
    {
        // 파일을 복호화 합니다.
        public int deCryptoFileReadFromCryptoFile(string targetCrpytoPath, string planReturnPath)
        {
            // Stays 0 unless the catch block runs, so callers only see 0 or -1.
            int result = 0;

            FileStream fsCrypto = null;

            AesManaged RijndaelCipher = null;

            CryptoStream cryptoStream = null;

            try
            {
                fsCrypto = new FileStream(targetCrpytoPath,
                     FileMode.Open,
                     FileAccess.Read);

                RijndaelCipher = new AesManaged();
                RijndaelCipher.KeySize = 256;
                RijndaelCipher.Key = Encoding.ASCII.GetBytes("AES256_KEY_PLACEHOLDER_000000000");
                RijndaelCipher.IV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");

                cryptoStream = new CryptoStream(fsCrypto,
                        RijndaelCipher.CreateDecryptor(),
                        CryptoStreamMode.Read);


                // The encryptor writes UTF-16 with no byte order mark, so detection finds none and
                // the Unicode fallback is what decodes the text.
                StreamReader sr = new StreamReader(cryptoStream, Encoding.Unicode, true);
                String data = sr.ReadToEnd();
                sr.Close();

                fsCrypto.Close();

                // WriteAllText writes UTF-8 by default, so the plain copy is UTF-8 even though the
                // ciphertext held UTF-16.
                File.WriteAllText(planReturnPath, data);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[deCryptoFileReadFromCryptoFile] 파일 복호화 실패 : " + ex.Message);
                result = -1;
            }
            finally
            {
                // If opening the file failed, both streams are still null; each Close sits in its
                // own empty catch so one failure cannot stop the other close.
                try
                {
                    cryptoStream.Close();
                }
                catch (Exception)
                {
                }
                try
                {
                    fsCrypto.Close();
                }
                catch (Exception)
                {
                }
            }


            return result;
        }

    }
}
