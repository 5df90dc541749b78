/*
 * Computes SHA-256 digests of raw bytes, or of a string that stringToByte first encodes as UTF-8.
 * Each call creates a new SHA256 instance and returns the 32-byte hash as a byte array.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace dalnoRex.tool
{
    class CryptionTool
    {
        public byte[] getSHA256OfByte(String target)
        {
            StringBuilder hex = new StringBuilder();
            byte[] hashValue = SHA256.Create().ComputeHash(stringToByte(target));
            return hashValue;
        }

        public byte[] getSHA256OfByte(byte[] target)
        {
            StringBuilder hex = new StringBuilder();
            byte[] hashValue = SHA256.Create().ComputeHash(target);
            return hashValue;
        }

        public byte[] stringToByte(string m_str)
        {
            return Encoding.UTF8.GetBytes(m_str);
        }
    }

}
