using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using lorreBex.dataStruct;

namespace quadaLio.tool
{
    class CryptionTool
    {
        /// <summary>
        /// 마스터키 파일을 생성하는 함수
        /// </summary>
        public int masterKeyGen(byte[] passwordHash, int check)
        {
            try{
                /// 저장 폴더 생성
                string path = pathTool.MapPath(Program.g_curDirPath + @"\" + "Secu");

                ///Byte 변수 초기화
                byte[] encResult = new byte[Program.g_KEYSIZE]; //최종 결과
                byte[] encInputHash = new byte[Program.g_KEYSIZE]; //해시 생성에 넣을 인풋값
                byte[] encInputVal = new byte[Program.g_KEYSIZE];
                byte[] nonce = new byte[Program.g_KEYSIZE];
                byte[] nonceHash = new byte[Program.g_KEYSIZE];

                /// CPU정보와 하드디스크 시리얼 정보를 조합해 랜덤값 제너레이터 값으로 사용
                string cpuInfo = GetCPUInfo();
                string hddInfo = GetHardDriveSerial();

                encInputHash = getSHA256OfByte(cpuInfo+hddInfo);
                nonce = GenerateRandomNumber(Program.g_KEYSIZE);
                encInputVal = EncrytAESCrypto(encInputHash, nonce); //CPUInfo와 HDDInfo를 해시한후 노이즈를 제거하고 평문화시킴
                string currentDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                nonceHash = getSHA256OfByte(currentDateTime); //만들어진 값에 현재 시간의 해시 값을넣어 한번 더 굳혀줌
                encInputVal = EncrytAESCrypto(encInputVal, nonceHash);

                //만들어진 구문에 암호화를 한번 덮어씌워서 파일에 쓰기
                encResult = EncrytAESCrypto(encInputVal, passwordHash) ;

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                File.WriteAllBytes(pathTool.MapPath(path + @"\" + "masterKey.rsk"), encResult);

                /// 권한키 생성시 사용
                if (check == 1)
                {
                    accessKeyGen(encInputVal, "\\confEncryptKey.rsk");
                    accessKeyGen(encInputVal, "\\fileEncryptKey.rsk");
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[masterKeyGen] 마스터키 생성 실패: " + e.Message);
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// 권한키 파일을 생성하는 함수
        /// </summary>
        public int accessKeyGen(byte[] masterKey, string accessKeyInfo)
        {
            try
            {
                /// 저장 폴더 생성
                string path = pathTool.MapPath(Program.g_curDirPath + @"\" + "Secu");

                ///Byte 변수 초기화
                byte[] endResult = new byte[Program.g_KEYSIZE]; //최종 결과
                byte[] StartResult = new byte[Program.g_KEYSIZE]; //해시 생성에 넣을 인풋값
                byte[] encInputVal = new byte[Program.g_KEYSIZE];
                byte[] nonce = new byte[Program.g_KEYSIZE];
                byte[] nonceHash  = new byte[Program.g_KEYSIZE];
                byte[] masterKeyHash = new byte[Program.g_KEYSIZE];

                /// CPU정보와 하드디스크 시리얼 정보를 조합해 랜덤값 제너레이터 값으로 사용
                string cpuInfo = GetCPUInfo();
                string hddInfo = GetHardDriveSerial();

                StartResult = getSHA256OfByte(cpuInfo + hddInfo);
                nonce = GenerateRandomNumber(Program.g_KEYSIZE);
                encInputVal = EncrytAESCrypto(StartResult, nonce); //CPUInfo와 HDDInfo를 해시한후 노이즈를 제거하고 평문화시킴
                string currentDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                nonceHash = getSHA256OfByte(currentDateTime); //만들어진 값에 현재 시간의 해시 값을넣어 한번 더 굳혀줌
                encInputVal = EncrytAESCrypto(encInputVal, nonceHash);
                masterKeyHash = getSHA256OfByte(masterKey);

                //만들어진 구문에 마스터 키를 사용해 암호화를 한번 더 씌워 파일에 쓰기
                endResult = EncrytAESCrypto(encInputVal, masterKeyHash);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                File.WriteAllBytes(pathTool.MapPath(path + accessKeyInfo), endResult);

                ///권한키 입력
                if (accessKeyInfo == "\\confEncryptKey.rsk")
                {
                    Program.g_confEncryptKey = endResult;
                }
                else
                {
                    Program.g_fileEncryptKey = endResult;
                }

                encInputVal = getSHA256OfByte(encInputVal);
                EncryptAEStoFile(Program.g_curDirPath + @"\" + "cat.jpg", System.Windows.Forms.Application.StartupPath + @"\test_cat.jpg", encInputVal);
                DencryptAEStoFile(Program.g_curDirPath + @"\" + "test_cat.jpg", System.Windows.Forms.Application.StartupPath + @"\dec_cat.jpg", encInputVal);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[accessKeyGen] 권한키 생성 실패: " + e.Message);
                return -1;
            }
            return 1;
        }
        /// <summary>
        ///  마스터키 파일을 읽어 들이는 함수
        /// </summary>
        public byte[] masterKeyLoader(string filePath, byte[] passwordHash)
        {
            byte[] masterKey = new byte[Program.g_KEYSIZE];
            try
            {
                if (File.Exists(filePath))
                {
                    // Read the file content into a byte array
                    byte[] encryptedData = File.ReadAllBytes(filePath);

                    // Decrypt the master key
                    masterKey = DencrytAESCrypto(encryptedData, passwordHash);
                }
                else
                {
                    Program.g_lorreBexLogger.WriteLine("[masterKeyLoader] 마스터키 파일이 존재하지 않습니다.");
                    return null;
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[masterKeyLoader] 마스터키 읽기 실패: " + e.Message);
                return null;
            }

            return masterKey;
        }
        /// <summary>
        ///  권한키 파일을 읽어 들이는 함수
        /// </summary>
        public byte[] accessKeyLoader(string filePath, byte[] masterKeyHash)
        {
            byte[] endResult = new byte[Program.g_KEYSIZE];
            try
            {
                if (File.Exists(filePath))
                {
                    // Read the file content into a byte array
                    byte[] encryptedData = File.ReadAllBytes(filePath);

                    // Decrypt the access key
                    endResult = DencrytAESCrypto(encryptedData, masterKeyHash);
                }
                else
                {
                    Program.g_lorreBexLogger.WriteLine("[accessKeyLoader] 마스터키 파일이 존재하지 않습니다.");
                    return null;
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[accessKeyLoader] 마스터키 읽기 실패: " + e.Message);
                return null;
            }

            return endResult;
        }

        /// <summary>
        /// CPU의 정보를 스트링으로 가져오는 함수
        /// </summary>
        private string GetCPUInfo()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor"))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        return obj["Name"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[GetCPUInfo] 시스템의 CPU 검색 오류 : " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// 컴퓨터 하드디스크의 고유 번호를 스트링으로 가져오는 함수
        /// </summary>
        private string GetHardDriveSerial()
        {
            // First, try to get the serial number using DiskDrive
            string serialNumber = GetDiskDriveSerialNumber();

            if (serialNumber != null)
                return serialNumber;

            // If the first method fails, try to get the serial number using BIOS
            serialNumber = GetSerialNumber();

            // If the second method fails, try to get the serial number using CSPRODUCT
            if (serialNumber != null)
                return serialNumber;

            serialNumber = GetCSPProductSerialNumber();
            if (serialNumber != null)
                return serialNumber;

            // If the third method fails, try to get the serial number using Baseboard
            serialNumber = GetBaseboardSerialNumber();
            if (serialNumber != null)
                return serialNumber;


            // If all methods fail, return a default value
            return "000000000000000";
        }

        private static string GetDiskDriveSerialNumber()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive"))
                {
                    foreach (ManagementObject drive in searcher.Get())
                    {
                        if (drive["SerialNumber"] != null)
                        {
                            return drive["SerialNumber"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[GetDiskDriveSerialNumber] 디스크 드라이브 검색 오류 : " + ex.Message);
            }

            return null; // Return null if serial number is not found
        }

        private string GetSerialNumber()
        {
            string command = string.Empty;
            string output = string.Empty;

            try
            {
                command = @"BIOS GET SERIALNUMBER /VALUE";
                output = RunWMICCommand(command);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[GetCSPProductSerialNumber] BIOS 오류 : " + ex.Message);
            }
           

            if (!string.IsNullOrEmpty(output))
            {
                // Other methods can be used here to parse the output as needed
                return output.Trim();
            }

            return null; // Return null if serial number is not found
        }

        private string GetCSPProductSerialNumber()
        {
            string command = string.Empty;
            string output = string.Empty;

            try
            {
                command = @"CSPRODUCT GET SERIALNUMBER /VALUE";
                output = RunWMICCommand(command);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[GetCSPProductSerialNumber] CSPRODUCT 오류 : " + ex.Message);
            }
           
            if (!string.IsNullOrEmpty(output))
            {
                // Other methods can be used here to parse the output as needed
                return output.Trim();
            }

            return null; // Return null if serial number is not found
        }

        private string GetBaseboardSerialNumber()
        {
            string command = string.Empty;
            string output = string.Empty;

            try
            {
                command = @"BASEBOARD GET SERIALNUMBER /VALUE";
                output = RunWMICCommand(command);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[GetCSPProductSerialNumber] BASEBOARD 오류 : " + ex.Message);
            }
            

            if (!string.IsNullOrEmpty(output))
            {
                // Other methods can be used here to parse the output as needed
                return output.Trim();
            }

            return null; // Return null if serial number is not found
        }

        private string RunWMICCommand(string command)
        {
            string output = null;

            try
            {
                // Create process to run wmic command
                var cmd = new System.Diagnostics.Process();
                cmd.StartInfo.FileName = "wmic";
                cmd.StartInfo.Arguments = command;
                cmd.StartInfo.Verb = "runas";
                cmd.StartInfo.RedirectStandardOutput = true;
                cmd.StartInfo.UseShellExecute = false;
                cmd.StartInfo.CreateNoWindow = true;
                cmd.Start();

                // Get output
                using (StreamReader exeResult = cmd.StandardOutput)
                {
                    output = exeResult.ReadToEnd();
                }

                cmd.WaitForExit();
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[RunWMICCommand] Error executing WMIC command: " + ex.Message);
            }

            return output;
        }
        /// <summary>
        /// 키생성에 사용될 랜덤넘버를 생성하는 함수
        /// </summary>
        private byte[] GenerateRandomNumber(int size)
        {
            byte[] randomNumber = new byte[size];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(randomNumber);
            }
            return randomNumber;
        }

        /// <summary>
        /// 파일의 해시 값을 구하는 함수
        /// </summary>
        public byte[] getSHA256OfFile(string filepath)//해쉬
        {
            StringBuilder sb = new StringBuilder();
            SHA256 sha256Hash = SHA256.Create();
            byte[] m_sha256;
            using (FileStream stream = File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                m_sha256 = sha256Hash.ComputeHash(stream);
            }
            return m_sha256;
        }
        
        public byte[] getSHA256OfByte(string target)
        {
            StringBuilder sb = new StringBuilder();
            SHA256 sha256Hash = SHA256.Create();

            return sha256Hash.ComputeHash(stringToByte(target));
        }

        public byte[] getSHA256OfByte(byte[] target)
        {
            StringBuilder sb = new StringBuilder();
            SHA256 sha256Hash = SHA256.Create();

            return sha256Hash.ComputeHash(target);
        }

        public string GetSHA256OfString(string plainString)
        {
            SHA256 mySHA256 = new SHA256Managed();
            StringBuilder sb = new StringBuilder();
            foreach (byte b in mySHA256.ComputeHash(Encoding.UTF8.GetBytes(plainString)))
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        public string GetSHA256OfFile(string filepath)
        {
            StringBuilder sb = new StringBuilder();
            SHA256 sha256Hash = SHA256.Create();
            const Int32 BUFFER_SIZE = 4096; //읽어들일 버퍼의 크기
            Byte[] m_sha256 = new Byte[BUFFER_SIZE];
            Int32 nRead = 0;

            using (FileStream stream = File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                while ((nRead = stream.Read(m_sha256, 0, BUFFER_SIZE)) != 0)
                {
                    sha256Hash.TransformBlock(m_sha256, 0, nRead, m_sha256, 0);
                }
                sha256Hash.TransformFinalBlock(m_sha256, 0, 0);
                foreach (var b in sha256Hash.Hash)
                {
                    sb.Append(b.ToString("X2"));
                }
            }
            return sb.ToString();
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

        public byte[] stringToByte(string m_str)
        {
            return Encoding.UTF8.GetBytes(m_str);
        }
        /// <summary>
        /// 암호화를 하는 함수
        /// </summary>
        public byte[] EncrytAESCrypto(byte[] plainStr, byte[] aesKey)
        {
            RijndaelManaged cryptor = new RijndaelManaged();
            byte[] encResult = new byte[Program.g_KEYSIZE];
            try
            {
                cryptor.KeySize = 256;
                cryptor.BlockSize = 128;
                cryptor.Mode = CipherMode.CBC;
                cryptor.Padding = PaddingMode.PKCS7;
                cryptor.IV = Encoding.UTF8.GetBytes("bnbndh57es532g54");

                /// 암호화
                cryptor.Key = aesKey;
                var bytesToBeEncrypted = plainStr;
                encResult = cryptor.CreateEncryptor().TransformFinalBlock(bytesToBeEncrypted, 0, bytesToBeEncrypted.Length);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine(e.Message);
                return null;
            }
            return encResult;
        }
        /// <summary>
        /// 암호화된 파일을 복호화 하는 함수
        /// </summary>
        public int deCryptoFileReadFromCryptoFile(string targetCrpytoPath, string planReturnPath)
        {
            int result = 0;
            FileStream fStream = null;
            AesManaged aesObj = null;
            CryptoStream cryStream = null;
            try
            {
                fStream = new FileStream(targetCrpytoPath, FileMode.Open, FileAccess.Read);
                aesObj = new AesManaged();
                aesObj.KeySize = 256;
                aesObj.Key = Encoding.ASCII.GetBytes("REPLACE_WITH_32_BYTE_AES_KEY_000");
                aesObj.IV = Encoding.ASCII.GetBytes("bnbndh57es532g54");
                cryStream = new CryptoStream(fStream, aesObj.CreateDecryptor(), CryptoStreamMode.Read);

                var tmpReadStream = new StreamReader(cryStream, Encoding.Unicode, true);
                string txtReadValue = tmpReadStream.ReadToEnd();
                tmpReadStream.Close();
                fStream.Close();

                File.WriteAllText(planReturnPath, txtReadValue);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[deCryptoFileReadFromCryptoFile] 파일 복호화 실패 : " + e.Message);
                result = -1;
            }
            finally
            {
                if (cryStream != null)
                {
                    try
                    {
                        cryStream.Close();

                    }
                    catch (Exception)
                    {
                    }
                }
                if (fStream != null)
                {
                    try
                    {
                        fStream.Close();
                    }
                    catch (Exception)
                    {
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// byte 값을 복호화 하는 함수
        /// </summary>
        public byte[] DencrytAESCrypto(byte[] encryptedText, byte[] aesKey)
        {
            byte[] result = null;
            var cryptor = new RijndaelManaged()
            {
                KeySize = 256,
                BlockSize = 128,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                IV = Encoding.UTF8.GetBytes("bnbndh57es532g54"),
                Key = aesKey
            };
            var decryptor = cryptor.CreateDecryptor();
            var bytesToBeDecrypted = encryptedText;
            try
            {
                result = decryptor.TransformFinalBlock(bytesToBeDecrypted, 0, bytesToBeDecrypted.Length);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine(e.Message);
                return null;
            }
            return result;
        }
        /// <summary>
        /// FileEncryption.aes에 해당하는 크기만큼 암호화해서 파일에 저장
        /// </summary>
        public void EncryptAEStoFile(string inputFile, string outEncFile, byte[] accessKey)
        {
            byte[] firstBytes = ReadFirstBytes(inputFile, Program.g_FILEENCSIZE);
            byte[] extData = ReadExtDataFromFile(inputFile, Program.g_FILEENCSIZE);
            byte[] encBytes = EncrytAESCrypto(firstBytes, accessKey);

            WriteDataToFile(outEncFile, encBytes);

            if (extData == null)
                return;
            AppendDataToFile(outEncFile, extData, encBytes.Length);
        }
        /// <summary>
        /// 파일의 앞부분만큼 복호화 해서 파일에 저장
        /// </summary>
        public void DencryptAEStoFile(string inputFile, string outputFile, byte[] accessKey)
        {
            byte[] firstBytes = ReadFirstBytes(inputFile, Program.g_FILEENCSIZE + Program.g_BLOCKSIZE);
            byte[] extData = ReadExtDataFromFile(inputFile, Program.g_FILEENCSIZE + Program.g_BLOCKSIZE);
            byte[] decResult = DencrytAESCrypto(firstBytes, accessKey);
            WriteDataToFile(outputFile, decResult);
            if (extData == null)
                return;
            AppendDataToFile(outputFile, extData, decResult.Length);
        }
        private void Start(string toRSA)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();

            RSAParameters privateKey = RSA.Create().ExportParameters(true);//개인키 생성

            rsa.ImportParameters(privateKey);

            string xmlPrivateKeyparam = rsa.ToXmlString(true);//정상적 복호화를 위한 개인키

            rsa.ImportParameters(new RSAParameters { Modulus = privateKey.Modulus, Exponent = privateKey.Exponent }); //공개키 생성 매개변수 입력

            string xmlPublicKey = rsa.ToXmlString(false);//공개키 생성 매개변수 생성

            string strEncrypt = RSAEncrypt(toRSA, xmlPublicKey); //암호화 
            string strDecrypt = RSADecrypt(strEncrypt, xmlPrivateKeyparam); //복호화 개인키+공개키
        }
        /// <summary>
        /// 지정된 공개키를 사용한 암호화
        /// </summary>
        public string RSAEncrypt(string getValue, string publicKey)
        {

            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(publicKey); //공개키 매개변수

            byte[] byteValue = new UTF8Encoding().GetBytes(getValue);
            byte[] EncryptedData = rsa.Encrypt(byteValue, false);

            string strEncryptedData = Convert.ToBase64String(EncryptedData);

            return strEncryptedData;
        }

        /// <summary>
        /// 지정된 개인키 매개변수를 사용하여 개인키를 만들어 복호화
        /// </summary>
        public string RSADecrypt(string getValue, string privateKey)
        {

            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(privateKey);//개인키 매개변수

            byte[] byteValue = Convert.FromBase64String(getValue);
            byte[] DecryptedData = rsa.Decrypt(byteValue, false);

            string strDecryptedData = new UTF8Encoding().GetString(DecryptedData, 0, DecryptedData.Length);

            return strDecryptedData;
        }
        public string ComputeSHA256Hash(string input)
        {
            using (SHA256Managed sha256 = new SHA256Managed())
            {
                byte[] sourceBytes = Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = sha256.ComputeHash(sourceBytes);
                StringBuilder sb = new StringBuilder();

                foreach (byte b in hashBytes)
                {
                    sb.Append(b.ToString("x2"));
                }

                return sb.ToString();
            }
        }

        private byte[] ReadFirstBytes(string filePath, int readSize)
        {
            byte[] firstBytes = new byte[readSize];

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Array.Resize(ref firstBytes, fs.Read(firstBytes, 0, firstBytes.Length));
            }

            return firstBytes;
        }
        private byte[] ReadDataFromFile(string filePath)
        {
            using (FileStream fsInput = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (MemoryStream ms = new MemoryStream())
            {
                fsInput.CopyTo(ms);
                return ms.ToArray();
            }
        }

        private byte[] ReadExtDataFromFile(string filePath, int readSize)
        {
            const int BUFFER_SIZE = 4096;
            byte[] remainingData = null;
            try
            {
                using (FileStream fsInput = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {

                    if (fsInput.Length <= Program.g_FILEENCSIZE)
                    {
                        Program.g_lorreBexLogger.WriteLine("[ReadExtDataFromFile]파일이 64바이트보다 작거나 같습니다.");
                        return null;
                    }
                    fsInput.Seek(readSize, SeekOrigin.Begin); // 읽기 시작 위치를 설정
                    using (MemoryStream ms = new MemoryStream())
                    {
                        byte[] buffer = new byte[BUFFER_SIZE];
                        int bytesRead;

                        while ((bytesRead = fsInput.Read(buffer, 0, BUFFER_SIZE)) > 0)
                        {
                            ms.Write(buffer, 0, bytesRead);
                        }

                        remainingData = ms.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("파일 읽기 중 오류 발생: " + e.Message);
                return null;
            }
            
            return remainingData;
        }

        private static void WriteDataToFile(string filePath, byte[] data)
        {
            using (FileStream fsOutput = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                fsOutput.Seek(0, SeekOrigin.Begin);
                fsOutput.Write(data, 0, data.Length);
            }
        }
        private void AppendDataToFile(string filePath, byte[] data, long offset)
        {
            const int BUFFER_SIZE = 4096;
            try
            {
                using (FileStream fsOutput = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    fsOutput.Seek(offset, SeekOrigin.Begin); // 지정된 위치로 이동
                    #region 대용량 파일일 경우 나눠서 쓰기 
                    int bytesToEnd = data.Length;
                    int tempOffset = 0;
                    while (bytesToEnd > 0)
                    {
                        int toWrite = Math.Min(BUFFER_SIZE, bytesToEnd);
                        byte[] buffer = new byte[BUFFER_SIZE];
                        Array.Copy(data, tempOffset, buffer, 0, toWrite);
                        fsOutput.Write(buffer, 0, toWrite);
                        bytesToEnd -= toWrite;
                        tempOffset += toWrite;
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("파일 쓰기 중 오류 발생: " + e.Message);
                return;
            }
        }
        public string EncodeTo64(string toEncode)
        {
            byte[] toEncodeAsBytes = System.Text.Encoding.UTF8.GetBytes(toEncode);
            string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
            return returnValue;
        }

        public string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        private string getAESCrypto(string plainTxt, string keyString)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(keyString);
                aes.GenerateIV();
                aes.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
                byte[] encryptedBytes = null;
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainTxt);
                        }
                    }
                    encryptedBytes = msEncrypt.ToArray();
                }
                byte[] combinedIVCiphertext = new byte[aes.IV.Length + encryptedBytes.Length];
                Array.Copy(aes.IV, 0, combinedIVCiphertext, 0, aes.IV.Length);
                Array.Copy(encryptedBytes, 0, combinedIVCiphertext, aes.IV.Length, encryptedBytes.Length);
                return Convert.ToBase64String(combinedIVCiphertext);
            }
        }

        /// <summary>
        /// 파일 앞부분(g_FILEENCSIZE)을 암호화해서 같은 경로에 다시 저장
        /// </summary>
        public void EncryptAEStoFile(string targetFile, byte[] accessKey, tbSqlStruct m_sqlData)
        {
            if (accessKey == null)
            {
                Program.g_lorreBexLogger.WriteLine("[EncryptAEStoFile] 파일 접근키가 없어 암호화하지 않습니다 : " + targetFile);
                return;
            }
            string tmpFile = targetFile + "." + m_sqlData.FI_FILENAMECODE + ".enc";
            try
            {
                EncryptAEStoFile(targetFile, tmpFile, accessKey);
                File.Delete(targetFile);
                File.Move(tmpFile, targetFile);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[EncryptAEStoFile] 파일 암호화 실패 : " + e.Message);
                if (File.Exists(tmpFile))
                    File.Delete(tmpFile);
            }
        }

        /// <summary>
        /// 파일 앞부분을 복호화해서 같은 경로에 다시 저장
        /// </summary>
        public void DencryptAEStoFile(string targetFile, byte[] accessKey, tbSqlStruct m_sqlData)
        {
            if (accessKey == null)
            {
                Program.g_lorreBexLogger.WriteLine("[DencryptAEStoFile] 파일 접근키가 없어 복호화하지 않습니다 : " + targetFile);
                return;
            }
            string tmpFile = targetFile + "." + m_sqlData.FI_FILENAMECODE + ".dec";
            try
            {
                DencryptAEStoFile(targetFile, tmpFile, accessKey);
                File.Delete(targetFile);
                File.Move(tmpFile, targetFile);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[DencryptAEStoFile] 파일 복호화 실패 : " + e.Message);
                if (File.Exists(tmpFile))
                    File.Delete(tmpFile);
            }
        }

        /// <summary>
        /// 파일 전체를 암호화해서 같은 경로에 다시 저장 (헤더 파일)
        /// </summary>
        public void EncryptAEStoFileFull(string targetFile, byte[] accessKey, tbSqlStruct m_sqlData)
        {
            if (accessKey == null)
            {
                Program.g_lorreBexLogger.WriteLine("[EncryptAEStoFileFull] 파일 접근키가 없어 암호화하지 않습니다 : " + targetFile);
                return;
            }
            try
            {
                byte[] encBytes = EncrytAESCrypto(File.ReadAllBytes(targetFile), accessKey);
                if (encBytes != null)
                    WriteDataToFile(targetFile, encBytes);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[EncryptAEStoFileFull] 파일 암호화 실패 : " + e.Message);
            }
        }

        /// <summary>
        /// 파일 전체를 복호화해서 같은 경로에 다시 저장 (헤더 파일)
        /// </summary>
        public void DencryptAEStoFileFull(string targetFile, byte[] accessKey, tbSqlStruct m_sqlData)
        {
            if (accessKey == null)
            {
                Program.g_lorreBexLogger.WriteLine("[DencryptAEStoFileFull] 파일 접근키가 없어 복호화하지 않습니다 : " + targetFile);
                return;
            }
            try
            {
                byte[] decBytes = DencrytAESCrypto(File.ReadAllBytes(targetFile), accessKey);
                if (decBytes != null)
                    WriteDataToFile(targetFile, decBytes);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[DencryptAEStoFileFull] 파일 복호화 실패 : " + e.Message);
            }
        }

        /// <summary>
        /// 사용한 파일 접근키를 새 보호키로 다시 감싸 둔다.
        /// </summary>
        public void protectFilAccessKey(byte[] fileAccessKey)
        {
            if (fileAccessKey == null)
                return;
            byte[] protectionKey = GenerateRandomNumber(Program.g_KEYSIZE);
            Program.g_enc_fileAccessKey = EncrytAESCrypto(fileAccessKey, protectionKey);
            Program.g_protectionKey = protectionKey;
        }

        public string getSHA256OfFileString(string filepath)
        {
            return SHA256ByteToString(getSHA256OfFile(filepath));
        }

        public byte[] getSHA256OfString(string target)
        {
            return getSHA256OfByte(target);
        }
    }
}
