using lorreBex.dataStruct;
using quadaLio.dataStruct;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using evleLor.dataStruct;
using System.Windows.Forms;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using quadaLio.tool;

namespace evleLor.tool
{
    class driveControlTool
    {
        public int copyAllSubFolderFile(string sourceFolder, string destFolder)
        {
            try
            {
                // 대상 폴더가 존재하지 않으면 생성
                if (!Directory.Exists(destFolder))
                {
                    Directory.CreateDirectory(destFolder);
                }

                // 원본 폴더의 모든 파일 복사
                string[] files = Directory.GetFiles(sourceFolder);
                string[] subDirs = Directory.GetDirectories(sourceFolder);
                foreach (string file in files)
                {
                    string fileName = Path.GetFileName(file);
                    string destFile = Path.Combine(destFolder, fileName);

                    try
                    {
                        File.Copy(file, destFile, true);
                        Program.g_lorreBexLogger.WriteLine("[정보] 파일 복사 완료 [" + file + "] ");
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("[오류] 파일 복사 실패 [" + file + "] " + ex.Message);
                        continue;
                    }
                }

                // 하위 폴더의 모든 파일 복사
                foreach (string subDir in subDirs)
                {
                    string dirName = Path.GetFileName(subDir);
                    string destSubDir = Path.Combine(destFolder, dirName);

                    copyAllSubFolderFile(subDir, destSubDir);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[오류] 디렉토리 복사 실패 [" + sourceFolder + "] " + ex.Message);
                return -1;
            }
            return 0;
        }
        public int delAllSubFolderFile(string targetFolder)
        {
            try
            {
                string[] files = Directory.GetFiles(targetFolder);
                string[] subDirs = Directory.GetDirectories(targetFolder);
                foreach (string file in files)
                {
                    string fileName = Path.GetFileName(file);

                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        Program.g_lorreBexLogger.WriteLine("[오류] 파일 삭제 실패 [" + file + "] " + ex.Message);
                        continue;
                    }
                }

                foreach (string subDir in subDirs)
                {
                    delAllSubFolderFile(subDir);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine(" [오류] 디렉토리 삭제 실패 [" + targetFolder + "] " + ex.Message);
                return -1;
            }
            return 0;
        }

        public void GenerateKey(out byte[] _key)
        {
            _key = null;
            Program.g_lorreBexLogger.WriteLine("키생성1");

            using (var aesEncryption = new AesCryptoServiceProvider())
            {
                aesEncryption.GenerateKey();
                _key = aesEncryption.Key;
            }
        }

        public int EncryptFile(string plainFilePath, string encryptedFilePath, byte[] key)
        {
            try
            {
                using (var aesEncryption = new AesCryptoServiceProvider() { KeySize = 128, Key = key })
                {
                    aesEncryption.GenerateIV();
                    var encryptor = aesEncryption.CreateEncryptor(aesEncryption.Key, aesEncryption.IV);

                    using (var plainStream = File.Open(plainFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var encryptedFileStream = File.Open(encryptedFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    using (var cryptoStream = new CryptoStream(encryptedFileStream, encryptor, CryptoStreamMode.Write))
                    {
                        plainStream.CopyTo(cryptoStream);
                        return 1;
                    }
                }
            }
            catch (Exception crp_ex)
            {
                Program.g_lorreBexLogger.WriteLine("[EncryptFile][오류] 파일 암호화 실패 : " + crp_ex.Message);
                key = null;
                return 0;
            }
        }

        public void AES_Encrypt(string inputFile, string outputFile, byte[] passwordBytes)
        {
            byte[] salt = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

            int BUFFER_SIZE = 1024;
            int bytesRead;
            byte[] buffer = new byte[BUFFER_SIZE];

            RijndaelManaged AES = new RijndaelManaged();

            AES.KeySize = 256;
            AES.BlockSize = 128;
            AES.Padding = PaddingMode.PKCS7;
            AES.Mode = CipherMode.CBC;

            Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(passwordBytes, salt, 1000);

            AES.Key = key.GetBytes(AES.KeySize / 8);
            AES.IV = key.GetBytes(AES.BlockSize / 8);

            ICryptoTransform cryptoTransform = AES.CreateEncryptor();

            FileStream fsIn = new FileStream(inputFile, FileMode.Open);
            FileStream fsOut = new FileStream(outputFile, FileMode.Create);

            CryptoStream cryptoStream = new CryptoStream(fsOut, cryptoTransform, CryptoStreamMode.Write);

            BUFFER_SIZE = AES.BlockSize / 8;
            buffer = new byte[BUFFER_SIZE];

            do
            {
                bytesRead = fsIn.Read(buffer, 0, BUFFER_SIZE);
                cryptoStream.Write(buffer, 0, bytesRead);
            }
            while (bytesRead > 0);

            fsIn.Close();
            cryptoStream.FlushFinalBlock();
            cryptoStream.Close();
            fsOut.Close();
        }

        public string ConvertByteToHexString(byte[] convertArr)
        {
            string hexStr = string.Empty;

            hexStr = string.Concat(Array.ConvertAll(convertArr, byt => byt.ToString("X2")));

            return hexStr;
        }

        public string RSAEncrypt(string getValue, string publicKey)
        {
            Program.g_lorreBexLogger.WriteLine("RSA로그로그1");
            RSACryptoServiceProvider RSACryptoService = new RSACryptoServiceProvider();
            Program.g_lorreBexLogger.WriteLine("RSA로그로그2");
            RSACryptoService.FromXmlString(publicKey);
            Program.g_lorreBexLogger.WriteLine("getValue : ***");
            byte[] plainTextByte = new UTF8Encoding().GetBytes(getValue);
            Program.g_lorreBexLogger.WriteLine("RSA로그로그4");
            byte[] encryptTextByte = RSACryptoService.Encrypt(plainTextByte, false);
            Program.g_lorreBexLogger.WriteLine(new UTF8Encoding().GetString(encryptTextByte));
            return new UTF8Encoding().GetString(encryptTextByte);
        }

        public long ReadHeader(string m_targetFileFullPath, ref blockRaiStruct_str ref_blockRaiStruct_str)
        {
            
            if (!File.Exists(m_targetFileFullPath))
                return -100;

            long rtn_i64ReadByte = 0;
            try
            {
                blockRaiStruct_byte m_blockRaiStruct_byte = new blockRaiStruct_byte();
                using (FileStream fileStream = new FileStream(m_targetFileFullPath, FileMode.Open, FileAccess.Read))
                {
                    int i32ReadSize = 0;
                    int i32block_bytes = 1024;
                    byte[] btfileReadBuffer = new byte[i32block_bytes];

                    long i64TotalReadByte = 0;
                    long i64TargetByteLength = 0;

                    /*--------------------------------------------------------------------------------------*/
                    // 저작권자
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 640);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.copyrightInfo, 0, 640);

                    /*--------------------------------------------------------------------------------------*/
                    // 0.06KB : 저작권(내용) 해시값
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 64);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.copyrightHash, 0, 64);

                    /*--------------------------------------------------------------------------------------*/
                    // 0.06KB : 저작권자 EDWID
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 64);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.edwid, 0, 64);

                    /*--------------------------------------------------------------------------------------*/
                    // 데이터 크기
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 8);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.dataSize, 0, 8);

                    /*--------------------------------------------------------------------------------------*/
                    // 1KB : 컨텐츠 이름
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 1024);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.dataName, 0, 1024);

                    /*--------------------------------------------------------------------------------------*/
                    // 0.06KB : 컨텐츠 해시값
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 64);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.dataHash, 0, 64);

                    /*--------------------------------------------------------------------------------------*/
                    // 0.06KB : 콘텐츠 이름 해시 값
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 64);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.dataNameCode, 0, 64);

                    /*--------------------------------------------------------------------------------------*/
                    // 헤더 해시값
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 8);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.headerHash, 0, 8);

                    /*--------------------------------------------------------------------------------------*/
                    // 논스
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 8);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.nonce, 0, 8);

                    /*--------------------------------------------------------------------------------------*/
                    // 0.01KB : 콘텐츠 저작권 긴이 사이즈
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 8);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.copyrightAuthSize, 0, 8);

                    /*--------------------------------------------------------------------------------------*/
                    // 0.01KB : 블록 히스토리 긴이 사이즈
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 8);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.blockHistorySize, 0, 8);

                    /*--------------------------------------------------------------------------------------*/
                    // 0.06KB : 블록 헤시
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 64);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.blockHash, 0, 64);

                    /*--------------------------------------------------------------------------------------*/
                    // 0.01KB : 오픈 레벨
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 8);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.level, 0, 8);

                    /*--------------------------------------------------------------------------------------*/
                    // 0.1KB : 브로드캐스팅 키
                    Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                    i32ReadSize = fileStream.Read(btfileReadBuffer, 0, 128);
                    i64TotalReadByte += i32ReadSize;
                    System.Buffer.BlockCopy(btfileReadBuffer, 0, m_blockRaiStruct_byte.broadcastKey, 0, 128);

                    /*--------------------------------------------------------------------------------------*/
                    // 0.? : 저작권자 허용 대상
                    long copyrightReadLength = 0;
                    i64TargetByteLength = Convert.ToInt64(System.Text.Encoding.UTF8.GetString(m_blockRaiStruct_byte.copyrightAuthSize).Trim('\0'));
                    System.Text.Decoder authDecoder = System.Text.Encoding.UTF8.GetDecoder();
                    while (true)
                    {
                        int tmpReadByte = i32block_bytes;
                        if (i64TargetByteLength < i32block_bytes)
                            tmpReadByte = (int)i64TargetByteLength;

                        Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                        i32ReadSize = fileStream.Read(btfileReadBuffer, 0, tmpReadByte);

                        i64TotalReadByte += i32ReadSize;
                        i64TargetByteLength -= i32ReadSize;

                        char[] chars = new char[authDecoder.GetCharCount(btfileReadBuffer, 0, i32ReadSize)];
                        authDecoder.GetChars(btfileReadBuffer, 0, i32ReadSize, chars, 0);
                        ref_blockRaiStruct_str.copyrightAuth += new string(chars).Trim('\0');

                        copyrightReadLength += i32ReadSize;

                        if (i64TargetByteLength <= 0 || i32ReadSize <= 0)
                            break;
                    }

                    /*--------------------------------------------------------------------------------------*/
                    // 0.? : 블록 히스토리
                    long blockHistoryReadLength = 0;
                    i64TargetByteLength = Convert.ToInt64(System.Text.Encoding.UTF8.GetString(m_blockRaiStruct_byte.blockHistorySize).Trim('\0'));
                    System.Text.Decoder historyDecoder = System.Text.Encoding.UTF8.GetDecoder();
                    while (true)
                    {
                        int tmpReadByte = i32block_bytes;
                        if (i64TargetByteLength < i32block_bytes)
                            tmpReadByte = (int)i64TargetByteLength;

                        Array.Clear(btfileReadBuffer, 0, i32block_bytes);
                        i32ReadSize = fileStream.Read(btfileReadBuffer, 0, tmpReadByte);

                        i64TotalReadByte += i32ReadSize;
                        i64TargetByteLength -= i32ReadSize;

                        char[] chars = new char[historyDecoder.GetCharCount(btfileReadBuffer, 0, i32ReadSize)];
                        historyDecoder.GetChars(btfileReadBuffer, 0, i32ReadSize, chars, 0);
                        ref_blockRaiStruct_str.blockHistory += new string(chars).Trim('\0');

                        blockHistoryReadLength += i32ReadSize;

                        if (i64TargetByteLength <= 0 || i32ReadSize <= 0)
                            break;
                    }

                    rtn_i64ReadByte = i64TotalReadByte;
                }


                BlockRaiHeaderToStrStruct(m_blockRaiStruct_byte, ref ref_blockRaiStruct_str);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[ReadHeader] Error : " + ex.Message);
                return -1;
            }

            return rtn_i64ReadByte;
        }

        public void MakeRaiHeader(ref blockRaiStruct_str ref_blockRaiStruct_str, string m_outputFileFullPath)
        {
            if (File.Exists(m_outputFileFullPath))
            {
                File.Delete(m_outputFileFullPath);
            }
            try
            {
                blockRaiStruct_byte m_blockRaiStruct_byte = new blockRaiStruct_byte();

                BlockRaiHeaderToByteStruct(ref_blockRaiStruct_str, ref m_blockRaiStruct_byte);
                byte[] binaryData = structConvertTool.StructToByte(m_blockRaiStruct_byte);

                File.WriteAllBytes(m_outputFileFullPath, binaryData);

                using (FileStream fs = new FileStream(m_outputFileFullPath, FileMode.Append, FileAccess.Write))
                {
                    byte[] carbuf = stringToByte(ref_blockRaiStruct_str.copyrightAuth);
                    byte[] blockbuf = stringToByte(ref_blockRaiStruct_str.blockHistory);

                    fs.Write(carbuf, 0, carbuf.Length);
                    fs.Write(blockbuf, 0, blockbuf.Length);
                }


            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[MakeRaiHeader] Error : " + ex.Message);
            }
            
        }

        /// <summary>
        /// 문자열을 바이트배열로 변경하여 반환
        /// </summary>
        public byte[] stringToByte(string m_str) { return System.Text.Encoding.UTF8.GetBytes(m_str); }


        /// <summary>
        /// 바이트 배열 형태의 헤더 구조체를 문자열 구조체로 변경
        /// </summary>
        public static void BlockRaiHeaderToStrStruct(blockRaiStruct_byte ref_blockRaiStruct_byte, ref blockRaiStruct_str m_blockRaiStruct_str)
        {
            // 저작권 정보
            m_blockRaiStruct_str.copyrightInfo = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.copyrightInfo).Trim('\0'));
            m_blockRaiStruct_str.copyrightHash = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.copyrightHash).Trim('\0'));
            m_blockRaiStruct_str.edwid = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.edwid).Trim('\0'));

            //컨텐츠 정보
            m_blockRaiStruct_str.dataSize = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataSize).Trim('\0'));
            m_blockRaiStruct_str.dataName = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataName).Trim('\0'));
            m_blockRaiStruct_str.dataHash = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataHash).Trim('\0'));
            m_blockRaiStruct_str.dataNameCode = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataNameCode).Trim('\0'));

            //헤더 닌스
            m_blockRaiStruct_str.headerHash = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.headerHash).Trim('\0'));
            m_blockRaiStruct_str.nonce = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.nonce).Trim('\0'));

            // 사용권 정보
            m_blockRaiStruct_str.copyrightAuthSize = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.copyrightAuthSize).Trim('\0'));
            m_blockRaiStruct_str.blockHistorySize = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.blockHistorySize).Trim('\0'));
            m_blockRaiStruct_str.blockHash = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.blockHash).Trim('\0'));
            m_blockRaiStruct_str.level = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.level).Trim('\0'));
            m_blockRaiStruct_str.broadcastkey = System.Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.broadcastKey).Trim('\0'));
        }

        public void BlockRaiHeaderToByteStruct(blockRaiStruct_str m_blockRaiStruct_str, ref blockRaiStruct_byte ref_blockRaiStruct_byte)
        {
            // 저작권 정보
            byte[] tmp_copyrightInfo = stringToByte(m_blockRaiStruct_str.copyrightInfo);
            System.Buffer.BlockCopy(tmp_copyrightInfo, 0, ref_blockRaiStruct_byte.copyrightInfo, 0, tmp_copyrightInfo.Length < 640 ? tmp_copyrightInfo.Length : 640);

            byte[] tmp_copyrightHash = stringToByte(m_blockRaiStruct_str.copyrightHash);
            System.Buffer.BlockCopy(tmp_copyrightHash, 0, ref_blockRaiStruct_byte.copyrightHash, 0, tmp_copyrightHash.Length < 64 ? tmp_copyrightHash.Length : 64);

            byte[] tmp_copyrightEdwid = stringToByte(m_blockRaiStruct_str.edwid);
            System.Buffer.BlockCopy(tmp_copyrightEdwid, 0, ref_blockRaiStruct_byte.edwid, 0, tmp_copyrightEdwid.Length < 64 ? tmp_copyrightEdwid.Length : 64);

            //컨텐츠 정보
            byte[] tmp_dataSize = stringToByte(m_blockRaiStruct_str.dataSize);
            System.Buffer.BlockCopy(tmp_dataSize, 0, ref_blockRaiStruct_byte.dataSize, 0, tmp_dataSize.Length < 8 ? tmp_dataSize.Length : 8);
            Program.g_lorreBexLogger.WriteLine("[BlockRaiHeaderToByteStruct] check ; " + m_blockRaiStruct_str.dataSize);
            byte[] tmp_dataName = stringToByte(m_blockRaiStruct_str.dataName);
            System.Buffer.BlockCopy(tmp_dataName, 0, ref_blockRaiStruct_byte.dataName, 0, tmp_dataName.Length < 1024 ? tmp_dataName.Length : 1024);

            byte[] tmp_dataHash = stringToByte(m_blockRaiStruct_str.dataHash);
            System.Buffer.BlockCopy(tmp_dataHash, 0, ref_blockRaiStruct_byte.dataHash, 0, tmp_dataHash.Length < 64 ? tmp_dataHash.Length : 64);

            byte[] tmp_dataNameHash = stringToByte(m_blockRaiStruct_str.dataNameCode);
            System.Buffer.BlockCopy(tmp_dataNameHash, 0, ref_blockRaiStruct_byte.dataNameCode, 0, tmp_dataNameHash.Length < 64 ? tmp_dataNameHash.Length : 64);

            //header Nonse
            byte[] tmp_copyrightHeaderHash = stringToByte(m_blockRaiStruct_str.headerHash);
            System.Buffer.BlockCopy(tmp_copyrightHeaderHash, 0, ref_blockRaiStruct_byte.headerHash, 0, tmp_copyrightHeaderHash.Length < 8 ? tmp_copyrightHeaderHash.Length : 8);

            byte[] tmp_copyrightNonce = stringToByte(m_blockRaiStruct_str.nonce);
            System.Buffer.BlockCopy(tmp_copyrightNonce, 0, ref_blockRaiStruct_byte.nonce, 0, tmp_copyrightNonce.Length < 8 ? tmp_copyrightNonce.Length : 8);

            // 사용권 정보
            byte[] tmp_copyrightAuthSize = stringToByte(m_blockRaiStruct_str.copyrightAuthSize);
            System.Buffer.BlockCopy(tmp_copyrightAuthSize, 0, ref_blockRaiStruct_byte.copyrightAuthSize, 0, tmp_copyrightAuthSize.Length < 8 ? tmp_copyrightAuthSize.Length : 8);

            byte[] tmp_blockHistorySize = stringToByte(m_blockRaiStruct_str.blockHistorySize);
            System.Buffer.BlockCopy(tmp_blockHistorySize, 0, ref_blockRaiStruct_byte.blockHistorySize, 0, tmp_blockHistorySize.Length < 8 ? tmp_blockHistorySize.Length : 8);

            byte[] tmp_blockHash = stringToByte(m_blockRaiStruct_str.blockHash);
            System.Buffer.BlockCopy(tmp_blockHash, 0, ref_blockRaiStruct_byte.blockHash, 0, tmp_blockHash.Length < 64 ? tmp_blockHash.Length : 64);

            byte[] tmp_level = stringToByte(m_blockRaiStruct_str.level);
            System.Buffer.BlockCopy(tmp_level, 0, ref_blockRaiStruct_byte.level, 0, tmp_level.Length < 8 ? tmp_level.Length : 8);

            byte[] tmp_broadcastkey = stringToByte(m_blockRaiStruct_str.broadcastkey);
            System.Buffer.BlockCopy(tmp_broadcastkey, 0, ref_blockRaiStruct_byte.broadcastKey, 0, tmp_broadcastkey.Length < 128 ? tmp_broadcastkey.Length : 128);
        }

        /// <summary>
        /// 블럭 히스토리 기록
        /// </summary>
        public int AddBlockHistory(string _headerFullPath, string _headerFileName, string _code, int _level, string _from, string _to)
        {
            string targetFileFullPath = _headerFullPath + _headerFileName;
            string _tmpFolderPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\");
            string temp_targetFileFullPath = _tmpFolderPath + _headerFileName;
            //최신 정보를 가져오기 위해 원본 헤더를 임시 폴더에 복사
            try
            {
                //파일이 존재하면 삭제
                if (File.Exists(temp_targetFileFullPath))
                    File.Delete(temp_targetFileFullPath);

                File.Copy(targetFileFullPath, temp_targetFileFullPath);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("blockHistory 추가를 위한 파일 임시 저장 실패. " + ex.Message);
                return -1;
            }

            blockRaiStruct_str tmp_blockRaiStruct_str = new blockRaiStruct_str();

            //해당 헤더 정보를 불러옴
            long headerLength = ReadHeader(temp_targetFileFullPath, ref tmp_blockRaiStruct_str);


            //새로운 BlockHistory를 생성
            try
            {
                string current_time = DateTime.Now.ToString("YYYYMMDDHHmssfff");

                /*================================================================================*/
                //1. 기존 히스토리 파싱
                JObject lastObject = JObject.Parse(tmp_blockRaiStruct_str.blockHistory);

                //2. 기존 히스토에 값들이 있는 배열과 내역을 채워둘 객체를 제작
                JArray jsonArray = JArray.Parse(lastObject["transactions"].ToString());
                JObject newObject = new JObject();

                //3. 데이터를 가져와 삽입
                newObject.Add("preBlockHash", tmp_blockRaiStruct_str.blockHash);
                newObject.Add("datetime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                newObject.Add("code", _code);
                newObject.Add("level", _level);
                newObject.Add("from", _from);
                newObject.Add("to", _to);
                newObject.Add("user", Program.g_appPropertyData);

                jsonArray.Add(newObject);

                JObject mainHistoryObj = new JObject();
                mainHistoryObj.Add("transactions", jsonArray);
                /*================================================================================*/

                tmp_blockRaiStruct_str.nonce = Convert.ToString(Convert.ToInt64(tmp_blockRaiStruct_str.nonce) + 1);
                tmp_blockRaiStruct_str.blockHistory = mainHistoryObj.ToString();
                tmp_blockRaiStruct_str.blockHistorySize = System.Convert.ToString(stringToByte(tmp_blockRaiStruct_str.blockHistory).Length);
                tmp_blockRaiStruct_str.blockHash = SHA256ByteToString(getSHA256OfString(tmp_blockRaiStruct_str.blockHistory));

                //새 헤더를 임시 파일에 쓰고, 헤더 뒤의 데이터를 이어 붙인 뒤 원본에 복사
                MakeRaiHeader(ref tmp_blockRaiStruct_str, temp_targetFileFullPath);
                using (FileStream srcFs = new FileStream(targetFileFullPath, FileMode.Open, FileAccess.Read))
                using (FileStream dstFs = new FileStream(temp_targetFileFullPath, FileMode.Append, FileAccess.Write))
                {
                    srcFs.Seek(headerLength, SeekOrigin.Begin);
                    srcFs.CopyTo(dstFs);
                }
                File.Copy(temp_targetFileFullPath, targetFileFullPath, true);

                if (File.Exists(temp_targetFileFullPath))
                    File.Delete(temp_targetFileFullPath);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[AddBlockHistory] Error : " + ex.Message);
                return -2;
            }

            return 1;
        }


        public byte[] getSHA256OfString(string target)
        {
            StringBuilder sb = new StringBuilder();

            SHA256 sha256Hash = SHA256.Create();

            byte[] hash = sha256Hash.ComputeHash(stringToByte(target));

            return hash;
        }

        public string SHA256ByteToString(byte[] m_sha256)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < m_sha256.Length; i++)
            {
                sb.Append(m_sha256[i].ToString("X2"));
            }

            return sb.ToString();
        }
    }
}
