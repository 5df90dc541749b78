/*
 * Decrypts an AES-encrypted file into a plain text file. The source is read through a CryptoStream
 * with a fixed key and IV, decoded as UTF-16 text unless a byte-order mark says otherwise, and
 * written out with File.WriteAllText. The method returns 0 on success and -1 when any step throws.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace callaVex.Modules
{
    class Mdu_Cryption
    {
        public int deCryptoAESFileReadFromCryptoFile(String targetCrpytoPath, String planReturnPath)
        {
            int ret = 0;
            FileStream fileStream = null;
            AesManaged aesCrypto = null;
            CryptoStream cryptoStream = null;
            StreamReader streamReader = null;

            try
            {
                fileStream = new FileStream(targetCrpytoPath, FileMode.Open, FileAccess.Read);
                aesCrypto = new AesManaged();
                // KeySize is set before Key. A 256-bit key must be 32 bytes and the AES IV 16
                // bytes, or the assignment throws and the method returns -1.
                aesCrypto.KeySize = 256;
                aesCrypto.Key = Encoding.ASCII.GetBytes("PLACEHOLDER_AES_KEY_32_BYTES_XXX");
                aesCrypto.IV = Encoding.ASCII.GetBytes("PLACEHOLDER_IV16");

                cryptoStream = new CryptoStream(fileStream, aesCrypto.CreateDecryptor(), CryptoStreamMode.Read);

                // The true flag lets a byte-order mark at the start of the decrypted data override
                // the UTF-16 default.
                streamReader = new StreamReader(cryptoStream, Encoding.Unicode, true);

                string _cryption = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();

                File.WriteAllText(planReturnPath, _cryption);
            }
            catch (Exception)
            {
                ret = -1;
            }
            finally
            {
                // Each close has its own try, so a stream left null by an earlier failure does not
                // stop the next close or change the return code.
                try
                {
                    cryptoStream.Close();
                }
                catch (Exception)
                { }
                try
                {
                    fileStream.Close();
                }
                catch (Exception)
                { }
            }
            return ret;
        }
    }
}
