using lorreBex.dataStruct;
using quadaLio.dataStruct;
using evleLor.dataStruct;

using Newtonsoft.Json.Linq;

using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using quadaLio.tool;

namespace evleLor.tool
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share nothing except the files they touch
    /// and the program-wide logger and temp path setting.
    /// </summary>
    class blockDataTool
    {
        //     ========================================= raifile을 다룰 때 ----------------------


        /*
         * ========================================================
         * m_headerFileFullPath 경로에 헤더 파일 생성
         * ========================================================
         * */
        public static void MakeRaiHeader(ref blockRaiStruct_str ref_blockRaiStruct_str, string m_outputFileFullName)
        {
            // The old file is removed first, so if the conversion below throws, no stale header is
            // left under this name.
            if (File.Exists(m_outputFileFullName))
                File.Delete(m_outputFileFullName);

            try
            {
                blockRaiStruct_byte tmp_rai_header = new blockRaiStruct_byte();
                // Each string field is encoded and cut to its fixed byte width here; a null field
                // makes the UTF-8 encoder throw, which lands in the catch and leaves no file.
                BlockRaiHeaderToByteStruct(ref_blockRaiStruct_str, ref tmp_rai_header);
                byte[] headerToByte = structConvertTool.StructToByte(tmp_rai_header);
                File.WriteAllBytes(m_outputFileFullName, headerToByte);

                // The two texts are appended with no separator, so ReadHeader finds their boundary
                // only through the size fields, and the caller must set those fields to the UTF-8
                // byte counts of the texts. For example, a 300-byte blockHistory needs
                // blockHistorySize "300".
                using (FileStream stream = new FileStream(m_outputFileFullName, System.IO.FileMode.Append, System.IO.FileAccess.Write))
                {
                    byte[] _copyrightAuth = stringToByte(ref_blockRaiStruct_str.copyrightAuth);
                    byte[] _blockHistory = stringToByte(ref_blockRaiStruct_str.blockHistory);
                    stream.Write(_copyrightAuth, 0, _copyrightAuth.Length);
                    stream.Write(_blockHistory, 0, _blockHistory.Length);
                }
            }
            catch (Exception ex1)
            {
                // The error is only logged and nothing is returned, so callers cannot tell from
                // the call whether the header was written.
                Program.g_lorreBexLogger.WriteLine("[MakeRaiHeader] Error : " + ex1.Message);
                Program.g_lorreBexLogger.WriteLine("MakeRaiHeader err : " + ex1.Message);
            }
        }



        /*
         * ========================================================
         * m_targetFileFullPath 경로에서 헤더 읽어오기
         * ========================================================
         * */
        public static long ReadHeader(string m_targetFileFullPath, ref blockRaiStruct_str ref_blockRaiStruct_str)
        {
            // -100 means the file is missing and nothing was opened; -1 below means that reading
            // or parsing threw.
            if (!File.Exists(m_targetFileFullPath))
                return -100;

            long header_Length = 0;

            try
            {
                blockRaiStruct_byte tmp_rai_header = new blockRaiStruct_byte();

                using (FileStream fs = new FileStream(m_targetFileFullPath, FileMode.Open, System.IO.FileAccess.Read))
                {
                    int readLen = 0;

                    int bufferSize = 1024;
                    byte[] bytes = new byte[bufferSize];

                    long cnt_for_buffer = 0;
                    long rai_remain_size = 0;

                    Array.Clear(bytes, 0, bufferSize);
                    // Each fixed field is read into a buffer cleared to zero and then copied at
                    // its full width, so a file that ends early leaves the rest of the field zero
                    // instead of bytes left over from an earlier field.
                    readLen = fs.Read(bytes, 0, 0 + 640);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.copyrightInfo, 0, (int)640);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 64);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.copyrightHash, 0, (int)64);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 64);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.edwid, 0, (int)64);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 8);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.dataSize, 0, (int)8);
                    Array.Clear(bytes, 0, bufferSize);
                    // dataName is the only field that fills the whole 1024-byte buffer.
                    readLen = fs.Read(bytes, 0, 0 + 1024);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.dataName, 0, (int)1024);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 64);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.dataHash, 0, (int)64);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 64);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.dataNameCode, 0, (int)64);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 8);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.headerHash, 0, (int)8);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 8);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.nonce, 0, (int)8);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 8);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.copyrightAuthSize, 0, (int)8);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 8);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.blockHistorySize, 0, (int)8);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 64);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.blockHash, 0, (int)64);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 8);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.level, 0, (int)8);
                    Array.Clear(bytes, 0, bufferSize);
                    readLen = fs.Read(bytes, 0, 0 + 128);
                    cnt_for_buffer += readLen;
                    Buffer.BlockCopy(bytes, (int)0, tmp_rai_header.broadcastKey, 0, (int)128);

                    long cnt = 0;
                    // The size is decimal text padded with zero bytes; trimming leaves for example
                    // "300", which parses to 300. An empty or non-numeric field throws
                    // FormatException, and the method then returns -1.
                    rai_remain_size = Convert.ToInt64(System.Text.Encoding.UTF8.GetString(tmp_rai_header.copyrightAuthSize).Trim('\0'));
                    System.Text.Decoder authDecoder = System.Text.Encoding.UTF8.GetDecoder();
                    // Each pass reads at most 1024 bytes, and the loop stops once the stated size
                    // has been read or the file ends. A 2500-byte text is read as 1024, 1024 and
                    // 452 bytes. A size of 0 still runs one pass that reads nothing.
                    do
                    {
                        int read_size = bufferSize;
                        if (rai_remain_size < bufferSize)
                            read_size = (int)rai_remain_size;

                        Array.Clear(bytes, 0, bufferSize);
                        readLen = fs.Read(bytes, 0, read_size);
                        cnt_for_buffer += readLen;
                        rai_remain_size -= readLen;

                        // Chunks pass through one decoder, so a character split across chunks
                        // stays whole, and are stripped of '\0' padding. Only the bytes that were
                        // actually read contribute text.
                        char[] chars = new char[authDecoder.GetCharCount(bytes, 0, readLen)];
                        authDecoder.GetChars(bytes, 0, readLen, chars, 0);
                        // Text is appended to whatever the struct already holds, so callers pass a
                        // new struct; a reused one would end up with old and new text joined.
                        ref_blockRaiStruct_str.copyrightAuth += new string(chars).Trim('\0');
                        cnt += readLen;

                    } while (rai_remain_size > 0 && readLen > 0);

                    long cnt2 = 0;
                    // The history text follows the auth text directly, so this read starts where
                    // the previous loop stopped, and it is parsed from its own size field in the
                    // same way.
                    rai_remain_size = Convert.ToInt64(System.Text.Encoding.UTF8.GetString(tmp_rai_header.blockHistorySize).Trim('\0'));
                    System.Text.Decoder historyDecoder = System.Text.Encoding.UTF8.GetDecoder();
                    do
                    {
                        int read_size = bufferSize;
                        if (rai_remain_size < bufferSize)
                            read_size = (int)rai_remain_size;

                        Array.Clear(bytes, 0, bufferSize);
                        readLen = fs.Read(bytes, 0, read_size);
                        cnt_for_buffer += readLen;
                        rai_remain_size -= readLen;

                        char[] chars = new char[historyDecoder.GetCharCount(bytes, 0, readLen)];
                        historyDecoder.GetChars(bytes, 0, readLen, chars, 0);
                        ref_blockRaiStruct_str.blockHistory += new string(chars).Trim('\0');
                        cnt2 += readLen;

                    } while (rai_remain_size > 0 && readLen > 0);

                    // Only bytes actually read are counted, so for a complete file this equals
                    // 2160 plus both text sizes and marks where the data starts; for a truncated
                    // file it is smaller.
                    header_Length = cnt_for_buffer;
                }

                BlockRaiHeaderToStrStruct(tmp_rai_header, ref ref_blockRaiStruct_str);

            }
            catch (Exception ex1)
            {
                Program.g_lorreBexLogger.WriteLine("[ReadHeader] Error : " + ex1.Message);
                return -1;
            }

            return header_Length;
        }


        /*
         * ========================================================
         * 블록히스토리 추가하기
         * ※■■■ return 음수 : 실패
         * ========================================================
         * return 1 : 정상 추가 되었음.
        */
        public static int AddBlockHistory(string _headerFullPath, string _headerFileName, string _code, int _level, string _from, string _to)
        {
            // 1. 원본 파일, 임시 파일 경로 생성
            string _fileFullPath = _headerFullPath + _headerFileName;

            // _headerFullPath is joined to the file name without a separator, so it must end with
            // one. The temp copy keeps the same file name inside a p_Tmp folder under R: and
            // Program.g_recvTmpPath.
            string tmpHeaderPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_Tmp\");
            string _fileFullPath_tmp = tmpHeaderPath + _headerFileName;

            // 2. 임시 파일 삭제 및 복사본 생성
            try
            {
                if (File.Exists(_fileFullPath_tmp))
                    File.Delete(_fileFullPath_tmp);

                // File.Copy without overwrite throws if the target exists, which is why the temp
                // file is deleted first; any failure here returns -1 and leaves the original
                // untouched.
                File.Copy(_fileFullPath, _fileFullPath_tmp);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("blockHistory 추가를 위한 파일 임시 저장 실패. " + ex.Message);
                return -1;
            }

            // 3. 구조체 생성 및 tmp파일을 읽어들임
            blockRaiStruct_str _blockRaiStruct_str = new blockRaiStruct_str();
            // The header is read from the copy, so the original is not opened for writing until
            // the final overwrite; headerLength is later used as the offset of the data in the
            // original.
            long headerLength = ReadHeader(_fileFullPath_tmp, ref _blockRaiStruct_str);

            // 4. tmp파일을 대상으로 블록고도화 하기
            try
            {
                // 4. 이전 블록히스토리를 가져옴
                string preblockHistory = _blockRaiStruct_str.blockHistory;
                // The history must be a JSON object with a "transactions" array. Invalid JSON
                // throws, and a missing key yields a null token that throws on ToString; both
                // paths return -2 with the original unchanged.
                JObject json = JObject.Parse(preblockHistory);

                // 5. JsonArray 형태로 파싱
                JArray jarray = JArray.Parse(json["transactions"].ToString());

                // 6. 트랜젝션 한줄 만들어서 넣기
                JObject addJson = new JObject();
                // preBlockHash stores the hash of the history before this entry was added, which
                // links each record to the previous state; the new blockHash is computed from the
                // extended history further down.
                addJson.Add("preBlockHash", _blockRaiStruct_str.blockHash);
                addJson.Add("datetime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                addJson.Add("code", _code);
                addJson.Add("level", _level);
                addJson.Add("from", _from);
                addJson.Add("to", _to);
                addJson.Add("user",  Program.g_appPropertyData);
                jarray.Add(addJson);

                // 7. JsonArry를 Json 형태로 변환
                JObject allHistoryJson = new JObject();
                // The rebuilt object holds only the transactions key, so any other keys in the old
                // history are dropped.
                allHistoryJson.Add("transactions", jarray);

                // 8. nonce값을 증가 시킴
                _blockRaiStruct_str.nonce = Convert.ToString((Convert.ToInt64(_blockRaiStruct_str.nonce) + 1)); // nonce값 증가하고 Str에 재삽입

                // 9. 새로 만들어진 json형태의 blockHistory를  바이트로 변환
                _blockRaiStruct_str.blockHistory = allHistoryJson.ToString();
                // The size is the UTF-8 byte count rather than the character count, because
                // ReadHeader reads exactly that many bytes; one Korean character adds 3. The field
                // is 8 bytes wide, so counts above 99999999 would be cut. The nonce raised just
                // above also fits at most 8 digits, and it must already parse as a number or the
                // method returns -2.
                _blockRaiStruct_str.blockHistorySize = Convert.ToString(stringToByte(_blockRaiStruct_str.blockHistory).Length);

                // 10. 새로만들어진 BlockHistory해시화
                _blockRaiStruct_str.blockHash = SHA256ByteToString(getSHA256OfString(_blockRaiStruct_str.blockHistory));

                // 11. 새 헤더를 tmp파일에 쓰고, 헤더 뒤의 데이터를 이어 붙인 뒤 원본에 복사
                MakeRaiHeader(ref _blockRaiStruct_str, _fileFullPath_tmp);
                // MakeRaiHeader above deleted the temp file and rewrote it with only the new
                // header. The original's bytes from headerLength onward, which is its data part,
                // are appended here, so the old header is dropped and the data is carried over
                // byte for byte.
                using (FileStream srcFs = new FileStream(_fileFullPath, FileMode.Open, System.IO.FileAccess.Read))
                using (FileStream dstFs = new FileStream(_fileFullPath_tmp, FileMode.Append, System.IO.FileAccess.Write))
                {
                    srcFs.Seek(headerLength, SeekOrigin.Begin);
                    srcFs.CopyTo(dstFs);
                }
                // The original is overwritten only after the new file is complete, so any failure
                // before this line leaves it as it was.
                File.Copy(_fileFullPath_tmp, _fileFullPath, true);

                // On a failure the temp file stays behind until the next call deletes it at its
                // start.
                if (File.Exists(_fileFullPath_tmp))
                    File.Delete(_fileFullPath_tmp);
            }
            catch (Exception ex1)
            {
                Program.g_lorreBexLogger.WriteLine("[AddBlockHistory] Error : " + ex1.Message);
                return -2;
            }

            return 1;
        }
        /// <summary>
        /// Keeps a separate plain JSON transaction log with no binary header. It creates the folder
        /// and the file when needed, appends one entry through a temp copy, and then replaces the
        /// file. It returns 1 on success, -100 when the file cannot be created, -1 when the temp
        /// copy fails, and -2 for any later failure.
        /// </summary>
        public static int AddBlockHistory_own(string _headerFullPath, string _headerFileName, string _code, int _level, string _from, string _to)
        {
            // 0. 파일을 가진 폴더부터 생성
            Directory.CreateDirectory(_headerFullPath);

            // 1. 원본 파일, 임시 파일 경로 생성
            string _fileFullPath = _headerFullPath + _headerFileName;

            string tmpHeaderPath = pathTool.MapPath(@"R:\" + Program.g_recvTmpPath + @"\p_Tmp\");
            string _fileFullPath_tmp = tmpHeaderPath + _headerFileName;

            // 1-1. 파일 없으면 생성부터
            try
            {
                if (!File.Exists(_fileFullPath))
                {
                    // A new log starts as an empty transactions array, written as UTF-16 with a
                    // byte-order mark, which is the same encoding used when it is rewritten below.
                    File.WriteAllText(_fileFullPath, "{\"transactions\": []}", System.Text.Encoding.Unicode);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("own 파일 생성 실패 " + ex.Message);
                return -100;
            }

            // 2. 임시 파일 삭제 및 복사본 생성
            try
            {
                if (File.Exists(_fileFullPath_tmp))
                    File.Delete(_fileFullPath_tmp);

                File.Copy(_fileFullPath, _fileFullPath_tmp);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("blockHistory 추가를 위한 파일 임시 저장 실패. " + ex.Message);
                return -1;
            }

            // 4. tmp파일을 대상으로 블록고도화 하기
            try
            {
                //3. Json 읽어오기
                var json = JObject.Parse(File.ReadAllText(_fileFullPath_tmp));

                // 5. JsonArray 형태로 파싱
                JArray jarray = JArray.Parse(json["transactions"].ToString());

                // 6. 트랜젝션 한줄 만들어서 넣기
                JObject addJson = new JObject();
                // These entries carry no preBlockHash, and unlike AddBlockHistory there is no
                // hash, nonce or size to update.
                addJson.Add("datetime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                addJson.Add("code", _code);
                addJson.Add("level", _level);
                addJson.Add("from", _from);
                addJson.Add("to", _to);
                addJson.Add("user",  Program.g_appPropertyData);
                jarray.Add(addJson);

                // 7. JsonArry를 Json 형태로 변환
                JObject allHistoryJson = new JObject();
                allHistoryJson.Add("transactions", jarray);

                // 9. 파일에 json 형태로 쓰기
                File.WriteAllText(_fileFullPath_tmp, allHistoryJson.ToString(Newtonsoft.Json.Formatting.None), Encoding.Unicode);

                // The temp file now holds compact JSON. The original is deleted and then replaced
                // by a copy, so between these two steps the log does not exist under its name.
                if (File.Exists(_fileFullPath))
                    File.Delete(_fileFullPath);

                File.Copy(_fileFullPath_tmp, _fileFullPath);

                if (File.Exists(_fileFullPath_tmp))
                    File.Delete(_fileFullPath_tmp);
            }
            catch (Exception ex1)
            {
                Program.g_lorreBexLogger.WriteLine("[AddBlockHistory_own] Error : " + ex1.Message + ex1.StackTrace);
                return -2;
            }

            return 1;
        }

        /*
         * ========================================================
         * 헤더를 Trim 하여 data만 신규로 저장,m_dataFileFullPath에 r1에 넣을 파일을 만든다.
         * ========================================================
         * */
        public static void UnRaiFile(string m_srcFilePath, string m_dstFilePath)
        {
            // headerLength is the offset where data starts. A negative result, or a missing
            // source, makes the stream code below throw, so the error is logged and the source is
            // kept.
            blockRaiStruct_str tmpStruct = new blockRaiStruct_str();
            long headerLength = ReadHeader(m_srcFilePath, ref tmpStruct);

            // The output is removed outside the try, so it is gone even if the copy later fails.
            if (File.Exists(m_dstFilePath))
                File.Delete(m_dstFilePath);

            try
            {
                using (FileStream fs = new FileStream(m_srcFilePath, FileMode.Open, System.IO.FileAccess.Read))
                {
                    int bufferSize = 1024;
                    byte[] bytes = new byte[bufferSize];

                    long rai_size = fs.Length;
                    long cnt = headerLength;

                    fs.Seek(headerLength, SeekOrigin.Begin);
                    using (FileStream writeFs = new FileStream(m_dstFilePath, FileMode.Create))
                    {
                        // Only the part after the header is copied, in 1024-byte passes. For a
                        // 5000-byte file with a 2500-byte header, 2500 bytes are written as 1024,
                        // 1024 and 452.
                        long rai_remain_size = rai_size - headerLength;
                        do
                        {
                            int read_size = bufferSize;
                            if (rai_remain_size < bufferSize)
                                read_size = (int)rai_remain_size;

                            Array.Clear(bytes, 0, bufferSize);
                            int readLen = fs.Read(bytes, 0, read_size);
                            writeFs.Write(bytes, 0, readLen);

                            cnt += readLen;
                            rai_remain_size -= readLen;

                        } while (rai_remain_size > 0);
                    }
                }

                // The source is deleted only after the whole data part was written; an exception
                // skips this step, so the source survives.
                if (File.Exists(m_srcFilePath))
                    File.Delete(m_srcFilePath);
            }
            catch (Exception ex1)
            {
                Program.g_lorreBexLogger.WriteLine("[UnRaiFile] Error : " + ex1.Message);
            }
        }




        /*
         * ========================================================
         * 지정한 웅장의 파일을 만든다.
         * 이 기능에서 파일을 합쳐서 rai 파일을 만들기 때문에 헤더파일도 동시에 생성될 수 있다.
         * ========================================================
         * */
        public static void MakeRaiFile(string m_headerFileFullPath, string m_dataFileFullPath, string m_dstFileFullPath)
        {
            // Any previous output is removed before the new one is assembled.
            if (File.Exists(m_dstFileFullPath))
                File.Delete(m_dstFileFullPath);

            try
            {
                using (FileStream output = new FileStream(m_dstFileFullPath, FileMode.Create))
                {
                    int bufferSize = 1024;
                    byte[] bytes = new byte[bufferSize];
                    long cnt = 0;

                    // header 쓰기
                    using (FileStream fs = new FileStream(m_headerFileFullPath, FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // The header file is copied whole and then the data file, each in
                        // 1024-byte passes, so the output length is their sum; a 2460-byte header
                        // and 5000 bytes of data give 7460. This is the reverse of splitting with
                        // UnRaiFile or SeparateRaiBySize.
                        long header_size = fs.Length;
                        do
                        {
                            int read_size = bufferSize;
                            if (header_size < bufferSize)
                                read_size = (int)header_size;

                            Array.Clear(bytes, 0, bufferSize);
                            int readLen = fs.Read(bytes, 0, read_size);
                            output.Write(bytes, 0, readLen);

                            cnt += readLen;
                            header_size -= readLen;

                        } while (header_size > 0);
                    }

                    // data 쓰기
                    using (FileStream data_fs = new FileStream(m_dataFileFullPath, FileMode.Open, System.IO.FileAccess.Read))
                    {
                        long data_size = data_fs.Length;
                        do
                        {
                            int read_size = bufferSize;
                            if (data_size < bufferSize)
                                read_size = (int)data_size;

                            Array.Clear(bytes, 0, bufferSize);
                            int readLen = data_fs.Read(bytes, 0, read_size);
                            output.Write(bytes, 0, readLen);

                            cnt += readLen;
                            data_size -= readLen;

                        } while (data_size > 0);
                    }
                }
            }
            catch (Exception ex1)
            {
                Program.g_lorreBexLogger.WriteLine("[MakeRaiFile] Error : " + ex1.Message);
            }
        }


        /*
         * ========================================================
         * 파일을 헤더 영역과 데이터 영역으로 구분하여 분리한다.
         * ※■■■ return 음수 : 실패
         * ========================================================
         * return 1 : 성공
        */
        public static int SeparateRai(string m_srcHeaderFullName, string m_srcFileFullName_encrypt, /*원본ex. r1*/ string m_srcFileFullName, string m_headerFileFullName,/*레이헤더파일*/ string m_dataFileFullPath,/*복호화된r1*/ string filePrivateKey)
        {
            
            // The key is masked as *** in this log line, while every path is logged in full.
            Program.g_lorreBexLogger.WriteLine($"[DEBUG] 1. 문자열 검사 : m_srcFileFullName={m_srcFileFullName},m_srcFileFullName={m_srcHeaderFullName},m_headerFileFullName={m_headerFileFullName},m_dataFileFullPath={m_dataFileFullPath},filePrivateKey=***,m_srcFileFullName_encrypt={m_srcFileFullName_encrypt}");

            blockRaiStruct_str tmpStruct = new blockRaiStruct_str();

            // 헤더를 읽는데 필요한 사이즈가 리턴됨.
            long headerLength = ReadHeader(m_srcHeaderFullName, ref tmpStruct);
            // Any negative ReadHeader result, whether a missing file or a parse failure, ends the
            // method here with -200 before any output is written.
            if (headerLength < 0)
            {
                Program.g_lorreBexLogger.WriteLine("[SeparateRai] ReadHeader 실패 -200");
                return -200;
            }

            //지정경로에 헤더파일 생성
            MakeRaiHeader(ref tmpStruct, m_headerFileFullName);

            // The header file written just above is rebuilt from the parsed struct rather than
            // copied, so its padding and field widths follow BlockRaiHeaderToByteStruct.
            if (File.Exists(m_dataFileFullPath))
                File.Delete(m_dataFileFullPath);

            lorreBexTool rt = new lorreBexTool();

            try
            {
                // encrypt r1 파일을 읽고 writer , 
                using (FileStream fs = new FileStream(m_srcFileFullName_encrypt, FileMode.Open, System.IO.FileAccess.Read))
                {
                    int bufferSize = 1024;
                    byte[] bytes = new byte[bufferSize];

                    long rai_size = fs.Length;

                    using (FileStream writeFs = new FileStream(m_dataFileFullPath, FileMode.Create))
                    {
                        // The whole encrypted source is copied unchanged into the data file in
                        // 1024-byte passes. No header offset is skipped, because the header comes
                        // from a separate file.
                        long rai_remain_size = rai_size;
                        do
                        {
                            int read_size = bufferSize;
                            if (rai_remain_size < bufferSize)
                                read_size = (int)rai_remain_size;

                            Array.Clear(bytes, 0, bufferSize);
                            int readLen = fs.Read(bytes, 0, read_size); // r1을 읽는 곳 - 원본
                            // Every pass writes its byte count to the log, so a large file
                            // produces one log line per 1024 bytes.
                            Program.g_lorreBexLogger.WriteLine("[Debug] rai파일 size: " + readLen);

                            writeFs.Write(bytes, 0, readLen);

                            rai_remain_size -= readLen;

                            // This break is the only way out of the loop and is taken once the
                            // remaining count reaches zero; an empty source runs one pass of zero
                            // bytes and then breaks.
                            if (rai_remain_size <= 0)
                            {
                                Program.g_lorreBexLogger.WriteLine("[Debug] 마지막까지 읽었으면 종료: ");
                                break;
                            }
                        } while (true);
                    }
                }

                // 1 is returned after both streams are closed, so the data file is complete at
                // that point.
                return 1;
            }
            catch (Exception ex1)
            {
                Program.g_lorreBexLogger.WriteLine("[SeparateRai] Error : " + ex1.Message);
                Program.g_lorreBexLogger.WriteLine("[SeparateRai] Error" + ex1.Message + ex1.StackTrace);
                return -100;
            }
        }


        /*
         * ========================================================
         * 파일을 지정한 사이즈로 분리해 만든다.
         * ========================================================
         * */
        public static void SeparateRaiBySize(string m_srcFilePath, string m_headerFileFullPath, string m_dataFileFullPath, long m_sepSize)
        {
            // Both outputs are deleted before the source is opened, so a failed split leaves
            // neither an old nor a partial pair under these names.
            if (File.Exists(m_headerFileFullPath))
                File.Delete(m_headerFileFullPath);
            if (File.Exists(m_dataFileFullPath))
                File.Delete(m_dataFileFullPath);

            try
            {
                using (FileStream fs = new FileStream(m_srcFilePath, FileMode.Open, System.IO.FileAccess.Read))
                {
                    int bufferSize = 1024;
                    byte[] bytes = new byte[bufferSize];

                    long rai_size = fs.Length;
                    long cnt = 0;
                    
                    // 잘라서 header에 쓰기
                    using (FileStream writeFs = new FileStream(m_headerFileFullPath, FileMode.Create))
                    {
                        // The first m_sepSize bytes go to the header file and the remaining file
                        // length minus m_sepSize to the data file; a 5000-byte file split at 2160
                        // gives 2160 and 2840 bytes.
                        long rai_remain_size = m_sepSize; // 사이즈만큼 잘라서
                        do
                        {
                            int read_size = bufferSize;
                            if (rai_remain_size < bufferSize)
                                read_size = (int)rai_remain_size;

                            Array.Clear(bytes, 0, bufferSize);
                            int readLen = fs.Read(bytes, 0, read_size);
                            writeFs.Write(bytes, 0, readLen);

                            cnt += readLen;
                            rai_remain_size -= readLen;

                        } while (rai_remain_size > 0);
                    }

                    // 나머지는 data에 쓰기
                    using (FileStream writeFs = new FileStream(m_dataFileFullPath, FileMode.Create))
                    {
                        // Both loops read from the same stream, so this one continues exactly
                        // where the header copy stopped.
                        long rai_remain_size = rai_size - m_sepSize; // 사이즈만큼 잘라서
                        do
                        {
                            int read_size = bufferSize;
                            if (rai_remain_size < bufferSize)
                                read_size = (int)rai_remain_size;

                            Array.Clear(bytes, 0, bufferSize);
                            int readLen = fs.Read(bytes, 0, read_size);
                            writeFs.Write(bytes, 0, readLen);

                            cnt += readLen;
                            rai_remain_size -= readLen;

                        } while (rai_remain_size > 0);
                    }
                }

                // The source is deleted only after both parts were written without an exception.
                if ( File.Exists(m_srcFilePath) )
                    File.Delete(m_srcFilePath);
            }
            catch (Exception ex1)
            {
                Program.g_lorreBexLogger.WriteLine("[SeparateRaiBySize] Error : " + ex1.Message);
            }
        }


        /*
         * ========================================================
         * 구조체 blockRaiStruct_str blockRaiStruct_byte를 복사
         * ========================================================
         * */
        public static void BlockRaiHeaderToByteStruct(blockRaiStruct_str m_blockRaiStruct_str, ref blockRaiStruct_byte ref_blockRaiStruct_byte)
        {
            // Each string is UTF-8 encoded and copied up to its field width. A shorter value
            // leaves the rest of the field as it already was in the target struct, and a longer
            // one is cut at the byte width; a 70-byte hash keeps its first 64 bytes. A null string
            // throws from the encoder.
            byte[] _copyrightInfo = stringToByte(m_blockRaiStruct_str.copyrightInfo);
            Buffer.BlockCopy(_copyrightInfo, 0, ref_blockRaiStruct_byte.copyrightInfo, 0, _copyrightInfo.Length < 640 ? _copyrightInfo.Length : 640);

            byte[] _copyrightHash = stringToByte(m_blockRaiStruct_str.copyrightHash);
            Buffer.BlockCopy(_copyrightHash, 0, ref_blockRaiStruct_byte.copyrightHash, 0, _copyrightHash.Length < 64 ? _copyrightHash.Length : 64);

            byte[] _edwid = stringToByte(m_blockRaiStruct_str.edwid);
            Buffer.BlockCopy(_edwid, 0, ref_blockRaiStruct_byte.edwid, 0, _edwid.Length < 64 ? _edwid.Length : 64);

            byte[] _dataSize = stringToByte(m_blockRaiStruct_str.dataSize);
            // Numbers such as dataSize are stored as decimal text, so an 8-byte field holds at
            // most 8 digits.
            Buffer.BlockCopy(_dataSize, 0, ref_blockRaiStruct_byte.dataSize, 0, _dataSize.Length < 8 ? _dataSize.Length : 8);

            byte[] _dataName = stringToByte(m_blockRaiStruct_str.dataName);
            Buffer.BlockCopy(_dataName, 0, ref_blockRaiStruct_byte.dataName, 0, _dataName.Length < 1024 ? _dataName.Length : 1024);

            byte[] _dataHash = stringToByte(m_blockRaiStruct_str.dataHash);
            Buffer.BlockCopy(_dataHash, 0, ref_blockRaiStruct_byte.dataHash, 0, _dataHash.Length < 64 ? _dataHash.Length : 64);

            byte[] _dataNameCode = stringToByte(m_blockRaiStruct_str.dataNameCode);
            Buffer.BlockCopy(_dataNameCode, 0, ref_blockRaiStruct_byte.dataNameCode, 0, _dataNameCode.Length < 64 ? _dataNameCode.Length : 64);

            byte[] _headerHash = stringToByte(m_blockRaiStruct_str.headerHash);
            Buffer.BlockCopy(_headerHash, 0, ref_blockRaiStruct_byte.headerHash, 0, _headerHash.Length < 8 ? _headerHash.Length : 8);

            byte[] _nonce = stringToByte(m_blockRaiStruct_str.nonce);
            Buffer.BlockCopy(_nonce, 0, ref_blockRaiStruct_byte.nonce, 0, _nonce.Length < 8 ? _nonce.Length : 8);

            byte[] _copyrightAuthSize = stringToByte(m_blockRaiStruct_str.copyrightAuthSize);
            Buffer.BlockCopy(_copyrightAuthSize, 0, ref_blockRaiStruct_byte.copyrightAuthSize, 0, _copyrightAuthSize.Length < 8 ? _copyrightAuthSize.Length : 8);

            byte[] _blockHistorySize = stringToByte(m_blockRaiStruct_str.blockHistorySize);
            Buffer.BlockCopy(_blockHistorySize, 0, ref_blockRaiStruct_byte.blockHistorySize, 0, _blockHistorySize.Length < 8 ? _blockHistorySize.Length : 8);

            byte[] _blockHash = stringToByte(m_blockRaiStruct_str.blockHash);
            Buffer.BlockCopy(_blockHash, 0, ref_blockRaiStruct_byte.blockHash, 0, _blockHash.Length < 64 ? _blockHash.Length : 64);

            byte[] _level = stringToByte(m_blockRaiStruct_str.level);
            Buffer.BlockCopy(_level, 0, ref_blockRaiStruct_byte.level, 0, _level.Length < 8 ? _level.Length : 8);

            byte[] _broadcastkey = stringToByte(m_blockRaiStruct_str.broadcastkey);
            Buffer.BlockCopy(_broadcastkey, 0, ref_blockRaiStruct_byte.broadcastKey, 0, _broadcastkey.Length < 128 ? _broadcastkey.Length : 128);
        }


        /*
         * ========================================================
         * 구조체 blockRaiStruct_byte blockRaiStruct_str 내용을 복사한다.
         * 바이트 배열 내용은 스트링으로 타입을 변환해 복사한다.
         * ========================================================
         * */
        public static void BlockRaiHeaderToStrStruct(blockRaiStruct_byte ref_blockRaiStruct_byte, ref blockRaiStruct_str m_blockRaiStruct_str)
        {
            // Each field is decoded as UTF-8 and stripped of zero bytes at both ends, so "300"
            // padded to 8 bytes becomes "300"; zero bytes inside a value would stay.
            m_blockRaiStruct_str.copyrightInfo = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.copyrightInfo).Trim('\0'));
            m_blockRaiStruct_str.copyrightHash = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.copyrightHash).Trim('\0'));
            m_blockRaiStruct_str.edwid = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.edwid).Trim('\0'));
            m_blockRaiStruct_str.dataSize = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataSize).Trim('\0'));
            m_blockRaiStruct_str.dataName = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataName).Trim('\0'));
            m_blockRaiStruct_str.dataHash = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataHash).Trim('\0'));
            m_blockRaiStruct_str.dataNameCode = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataNameCode).Trim('\0'));
            m_blockRaiStruct_str.headerHash = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.headerHash).Trim('\0'));
            m_blockRaiStruct_str.nonce = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.nonce).Trim('\0'));
            m_blockRaiStruct_str.copyrightAuthSize = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.copyrightAuthSize).Trim('\0'));
            m_blockRaiStruct_str.blockHistorySize = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.blockHistorySize).Trim('\0'));
            m_blockRaiStruct_str.blockHash = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.blockHash).Trim('\0'));
            m_blockRaiStruct_str.level = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.level).Trim('\0'));
            m_blockRaiStruct_str.broadcastkey = Convert.ToString(System.Text.Encoding.UTF8.GetString(ref_blockRaiStruct_byte.broadcastKey).Trim('\0'));
        }


        /*
         * ========================================================
         * 파일을 SHA256 암호화해 바이트 배열로 반환
         * ========================================================
         * */
        public static byte[] getSHA256OfFile(string filepath)
        {
            // FileShare.ReadWrite lets the file be hashed while another handle has it open for
            // writing; the result is the 32-byte digest of the whole stream.
            StringBuilder builder = new StringBuilder();
            using (SHA256 hash = SHA256.Create())
            {
                using (FileStream stream = System.IO.File.Open(filepath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    return hash.ComputeHash(stream);
                }
            }
        }

        /*
         * ========================================================
         * 문자열을 SHA256 암호화해 바이트 배열로 반환
         * ========================================================
         * */
        public static byte[] getSHA256OfString(string target)
        {
            StringBuilder builder = new StringBuilder();
            using (SHA256 hash = SHA256.Create())
            {
                // The UTF-8 bytes of the string are hashed, so equal text always gives the same
                // 32-byte digest; a null string throws.
                var result = hash.ComputeHash(stringToByte(target));
                return result;
            }
        }

        /*
         * ========================================================
         *  SHA256 바이트를 스트링으로 변환
         * ========================================================
         * */
        public static string SHA256ByteToString(byte[] m_sha256)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < m_sha256.Length; i++)
            {
                // "X2" gives two uppercase hex digits per byte, so 10 becomes "0A"; 32 digest
                // bytes give 64 characters, which exactly fills the 64-byte blockHash field.
                builder.Append(m_sha256[i].ToString("X2"));
            }

            return builder.ToString();
        }

        /*
         * ========================================================
         * 문자열을 바이트 배열로 변환
         * ========================================================
         * */
        public static byte[] stringToByte(string m_str)
        {
            // UTF-8 with no byte-order mark: ASCII text takes one byte per character and Korean
            // syllables take three, which is why the sizes written to the header are byte counts.
            return System.Text.Encoding.UTF8.GetBytes(m_str);
        }
    }

}
